/*
 * Holds one head's nullable amounts; Half is Amount divided by two on each read, so 1500 gives 750
 * and a null Amount gives null.
 */
namespace Ixmenia.Shared
{
    public class StuDue
    {
        public string Head { get; set; }
        public decimal? Amount { get; set; }
        public decimal? Minimum { get; set; }
        public decimal? PaidAmt { get; set; }
        public decimal? Half => Amount / 2;
    }
}
