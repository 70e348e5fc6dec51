// Stand-in for the program's installer, the download the update server (stubs/Services/UpdateServer.cs) sends
// for a new release: it installs nothing. The server appends to it the version it stands in for and the
// services' data folder; started, it writes a line naming that version to installed.txt there, and exits.
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Installer
{
    public static class Program
    {
        /// <summary>Stands between the program and what the server appends: the version, a line break, the data folder.</summary>
        public const string Mark = "\nCHULETAS-SETUP\n";

        public static void Main()
        {
            var file = Encoding.UTF8.GetString(File.ReadAllBytes(Assembly.GetExecutingAssembly().Location));
            var stamp = file.Substring(file.LastIndexOf(Mark) + Mark.Length).Split('\n');
            File.AppendAllText(Path.Combine(stamp[1], "installed.txt"), "Chuletas " + stamp[0] + " installed" + Environment.NewLine);
        }
    }
}
