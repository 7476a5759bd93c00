/*
 * A name paired with its attendance text, as plain strings.
 */
namespace Ixmenia.Shared
{
    public class AtnViewList
    {
        public string Sname { get; set; }
        public string Attendance { get; set; }
    }
}
