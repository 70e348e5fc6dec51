/*
 * Reads and writes an HTML object's border through CSS. The getters parse the top edge's computed
 * color, width and style, and fall back to black, zero or None when parsing fails. The setters
 * append a declaration covering all four edges to the element's inline style and then raise
 * PropertyChanged.
 */
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.Windows.Forms
{
    /// <summary>
    /// CSS border styles.
    /// </summary>
    public enum BorderType
    {
        None,
        Solid,
        Dotted,
        Dashed,
        Double,
        Groove,
        Ridge,
        Inset,
        Outset
    }

    /// <summary>
    /// The border of an HTML object, read from the element's computed style and written into its
    /// style attribute.
    /// </summary>
    public class BorderManager
    {
        private readonly HtmlObject _owner;

        public BorderManager(HtmlObject owner)
        {
            _owner = owner;
        }

        public event EventHandler PropertyChanged;

        public Color Color
        {
            get
            {
                try { return ColorTranslator.FromHtml(_owner.GetComputedStyle("borderTopColor") as string); }
                catch { return Color.Black; }
            }
            set { SetStyle("border-color", ColorTranslator.ToHtml(value)); }
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int Size
        {
            get
            {
                int size;
                // Takes the first run of digits, so "2px" gives 2 and "0.5px" gives 0; when there
                // are no digits TryParse fails and size stays 0.
                int.TryParse(Regex.Match(_owner.GetComputedStyle("borderTopWidth") as string ?? string.Empty, @"\d+").Value, out size);
                return size;
            }
            set { SetStyle("border-width", value.ToString(CultureInfo.InvariantCulture) + "px"); }
        }

        public BorderType Type
        {
            get
            {
                // Parsing ignores case, so "solid" maps to Solid; a name not in BorderType, or a
                // null style, throws and yields None.
                try { return (BorderType)Enum.Parse(typeof(BorderType), _owner.GetComputedStyle("borderTopStyle") as string, true); }
                catch { return BorderType.None; }
            }
            set { SetStyle("border-style", value.ToString().ToLowerInvariant()); }
        }

        private void SetStyle(string property, string value)
        {
            // Each set appends a new declaration after a separator instead of editing the old one,
            // relying on CSS letting the later declaration override the earlier.
            _owner.Element.Style += string.Format(";{0}:{1};", property, value);
            if (PropertyChanged != null)
                PropertyChanged(this, EventArgs.Empty);
        }
    }
}
