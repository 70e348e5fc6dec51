/*
 * Converts a document to PDF by first writing it as HTML to a temporary file, then turning that
 * HTML into PDF with Word automation. If that throws, it falls back to the bundled wkhtmltopdf
 * executable, and then to htmldoc. The finally block quits the Word instance, if one was started,
 * whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Microsoft.Office.Interop.Word;

namespace Chuletas
{
	class FormatPdf
	{
		public static void Save(Document doc, string path)
		{
			string file = TempFolder.GetEmptyPath("word", "html");
			FormatHtml.Save(doc, file, false, false);

			//Save PDF
			Application app = null;

			try
			{
				object missing = Missing.Value;
				app = new ApplicationClass { Visible = false };
				Object filename = file;
				Microsoft.Office.Interop.Word.Document document = app.Documents.Open(ref filename, ref missing,
														ref missing, ref missing, ref missing, ref missing,
														ref missing, ref missing, ref missing, ref missing,
														ref missing, ref missing, ref missing, ref missing,
														ref missing);


				Object filefinalname = path;
				Object fileformat = WdSaveFormat.wdFormatPDF;
				document.SaveAs(ref filefinalname, ref fileformat, ref missing, ref missing, ref missing,
								 ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
								 ref missing, ref missing, ref missing, ref missing, ref missing);

				document.Close(ref missing, ref missing, ref missing);
			}
			catch
			{
				const string withJs = "wkhtmltopdf";
				const string withoutJs = "html2pdf";

				//Word failed, so try the bundled converters
				try
				{
					string program = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, withJs), "wkhtmltopdf.exe");
					if (!File.Exists(program))
						throw;

					var process = new Process();
					// wkhtmltopdf is given the input HTML first and the output PDF path second.
					var startInfo = new ProcessStartInfo
									{
										FileName = program,
										UseShellExecute = false,
										Arguments = string.Format(@"""{0}"" ""{1}""", file, path),
										WindowStyle = ProcessWindowStyle.Hidden
									};
					process.StartInfo = startInfo;
					process.Start();
					process.WaitForExit();
				}
				catch
				{
					string program = Path.Combine(Path.Combine(System.Windows.Forms.Application.StartupPath, withoutJs), "htmldoc.exe");
					// If htmldoc is also absent, the exception caught here leaves Save once the
					// finally block has quit Word.
					if (!File.Exists(program))
						throw;

					var process = new Process();
					// htmldoc takes the output path after -f and the input file last, the reverse
					// order of wkhtmltopdf.
					var startInfo = new ProcessStartInfo
									{
										FileName = program,
										UseShellExecute = false,
										Arguments = string.Format(@"--webpage -f ""{0}"" ""{1}""", path, file),
										WindowStyle = ProcessWindowStyle.Hidden
									};
					process.StartInfo = startInfo;
					process.Start();
					process.WaitForExit();
				}
			}
			finally
			{
				if (app != null)
				{
					object missing = Missing.Value;
					app.Quit(ref missing, ref missing, ref missing);
				}
			}
		}
	}
}
