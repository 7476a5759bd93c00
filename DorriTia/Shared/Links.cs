/*
 * Link entry from GetLinks; AvtarTitle gives the initials, so "Exam Results" gives "ER".
 */
using System;

namespace Ixmenia.Shared
{
    public class Links
    {
        public string Title { get; set; }
        public string Linkurl { get; set; }
        public DateTime? Cdate { get; set; }

        public string AvtarTitle => Initials.Of(Title);
    }
}
