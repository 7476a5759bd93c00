/*
 * End-to-end checks of the change-password form for EDU303, reached from the menu after sign-in.
 * The rows cover empty fields, a mismatched confirmation, and new passwords that are too short (4
 * characters), too long (16 characters), or missing a digit, an upper-case letter or a special
 * character. Every password-rule failure gives one message containing "at least 6 characters".
 */
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class RulesPassword
    {
        readonly ServerFixture server;

        public RulesPassword(ServerFixture server)
        {
            this.server = server;
        }

        // Each row stops at a rule before the server is asked, so EDU303's password stays.
        [Theory]
        [InlineData("", "Abc12$", "Abc12$", "All fields must be filled.")]
        [InlineData("pass303", "", "Abc12$", "All fields must be filled.")]
        [InlineData("pass303", "Abc12$", "", "All fields must be filled.")]
        [InlineData("pass303", "Abc12$", "Abc12#", "New password and confirm password must be same.")]
        [InlineData("pass303", "Ab1$", "Ab1$", "at least 6 characters")]
        [InlineData("pass303", "Abcdef12$Abcdef1", "Abcdef12$Abcdef1", "at least 6 characters")]
        [InlineData("pass303", "Abcde$", "Abcde$", "at least 6 characters")]
        [InlineData("pass303", "abc12$", "abc12$", "at least 6 characters")]
        [InlineData("pass303", "Abc123", "Abc123", "at least 6 characters")]
        public void ChangePasswordTellsWhatIsWrong(string current, string next, string confirm, string told)
        {
            using var phone = new PhoneRun(server);
            phone.SignIn("CITY COLLEGE OF EDUCATION", "EDU303", "pass303");
            // Change Password is reached by opening the menu first, not from a target on the
            // dashboard.
            phone.Phone.Menu();
            phone.Tap("Change Password");
            phone.Type("Current Password", current).Type("New Password", next).Type("Confirm Password", confirm);
            phone.Tap("tick").Shows(told);
        }
    }
}
