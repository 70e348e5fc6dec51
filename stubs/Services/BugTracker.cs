// Stand-in for the program's bug tracker (notes-app.example/bugs.php): keeps each posted error report under
// the data folder's bugs/<errorID>/, one numbered file per report, and answers how many that error has.
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Services
{
    public class BugTracker : Service
    {
        public override string Host { get { return "notes-app.example"; } }

        public override void Answer(HttpListenerContext context)
        {
            var fields = Fields(context);
            var id = fields["errorID"] ?? "";
            if (context.Request.Url.AbsolutePath != "/bugs.php" || !Regex.IsMatch(id, "^[0-9a-f]{40}$"))
            {
                Reply(context, "Bad report", "text/plain", 400);
                return;
            }
            var folder = Path.Combine(Program.DataFolder, "bugs", id);
            int count;
            lock (typeof(BugTracker))
            {
                Directory.CreateDirectory(folder);
                count = Directory.GetFiles(folder).Length + 1;
                File.WriteAllText(Path.Combine(folder, count + ".html"),
                    "<!-- " + fields["program"] + " | " + fields["error"] + " -->\n" + fields["text"]);
            }
            Reply(context, count.ToString(), "text/plain");
        }
    }
}
