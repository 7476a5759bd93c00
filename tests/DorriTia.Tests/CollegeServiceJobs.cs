using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DorriTia.Tests
{
    [Collection("server")]
    public class CollegeServiceJobs
    {
        readonly ServerFixture server;

        public CollegeServiceJobs(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Signs in at the nursing college (NUR201 by default) and waits for Logout to show. pick
        /// is passed on for the file or photo pickers; the caller disposes the run.
        /// </summary>
        PhoneRun SignedIn(string admissionNumber = "NUR201", string password = "pass201", string pick = null)
        {
            var phone = new PhoneRun(server, pick: pick);
            phone.SignIn("CITY NURSING COLLEGE", admissionNumber, password).Shows("Logout");
            return phone;
        }

        /// <summary>
        /// Finds each text's first ordinal position on the screen and needs every text found, with
        /// positions ascending. For example, positions 10, 40 and 25 fail, and so does a text that
        /// is missing, whose position is -1. On failure, the message includes the whole screen.
        /// </summary>
        static void InOrder(string screen, params string[] texts)
        {
            var at = texts.Select(t => screen.IndexOf(t, StringComparison.Ordinal)).ToList();
            Assert.True(at.All(i => i >= 0) && at.SequenceEqual(at.OrderBy(i => i)), $"not in order {string.Join(", ", texts)}:\n{screen}");
        }

        [Fact]
        public void FeesShowDuesWithTotalAndReceiptsAndPayingOpensTheUnpaidPaymentPage()
        {
            using var phone = SignedIn();
            // The total due must be the sum of the two dues shown: 25,000.00 + 12,000.00 gives
            // 37,000.00.
            phone.Tap("Fees").Shows("Tuition Fee", "25,000.00", "Hostel Fee", "12,000.00", "TOTAL DUE : 37,000.00");
            // Phone.Tap(2) and later Phone.Tap(1) pick by number; between them, the screen must
            // list receipts R20101 and R20102.
            phone.Phone.Tap(2);
            phone.Shows("R20101", "R20102").Phone.Tap(1);
            phone.Tap("[ Pay Now ]").Shows("PAY FOR : Tuition Fee").Tap("[ Pay Now ]");
            phone.Tap("Half Amount").Tap("[ Pay Now ]");
            var payment = server.Address + "/nursing/student/Payment?head=Tuition%20Fee&amount=";
            Assert.Contains("[opens] " + payment + "25000", phone.Output);
            // The full amount, 25000, opens first; "Half Amount" then opens 12500, which is 25000
            // / 2.
            Assert.Contains("[opens] " + payment + "12500", phone.Output);
            // Opening the payment page pays nothing: the server still reports the half-amount
            // payment as unpaid.
            Assert.Contains("unpaid", server.Get("/nursing/student/Payment?head=Tuition%20Fee&amount=12500"));
            // Counts "Stuno" keys by splitting on them, since n keys give n + 1 pieces. There must
            // still be exactly 2 receipts, so no payment added one.
            Assert.Equal(2, server.Get("/nursing/student/GetFeeReceipt?regno=201").Split("\"Stuno\"").Length - 1);
        }

        [Fact]
        public void DownloadsListTheDocumentsByTitleAndOneOpensItsDownloadAddress()
        {
            using var phone = SignedIn();
            phone.Tap("Downloads");
            // The documents must be listed alphabetically by title.
            InOrder(phone.Screen, "Academic Calendar 2025", "Exam Time Table", "Syllabus BSC NURSING");
            phone.Tap("Exam Time Table");
            // The download address carries the document's id, which is 3 for Exam Time Table.
            Assert.Contains("[opens] " + server.Address + "/nursing/student/downloadfile?id=3", phone.Output);
        }

        [Fact]
        public void LearningAreasListLinksNewestFirstEachOpensAndTheCourseLecturePlans()
        {
            using var phone = SignedIn();
            phone.Tap("Learning").Tap("Use full links");
            // Newest first, per the test's name, gives this order on the screen.
            InOrder(phone.Screen, "Scholarship Portal", "University Results", "Open Courseware");
            phone.Tap("Scholarship Portal").Tap("University Results").Tap("Open Courseware");
            Assert.Contains("[opens] https://scholarships.gov.example/", phone.Output);
            Assert.Contains("[opens] https://results.university.example/", phone.Output);
            Assert.Contains("[opens] https://courseware.nursing.example/", phone.Output);
            phone.Phone.Back();
            phone.Tap("My Lecture Plans").Shows("Introduction to Fundamentals of Nursing", "Nutrition: basics", "Microbiology: case study");
            // Only the student's own course's plans may show; the plans for GNM must not.
            Assert.DoesNotContain("for GNM", phone.Screen);
        }

        [Fact]
        public void TeacherFeedbackSendsTheChosenTeachersAnswersOnYesAndGoesBack()
        {
            using var phone = SignedIn();
            phone.Tap("Teacher Feedback").Tap("From Parent to Teacher").Tap("MR. JOHN PAUL");
            phone.Shows("Is the teacher available to meet parents?");
            // The parent form shows only the parent question, not the student form's questions.
            Assert.DoesNotContain("explain the subject clearly", phone.Screen);
            // "NO" on the confirmation must keep the form open; only "YES" sends it and returns to
            // the teacher list.
            phone.Choose("Select a option", "OFTEN").Tap("Send").Shows("Send Feedback", "YES").Tap("NO").Shows("Is the teacher available to meet parents?");
            phone.Tap("Send").Tap("YES").Shows("== Select Teacher ==");
            // Single ensures the feedback reached the server exactly once, so the earlier "NO"
            // sent nothing.
            Assert.Single(server.Output, l => l.StartsWith("Teacher feedback from NUR201 to 202: Is the teacher available to meet parents? OFTEN"));
            phone.Phone.Back();
            phone.Tap("From Student to Teacher").Tap("MRS. LEELA GEORGE");
            phone.Shows("The teacher comes to class prepared.", "The teacher answers questions in class.");
            phone.Choose("Select a option", "Good-4").Type("Comments", "Clear notes").Tap("Send").Tap("YES").Shows("== Select Teacher ==");
            // The second question was left unanswered, yet it is still sent, with an empty answer
            // before the separator; the comment is appended last.
            Assert.Contains("Teacher feedback from NUR201 to 201: The teacher comes to class prepared. Good-4; The teacher answers questions in class. ; Comments: Clear notes", server.Output);
        }

        [Fact]
        public void ComplaintNeedsSubjectAndTextIsSentThanksAndGoesBack()
        {
            using var phone = SignedIn();
            // An empty form is refused, and so is a subject without text, each with the same
            // message.
            phone.Tap("Complaint").Tap("Send").Shows("All columns must be fill.").Tap("] ok");
            phone.Choose("Complaint About", "Hostal").Tap("Send").Shows("All columns must be fill.").Tap("] ok");
            // The first send goes through TapOffline and must end on the error box; the normal tap
            // that follows must send.
            phone.Type("Enter text here", "The hostel water heater is broken").TapOffline("Send", "Error occured.try again.", "] ok").Tap("Send");
            phone.Shows("Thanks for your valuable feedback").Tap("] ok").Shows("Logout");
            // The server logs the sender as 201, the number in NUR201, followed by the chosen
            // subject and the text.
            Assert.Contains("Feedback from 201: Hostal: The hostel water heater is broken", server.Output);
        }

        [Fact]
        public void TimetableListsTheServersSessions()
        {
            using var phone = SignedIn();
            phone.Tap("Time Table").Shows("Monday", "Tuesday", "Wednesday", "Microbiology", "From: 11:00", "To: 12:00");
        }

        [Fact]
        public void DailyNotesListTooShortIsToldAndAPostedNoteShowsInTheList()
        {
            using var phone = SignedIn();
            phone.Tap("Daily Notes").Shows("Finished the lab record for this week.").Tap("Add Notes");
            // "short" is refused though it is not empty, so the note needs some length more than
            // five letters.
            phone.Type("Enter Notes", "short").Tap("Save").Shows("Please enter a note.").Tap("] OK");
            // Saved through TapOffline first, where it must end on the error box, then saved
            // normally.
            phone.Type("Enter Notes", "Practised injections on the training dummy.").TapOffline("Save", "Error occured.try again.", "] OK").Tap("Save");
            phone.Shows("Note posted successfully.").Tap("] OK").Shows("My Daily Notes", "Practised injections on the training dummy.");
        }

        [Fact]
        public void NocApplyReachesTheServer()
        {
            // Uses NUR202, so the approved NOC of NUR201 that the next test needs is left alone.
            using var phone = SignedIn("NUR202", "pass202");
            phone.Tap("NOC").Tap("Apply NOC").Shows("Your Request submit to Admin");
            // The new request must show as PENDING in the server's list for student 202.
            Assert.Contains("PENDING", server.Get("/nursing/student/Getnoc?regno=202"));
        }

        [Fact]
        public void ApprovedNocDownloadsAndTheSignedFormIsUploaded()
        {
            var form = Path.GetTempFileName();
            // A plain text file stands in for the signed form; its bytes must reach the server
            // unchanged.
            File.WriteAllText(form, "signed noc of NUR201");
            using var phone = SignedIn(pick: form);
            phone.Tap("NOC").Tap("Download NOC");
            Assert.Contains("[opens] " + server.Address + "/nursing/student/DownloadNoc?id=201", phone.Output);
            phone.Tap("Submit NOC Form").Shows("Your Request submit successfully.");
            // The server's NOC record must hold the form's bytes as Base64.
            Assert.Contains(Convert.ToBase64String(File.ReadAllBytes(form)), server.Get("/nursing/student/Getnoc?regno=201"));
            File.Delete(form);
        }

        [Fact]
        public void ELibraryAndLanguageLabOpenTheServersAddresses()
        {
            using var phone = SignedIn();
            phone.Tap("E-Library").Tap("Language Lab");
            // Both addresses are supplied by the server, and opening each prints one "[opens]"
            // line.
            Assert.Contains("[opens] https://elibrary.nursing.example/", phone.Output);
            Assert.Contains("[opens] https://langlab.nursing.example/", phone.Output);
        }

        [Fact]
        public void AboutUsShowsTheContactsAndTheirLinksOpen()
        {
            using var phone = SignedIn();
            phone.Phone.Menu();
            phone.Tap("About Us").Shows("Example Learning Foundation", "info@society.example", "+91-5550100001");
            // Six taps give six separate lines: the street opens maps, the email opens mailto, and
            // the number is dialled. The site text opens its http address, and the two icon
            // controls F020C and F05C3 open the social pages.
            phone.Tap("Sample Road").Tap("info@society.example").Tap("+91-5550100001").Tap("www.society.example").Tap("F020C").Tap("F05C3");
            foreach (var line in new[] { "[opens] https://www.google.com/maps", "[opens] mailto:info@society.example", "[dials] +91-5550100001", "[opens] http://society.example/", "[opens] https://www.facebook.com/", "[opens] https://www.youtube.com/" })
            {
                Assert.Contains(line, phone.Output);
            }
        }
    }
}
