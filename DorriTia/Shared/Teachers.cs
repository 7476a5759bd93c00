/*
 * A teacher as EmCd and EmNm; StudentFeedback posts EmCd and shows EmNm.
 */
namespace Ixmenia.Shared
{
    public class Teachers
    {
        public int EmCd { get; set; }
        public string EmNm { get; set; }
    }
}
