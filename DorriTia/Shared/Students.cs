/*
 * Pairs a nullable Adate with a list of AtnViewList items; the list stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Ixmenia.Shared
{
    public class Students
    {
        public DateTime? Adate { get; set; }
        public List<AtnViewList> Subjects { get; set; }
    }
}
