/*
 * Carries Groupname, Fbtext and Rating, all as strings, Rating included.
 */
namespace Ixmenia.Shared
{
    public class StudentFeedbackView
    {
        public string Groupname { get; set; }
        public string Fbtext { get; set; }
        public string Rating { get; set; }
    }
}
