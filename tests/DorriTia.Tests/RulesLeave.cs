/*
 * End-to-end tests of the checks on the leave application form. Each test starts its own server
 * with the clock fixed at a time of today, signs in through Apply and lands on the Leaves > Apply
 * screen. Each expected message marks how far validation got. A "Reason must be specify" message
 * means the date and time rules were passed and the form stopped at the empty reason.
 */
using System;
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class RulesLeave
    {
        readonly ServerFixture server;

        public RulesLeave(ServerFixture server)
        {
            this.server = server;
        }

        // The rules are checked against a server whose clock stands at the given time of today.
        static ServerFixture Clock(string time) => ServerFixture.At(DateTime.Today.ToString("yyyy-MM-dd") + "T" + time);

        /// <summary>
        /// Gives a date this many days from today as yyyy-MM-dd, the text typed into the date
        /// pickers.
        /// </summary>
        static string Day(int daysAhead) => DateTime.Today.AddDays(daysAhead).ToString("yyyy-MM-dd");

        /// <summary>
        /// The caller owns the returned PhoneRun and must dispose it; Apply does not.
        /// </summary>
        static PhoneRun Apply(ServerFixture at, string admissionNumber, string password)
        {
            var phone = new PhoneRun(at);
            phone.SignIn("CITY COLLEGE OF EDUCATION", admissionNumber, password);
            return phone.Tap("Leaves").Tap("Apply");
        }

        [Fact]
        public void AFromDateAfterTheToDateIsTold()
        {
            // Disposing the clock kills its server process at the end of the test.
            using var clock = Clock("09:10:00");
            using var phone = Apply(clock, "EDU301", "pass301");
            phone.Choose("Select Leave", "Casual");
            // The first date picker is From; the one just above the "Reason" label is To.
            phone.Type("date:", Day(2)).Type("Reason", Day(1)).Type("text:", "Trip");
            phone.Tap("tick").Shows("Invalid date range.");
        }

        /// <summary>
        /// At 09:10 a same-day Casual leave is refused for time. At 09:04, for Short Leave, or for
        /// a date one day ahead, the form gets past the time rule and stops at the empty reason.
        /// </summary>
        [Theory]
        [InlineData("09:10:00", "Casual", 0, "Time over for apply leave.")]
        [InlineData("09:04:00", "Casual", 0, "Reason must be specify")]
        [InlineData("09:10:00", "Short Leave", 0, "Reason must be specify")]
        [InlineData("09:10:00", "Casual", 1, "Reason must be specify")]
        public void ADayScholarsLeaveForTodayEndsAtFiveToNine(string now, string type, int daysAhead, string told)
        {
            using var clock = Clock(now);
            using var phone = Apply(clock, "EDU302", "pass302");
            phone.Choose("Select Leave", type);
            // For a later day, From and To are both set to that day so the date range stays valid.
            if (daysAhead > 0)
            {
                phone.Type("date:", Day(daysAhead)).Type("Reason", Day(daysAhead));
            }
            phone.Tap("tick").Shows(told);
        }

        /// <summary>
        /// With the clock at 09:10, a From time of 09:00 today is refused. 09:30 today and 09:00
        /// tomorrow both pass to the reason check.
        /// </summary>
        [Theory]
        [InlineData(0, "09:00", "From Time must be a upcomming time.")]
        [InlineData(0, "09:30", "Reason must be specify")]
        [InlineData(1, "09:00", "Reason must be specify")]
        public void AHostellersShortLeaveIsOneDayFromATimeToCome(int daysAhead, string from, string told)
        {
            using var clock = Clock("09:10:00");
            using var phone = Apply(clock, "EDU301", "pass301");
            phone.Choose("Select Leave", "Short Leave");
            // Only the date is set: the hidden To date stays today, behind a later From date.
            phone.Type("time:", from).Type("date:", Day(daysAhead));
            phone.Tap("tick").Shows(told);
        }

        [Fact]
        public void ALeaveTypeIsRequired()
        {
            using var clock = Clock("09:10:00");
            using var phone = Apply(clock, "EDU301", "pass301");
            // A reason is given but no leave type is chosen, so the type rule is the one that
            // fires.
            phone.Type("text:", "Fever");
            phone.Tap("tick").Shows("Leave type must be specify");
        }

        [Fact]
        public void NoCameraIsTold()
        {
            // This test uses the class's shared server rather than a fixed-clock one, since only
            // the camera message matters.
            using var phone = Apply(server, "EDU301", "pass301");
            phone.Choose("Select Leave", "Medical");
            phone.Tap("camera").Tap("Choose from camera");
            phone.Shows("No Camera");
        }
    }
}
