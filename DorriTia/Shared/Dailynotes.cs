/*
 * A daily note: read as a list by GetNotes, sent by PostNotes.
 */
using System;

namespace Ixmenia.Shared
{
    public class Dailynotes
    {
        public string Stuno { get; set; }
        public string Stunotes { get; set; }
        public DateTime? Cdate { get; set; }
    }
}
