/*
 * One timetable session: day, name and from and to times, all plain strings.
 */
namespace Ixmenia.Shared
{
    public class SessionList
    {
        public string Day { get; set; }
        public string Sname { get; set; }
        public string Fromtime { get; set; }
        public string Totime { get; set; }
    }
}
