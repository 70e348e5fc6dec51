// Stand-in for Microsoft.Office.Interop.Word (a host program, Word, that these machines lack):
// the members FormatWord and FormatPdf call. Opening keeps the file's path, and SaveAs hands the
// conversion to LibreOffice (soffice --headless --convert-to), with a fresh profile per call.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Imitates the Word interop members by keeping the path given to Open. SaveAs runs headless
    /// soffice on that path into a temporary folder, then moves the converted file to the target
    /// name and the files around it beside the target.
    /// </summary>
    public enum WdSaveFormat
    {
        wdFormatHTML = 8,
        wdFormatPDF = 17
    }

    public interface Application
    {
        bool Visible { get; set; }
        Documents Documents { get; }
        void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument);
    }

    public class ApplicationClass : Application
    {
        private readonly Documents _documents = new Documents();

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return _documents; }
        }

        /// <summary>
        /// Empty here, whereas Word's Quit closes the application.
        /// </summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Documents
    {
        public Document Open(ref object fileName, ref object confirmConversions, ref object readOnly, ref object addToRecentFiles,
            ref object passwordDocument, ref object passwordTemplate, ref object revert, ref object writePasswordDocument,
            ref object writePasswordTemplate, ref object format, ref object encoding, ref object visible,
            ref object openAndRepair, ref object documentDirection, ref object noEncodingDialog)
        {
            string path = (string)fileName;
            if (!File.Exists(path))
                throw new FileNotFoundException(path);
            return new Document(path);
        }
    }

    public class Document
    {
        private readonly string _path;

        internal Document(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Only fileName and fileFormat are read; Word also applies the other arguments, such as
        /// passwords and encoding, which this stub ignores.
        /// </summary>
        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAoceLetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            string target = (string)fileName;
            string filter = (WdSaveFormat)fileFormat == WdSaveFormat.wdFormatPDF
                ? (Path.GetExtension(_path).StartsWith(".htm", StringComparison.OrdinalIgnoreCase) ? "pdf:writer_web_pdf_Export" : "pdf")
                : "html:HTML (StarWriter)";

            // LibreOffice writes into a folder of its own; the result then takes the target's name, and
            // the files beside it (the images of an HTML export) go next to it.
            string work = Path.Combine(Path.GetTempPath(), "soffice-" + Guid.NewGuid().ToString("N"));
            string outDir = Path.Combine(work, "out");
            try
            {
                var startInfo = new ProcessStartInfo("soffice", string.Format(
                    "-env:UserInstallation=\"{0}\" --headless --convert-to \"{1}\" --outdir \"{2}\" \"{3}\"",
                    new Uri(Path.Combine(work, "profile")).AbsoluteUri, filter, outDir, _path))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                using (var process = Process.Start(startInfo))
                {
                    process.StandardOutput.ReadToEnd();
                    process.StandardError.ReadToEnd();
                    process.WaitForExit();
                }

                string written = Path.Combine(outDir, Path.GetFileNameWithoutExtension(_path) + "." + filter.Split(':')[0]);
                if (!File.Exists(written))
                    throw new IOException("soffice could not convert " + _path);

                string targetDir = Path.GetDirectoryName(Path.GetFullPath(target));
                foreach (string file in Directory.GetFiles(outDir))
                {
                    string destination = file == written ? target : Path.Combine(targetDir, Path.GetFileName(file));
                    File.Delete(destination);
                    File.Move(file, destination);
                }
            }
            finally
            {
                try { Directory.Delete(work, true); }
                catch { }
            }
        }

        /// <summary>
        /// Empty here, whereas Word's Close closes the document.
        /// </summary>
        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }
}
