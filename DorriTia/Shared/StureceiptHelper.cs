/*
 * Holds Srno with a nullable Rdate and Amount; nothing is derived or checked.
 */
using System;

namespace Ixmenia.Shared
{
    public class StureceiptHelper
    {
        public string Srno { get; set; }
        public DateTime? Rdate { get; set; }
        public decimal? Amount { get; set; }
    }
}
