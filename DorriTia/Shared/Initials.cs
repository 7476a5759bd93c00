using System;
using System.Linq;

namespace Ixmenia.Shared
{
    /// <summary>
    /// The first letters of a name's words, e.g. "GOVT MEDICAL COLLEGE" gives "GMC".
    /// </summary>
    static class Initials
    {
        public static string Of(string name)
        {
            return string.Concat((name ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => w[0])).ToUpper();
        }
    }
}
