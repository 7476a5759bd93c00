/*
 * End-to-end checks of what the app shows at start and after sign-in: the offline page, the campus
 * list when signed out, and the dashboard after signing in. The sign-in test also checks that the
 * push token the app saved under its home folder matches the token the server stored for that
 * student.
 */
using System.IO;
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class SignInJobs
    {
        readonly ServerFixture server;

        public SignInJobs(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void OfflineStartShowsTheNoInternetPage()
        {
            // The network is off from the start, not just for one tap.
            using var phone = new PhoneRun(server, network: "None");
            phone.Shows("internet");
        }

        [Fact]
        public void SignedOutStartListsTheCampuses()
        {
            using var phone = new PhoneRun(server);
            phone.Shows("CITY MEDICAL COLLEGE", "CITY NURSING COLLEGE", "CITY COLLEGE OF EDUCATION");
        }

        [Fact]
        public void SignInOpensTheDashboardAndSendsThePushToken()
        {
            using var phone = new PhoneRun(server);
            phone.SignIn("CITY NURSING COLLEGE", "NUR202", "pass202");
            phone.Shows("Logout");
            var token = File.ReadAllText(System.IO.Path.Combine(phone.Home, "push-token.txt")).Trim();
            // The server's reply is wrapped in double quotes, which are trimmed before comparing.
            Assert.Equal(token, server.Get("/nursing/student/GetDevice?regno=202").Trim('"'));
        }
    }
}
