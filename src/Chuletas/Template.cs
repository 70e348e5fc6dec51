/*
 * Represents a page template kept as an XML file, loaded in two stages. Load reads just the Name
 * element and remembers the path, so GetItems can list every template in the Templates folder
 * beside the executable cheaply. LoadComponents later deserializes the whole file from that path
 * to fill the image and text area. ImagePath turns the base64 Image into a temporary file on first
 * use and keeps that path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using System.Xml.Serialization;
using System.Xml;

using System.Drawing;
using MultiLang;

namespace Chuletas
{
    public class Template : NameCollection<Template>, IDisposable
    {
        string _imagePath;
        string _path;

        public string Image { get; set; }
        public string ImagePath
        {
            // Decodes Image from base64 on the first call only, writes the bytes to a fresh temp
            // path whose extension is derived from the bytes, and caches it; a later change to
            // Image leaves the cached path as it was.
            get
            {
                if (_imagePath == null)
                {
                    byte[] imgBytes = Convert.FromBase64String(Image);
                    _imagePath = TempFolder.GetEmptyPath("TemplateImg", ImageUtilities.GetExtension(imgBytes));
                    File.WriteAllBytes(_imagePath, imgBytes);
                }
                return _imagePath;
            }
        }
        public Size ImageSize { get; set; }
        public RectangleF TextArea { get; set; }

        /// <summary>
        /// Needs _path, which only Load sets. Copies ImageSize, Image and TextArea from a full
        /// deserialization, and leaves Name as Load read it.
        /// </summary>
        public void LoadComponents()
        {
            Template t;
            using (StreamReader reader = new StreamReader(_path))
            {
                XmlSerializer sr = new XmlSerializer(typeof(Template));
                t = (Template)sr.Deserialize(reader);
            }

            ImageSize = t.ImageSize;
            Image = t.Image;
            TextArea = t.TextArea;
        }

        public void Save(string path)
        {
            XmlSerializer xs = new XmlSerializer(typeof(Template));

            using (StreamWriter writer = new StreamWriter(path))
            {
                xs.Serialize(writer, this);
            }
        }

        public static Template Load(string path)
        {
            using (XmlReader xmlReader = XmlReader.Create(path))
            {
                // Moves to the first element named Name anywhere in the file. If there is none,
                // the reader ends at end of file and the content read throws, which GetItems
                // catches.
                xmlReader.ReadToFollowing("Name");
                Template template = new Template();
                template._path = path;
                template.Name = xmlReader.ReadElementContentAsString();
                return template;
            }
        }

        /// <summary>
        /// Only drops the base64 image text; _imagePath keeps its value.
        /// </summary>
        public void Dispose()
        {
            Image = null;
        }

        protected override Template[] GetItems()
        {
            List<Template> templates = new List<Template>();
            string templatePath = Path.Combine(System.Windows.Forms.Application.StartupPath, "Templates");

            if (Directory.Exists(templatePath))
            {
                // Only top-level *.xml files are read, and any file whose Load throws is skipped,
                // so it is left out of the list; a missing folder gives an empty array.
                foreach (string templateFile in Directory.GetFiles(templatePath, "*.xml", SearchOption.TopDirectoryOnly))
                {
                    try
                    {
                        templates.Add(Template.Load(templateFile));
                    }
                    catch
                    {
                    }
                }
            }

            return templates.ToArray();
        }
    }
}
