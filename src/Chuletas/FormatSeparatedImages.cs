/*
 * Exports a document as JPEG files in the target folder: one rendering per section, each followed
 * by a clock image. It loads the document into a preview browser and pumps window messages until
 * the page has finished loading. It then sizes the browser to the full document and, for each
 * section in turn, switches to it and captures it with DrawToBitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using Chuletas.UI;

namespace Chuletas
{
	class FormatSeparatedImages
	{
		public static void Save(Document doc, string path)
		{
			var browser = new PreviewWebBrowser(GenerationMode.Preview);
			browser.Document = doc;
			while (browser.ReadyState != WebBrowserReadyState.Complete || browser.IsBusy)
				Application.DoEvents();

			var size = browser.DocumentSizePx;
			var rect = new Rectangle(0, 0, size.Width, size.Height);
			browser.Size = size;

			//Create an image for every section
			for (int i = 0; i < doc.Sections.Count; i++)
			{
				browser.CurrentSection = i;
				browser.UpdatePreview();
				Application.DoEvents();

				Bitmap img = new Bitmap(size.Width, size.Height);

				browser.DrawToBitmap(img, rect);
				string filename = ShellUtils.FindEmptyPath(path, ShellUtils.SafeFilename(doc.Title), "jpg");
				img.Save(filename, ImageFormat.Jpeg);
				ImageUtilities.SaveJpgWithQuality(img, filename, 100);
				img.Dispose();

				img = TimeImage(size);
				// Each section thus yields two files: its rendering, and an image of the current
				// time and date at the same size.
				filename = ShellUtils.FindEmptyPath(path, ShellUtils.SafeFilename(doc.Title), "jpg");				
				ImageUtilities.SaveJpgWithQuality(img, filename, 100);
				img.Dispose();
			}
			browser.Dispose();
		}

		private static Bitmap TimeImage(Size size, System.DateTime? time = null)
		{
			System.DateTime t = time.HasValue ? time.Value : System.DateTime.Now;

			Bitmap bmp = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.Black);

				g.SmoothingMode = SmoothingMode.HighQuality;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;

				Font font = new Font("Arial", size.Width / 6f);
				SizeF stringSize = g.MeasureString(t.ToShortTimeString(), font);

				// The time's lower edge sits on the vertical centre and the date starts just below
				// it; both are centred horizontally.
				g.DrawString(t.ToShortTimeString(), font, Brushes.White, size.Width / 2f - stringSize.Width / 2f, size.Height / 2f - stringSize.Height);
				Font font2 = new Font("Arial", size.Width / 9f);
				SizeF stringSize2 = g.MeasureString(t.ToShortDateString(), font2);
				g.DrawString(t.ToShortDateString(), font2, Brushes.Cyan, size.Width / 2f - stringSize2.Width / 2f, size.Height / 2f);
				// The dot gap is the ellipse perimeter π·(w−4) split 24 ways, less 0.5. For w =
				// 400 it is π·396/24 − 0.5 ≈ 51.3, and GDI+ scales dash entries by the 2-pixel pen
				// width.
				var dotGap = Convert.ToSingle(System.Math.PI * (size.Width - 4) / 24 - 0.5);
				Pen dotPen = new Pen(Color.Cyan, 2);
				dotPen.DashStyle = DashStyle.Dot;
				dotPen.DashPattern = new float[] { 1, dotGap };
				g.DrawEllipse(dotPen, 2, 2, size.Width - 4, size.Height - 4);
				font.Dispose();
				font2.Dispose();
				dotPen.Dispose();
			}
			return bmp;
		}
	}
}
