/*
 * Credentials posted by Login and user fields read back from its reply. On failure every field
 * keeps its default.
 */
namespace Ixmenia.Shared
{
    public class LoginInfo
    {
        public int Id { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public string Srno { get; set; }
        public string LoginName { get; set; }
        public int? Hostalid { get; set; }
    }
}
