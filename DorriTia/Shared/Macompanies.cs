/*
 * Holds a company name; Intial is recomputed from it by Initials.Of on each read.
 */
namespace Ixmenia.Shared
{
    public class Macompanies
    {
        public string Coname { get; set; }

        public string Intial => Initials.Of(Coname);
    }
}
