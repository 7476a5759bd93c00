/*
 * Account id with old and new password, posted by ChangePassword.
 */
namespace Ixmenia.Shared
{
    public class ChangePassword
    {
        public string Id { get; set; }
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
