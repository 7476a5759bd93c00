using System;
using System.Linq;

namespace Ixmenia.Shared
{
    public class Downloads
    {
        public int Id { get; set; }
        public string Title { get; set; }

        /// <summary>
        /// The first letters of the title's words.
        /// </summary>
        public string AvtarTitle => string.Concat((Title ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w[0])).ToUpper();
    }
}
