/*
 * Document entry from GetDocs; AvtarTitle holds its title's uppercase initials.
 */
namespace Ixmenia.Shared
{
    public class Downloads
    {
        public int Id { get; set; }
        public string Title { get; set; }

        public string AvtarTitle => Initials.Of(Title);
    }
}
