using System;
using System.Linq;

namespace Ixmenia.Shared
{
    public class Links
    {
        public string Title { get; set; }
        public string Linkurl { get; set; }
        public DateTime? Cdate { get; set; }

        /// <summary>
        /// The first letters of the title's words.
        /// </summary>
        public string AvtarTitle => string.Concat((Title ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w[0])).ToUpper();
    }
}
