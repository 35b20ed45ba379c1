using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DevDiaryControls.Properties;

namespace DevDiaryControls.Tests
{
    /// <summary>
    /// Starts the stand-in server (stubs/standin_server.py) on a free loopback port, points the
    /// program's base-address settings at it and signs in with the sign-in stand-in.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The search walks up from the test binaries until it finds stubs/standin_server.py. For
        /// example, "/a/b/bin/" becomes "/a/b/bin" and then "/a/b".
        /// </summary>
        public static string StubsFolder
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "standin_server.py")))
                    dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                return Path.Combine(dir, "stubs");
            }
        }

        public string DataFolder { get; } = TestSupport.NewFolder();
        public string BaseUrl { get; }
        private readonly Process server;

        public StandIn()
        {
            // Port 0 lets the system pick a free port. The listener is stopped so the server can
            // bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(StubsFolder, "standin_server.py")}\" {port} \"{DataFolder}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The server's first output line signals that it is ready, so no request is made
            // before it.
            server.StandardOutput.ReadLine();
            BaseUrl = $"http://127.0.0.1:{port}/";
            Settings.Default["GoogleApiBaseUrl"] = BaseUrl;
            Settings.Default["OpenAIBaseUrl"] = BaseUrl;
            Settings.Default["GeminiBaseUrl"] = BaseUrl;
            SignIn();
        }

        public static void SignIn()
        {
            var signIn = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(StubsFolder, "google_signin.py")}\" \"{Directory.GetCurrentDirectory()}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            signIn.StandardOutput.ReadToEnd();
            signIn.WaitForExit();
        }

        public void Dispose()
        {
            // Kill throws if the server has already exited, and that is ignored.
            try { server.Kill(); } catch (Exception) { }
        }
    }
}
