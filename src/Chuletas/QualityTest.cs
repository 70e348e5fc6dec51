/*
 * Checks text against regular-expression rules kept in XML, loading the stored copy or, if that
 * fails, the embedded resource. DoTest selects the patterns for a test type and language and stops
 * at the first one that matches. UpdateTestAsync compares the stored and embedded dates on a
 * separate thread, deletes a stored file older than the resource, and downloads a newer file when
 * the date is unknown or stale.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Chuletas.Properties;

namespace Chuletas
{
    class QualityTest : IDisposable
    {
        //Fields
        const int TestTTL = 15; //In days
        static readonly TimeSpan MatchTimeout = TimeSpan.FromSeconds(2);

        XmlDocument _doc;

        //Constructors
        public QualityTest()
        {
            // Any failure reading or parsing the stored file, including a missing root date
            // attribute, falls back to the embedded rules.
            try { LoadXml(File.ReadAllText(TestPath, Encoding.UTF8)); }
            catch { LoadXml(Resources.quality_test); }
        }

        //Properties
        public string Language { get; set; }
        public DateTime Version { get; private set; }
        public string LastMatch { get; private set; }

        //Methods
        private void LoadXml(string xml)
        {
            _doc = new XmlDocument { XmlResolver = null };
            _doc.LoadXml(xml);
            DateTime date;
            // A date that fails to parse leaves Version at DateTime.MinValue.
            DateTime.TryParse(_doc.DocumentElement.Attributes["date"].Value, out date);
            Version = date;
        }
        public bool DoTest(TestType type, string text)
        {
            // For Language "ca", the XPath unites the all, ca and es children of the group named
            // after type, so Catalan, Galician and Basque texts also get the Spanish rules.
            string expression = string.Format("//group[@name='{0}']/all", type);
            if (!string.IsNullOrEmpty(Language))
            {
                expression += string.Format(" | //group[@name='{0}']/{1}", type, Language.ToLower());
                //Support for languages and dialects.
                if (Language == "ca" || Language == "gl" || Language == "eu")
                    expression += string.Format(" | //group[@name='{0}']/es", type);
            }

            var nodes = _doc.SelectNodes(expression);
            if (nodes != null && nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    Match match;
                    try
                    {
                        // Each node's inner text is a pattern; one that runs past the two-second
                        // timeout is skipped rather than failing the test.
                        match = Regex.Match(text, node.InnerText, RegexOptions.Compiled | RegexOptions.CultureInvariant, MatchTimeout);
                    }
                    catch (RegexMatchTimeoutException)
                    {
                        continue;
                    }
                    if (match.Success)
                    {
                        LastMatch = match.Value;
                        // False means a rule matched; true is returned when none matches or no
                        // nodes were selected.
                        return false;
                    }
                }
            }
            return true;
        }

        private static string TestPath
        {
            // Application.CommonAppDataPath ends in a product-version folder, so taking its parent
            // keeps a single rule file across versions.
            get { return Path.Combine(Path.GetDirectoryName(Application.CommonAppDataPath), "quality_test.xml"); }
        }
        public static void UpdateTestAsync()
        {
            var updateThread = ThreadFactory.Create(new ThreadStart(CheckUpdate), "Check update");
            updateThread.Start();
        }

        private static void CheckUpdate()
        {
            try
            {
                var localVersion = ReadVersion(TestPath, true);
                var resourceVersion = ReadVersion(Resources.quality_test, false);

                // A newest date 20 days old gives Days = 20 > TestTTL, so a download follows;
                // MinValue triggers one as well.
                var version = DateTime.MinValue;
                if (localVersion == null && resourceVersion == null)
                    version = DateTime.MinValue;
                else
                {
                    // The both-null case is handled above, so resourceVersion has a value when
                    // localVersion is null. If resourceVersion is null, the comparison is false
                    // and the local date is kept.
                    if (localVersion == null || localVersion < resourceVersion)
                    {
                        version = resourceVersion.Value;
                        //Remove archive in order to use updated one
                        try { File.Delete(TestPath); }
                        catch { }
                    }
                    else version = localVersion.Value;

                }

                //If we can download more recent version, let's do it
                if (version == DateTime.MinValue || (DateTime.Now - version).Days > TestTTL)
                    DownloadFile("http://updates.example/quality_test.xml", TestPath);
            }
            catch { }
        }

        private static DateTime? ReadVersion(string xml, bool isFile)
        {
            try
            {
                using (var xr = isFile ? XmlReader.Create(xml) : XmlReader.Create(new StringReader(xml)))
                {
                    xr.ReadToFollowing("tests");
                    DateTime version;
                    DateTime.TryParse(xr.GetAttribute("date"), out version);
                    // Returns MinValue for an unparseable or absent date; null comes back only
                    // when reading throws, as for a missing file.
                    return version;
                }
            }
            catch { return null; }
        }

        private static void DownloadFile(string url, string file)
        {
            const int bufferLen = 10 * 1024;

            var buffer = new byte[bufferLen];
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Headers.Add(HttpRequestHeader.AcceptEncoding, "gzip,deflate");
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;


            // Copies the gzip- or deflate-decoded response in 10 KB chunks until Read returns 0;
            // FileMode.Create overwrites any existing file.
            using (var stream = request.GetResponse().GetResponseStream())
            using (var fileStream = new FileStream(file, FileMode.Create))
            {
                int bytesRead;
                do
                {
                    bytesRead = stream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                        fileStream.Write(buffer, 0, bytesRead);
                }
                while (bytesRead > 0);
            }
        }


        public void Dispose()
        {
            _doc = null;
        }
    }
}
