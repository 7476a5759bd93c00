/*
 * Attendance count per named category with a colour code, from GetAtnSmry.
 */
namespace Ixmenia.Shared
{
    public class AtnViewSummary
    {
        public string Atnname { get; set; }
        public int Count { get; set; }
        public string Colorcode { get; set; }
    }
}
