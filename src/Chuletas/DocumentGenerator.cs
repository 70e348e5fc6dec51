/*
 * Builds the HTML body and CSS used to render a Document. GenerateBodyHtml fills one fixed section
 * template per section, and GenerateStyle emits rules for the classes that template uses
 * (.section-odd/.section-even, .template, .text_container, .watermark, .text). The mode decides
 * how many sections go into the body: Preview shows CurrentSection, double-sided Print shows
 * CurrentSection as an odd or even page, and every other case joins all sections with page breaks.
 * Both methods read _doc without a null check, so a document must be assigned first.
 */
using System.Drawing;
using System.Text;
using System.Globalization;

namespace Chuletas
{
    /// <summary>
    /// Only Preview and double-sided Print get their own body layout in GenerateBodyHtml; every
    /// other value renders all sections.
    /// </summary>
    enum GenerationMode
    {
        Preview,
        Print,
        Rtf,
        StyledHtml,
        MTD
    }

    internal class DocumentGenerator
    {
        private Document _doc;
        private GenerationMode _mode;

        private int _section;

        public DocumentGenerator(GenerationMode mode)
        {
            CurrentSection = 0;
            _mode = mode;
        }

        public DocumentGenerator(Document document, GenerationMode mode)
            : this(mode)
        {
            _doc = document;
        }

        public Document Document
        {
            get
            {
                return _doc;
            }
            set
            {
                _doc = value;
                // Running the CurrentSection setter again clamps the stored index to the new
                // document, e.g. 5 becomes 2 when there are three sections.
                CurrentSection = _section;
            }
        }

        public GenerationMode GenerationMode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        public int CurrentSection
        {
            get
            {
                return _section;
            }
            set
            {
                _section = value;
                // Clamps only from above: negative values pass through unchanged, and a document
                // with no sections yields -1.
                if (_doc != null && _section >= _doc.Sections.Count)
                    _section = _doc.Sections.Count - 1;
            }
        }

        public string GenerateBodyHtml()
        {
            string html;
            // Section numbers are drawn only when the watermark colour is not fully transparent
            // and the document has more than one section.
            bool showSectionNumber = _doc.SectionNumberColor.A != 0 && _doc.Sections.Count > 1;
            if (_mode == GenerationMode.Preview)
            {
                // Preview always uses the odd style; the number and template placeholders are
                // filled after the branch.
                html = @"
<div class=""section-%section%"">
    <div class=""template"">%template_img%</div>
    <div class=""text_container"">
        <div class=""watermark"">%section_number%</div>
        <div class=""text"" id=""text"">%text%</div>
    </div>
</div>".Replace("%section%", "odd").Replace("%text%", _doc.Sections[CurrentSection]);
            }
            else if (_mode == GenerationMode.Print && _doc.DoubleSide)
            {
                const string odd_even = @"
<div class=""section-%section%"">
    <div class=""template"">%template_img%</div>
    <div class=""text_container"">
        <div class=""watermark"">%section_number%</div>
        <div class=""text"" id=""text"">%text%</div>
    </div>
</div>";
                // Even indexes get section-odd and odd indexes get section-even, so section 0 is
                // page 1 and floats left in the double-sided CSS.
                html = odd_even.Replace("%section%", (CurrentSection % 2 == 0) ? "odd" : "even").Replace("%text%", _doc.Sections[CurrentSection]);
            }
            else
            {
                int count = 0;
                StringBuilder sb = new StringBuilder();
                foreach (string section in _doc.Sections)
                {
                    // The trailing Replace runs on the StringBuilder, not the string, so it
                    // rewrites every %section_number% still in the builder; earlier ones are
                    // already gone, so only this section's placeholder changes, e.g. the third
                    // section (count 2) gets 3.
                    sb.AppendLine(@"
<div class=""section-%section%"">
    <div class=""template"">%template_img%</div>
    <div class=""text_container"">
        <div class=""watermark"">%section_number%</div>
        <div class=""text"" id=""text"">%text%</div>
    </div>
</div>".Replace("%section%", (count % 2 == 0) ? "odd" : "even").Replace("%text%", section)).Replace("%section_number%", showSectionNumber ? (count + 1).ToString() : string.Empty);
                    // When double-sided, a page break follows every section; otherwise it follows
                    // every SectionsByPage sections. With SectionsByPage 4 and 6 sections there is
                    // one break, after the fourth, because the inner check skips the last section.
                    // When DoubleSide is false, a SectionsByPage of zero makes the modulo throw.
                    if (_doc.DoubleSide || (count + 1) % _doc.SectionsByPage == 0)
                    {
                        if (count < _doc.Sections.Count - 1)
                            sb.AppendLine(@"<div style=""clear:both;page-break-before: always;""> </div><p></p>");
                    }
                    count++;
                }
                html = sb.ToString();
            }
            // Fills the number for the single-section branches; in the all-sections branch every
            // placeholder was already replaced, so this finds nothing there.
            html = html.Replace("%section_number%", showSectionNumber ? (CurrentSection + 1).ToString() : string.Empty);

            string associatedImage = _doc.Template != null ? string.Format("<img src=\"file://{0}\" />", _doc.Template.ImagePath) : string.Empty;
            html = html.Replace("%template_img%", associatedImage);

            return html;
        }

        public string GenerateStyle()
        {
            CssBuilder cssDocument = new CssBuilder();

            cssDocument.AddProperties("*", new string[] { "padding:0", "margin:0" });
            cssDocument.AddProperties("ul,ol", new string[] { "margin-left:10px !important" });
            cssDocument.AddProperties(".section-even, .section-odd", new string[] { "page-break-inside: avoid", "page-break-after:avoid", "page-break-before:avoid" });
            cssDocument.AddCssCode(Style.GetCSS(_doc.Style));
            // Sizes are formatted with the invariant culture so the decimal separator is always a
            // dot, e.g. 5.5 cm gives width:5.5cm on any system locale.
            cssDocument.AddProperties(".section-even, .section-odd", new string[] { 
                string.Format("width:{0}{1}", _doc.Size.Width.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName), 
                string.Format("height:{0}{1}", _doc.Size.Height.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName), 
                "position:relative" });
            // Double-sided pages float odd-styled left and even-styled right so pairs sit side by
            // side; single-sided pages all float left.
            if (_doc.DoubleSide)
            {
                cssDocument.AddProperty(".section-odd", "float:left");
                cssDocument.AddProperty(".section-even", "float:right");
            }
            else
            {
                cssDocument.AddProperty(".section-even, .section-odd", "float:left");
            }

            cssDocument.AddProperties(".text_container", new string[] { "word-wrap: break-word", "position:absolute" });

            var valuesText = new System.Collections.Generic.List<string>(10);
            if (_doc.Template != null)
            {
                cssDocument.AddProperties(".template img", new string[] { "position:absolute", 
                    "top:0px", "left:0px", 
                    string.Format("width:{0}{1}", _doc.Size.Width.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName), 
                    string.Format("height:{0}{1}", _doc.Size.Height.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName) });
                // With a template, the text box is placed by the template's text area, read as
                // percentages of the section, e.g. a Left of 10 gives left:10%.
                valuesText.AddRange(new string[] { 
                    string.Format("top:{0}%", _doc.Template.TextArea.Top.ToString(CultureInfo.InvariantCulture.NumberFormat)),
                    string.Format("left:{0}%", _doc.Template.TextArea.Left.ToString(CultureInfo.InvariantCulture.NumberFormat)),
                    string.Format("width:{0}%", _doc.Template.TextArea.Width.ToString(CultureInfo.InvariantCulture.NumberFormat)),
                    string.Format("height:{0}%", _doc.Template.TextArea.Height.ToString(CultureInfo.InvariantCulture.NumberFormat))});
            }
            else
            {
                // Without a template, the text box covers the whole section and the empty
                // .template div gets zero line height.
                cssDocument.AddProperty(".template", "line-height:0px");
                valuesText.AddRange(new string[] { "top:0px", "left:0px",
                    string.Format("width:{0}{1}", _doc.Size.Width.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName),
                    string.Format("height:{0}{1}", _doc.Size.Height.ToString(CultureInfo.InvariantCulture.NumberFormat), _doc.SizeUnit.CssName) });
            }

            cssDocument.AddProperty(".watermark", "position: absolute");
            cssDocument.AddProperty(".watermark", "top: 0px");
            cssDocument.AddProperty(".watermark", "right: 0");
            cssDocument.AddProperty(".watermark", "z-index:-1");
            cssDocument.AddProperty(".watermark", "color:" + ColorTranslator.ToHtml(_doc.SectionNumberColor));
            cssDocument.AddProperty(".watermark", "font-size: 50px");

            if (_doc.FixedSize) valuesText.Add("overflow:hidden");
            // A background rule is emitted only for a colour that is not fully transparent and not
            // pure white (255,255,255).
            if (_doc.BackColor.A > 0 && (_doc.BackColor.R != 255 || _doc.BackColor.G != 255 || _doc.BackColor.B != 255))
                valuesText.Add("background-color:" + ColorTranslator.ToHtml(_doc.BackColor));
            valuesText.Add(_doc.ContourBox ? "border:1px solid black" : "border:0");
            if (_doc.Spacing != null)
                valuesText.Add(string.Format("line-height: {0} !important", _doc.Spacing.Value.ToString(NumberFormatInfo.InvariantInfo)));
            cssDocument.AddProperties(".text_container", valuesText);

            cssDocument.AddProperty(".text", "zoom:" + _doc.Zoom.ToString(NumberFormatInfo.InvariantInfo));
            cssDocument.AddProperty(".text", "padding:3px");

            return cssDocument.GenerateCSS();
        }
    }
}
