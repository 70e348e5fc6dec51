// Stand-in for the chart image server (chart.apis.google.com/chart): draws the PNG the chart URL
// describes with System.Drawing: its type (cht), size (chs), data (chd, text encoding, 0-100),
// colours (chco), background (chf), title (chtt), legend (chdl), pie labels (chl), axes (chxt) and
// grid (chg).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;

namespace Services
{
    public class ChartImages : Service
    {
        private static readonly string[] DefaultColors = { "FF9900", "3366CC", "DC3912", "109618", "990099", "0099C6" };

        public override string Host
        {
            get { return "chart.apis.google.com"; }
        }

        public override void Answer(HttpListenerContext context)
        {
            var fields = Fields(context);
            string[] size = (fields["chs"] ?? "").Split('x');
            int width, height;
            string data = fields["chd"] ?? "";
            // Only the text encoding (t:) is accepted, up to 1,000,000 pixels; the public service
            // also takes the simple and extended encodings and caps charts at 300,000 pixels.
            if (size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height) ||
                width < 1 || height < 1 || width * height > 1000000 || !data.StartsWith("t:"))
            {
                Reply(context, "Bad chart request", "text/plain", 400);
                return;
            }
            List<float[]> series = data.Substring(2).Split('|')
                .Select(s => s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();

            using (var bitmap = new Bitmap(width, height))
            using (var g = Graphics.FromImage(bitmap))
            using (var stream = new MemoryStream())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                string fill = fields["chf"];
                // Only a solid background (bg,s) is read; the public service's chart-area fills
                // and gradients are ignored.
                g.Clear(fill != null && fill.StartsWith("bg,s,") ? ToColor(fill.Substring(5)) : Color.White);
                string[] colors = (fields["chco"] ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
                Func<int, Color> color = i => ToColor(colors.Length > 0 ? colors[i % colors.Length] : DefaultColors[i % DefaultColors.Length]);

                var area = new RectangleF(0, 0, width, height);
                using (var font = new Font(FontFamily.GenericSansSerif, 8))
                {
                    // A | in the title breaks the line in the public service but is printed as is
                    // here.
                    string title = fields["chtt"];
                    if (!string.IsNullOrEmpty(title))
                    {
                        using (var bold = new Font(font, FontStyle.Bold))
                        {
                            float h = g.MeasureString(title, bold).Height;
                            g.DrawString(title, bold, Brushes.Black, new RectangleF(0, 2, width, h),
                                new StringFormat { Alignment = StringAlignment.Center });
                            area = new RectangleF(0, h + 4, width, height - h - 4);
                        }
                    }
                    string legend = fields["chdl"];
                    // The legend always sits on the right; chdlp, which places it in the public
                    // service, is not read.
                    if (legend != null)
                        area = DrawLegend(g, font, legend.Split('|'), color, area);
                    area.Inflate(-8, -8);
                    if (area.Width > 0 && area.Height > 0)
                    {
                        // Every other type goes to DrawPlot, so bar types other than bvg, such as
                        // bvs, come out as lines.
                        switch (fields["cht"])
                        {
                            case "p":
                            case "p3":
                                DrawPie(g, font, series[0], fields["chl"], color, area, fields["cht"] == "p3");
                                break;
                            case "v":
                                DrawVenn(g, series[0], color, area);
                                break;
                            default:
                                DrawPlot(g, font, fields, series, color, area);
                                break;
                        }
                    }
                }
                bitmap.Save(stream, ImageFormat.Png);
                Reply(context, stream.ToArray(), "image/png");
            }
        }

        private static Color ToColor(string rgb)
        {
            // Only six hex digits are read, so an RRGGBBAA colour the public service draws
            // translucent is opaque here.
            return Color.FromArgb(int.Parse(rgb.Substring(0, 6), NumberStyles.HexNumber) | unchecked((int)0xFF000000));
        }

        /// <summary>
        /// A box and name per entry down the right side; gives back the area left for the chart.
        /// </summary>
        private static RectangleF DrawLegend(Graphics g, Font font, string[] names, Func<int, Color> color, RectangleF area)
        {
            float wide = names.Max(n => g.MeasureString(n, font).Width) + 16;
            for (int i = 0; i < names.Length; i++)
            {
                float y = area.Top + 8 + i * (font.Height + 4);
                using (var brush = new SolidBrush(color(i)))
                    g.FillRectangle(brush, area.Right - wide, y + 2, 8, 8);
                g.DrawString(names[i], font, Brushes.Black, area.Right - wide + 10, y);
            }
            return new RectangleF(area.Left, area.Top, Math.Max(0, area.Width - wide - 4), area.Height);
        }

        /// <summary>
        /// Line, bar and scatter charts: values 0-100 from the bottom to the top of the plot.
        /// </summary>
        private static void DrawPlot(Graphics g, Font font, System.Collections.Specialized.NameValueCollection fields,
            List<float[]> series, Func<int, Color> color, RectangleF area)
        {
            string axes = fields["chxt"] ?? "";
            if (axes.Contains("y"))
                area = new RectangleF(area.Left + 20, area.Top, area.Width - 20, area.Height);
            if (axes.Contains("x"))
                area = new RectangleF(area.Left, area.Top, area.Width, area.Height - 12);
            // Values always span 0 to 100: chds scaling is not read, and the text encoding's -1
            // for a missing value is placed at 0.
            Func<float, float> y = v => area.Bottom - Math.Max(0, Math.Min(100, v)) / 100 * area.Height;

            string[] grid = (fields["chg"] ?? "").Split(',');
            float step;
            if (grid.Length >= 2)
            {
                using (var pen = new Pen(Color.LightGray) { DashStyle = DashStyle.Dash })
                {
                    if (float.TryParse(grid[0], NumberStyles.Float, CultureInfo.InvariantCulture, out step) && step > 0)
                        for (float p = step; p < 100; p += step)
                            g.DrawLine(pen, area.Left + p / 100 * area.Width, area.Top, area.Left + p / 100 * area.Width, area.Bottom);
                    if (float.TryParse(grid[1], NumberStyles.Float, CultureInfo.InvariantCulture, out step) && step > 0)
                        for (float p = step; p < 100; p += step)
                            g.DrawLine(pen, area.Left, y(p), area.Right, y(p));
                }
            }

            int count = series.Max(s => s.Length);
            string type = fields["cht"];
            if (type == "bvg")
            {
                float group = area.Width / Math.Max(1, count);
                float bar = group * 0.8f / series.Count;
                for (int i = 0; i < series.Count; i++)
                    using (var brush = new SolidBrush(color(i)))
                        for (int j = 0; j < series[i].Length; j++)
                        {
                            float top = y(series[i][j]);
                            g.FillRectangle(brush, area.Left + j * group + group * 0.1f + i * bar, top, bar, area.Bottom - top);
                        }
            }
            else if (type == "s")
            {
                // The first row gives the x values and the second the y values; a single row is
                // spread evenly along x.
                float[] xs = series.Count > 1 ? series[0] : Enumerable.Range(0, count).Select(i => count > 1 ? i * 100f / (count - 1) : 50).ToArray();
                // A third row, which sizes the points in the public service, is ignored.
                float[] ys = series.Count > 1 ? series[1] : series[0];
                using (var brush = new SolidBrush(color(0)))
                    for (int i = 0; i < Math.Min(xs.Length, ys.Length); i++)
                        g.FillEllipse(brush, area.Left + Math.Max(0, Math.Min(100, xs[i])) / 100 * area.Width - 3, y(ys[i]) - 3, 6, 6);
            }
            else
            {
                for (int i = 0; i < series.Count; i++)
                {
                    float[] values = series[i];
                    if (values.Length == 0)
                        continue;
                    PointF[] points = values.Select((v, j) => new PointF(
                        area.Left + (values.Length > 1 ? j * area.Width / (values.Length - 1) : 0), y(v))).ToArray();
                    using (var pen = new Pen(color(i), 2))
                    {
                        if (points.Length > 1)
                            g.DrawLines(pen, points);
                        else
                            g.DrawEllipse(pen, points[0].X - 2, points[0].Y - 2, 4, 4);
                    }
                }
            }

            if (axes.Contains("y"))
            {
                g.DrawLine(Pens.Gray, area.Left, area.Top, area.Left, area.Bottom);
                // Axis labels are fixed here; chxl and chxr are not read.
                foreach (int v in new[] { 0, 50, 100 })
                    g.DrawString(v.ToString(), font, Brushes.Gray, area.Left - 20, y(v) - font.Height / 2f);
            }
            if (axes.Contains("x"))
            {
                g.DrawLine(Pens.Gray, area.Left, area.Bottom, area.Right, area.Bottom);
                for (int j = 0; j < count; j++)
                {
                    float x = type == "bvg" ? area.Left + (j + 0.5f) * area.Width / count
                        : area.Left + (count > 1 ? j * area.Width / (count - 1) : 0);
                    g.DrawString(j.ToString(), font, Brushes.Gray, x - 3, area.Bottom + 1);
                }
            }
        }

        /// <summary>
        /// One slice per value, sized by its share of the total; the 3D pie stands on a darker rim.
        /// </summary>
        private static void DrawPie(Graphics g, Font font, float[] values, string labels, Func<int, Color> color, RectangleF area, bool threeD)
        {
            float total = values.Where(v => v > 0).Sum();
            string[] names = labels == null ? new string[0] : labels.Split('|');
            float side = Math.Min(area.Width, area.Height);
            var pie = new RectangleF(area.Left + (area.Width - side) / 2, area.Top + (area.Height - side) / 2, side, side);
            float depth = 0;
            if (threeD)
            {
                depth = side / 8;
                pie = new RectangleF(pie.Left, pie.Top + side / 4, side, side / 2);
            }
            for (int pass = threeD ? 0 : 1; pass < 2; pass++)
            {
                float start = -90;
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] <= 0)
                        continue;
                    float sweep = values[i] / total * 360;
                    Color c = pass == 0 ? Color.FromArgb(color(i).R * 2 / 3, color(i).G * 2 / 3, color(i).B * 2 / 3) : color(i);
                    using (var brush = new SolidBrush(c))
                    {
                        if (pass == 0)
                            for (float d = depth; d > 0; d--)
                                g.FillPie(brush, pie.Left, pie.Top + d, pie.Width, pie.Height, start, sweep);
                        else
                            g.FillPie(brush, pie.Left, pie.Top, pie.Width, pie.Height, start, sweep);
                    }
                    // Labels go inside the slice, not outside on a line as the public service
                    // places them.
                    if (pass == 1 && i < names.Length)
                    {
                        double middle = (start + sweep / 2) * Math.PI / 180;
                        float x = pie.Left + pie.Width / 2 + (float)Math.Cos(middle) * pie.Width / 4;
                        float y = pie.Top + pie.Height / 2 + (float)Math.Sin(middle) * pie.Height / 4;
                        SizeF text = g.MeasureString(names[i], font);
                        g.DrawString(names[i], font, Brushes.Black, x - text.Width / 2, y - text.Height / 2);
                    }
                    start += sweep;
                }
            }
        }

        /// <summary>
        /// Circles A, B and C with areas in proportion to the first three values; the next two
        /// (A∩B, A∩C) bring B and C closer to A.
        /// </summary>
        private static void DrawVenn(Graphics g, float[] values, Func<int, Color> color, RectangleF area)
        {
            // Only five values count; the public service's B∩C and A∩B∩C values have no effect
            // here.
            float[] v = Enumerable.Range(0, 7).Select(i => i < values.Length ? Math.Max(0, values[i]) : 0).ToArray();
            float largest = Math.Max(1, v.Take(3).Max());
            float unit = Math.Min(area.Width, area.Height) / 4;
            float[] r = v.Take(3).Select(a => (float)Math.Sqrt(a / largest) * unit).ToArray();
            Func<int, int, float, float> distance = (a, b, shared) =>
                r[a] + r[b] - (Math.Min(v[a], v[b]) > 0 ? shared / Math.Min(v[a], v[b]) : 0) * 2 * Math.Min(r[a], r[b]);
            float ab = distance(0, 1, v[3]), ac = distance(0, 2, v[4]);
            var centre = new PointF(area.Left + area.Width / 2, area.Top + area.Height / 2);
            PointF[] centres =
            {
                new PointF(centre.X - ab / 2, centre.Y - unit / 3),
                new PointF(centre.X + ab / 2, centre.Y - unit / 3),
                new PointF(centre.X - ab / 2 + ac / 2, centre.Y - unit / 3 + ac * 0.87f),
            };
            for (int i = 0; i < 3; i++)
            {
                if (r[i] <= 0)
                    continue;
                using (var brush = new SolidBrush(Color.FromArgb(128, color(i))))
                    g.FillEllipse(brush, centres[i].X - r[i], centres[i].Y - r[i], 2 * r[i], 2 * r[i]);
            }
        }
    }
}
