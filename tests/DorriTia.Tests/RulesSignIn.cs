/*
 * End-to-end checks of sign-in refusals on the education campus: an empty admission number or
 * password, and a wrong password.
 */
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class RulesSignIn
    {
        readonly ServerFixture server;

        public RulesSignIn(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Either empty field gives the same message.
        /// </summary>
        [Theory]
        [InlineData("", "pass303")]
        [InlineData("EDU303", "")]
        public void AnEmptyFieldIsTold(string admissionNumber, string password)
        {
            using var phone = new PhoneRun(server);
            phone.SignIn("CITY COLLEGE OF EDUCATION", admissionNumber, password);
            phone.Shows("Login id and password must be fill");
        }

        [Fact]
        public void AWrongPasswordIsTold()
        {
            using var phone = new PhoneRun(server);
            // Another student's password is used, so the admission number exists but the pair does
            // not match.
            phone.SignIn("CITY COLLEGE OF EDUCATION", "EDU303", "pass301");
            phone.Shows("Your login id or password is incorrect.");
            // Dismissing the alert must leave the user on the sign-in screen.
            phone.Tap("Ok").Shows("STUDENT SIGN IN");
        }
    }
}
