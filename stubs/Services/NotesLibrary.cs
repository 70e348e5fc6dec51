// Stand-in for the notes library (www.notes-library.example): directorio.php answers the XML items of the
// documents stored by the portal (NotesPortal.cs) whose title, tags or text hold every word searched;
// descargar.php gives a stored document as a .cht file (the program's XmlConfig format).
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Services
{
    public class NotesLibrary : Service
    {
        public override string Host { get { return "www.notes-library.example"; } }

        public override void Answer(HttpListenerContext context)
        {
            var fields = Fields(context);
            var path = context.Request.Url.AbsolutePath;
            if (path.EndsWith("/directorio.php"))
                Search(context, fields["buscar"] ?? "");
            else if (path.EndsWith("/descargar.php") && fields["formato"] == "cht")
                Download(context, fields["id"]);
            else
                Reply(context, "Not found", "text/plain", 404);
        }

        private static void Search(HttpListenerContext context, string query)
        {
            var words = Fold(query).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(w => " " + w + " ").ToArray();
            var items = NotesPortal.Stored()
                .Where(d => words.Length > 0)
                .Select(d => new { Doc = d, Text = NotesPortal.PlainText((string)d.Element("texto")) })
                .Where(d => words.All(Fold((string)d.Doc.Element("titulo") + " " + (string)d.Doc.Element("tags") + " " + d.Text).Contains))
                .Select(d => new XElement("item",
                    new XElement("id", (int)d.Doc.Attribute("id")),
                    new XElement("title", (string)d.Doc.Element("titulo")),
                    new XElement("url", NotesPortal.DocumentUrl(d.Doc)),
                    new XElement("description", d.Text.Length > 150 ? d.Text.Substring(0, 150) + "..." : d.Text)));
            Reply(context, new XElement("resultados", items).ToString(), "text/xml; charset=utf-8");
        }

        private static void Download(HttpListenerContext context, string id)
        {
            var doc = NotesPortal.Stored().FirstOrDefault(d => (string)d.Attribute("id") == id);
            if (doc == null)
            {
                Reply(context, "Not found", "text/plain", 404);
                return;
            }
            var properties = new[] { "Titulo", "titulo", "Tags", "tags", "Materia", "materia", "Curso", "curso", "Idioma", "idioma", "Texto1", "texto" };
            var config = new XElement("Config", new XElement("Property", new XAttribute("Key", "TipoContenido"), "Html"));
            for (int i = 0; i < properties.Length; i += 2)
                if (!string.IsNullOrEmpty((string)doc.Element(properties[i + 1])))
                    config.Add(new XElement("Property", new XAttribute("Key", properties[i]), (string)doc.Element(properties[i + 1])));
            Reply(context, new XDocument(new XDeclaration("1.0", "utf-8", null), config).Declaration + config.ToString(), "application/octet-stream");
        }

        /// <summary>Lower case without accents, for matching.</summary>
        private static string Fold(string text)
        {
            var folded = new StringBuilder();
            foreach (var c in (text ?? "").ToLowerInvariant().Normalize(NormalizationForm.FormD))
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    folded.Append(char.IsLetterOrDigit(c) ? c : ' ');
            return " " + folded.ToString().Normalize(NormalizationForm.FormC) + " ";
        }
    }
}
