// Stand-in for the notes portal's upload server (www.notes-portal.example): insertarChuletas.php stores the
// posted document under the services' data folder and answers its status, metadata and URL; the portal's
// own checks refuse an empty title or text, a title under 4 letters and a title it already holds, with
// the program's ErrorType codes. The library (NotesLibrary.cs) searches and serves what is stored here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Services
{
    public class NotesPortal : Service
    {
        // The program's ErrorType values (src/Chuletas/ErrorType.cs) are the status codes.
        private const int Ok = 0, Empty = 1, TooShort = 2, DuplicatedDocument = 12;

        private static readonly object StoreLock = new object();

        public override string Host { get { return "www.notes-portal.example"; } }

        public override void Answer(HttpListenerContext context)
        {
            if (!context.Request.Url.AbsolutePath.EndsWith("/insertarChuletas.php") || context.Request.HttpMethod != "POST")
            {
                Reply(context, "Not found", "text/plain", 404);
                return;
            }
            var fields = Fields(context);
            var title = (fields["titulo"] ?? "").Trim();
            int status;
            string metadata, url = "";
            lock (StoreLock)
            {
                var held = Stored().FirstOrDefault(d => string.Equals((string)d.Element("titulo"), title, StringComparison.CurrentCultureIgnoreCase));
                if (title.Length == 0 || PlainText(fields["texto"]).Length == 0)
                {
                    status = Empty;
                    metadata = title.Length == 0 ? "El documento no tiene título" : "El documento no tiene texto";
                }
                else if (title.Count(char.IsLetter) < 4)
                {
                    status = TooShort;
                    metadata = title;
                }
                else if (held != null)
                {
                    status = DuplicatedDocument;
                    metadata = (string)held.Element("titulo");
                    url = DocumentUrl(held);
                }
                else
                {
                    var id = Stored().Select(d => (int)d.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
                    var doc = new XElement("document", new XAttribute("id", id),
                        fields.AllKeys.Where(k => k != null).Select(k => new XElement(k, fields[k])));
                    Directory.CreateDirectory(Folder);
                    doc.Save(Path.Combine(Folder, id + ".xml"));
                    status = Ok;
                    metadata = id.ToString();
                    url = DocumentUrl(doc);
                }
            }
            var answer = new XElement("respuesta",
                new XElement("status", status), new XElement("metadata", metadata), new XElement("url", url));
            Reply(context, answer.ToString(), "text/xml; charset=utf-8");
        }

        internal static string Folder
        {
            get { return Path.Combine(Program.DataFolder, "portal"); }
        }

        /// <summary>The stored documents, oldest first.</summary>
        internal static IEnumerable<XElement> Stored()
        {
            if (!Directory.Exists(Folder))
                return new XElement[0];
            return Directory.GetFiles(Folder, "*.xml").Select(XElement.Load).OrderBy(d => (int)d.Attribute("id")).ToList();
        }

        internal static string DocumentUrl(XElement doc)
        {
            var slug = Regex.Replace(PlainText((string)doc.Element("titulo")).ToLowerInvariant(), @"\W+", "-").Trim('-');
            return "http://www.notes-library.example/apuntes/" + (int)doc.Attribute("id") + "/" + slug + ".html";
        }

        /// <summary>The HTML's text: tags dropped, entities decoded, blanks joined.</summary>
        internal static string PlainText(string html)
        {
            var text = Regex.Replace(html ?? "", "<[^>]*>", " ");
            return Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
        }
    }
}
