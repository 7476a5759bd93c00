/*
 * Feedback posted as JSON by PostFeedback; Fdate is nullable, so it may be left unset.
 */
using System;

namespace Ixmenia.Shared
{
    public class Feedback
    {
        public string Regno { get; set; }
        public string Subject { get; set; }
        public string Comments { get; set; }
        public DateTime? Fdate { get; set; }
    }
}
