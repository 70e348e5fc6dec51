/*
 * Reads and writes the document's native format as key/value properties through XmlConfig. Save
 * writes each setting under a fixed key, each metadata entry under an "md_"-prefixed key plus a
 * list of the names, and each section as Texto1, Texto2 and so on with its images embedded as
 * Base64. LoadContent reverses this, using defaults for missing keys. It rejects content that
 * yields no properties. Text is converted from RTF when the content type is missing or Rtf, and
 * otherwise passed through CleanXSS.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Html;
using System.IO;
using MultiLang;

namespace Chuletas
{
    internal class FormatCht
    {
        public static void Save(Document doc, string path)
        {
            var config = new XmlConfig();
            config.SetProperty("Version", Program.Version);
            config.SetProperty("Titulo", doc.Title);
            // A missing subject or course is written as 0 and a missing language as null; loading
            // looks these values up again with GetByValue.
            config.SetProperty("Materia", doc.Subject != null ? doc.Subject.Value : 0);
            config.SetProperty("Curso", doc.Course != null ? doc.Course.Value : 0);
            config.SetProperty("Idioma", doc.Language != null ? doc.Language.Value : null);
            config.SetProperty("Tags", doc.Tags);
            config.SetProperty("Tamaño", doc.Size);
            config.SetProperty("Unidad", doc.SizeUnit.CssName);
            config.SetProperty("Zoom", doc.Zoom);
            config.SetProperty("Interlineado", doc.Spacing);
            config.SetProperty("Recuadro", doc.ContourBox);
            config.SetProperty("TamañoFijo", doc.FixedSize);
            config.SetProperty("DobleCara", doc.DoubleSide);
            config.SetProperty("ColorNumeros", doc.SectionNumberColor);
            config.SetProperty("ColorFondo", doc.BackColor);
            config.SetProperty("Tema", (doc.Style != null ? doc.Style.Name : null));
            config.SetProperty("Plantilla", (doc.Template == null ? null : doc.Template.Name));
            config.SetProperty("SectionsByPage", doc.SectionsByPage);
            config.SetProperty("TipoContenido", "Html");

            foreach (var entry in doc.Metadata)
                config.SetProperty("md_" + entry.Key, entry.Value);

            // The list of key names is what lets LoadContent find the "md_" entries again.
            var metadata = new string[doc.Metadata.Count];
            doc.Metadata.Keys.CopyTo(metadata, 0);
            config.SetProperty("Metadatos", metadata);

            // Section keys are 1-based: the first section is Texto1.
            for (int i = 0; i < doc.Sections.Count; i++)
                config.SetProperty("Texto" + (i + 1), doc.Sections[i].EncodeBase64Images());

            config.Save(path);
        }

        public static Document Load(string path)
        {
            return LoadContent(File.ReadAllText(path, System.Text.Encoding.UTF8));
        }

        public static Document LoadContent(string content)
        {
            var doc = new Document();
            var config = new XmlConfig();
            config.LoadXml(content);

            if (config.PropertyCount == 0)
                throw new IOException(ml.ml_string(470, "No se puede cargar el archivo, posiblemente se deba a un error de lectura o a una modificación de su contenido."));

            doc.Title = config.GetString("Titulo", string.Empty);
            doc.Tags = config.GetString("Tags", string.Empty);
            doc.Subject = NameValueCollection<int, Web.WebSubject>.GetByValue(config.GetInt("Materia", 0));
            doc.Course = NameValueCollection<int, Web.WebCourse>.GetByValue(config.GetInt("Curso", 0));
            doc.Language = NameValueCollection<string, Web.WebLanguage>.GetByValue(config.GetString("Idioma", string.Empty));
            doc.Zoom = config.GetFloat("Zoom", 0.6f);
            doc.Spacing = config.GetFloat("Interlineado", 0.9f);
            doc.ContourBox = config.GetBool("Recuadro", true);
            // Unlike the constructor default of true, a missing TamañoFijo key loads as false.
            doc.FixedSize = config.GetBool("TamañoFijo", false);
            doc.DoubleSide = config.GetBool("DobleCara", false);
            doc.SectionNumberColor = config.GetColor("ColorNumeros", Color.LightGray);
            doc.SectionsByPage = config.GetInt("SectionsByPage", 5);
            doc.BackColor = config.GetColor("ColorFondo", Color.White);
            doc.Style = NameCollection<Style>.GetByName(config.GetString("Tema", "Renvivo"));
            // Assigning the template resets size, unit and fixed size, so the two lines below must
            // follow it for the stored size and unit to win.
            doc.Template = NameCollection<Template>.GetByName(config.GetString("Plantilla", null));
            doc.Size = config.GetSize("Tamaño", Size.Empty);
            doc.SizeUnit = SizeUnit.GetByCssName(config.GetString("Unidad", "px"));

            // A missing size reads as Size.Empty (0 by 0). The first predefined size then replaces
            // both the size and the unit.
            if (doc.Size == Size.Empty)
                doc.ApplySize(NameCollection<DocumentSize>.Available[0]);

            string[] metadatos = config.GetStringArray("Metadatos");
            if (metadatos != null)
                foreach (string md in metadatos)
                    doc.SetMetaData(md, config.GetString("md_" + md));

            // The match is case-insensitive, and a missing key defaults to "Rtf".
            bool isRtf = (string.Compare(config.GetString("TipoContenido", "Rtf"), "Rtf", true) == 0);
            int i = 0;
            // Reads Texto1, Texto2 and so on until a key is missing. The first index is always
            // processed and overwrites the section the constructor created, with null if Texto1 is
            // absent. With keys Texto1 and Texto2, i=0 replaces, i=1 adds and i=2 stops.
            while (true)
            {
                string raw = config.GetString("Texto" + (i + 1), null);
                string section = raw == null ? null : isRtf ? raw.Rtf2Html() : raw.CleanXSS();

                if (section == null && i >= 1)
                    break;

                if (doc.Sections.Count <= i)
                    doc.Sections.AddSection(section);
                else
                    doc.Sections[i] = section;

                i++;
            }

            return doc;
        }
    }
}
