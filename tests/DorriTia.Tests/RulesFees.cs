/*
 * End-to-end check that leaving the Fees tab and coming back does not add the fee amounts in
 * again. The Fee Due total must still show 25000 plus 12000, summed once.
 */
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class RulesFees
    {
        readonly ServerFixture server;

        public RulesFees(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void TheTotalIsNotAddedUpAgainOnReturn()
        {
            using var phone = new PhoneRun(server);
            phone.SignIn("CITY COLLEGE OF EDUCATION", "EDU301", "pass301");
            phone.Tap("Fees");
            // The tabs share a line, so by number: [2] Receipts, then [1] Fee Due again.
            phone.Phone.Tap(2);
            phone.Shows("*Receipts");
            phone.Phone.Tap(1);
            // The expected text uses N2 in the current culture, for example 37,000.00 in an
            // English culture.
            phone.Shows($"TOTAL DUE : {25000m + 12000m:N2}");
        }
    }
}
