/*
 * Runs one helper process for the whole test run on a free loopback port and points every
 * WebRequest at it through the default proxy. Start locks on the type and returns early once the
 * static process exists, so every test may call it. DataFolder is the temporary folder handed to
 * that process, and it is named after the port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Chuletas.Tests
{
    /// <summary>Starts the services stand-in (stubs/Services) once and sends the program's web requests to it,
    /// as http_proxy does for the started program.</summary>
    public static class ServicesProgram
    {
        private static Process process;

        public static string DataFolder { get; private set; }

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Port 0 lets the system pick an unused port, which is then read back from the bound
            // endpoint.
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static void Start()
        {
            lock (typeof(ServicesProgram))
            {
                if (process != null) return;
                var port = FreePort();
                DataFolder = Path.Combine(Path.GetTempPath(), "chuletas-services-" + port);
                process = Process.Start(new ProcessStartInfo("mono", "Services.exe " + port + " \"" + DataFolder + "\"")
                {
                    UseShellExecute = false,
                    WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
                });
                AppDomain.CurrentDomain.ProcessExit += (s, e) => process.Kill();
                // Polls for up to about ten seconds (100 tries, 100 ms apart) until the process
                // accepts connections; the proxy is set even if it never does.
                for (var i = 0; i < 100; i++)
                {
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            }
        }
    }
}
