/*
 * Holds a reply's fields: Mid, Stuno, Textreply and a nullable Cdate, plus Doc as raw bytes with
 * its Mimetype and Filename kept beside it.
 */
using System;

namespace Ixmenia.Shared
{
    public class Stureply
    {
        public int Mid { get; set; }
        public string Stuno { get; set; }
        public string Textreply { get; set; }
        public DateTime? Cdate { get; set; }
        public byte[] Doc { get; set; }
        public string Mimetype { get; set; }
        public string Filename { get; set; }
    }
}
