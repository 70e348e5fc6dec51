// Stand-in for the program's update server (app.notes-portal.example): version_chuletas.xml is the manifest
// computed from the release set in the data folder's release.txt (first line the latest version, second
// line, if any, the minimum version still allowed); descargas/Chuletas_setup_<version>.exe is that
// release's download, the stand-in installer (stubs/Installer) with that version appended, sent in parts.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Services
{
    public class UpdateServer : Service
    {
        public override string Host { get { return "app.notes-portal.example"; } }

        public override void Answer(HttpListenerContext context)
        {
            var release = Path.Combine(Program.DataFolder, "release.txt");
            var lines = File.Exists(release) ? File.ReadAllLines(release) : new string[0];
            Version latest, minimum = new Version(0, 0);
            if (lines.Length == 0 || !Version.TryParse(lines[0].Trim(), out latest)
                || (lines.Length > 1 && lines[1].Trim().Length > 0 && !Version.TryParse(lines[1].Trim(), out minimum)))
            {
                Reply(context, "No release", "text/plain", 404);
                return;
            }
            var setup = "/descargas/Chuletas_setup_" + latest + ".exe";
            var path = context.Request.Url.AbsolutePath;
            if (path == "/version_chuletas.xml")
            {
                var manifest = new XElement("UpdateInformation",
                    new XElement("latestVersion", latest),
                    new XElement("minimumVersion", minimum),
                    new XElement("latestVersionName", latest.ToString(2)),
                    new XElement("downloadUrl", "http://" + Host + setup));
                Reply(context, manifest.ToString(), "text/xml; charset=utf-8");
            }
            else if (path == setup)
            {
                // The stand-in installer (stubs/Installer), then the version it stands in for and this data folder.
                var stamp = Encoding.UTF8.GetBytes(Installer.Program.Mark + latest + "\n" + Program.DataFolder);
                var installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installer.exe")).Concat(stamp).ToArray();
                // Sent in parts, as over a real line, so the program's progress moves.
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = installer.Length;
                for (int sent = 0; sent < installer.Length; sent += 1024)
                {
                    context.Response.OutputStream.Write(installer, sent, Math.Min(1024, installer.Length - sent));
                    context.Response.OutputStream.Flush();
                    System.Threading.Thread.Sleep(50);
                }
            }
            else
                Reply(context, "Not found", "text/plain", 404);
        }
    }
}
