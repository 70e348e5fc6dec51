/*
 * Reads and writes Word documents. Saving writes unstyled HTML through FormatHtml with
 * incrustImages set. Loading drives an invisible Word instance over COM to convert the file to
 * HTML in a temp folder, then cleans that HTML into a new Document. Word is quit in the finally
 * block whenever it was started, including after a successful return.
 */
using System;
using System.IO;
using Word = Microsoft.Office.Interop.Word;
using System.Text;
using System.Reflection;
using System.Html;

namespace Chuletas
{
    internal class FormatWord
    {
        public static void Save(Document doc, string path)
        {
            FormatHtml.Save(doc, path, false, true);
        }

        public static Document Load(string path)
        {
            Word.Application winword = null;
            try
            {
                object missing = System.Type.Missing;
                winword = new Word.ApplicationClass();
                winword.Visible = false;
                object fileName = path;
                Word.Document document = winword.Documents.Open(ref fileName, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing);
                string tempPath = TempFolder.GetEmptyPath("word", "html");
                if (document != null)
                {
                    object file = tempPath;
                    // Word's own HTML export does the conversion, and the document is closed
                    // before the output file is read.
                    object format = Word.WdSaveFormat.wdFormatHTML;

                    document.SaveAs(ref file, ref format, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);

                    document.Close(ref missing, ref missing, ref missing);

                    if (File.Exists(tempPath))
                    {
                        // Read with the system default encoding; HtmlCleaner gets the temp folder
                        // so image paths in Word's export resolve against it.
                        string text = File.ReadAllText(tempPath, System.Text.Encoding.Default);
                        HtmlCleaner imgCleaner = new HtmlCleaner() { ImagePath = TempFolder.TempPath, RelativePath = Path.GetDirectoryName(tempPath)};
                        text = imgCleaner.Clean(text);
                        return new Document(text);
                    }
                }
            }
            catch
            {
                // Any failure inside the try, including errors while cleaning, surfaces as this
                // InvalidOperationException saying Office is required.
                throw new System.InvalidOperationException(MultiLang.ml.ml_string(471, "Para poder abrir archivos de Word es necesario que Microsoft Office esté instalado."));
            }
            finally
            {
                if (winword != null)
                {
                    object optionsMissing = System.Reflection.Missing.Value;
                    winword.Quit(ref optionsMissing, ref optionsMissing, ref optionsMissing);
                }
            }

            // Reached when Word returns no document or the exported file is missing.
            return null;
        }
    }
}
