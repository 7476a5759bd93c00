/*
 * One lecture plan entry from GetLecturePlans, with an optional date.
 */
using System;

namespace Ixmenia.Shared
{
    public class LecturePlans
    {
        public string Sname { get; set; }
        public string Topic { get; set; }
        public DateTime? Ldate { get; set; }
    }
}
