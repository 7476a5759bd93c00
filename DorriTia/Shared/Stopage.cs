/*
 * Pairs Stopagename with Time, both plain strings with no parsing or checks.
 */
namespace Ixmenia.Shared
{
    public class Stopage
    {
        public string Stopagename { get; set; }
        public string Time { get; set; }
    }
}
