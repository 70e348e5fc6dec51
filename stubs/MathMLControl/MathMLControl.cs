// Stand-in for the outside MathML editor control (MathMLControl): the formula's MathML in an editable
// source view with a preview; bold, italic and colour for the tokens the selection touches (all of
// them when it touches none); the formula's text drawn as an image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;

namespace MathMLControl
{
    public enum enum_EntityHandling
    {
        Hexadecimal
    }

    public enum enum_Toolbar
    {
        Standard
    }

    public class MathMLControl : UserControl
    {
        private static readonly string[] Tokens = { "mi", "mn", "mo", "mtext", "ms" };
        private readonly TextBox _source;
        private readonly PictureBox _preview;
        private float _fontSize = 14;

        public MathMLControl()
        {
            _source = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
            _preview = new PictureBox { Dock = DockStyle.Top, Height = 90, SizeMode = PictureBoxSizeMode.CenterImage };
            Controls.Add(_source);
            Controls.Add(_preview);
            _source.TextChanged += (s, e) =>
            {
                MC_UnsavedChanges = true;
                UpdatePreview();
            };
        }

        public Color MC_BackgroundColor { get; set; }

        public string MC_Configuration { get; set; }

        public bool MC_Enable_BuiltIn_SaveChangesDialog { get; set; }

        public bool MC_EnableDefaultKeyboardShortcuts { get; set; }

        public bool MC_EnableGreekModeKeyboardShortcut { get; set; }

        public bool MC_EnableInsertClosingBrackets { get; set; }

        public bool MC_EnableStretchyBrackets { get; set; }

        public enum_EntityHandling MC_EntityHandling_Clipboard { get; set; }

        public enum_EntityHandling MC_EntityHandling_File { get; set; }

        public bool MC_ShowInfoBox { get; set; }

        public enum_Toolbar MC_Toolbar { get; set; }

        public bool MC_UnsavedChanges { get; set; }

        public bool MC_UseDefaultContextMenu { get; set; }

        /// <summary>
        /// Size in points of the preview.
        /// </summary>
        public float MC_FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                UpdatePreview();
            }
        }

        public void MC_loadXML(string xml)
        {
            _source.Text = xml ?? string.Empty;
            MC_UnsavedChanges = false;
        }

        public string MC_getXML()
        {
            return _source.Text;
        }

        public void MC_style_Bold()
        {
            Restyle((tokens, first) =>
            {
                bool bold = !IsBold(first);
                foreach (XmlElement token in tokens)
                    SetVariant(token, bold, IsItalic(token));
            });
        }

        public void MC_style_Italic()
        {
            Restyle((tokens, first) =>
            {
                bool italic = !IsItalic(first);
                foreach (XmlElement token in tokens)
                    SetVariant(token, IsBold(token), italic);
            });
        }

        public void MC_style_Color(Color color)
        {
            Restyle((tokens, first) =>
            {
                foreach (XmlElement token in tokens)
                    token.SetAttribute("mathcolor", string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B));
            });
        }

        /// <summary>
        /// The formula's text, each token in its own weight, slant and colour (fore where it has
        /// none), on back; size in points at dpi. Null when the MathML can't be read or holds no
        /// text.
        /// </summary>
        public Bitmap MC_export2Image(float size, Color fore, Color back, PixelFormat format, int dpi, ref int maxResolution)
        {
            var runs = new List<Run>();
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(_source.Text);
                Collect(doc.DocumentElement, runs);
            }
            catch (XmlException)
            {
                return null;
            }
            if (runs.TrueForAll(r => r.Text.Trim().Length == 0))
                return null;

            float pixels = size * dpi / 72f;
            var fonts = new Dictionary<FontStyle, Font>();
            Func<Run, Font> fontOf = r =>
            {
                var style = (r.Bold ? FontStyle.Bold : FontStyle.Regular) | (r.Italic ? FontStyle.Italic : FontStyle.Regular);
                if (!fonts.ContainsKey(style))
                    fonts[style] = new Font(FontFamily.GenericSerif, pixels, style, GraphicsUnit.Pixel);
                return fonts[style];
            };
            var layout = (StringFormat)StringFormat.GenericTypographic.Clone();
            layout.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            var widths = new List<float>();
            float width = 0, height = pixels;
            using (var measure = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(measure))
            {
                foreach (var run in runs)
                {
                    var s = g.MeasureString(run.Text, fontOf(run), PointF.Empty, layout);
                    widths.Add(s.Width);
                    width += s.Width;
                    height = Math.Max(height, s.Height);
                }
            }
            int margin = (int)Math.Ceiling(pixels / 4);
            var bitmap = new Bitmap((int)Math.Ceiling(width) + 2 * margin, (int)Math.Ceiling(height) + 2 * margin, format);
            bitmap.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(back);
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                float x = margin;
                for (int i = 0; i < runs.Count; i++)
                {
                    using (var brush = new SolidBrush(runs[i].Color ?? fore))
                        g.DrawString(runs[i].Text, fontOf(runs[i]), brush, x, margin, layout);
                    x += widths[i];
                }
            }
            foreach (var font in fonts.Values)
                font.Dispose();
            layout.Dispose();
            return bitmap;
        }

        private void UpdatePreview()
        {
            int unused = 0;
            var old = _preview.Image;
            _preview.Image = MC_export2Image(_fontSize, Color.Black, MC_BackgroundColor.IsEmpty ? BackColor : MC_BackgroundColor, PixelFormat.Format32bppArgb, 96, ref unused);
            if (old != null)
                old.Dispose();
        }

        /// <summary>
        /// Changes the tokens the source selection touches (the one at the caret when nothing is
        /// selected), or every token when it touches none, and writes the MathML back.
        /// </summary>
        private void Restyle(Action<List<XmlElement>, XmlElement> change)
        {
            var doc = new XmlDocument();
            var spans = new List<int[]>();
            try
            {
                doc.LoadXml(_source.Text);
                spans = TokenSpans(_source.Text);
            }
            catch (XmlException)
            {
                return;
            }
            var all = new List<XmlElement>();
            foreach (XmlElement element in doc.GetElementsByTagName("*"))
                if (Array.IndexOf(Tokens, element.LocalName) >= 0)
                    all.Add(element);
            if (all.Count == 0 || all.Count != spans.Count)
                return;

            int start = _source.SelectionStart, end = start + _source.SelectionLength;
            var selected = new List<XmlElement>();
            for (int i = 0; i < all.Count; i++)
                if (spans[i][0] < end && spans[i][1] > start || spans[i][0] <= start && start <= spans[i][1])
                    selected.Add(all[i]);
            if (selected.Count == 0)
                selected = all;

            change(selected, selected[0]);
            _source.Text = doc.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Start and end offsets in the source of each token element, in document order.
        /// </summary>
        private static List<int[]> TokenSpans(string source)
        {
            var lineStarts = new List<int> { 0 };
            for (int i = 0; i < source.Length; i++)
                if (source[i] == '\n')
                    lineStarts.Add(i + 1);

            var spans = new List<int[]>();
            var open = new Stack<int[]>();
            using (var reader = new XmlTextReader(new System.IO.StringReader(source)) { DtdProcessing = DtdProcessing.Ignore })
            {
                while (reader.Read())
                {
                    bool token = Array.IndexOf(Tokens, reader.LocalName) >= 0;
                    int at = lineStarts[reader.LineNumber - 1] + reader.LinePosition - 1;
                    if (reader.NodeType == XmlNodeType.Element && token)
                    {
                        var span = new[] { at - 1, at + reader.Name.Length + 1 };
                        spans.Add(span);
                        if (!reader.IsEmptyElement)
                            open.Push(span);
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && token)
                        open.Pop()[1] = at + reader.Name.Length + 1;
                }
            }
            return spans;
        }

        private static string Inherited(XmlElement element, string attribute)
        {
            for (XmlNode node = element; node is XmlElement; node = node.ParentNode)
            {
                var value = ((XmlElement)node).GetAttribute(attribute);
                if (value.Length > 0)
                    return value;
            }
            return null;
        }

        /// <summary>
        /// A one-letter identifier is italic unless told otherwise.
        /// </summary>
        private static string Variant(XmlElement token)
        {
            return Inherited(token, "mathvariant") ?? (token.LocalName == "mi" && token.InnerText.Trim().Length == 1 ? "italic" : "normal");
        }

        private static bool IsBold(XmlElement token)
        {
            return Variant(token).Contains("bold");
        }

        private static bool IsItalic(XmlElement token)
        {
            return Variant(token).Contains("italic");
        }

        private static void SetVariant(XmlElement token, bool bold, bool italic)
        {
            token.SetAttribute("mathvariant", bold ? (italic ? "bold-italic" : "bold") : (italic ? "italic" : "normal"));
        }

        private class Run
        {
            public string Text;
            public bool Bold;
            public bool Italic;
            public Color? Color;
        }

        /// <summary>
        /// The formula as one line of text: a/b, x^n, x_i, √(x), a matrix as [a, b; c, d];
        /// composite parts in brackets.
        /// </summary>
        private static void Collect(XmlNode node, List<Run> runs)
        {
            var element = node as XmlElement;
            if (element == null)
                return;
            var children = new List<XmlElement>();
            foreach (XmlNode child in element.ChildNodes)
                if (child is XmlElement)
                    children.Add((XmlElement)child);

            if (Array.IndexOf(Tokens, element.LocalName) >= 0)
            {
                string text = element.InnerText.Trim().Replace('\u00A0', ' ');
                if (element.LocalName == "mo" && text.Length == 1 && "=+<>≤≥".Contains(text))
                    text = " " + text + " ";
                else if (element.LocalName == "mtext")
                    text = element.InnerText.Replace('\u00A0', ' ');
                string color = Inherited(element, "mathcolor");
                Color? parsed = null;
                try
                {
                    if (color != null)
                        parsed = ColorTranslator.FromHtml(color);
                }
                catch (Exception)
                {
                }
                runs.Add(new Run { Text = text, Bold = IsBold(element), Italic = IsItalic(element), Color = parsed });
                return;
            }

            string[] joins;
            switch (element.LocalName)
            {
                case "mfrac":
                    joins = new[] { "", "/", "" };
                    break;
                case "msup":
                    joins = new[] { "", "^", "" };
                    break;
                case "msub":
                    joins = new[] { "", "_", "" };
                    break;
                case "msubsup":
                case "munderover":
                    joins = new[] { "", "_", "^", "" };
                    break;
                case "munder":
                    joins = new[] { "", "_", "" };
                    break;
                case "msqrt":
                    runs.Add(new Run { Text = "√(" });
                    children.ForEach(c => Collect(c, runs));
                    runs.Add(new Run { Text = ")" });
                    return;
                case "mtable":
                    runs.Add(new Run { Text = "[" });
                    for (int i = 0; i < children.Count; i++)
                    {
                        if (i > 0)
                            runs.Add(new Run { Text = "; " });
                        Collect(children[i], runs);
                    }
                    runs.Add(new Run { Text = "]" });
                    return;
                case "mtr":
                    for (int i = 0; i < children.Count; i++)
                    {
                        if (i > 0)
                            runs.Add(new Run { Text = ", " });
                        Collect(children[i], runs);
                    }
                    return;
                default:
                    // math, mrow, mstyle, mtd, mover (the accent follows its base) and the rest.
                    children.ForEach(c => Collect(c, runs));
                    return;
            }

            for (int i = 0; i < children.Count && i < joins.Length - 1; i++)
            {
                if (joins[i].Length > 0)
                    runs.Add(new Run { Text = joins[i] });
                int before = runs.Count;
                Collect(children[i], runs);
                if (runs.Count - before > 1)
                {
                    runs.Insert(before, new Run { Text = "(" });
                    runs.Add(new Run { Text = ")" });
                }
            }
        }
    }
}
