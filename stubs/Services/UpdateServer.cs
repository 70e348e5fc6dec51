// Stand-in for the program's update server (app.notes-portal.example): version_chuletas.xml is the manifest
// computed from the release set in the data folder's release.txt (first line the latest version, second
// line, if any, the minimum version still allowed); descargas/Chuletas_setup_<version>.exe is that
// release's download, a stand-in installer of 400 KB that starts with the Windows "MZ" mark, sent in parts.
using System;
using System.IO;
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
                var installer = new byte[400 * 1024];
                var mark = Encoding.ASCII.GetBytes("MZ Chuletas " + latest + " setup");
                Array.Copy(mark, installer, mark.Length);
                // Sent in parts, as over a real line, so the program's progress moves.
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = installer.Length;
                for (int sent = 0; sent < installer.Length; sent += 25 * 1024)
                {
                    context.Response.OutputStream.Write(installer, sent, 25 * 1024);
                    context.Response.OutputStream.Flush();
                    System.Threading.Thread.Sleep(50);
                }
            }
            else
                Reply(context, "Not found", "text/plain", 404);
        }
    }
}
