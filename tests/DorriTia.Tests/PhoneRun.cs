using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DorriTia.Tests
{
    /// <summary>A fresh phone on the test server, driven by what its screen shows.</summary>
    public sealed class PhoneRun : IDisposable
    {
        readonly TextWriter console = Console.Out;
        readonly StringWriter output = new StringWriter();

        public Phone.Phone Phone { get; } = new Phone.Phone();

        public string Home { get; }

        /// <summary>A phone on the given home folder (a fresh one when null).</summary>
        public PhoneRun(ServerFixture server, string network = null, string pick = null, string home = null)
        {
            Home = home ?? Path.Combine(Path.GetTempPath(), "dorritia-test-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("DORRITIA_HOME", Home);
            Environment.SetEnvironmentVariable("DORRITIA_NETWORK", network);
            Environment.SetEnvironmentVariable("DORRITIA_PICK", pick);
            Environment.SetEnvironmentVariable("DORRITIA_MEDICAL_URL", server.Address + "/medical");
            Environment.SetEnvironmentVariable("DORRITIA_NURSING_URL", server.Address + "/nursing");
            Environment.SetEnvironmentVariable("DORRITIA_TEACHING_URL", server.Address + "/teaching");
            Console.SetOut(output);
            Phone.Start();
        }

        public string Screen => Phone.Screen();

        /// <summary>What the app wrote: the addresses it opened, among others.</summary>
        public string Output => output.ToString();

        /// <summary>The number of the first target whose line holds the text, or of the nearest target above it.</summary>
        public int Find(string text)
        {
            var lines = Screen.Split('\n');
            var at = Array.FindIndex(lines, l => l.Contains(text));
            Assert.True(at >= 0, $"'{text}' is not on the screen:\n{string.Join("\n", lines)}");
            for (var i = at; i >= 0; i--)
            {
                var match = Regex.Match(lines[i], @"\[(\d+)\]");
                if (match.Success)
                {
                    return int.Parse(match.Groups[1].Value);
                }
            }
            throw new InvalidOperationException($"nothing to act on near '{text}'");
        }

        public PhoneRun Tap(string text)
        {
            Phone.Tap(Find(text));
            return this;
        }

        public PhoneRun Type(string field, string text)
        {
            Phone.Type(Find(field), text);
            return this;
        }

        public PhoneRun Choose(string field, string choice)
        {
            Phone.Choose(Find(field), choice);
            return this;
        }

        public PhoneRun Shows(params string[] texts)
        {
            var screen = Screen;
            foreach (var text in texts)
            {
                Assert.True(screen.Contains(text), $"'{text}' is not on the screen:\n{screen}");
            }
            return this;
        }

        /// <summary>Taps the target with the phone offline, sees what it tells and dismisses it.</summary>
        public PhoneRun TapOffline(string target, string told, string dismiss)
        {
            Environment.SetEnvironmentVariable("DORRITIA_NETWORK", "None");
            try
            {
                return Tap(target).Shows(told).Tap(dismiss);
            }
            finally
            {
                Environment.SetEnvironmentVariable("DORRITIA_NETWORK", null);
            }
        }

        /// <summary>Picks the campus and signs in as a user does.</summary>
        public PhoneRun SignIn(string campus, string admissionNumber, string password)
        {
            return Tap(campus).Type("Admission number", admissionNumber).Type("Password", password).Tap("[ Login ]");
        }

        public void Dispose()
        {
            Console.SetOut(console);
            if (Directory.Exists(Home))
            {
                Directory.Delete(Home, true);
            }
        }
    }
}
