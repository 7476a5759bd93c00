/*
 * Unit tests for model and helper rules that run without a server. They check how each of the two
 * leave models turns an approval code into a status text and colour, how the Y/N text-to-bool
 * converter works both ways, how MyUtils formats dates and what its Reset keeps, and that a
 * GradientStop clamps its offset while its collection refuses null. Only the Reset test touches
 * stored preferences, and it gives them a fresh temporary home folder first.
 */
using System;
using System.IO;
using DorriTia.Models;
using DorriTia.Services;
using DorriTia.Styles;
using Xamarin.Essentials;
using Xunit;

namespace DorriTia.Tests
{
    public class ModelRules
    {
        /// <summary>
        /// Stuleave turns only R red. F and a null code both read as Rejected in black, so an
        /// unknown code is not shown as pending.
        /// </summary>
        [Theory]
        [InlineData("N", "Pending for Approval", "black")]
        [InlineData("Y", "Approved", "green")]
        [InlineData("R", "Rejected", "red")]
        [InlineData("F", "Rejected", "black")]
        [InlineData(null, "Rejected", "black")]
        public void StuleaveStatusAndColour(string code, string status, string colour)
        {
            var leave = new Stuleave { Isapprove = code };
            Assert.Equal((status, colour), (leave.Status, leave.Appcolor));
        }

        /// <summary>
        /// Stuleave2 differs from Stuleave: F reads Forward, a null code reads as pending, and
        /// every code except Y is red.
        /// </summary>
        [Theory]
        [InlineData("N", "Pending for Approval", "red")]
        [InlineData("Y", "Approved", "green")]
        [InlineData("R", "Rejected", "red")]
        [InlineData("F", "Forward", "red")]
        [InlineData(null, "Pending for Approval", "red")]
        public void Stuleave2StatusAndColour(string code, string status, string colour)
        {
            var leave = new Stuleave2 { Isapprove = code };
            Assert.Equal((status, colour), (leave.Status, leave.Appcolor));
        }

        [Theory]
        [InlineData("Y", true)]
        [InlineData("N", false)]
        [InlineData("x", false)]
        [InlineData(null, false)]
        public void StringtoboolConvertReadsY(string value, bool expected)
        {
            // Only an exact "Y" converts to true. Other letters, a lower-case letter and null all
            // give false.
            Assert.Equal(expected, new StringtoboolConvert().Convert(value, typeof(bool), null, null));
        }

        [Theory]
        [InlineData(true, "Y")]
        [InlineData(false, "N")]
        public void StringtoboolConvertWritesYOrN(bool value, string expected)
        {
            Assert.Equal(expected, new StringtoboolConvert().ConvertBack(value, typeof(string), null, null));
        }

        [Fact]
        public void MyUtilsDates()
        {
            // The time of day is not midnight, so the GetDate expectation shows that the time part
            // is dropped.
            var date = new DateTime(2026, 3, 5, 17, 45, 0);
            // The month abbreviation is built with the current culture, so the expectation matches
            // in any culture. The day has no leading zero.
            Assert.Equal($"5-{date:MMM}-2026", MyUtils.GetOracleDate(date));
            Assert.Equal("2026-03-05T00:00:00", MyUtils.GetDate(date));
            // A null date must throw rather than give back a text.
            Assert.Throws<InvalidOperationException>(() => MyUtils.GetOracleDate(null));
        }

        [Fact]
        public void ResetKeepsOnlyTheAdmissionNumberAndName()
        {
            var home = Path.Combine(Path.GetTempPath(), "dorritia-test-" + Guid.NewGuid().ToString("N"));
            // This must be set before the first Preferences call so the values land in the
            // throwaway folder.
            Environment.SetEnvironmentVariable("DORRITIA_HOME", home);
            try
            {
                Preferences.Set("regno", "EDU301");
                Preferences.Set("loginname", "DIVYA RAO");
                Preferences.Set("loginid", "301");
                Preferences.Set("college", "BED");
                MyUtils.Courseid = 21;
                // Reset must keep regno and loginname. LoginId goes back to "-1", College to
                // "MEDICAL" and Courseid to null.
                MyUtils.Reset();
                Assert.Equal(("EDU301", "DIVYA RAO"), (MyUtils.Regno, Preferences.Get("loginname", "")));
                Assert.Equal(("-1", "MEDICAL", (int?)null), (MyUtils.LoginId, MyUtils.College, MyUtils.Courseid));
            }
            finally
            {
                // Runs even when an assertion fails, so no preference files are left behind.
                Directory.Delete(home, true);
            }
        }

        /// <summary>
        /// Offsets below 0 or above 1 snap to the nearer end. NaN passes through unchanged, and
        /// xUnit counts NaN as equal to NaN.
        /// </summary>
        [Theory]
        [InlineData(1.4f, 1f)]
        [InlineData(-0.2f, 0f)]
        [InlineData(0.5f, 0.5f)]
        [InlineData(float.NaN, float.NaN)]
        public void GradientStopOffsetIsClamped(float offset, float expected)
        {
            Assert.Equal(expected, new GradientStop { Offset = offset }.Offset);
        }

        /// <summary>
        /// Add, Insert and Remove each throw ArgumentNullException for a null stop.
        /// </summary>
        [Fact]
        public void GradientStopCollectionRejectsNull()
        {
            var stops = new GradientStopCollection();
            Assert.Throws<ArgumentNullException>(() => stops.Add(null));
            Assert.Throws<ArgumentNullException>(() => stops.Insert(0, null));
            Assert.Throws<ArgumentNullException>(() => stops.Remove(null));
        }
    }
}
