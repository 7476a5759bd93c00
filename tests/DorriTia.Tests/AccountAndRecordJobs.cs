using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using DorriTia.Models;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class AccountAndRecordJobs
    {
        /// <summary>
        /// The campus name as the campus list shows it; SignIn taps it to choose the medical
        /// college.
        /// </summary>
        const string Medical = "CITY MEDICAL COLLEGE";

        readonly ServerFixture server;

        public AccountAndRecordJobs(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Sets a student's password straight through the server's ChangePassword endpoint, with no
        /// phone involved; it blocks on the call and throws on a status other than success. Both
        /// values go into the JSON text as they stand, so they must hold no quote or backslash.
        /// </summary>
        void SetPassword(string regno, string password)
        {
            var body = new StringContent($"{{\"Id\":\"{regno}\",\"NewPassword\":\"{password}\"}}", Encoding.UTF8, "application/json");
            new HttpClient().PostAsync(server.Address + "/medical/student/ChangePassword", body).Result.EnsureSuccessStatusCode();
        }

        [Fact]
        public void SignedInStartOpensTheDashboard()
        {
            // The first run signs in. The second starts from the first run's Home and is not
            // signed in by hand, yet it must open on the dashboard with the student's name.
            using var first = new PhoneRun(server);
            first.SignIn(Medical, "MED101", "pass101").Shows("Logout");
            using var again = new PhoneRun(server, home: first.Home);
            again.Shows("== Dashboard ==", "ANITA SHARMA", "Logout");
        }

        [Fact]
        public void DashboardShowsTheWardAndUnreadAlertsAndLogsOut()
        {
            using var phone = new PhoneRun(server);
            phone.SignIn(Medical, "MED102", "pass102").Shows("RAHUL VERMA", "Leaves", "Attendance");
            // The unread count sits on the line just before the Alerts label: MED102 must show
            // exactly 1 there.
            Assert.Contains("] 1\n  Alerts", phone.Screen);
            // This server is not given a newer build, unlike the next test's, so no update prompt
            // may appear.
            Assert.DoesNotContain("Update", phone.Screen);
            phone.Tap("Logout").Shows("Select Your Campus to Login", Medical);
        }

        [Fact]
        public void NewerServerBuildPromptsAnUpdateAndAnInactiveStudentSeesOnlyProfile()
        {
            // A server started with its app version set to 13, which the test needs to be newer
            // than the build the app reports for itself.
            using var newer = ServerFixture.With("DORRITIA_SERVER_APPVERSION", "13");
            using var phone = new PhoneRun(newer);
            // "Later" dismisses the update prompt. Only then does MED103's dashboard show, with
            // Profile and Logout but without Leaves or Attendance.
            phone.SignIn(Medical, "MED103", "pass103").Shows("Update Avaliable").Tap("Later");
            phone.Shows("KIRAN DAS", "Profile", "Logout");
            Assert.DoesNotContain("Leaves", phone.Screen);
            Assert.DoesNotContain("Attendance", phone.Screen);
        }

        [Fact]
        public void PasswordResetSendsAnOtpAndSetsTheNewPassword()
        {
            try
            {
                using var phone = new PhoneRun(server);
                phone.Tap(Medical).Type("Admission number", "MED102").Tap("Password Reset?").Shows("Are you sure").Tap("Yes");
                // Reads the OTP from the server's output line "SMS to <number>: <digits> ". It
                // takes the last matching line, so an OTP from an earlier test is not reused; if
                // no line matches, Last throws and the test fails.
                var otp = server.Output.Select(l => Regex.Match(l, @"^SMS to 9895010222: (\d+) ")).Last(m => m.Success).Groups[1].Value;
                phone.Type("text:", otp).Tap("Verify");
                phone.Type("New Password", "Reset#102").Type("Confirm Password", "Reset#102").Tap("tick");
                phone.Shows("Password changed successfully").Tap("ok").Shows("Select Your Campus to Login");
                phone.SignIn(Medical, "MED102", "Reset#102").Shows("Logout");
            }
            finally
            {
                // Runs even when the test fails midway, so later tests can still sign MED102 in
                // with pass102.
                SetPassword("MED102", "pass102");
            }
        }

        [Fact]
        public void ChangePasswordFromTheMenuSetsTheNewPassword()
        {
            try
            {
                // The block ends this run before a fresh run signs in with the new password.
                using (var phone = new PhoneRun(server))
                {
                    phone.SignIn(Medical, "MED101", "pass101").Phone.Menu();
                    // "pass102" is deliberately the wrong current password, so the server's
                    // mismatch message must show before the right one is typed and the change goes
                    // through.
                    phone.Tap("Change Password").Type("Current Password", "pass102");
                    phone.Type("New Password", "Chang3#101").Type("Confirm Password", "Chang3#101").Tap("tick");
                    phone.Shows("Old password does not match.").Tap("ok").Type("Current Password", "pass101").Tap("tick");
                    phone.Shows("Password changed successfully").Tap("ok");
                }
                using var again = new PhoneRun(server);
                again.SignIn(Medical, "MED101", "Chang3#101").Shows("Logout");
            }
            finally
            {
                SetPassword("MED101", "pass101");
            }
        }

        [Fact]
        public void ProfileShowsTheStudentAndTheRouteStops()
        {
            using var phone = new PhoneRun(server);
            phone.SignIn(Medical, "MED102", "pass102").Tap("Profile").Shows("RAHUL VERMA", "BDS", "Route 1 - East City");
            phone.Tap("Get Detail").Shows("City Bus Stand", "07:30 AM", "College Gate");
            using var noRoute = new PhoneRun(server);
            // MED101 has no bus route, so its Get Detail button must render as disabled.
            noRoute.SignIn(Medical, "MED101", "pass101").Tap("Profile").Shows("ANITA SHARMA", "[ Get Detail ] (disabled)");
        }

        [Fact]
        public void AlumniFormOpensTheServersAddress()
        {
            using var phone = new PhoneRun(server);
            phone.SignIn(Medical, "MED101", "pass101").Tap("Alumni");
            Assert.Contains("[opens] https://alumni.medical.example/form?regno=MED101", phone.Output);
        }

        [Fact]
        public void LeavesListStatusesAndAMedicalLeaveWithItsPhotoReachesTheServer()
        {
            var photo = Photo();
            using var phone = new PhoneRun(server, pick: photo);
            phone.SignIn(Medical, "MED101", "pass101").Tap("Leaves").Shows("Approved", "Forward", "Pending for Approval", "Bank visit");
            // Reads the bound leave items from the page's CollectionView named "dlist" to check
            // the colour worked out from each status: "Y" gives green and "F" gives red.
            var leaves = Shell.Current.CurrentPage.FindByName<CollectionView>("dlist").ItemsSource.Cast<Stuleave2>().ToList();
            Assert.Equal("green", leaves.First(l => l.Isapprove == "Y").Appcolor);
            Assert.Equal("red", leaves.First(l => l.Isapprove == "F").Appcolor);
            // The first attachment shown is the server's seeded 1x1 image.
            phone.Tap("icon_feed").Shows("Leave Attachment", "(image 1x1)");
            phone.Phone.Back();
            // A random suffix makes this leave's reason unique on the shared server.
            var reason = "Sprained ankle " + Guid.NewGuid().ToString("N").Substring(0, 6);
            phone.Tap("Apply").Choose("Select Leave", "Medical").Tap("camera").Tap("gallery").Type("text:", reason);
            // The first submit goes through TapOffline and must end on an error box closed with
            // "Ok"; the second, normal tap must then submit.
            phone.TapOffline("tick", "+-- Error", "Ok").Tap("tick");
            phone.Shows("Leave Confirmation", "Successfully Submitted").Tap("Go to dashboard").Shows("== Dashboard ==");
            // The picked file is deleted before the leave is reopened. The attachment shown is
            // 600x500, not the file's 40x30, so it is read from what the server holds.
            File.Delete(photo);
            phone.Tap("Leaves").Shows(reason).Tap("icon_feed").Shows("Leave Attachment", "(image 600x500)");
        }

        /// <summary>A picture for the gallery to give.</summary>
        static string Photo()
        {
            // A unique name in the temp folder, so separate tests never share or overwrite one
            // another's picture.
            var photo = Path.Combine(Path.GetTempPath(), "dorritia-photo-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bitmap = new SKBitmap(40, 30))
            using (var file = File.OpenWrite(photo))
            {
                bitmap.Erase(SKColors.Teal);
                bitmap.Encode(file, SKEncodedImageFormat.Png, 100);
            }
            return photo;
        }

        [Fact]
        public void AlertsAreMarkedReadAndAReplyWithAPhotoReachesTheServer()
        {
            var photo = Photo();
            using var phone = new PhoneRun(server, pick: photo);
            phone.SignIn(Medical, "MED101", "pass101").Tap("Alerts").Shows("Fee reminder", "Hostel meeting", "Holiday");
            // "HOSTEL" finds "Hostel meeting", so the search ignores case and hides the other two
            // alerts.
            phone.Type("Search", "HOSTEL").Shows("Hostel meeting");
            Assert.DoesNotContain("Fee reminder", phone.Screen);
            Assert.DoesNotContain("Holiday", phone.Screen);
            // Clearing the search must bring back every alert.
            phone.Type("Search", "").Shows("Fee reminder", "Hostel meeting", "Holiday");
            Assert.Single(Regex.Matches(phone.Screen, @"\[ Reply \]"));
            // By now the alerts page has been opened, and the server must hold no alert of student
            // 101 still flagged unread.
            Assert.DoesNotContain("\"Isread\":\"N\"", server.Get("/medical/student/GetAlerts?id=101"));
            var text = "I will come " + Guid.NewGuid().ToString("N").Substring(0, 6);
            phone.Tap("[ Reply ]").Type("Enter Reply", text).Tap("camera");
            // An empty temp file stands in for a picture that cannot be read. Changing
            // DORRITIA_PICK mid-run works because the pickers read it again at each pick.
            var broken = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("DORRITIA_PICK", broken);
            phone.Tap("gallery").Shows("Error occured.try again.").Tap("OK").Tap("camera");
            File.Delete(broken);
            Environment.SetEnvironmentVariable("DORRITIA_PICK", photo);
            // The send is tried through TapOffline first and must end on the error box; the normal
            // tap that follows must reach "My Alerts".
            phone.Tap("gallery").TapOffline("Send", "Error occured.try again.", "] OK").Tap("Send").Shows("My Alerts");
            File.Delete(photo);
            // Finds this run's reply among alert 2's replies by its unique text, then decodes its
            // Base64 Doc. A non-null bitmap means the server holds a readable image.
            var reply = JsonNode.Parse(server.Get("/medical/student/GetReply?id=2")).AsArray().Single(r => (string)r["Textreply"] == text);
            Assert.NotNull(SKBitmap.Decode(Convert.FromBase64String((string)reply["Doc"])));
        }

        [Fact]
        public void AttendanceShowsTheMonthsMarksSummaryAndOtherMonths()
        {
            using var phone = new PhoneRun(server);
            var now = DateTime.Now;
            // The month name comes from the test machine's clock and culture, so it matches only
            // if the app formats the current month the same way.
            phone.SignIn(Medical, "MED101", "pass101").Tap("Attendance").Shows(now.ToString("MMMM"), "Present", "Absent", "Leave", "Anatomy-", "Biochemistry-");
            // The control labelled F004D must step back one month, and F0054 must return to the
            // current month.
            phone.Tap("F004D").Shows(now.AddMonths(-1).ToString("MMMM"), "Present", "Anatomy-");
            phone.Tap("F0054").Shows(now.ToString("MMMM"), "Anatomy-");
        }
    }
}
