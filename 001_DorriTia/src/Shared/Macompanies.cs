using System;
using System.Linq;

namespace Ixmenia.Shared
{
    public class Macompanies
    {
        public string Coname { get; set; }

        /// <summary>
        /// The first letters of the name's words, e.g. "GOVT MEDICAL COLLEGE" gives "GMC".
        /// </summary>
        public string Intial => string.Concat((Coname ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w[0])).ToUpper();
    }
}
