/*
 * GetNoc fills this for OtherViewModel; it holds an Id, Status text and Docfile bytes.
 */
namespace Ixmenia.Shared
{
    public class Stunoc
    {
        public int Id { get; set; }
        public string Status { get; set; }
        public byte[] Docfile { get; set; }
    }
}
