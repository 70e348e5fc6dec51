/*
 * Saves a document as RTF converted from its HTML text and written in UTF-8. It loads RTF by
 * trying the Word loader first and, on failure or null, converting the file's RTF to HTML.
 */
using System.Text;
using System.Windows.Forms;

namespace Chuletas
{
	class FormatRtf
	{
		public static void Save(Document doc, string path)
		{
			System.IO.File.WriteAllText(path, System.Html.Html2rtf.Html2Rtf(doc.FullText), Encoding.UTF8);
		}

		/// <summary>
		/// Loads a document from the specified path.
		/// </summary>
		public static Document Load(string path)
		{
			Document doc = null;
			
			try { doc = FormatWord.Load(path); }
			catch
			{
			}

			return doc ?? new Document(System.Html.HtmlUtilities.Rtf2Html(System.IO.File.ReadAllText(path, Encoding.Default)));
		}
	}
}
