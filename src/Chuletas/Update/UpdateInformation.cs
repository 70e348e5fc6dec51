/*
 * Converts an update manifest between XML text and an object with XmlSerializer. Each property
 * maps to the lowercase child element named in its attribute, and the root element keeps the
 * default name UpdateInformation.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Chuletas.Update
{

    public class UpdateInformation
    {
        [XmlElement("latestVersion")]
        public string LatestVersion { get; set; }

        [XmlElement("minimumVersion")]
        public string MinimumVersion { get; set; }

        [XmlElement("latestVersionName")]
        public string VersionName { get; set; }

        [XmlElement("downloadUrl")]
        public string DownloadUrl { get; set; }

        public static UpdateInformation Deserialize(string manifestSource)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateInformation));
            // A DOCTYPE makes the reader throw instead of being processed, and no external
            // resource is resolved; malformed input surfaces from Deserialize as an
            // InvalidOperationException.
            XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
            UpdateInformation information;
            using (XmlReader reader = XmlReader.Create(new StringReader(manifestSource), settings))
            {
                information = serializer.Deserialize(reader) as UpdateInformation;
            }
            return information;
        }

        public static string Serialize(UpdateInformation information)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(UpdateInformation));
            StringBuilder builder = new StringBuilder();
            // StringWriter reports UTF-16, so the XML declaration written says utf-16 whatever
            // encoding the string is later saved in.
            using (StringWriter writer = new StringWriter(builder))
            {
                serializer.Serialize(writer, information);
            }
            return builder.ToString();
        }

    }
}
