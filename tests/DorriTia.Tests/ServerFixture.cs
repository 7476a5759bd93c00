/*
 * Starts the server as a separate dotnet process on a free loopback port and waits until it
 * answers. Its console lines are gathered into Output. Tests can fetch paths from it, and it is
 * killed on dispose. One optional environment setting can be passed to the process, which is how
 * At fixes the server's clock.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;

namespace DorriTia.Tests
{
    /// <summary>The college's server stand-in, started on 127.0.0.1 for the tests, its output kept.</summary>
    public sealed class ServerFixture : IDisposable
    {
        readonly Process process;

        public ConcurrentQueue<string> Output { get; } = new ConcurrentQueue<string>();

        public string Address { get; }

        public ServerFixture() : this(null, null)
        {
        }

        /// <summary>A server whose clock stands at the given time.</summary>
        public static ServerFixture At(string now) => With("DORRITIA_SERVER_NOW", now);

        /// <summary>A server started with the given setting (environment variable).</summary>
        public static ServerFixture With(string setting, string value) => new ServerFixture(setting, value);

        ServerFixture(string setting, string value)
        {
            // Port 0 makes the system pick a free port. The listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var bin = new DirectoryInfo(AppContext.BaseDirectory);
            var root = bin;
            // Walks up from the test output folder until it reaches the folder that holds
            // DorriTia.sln.
            while (!File.Exists(Path.Combine(root.FullName, "DorriTia.sln")))
            {
                root = root.Parent;
            }
            // Reuses the test build's configuration and framework folder names: tests run from
            // bin/Release/X load stubs/Server/bin/Release/X/Server.dll.
            var server = Path.Combine(root.FullName, "stubs", "Server", "bin", bin.Parent.Name, bin.Name, "Server.dll");
            var start = new ProcessStartInfo("dotnet", $"\"{server}\" --urls {Address}") { RedirectStandardOutput = true };
            // The parameterless constructor passes no setting, so the server gets only the
            // inherited environment.
            if (setting != null)
            {
                start.Environment[setting] = value;
            }
            process = Process.Start(start);
            // The handler is attached before reading starts so no line is lost. A null Data value
            // marks the end of the stream and is skipped.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) Output.Enqueue(e.Data); };
            process.BeginOutputReadLine();
            using var http = new HttpClient();
            // Polls up to 300 times, 100 ms apart, so the server has about 30 seconds to answer.
            // Wait wraps a failed request in an AggregateException.
            for (var i = 0; i < 300; i++)
            {
                try
                {
                    http.GetStringAsync(Address + "/medical/student/GetAppVersion").Wait();
                    return;
                }
                catch (AggregateException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new InvalidOperationException("the server did not start");
        }

        /// <summary>
        /// A blocking GET that returns the response body as text.
        /// </summary>
        public string Get(string path) => new HttpClient().GetStringAsync(Address + path).Result;

        public void Dispose()
        {
            // Waiting after the kill makes sure the process has ended before the next fixture
            // starts.
            process.Kill();
            process.WaitForExit();
        }
    }
}
