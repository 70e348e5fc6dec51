/*
 * Holds a multi-section document with its descriptive fields, page presentation settings and
 * free-form metadata, and tracks whether it has unsaved changes. Every setter that actually
 * changes a value goes through NotifyPropertyChanged, which clears IsSaved and then raises
 * PropertyChanged, so bound views refresh and the saved flag follows edits. Section edits reach
 * the same path through the SectionChanged handler hooked in the constructor. Save hands the
 * document to a format writer and Load picks a reader by file extension. Both end by setting
 * IsSaved to true, and only the Cht format records Path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Html;
using System.IO;
using System.Reflection;

namespace Chuletas
{
    /// <summary>
    /// Dispose only raises the Disposed event; it releases nothing, and the handler on the section
    /// list stays attached.
    /// </summary>
    internal class Document : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Owned section list; every change it reports is filtered by OnTextChanged before it can
        /// mark the document unsaved.
        /// </summary>
        private readonly DocumentSections _sectionsText;
        private string _title;
        private Web.WebCourse _course;
        private Web.WebLanguage _language;
        private Web.WebSubject _subject;

        /// <summary>
        /// Keys are unique; FormatCht stores each entry under an "md_" prefix together with a list
        /// of the key names.
        /// </summary>
        private readonly Dictionary<string, string> _metadata;
        private Color _backColor;
        private Color _sectionNumberColor;
        private bool _contourBox;
        private bool _doubleSide;
        private bool _fixedSize;
        private bool _saved;
        private SizeF _size;
        private SizeUnit _sizeUnit;
        private float? _spacing;
        private Style _style;
        private string _tags;
        private Template _template;
        private float _zoom;
        /// <summary>
        /// Kept at 1 or more by the SectionsByPage setter; the constructor writes 5 directly.
        /// </summary>
        private int _sectionsByPage;

        /// <summary>
        /// Defaults are written straight into fields, so no change notifications fire for them.
        /// ApplySize and the first AddSection may still notify, but IsSaved is already false and no
        /// outside handler can be attached yet.
        /// </summary>
        public Document(string text = "")
        {
            _contourBox = true;
            _zoom = 0.6f;
            _spacing = 0.9f;
            _backColor = Color.White;
            _fixedSize = true;
            _sectionNumberColor = Color.LightGray;
            // The first predefined size is the default; FormatCht.LoadContent falls back to the
            // same entry when the file has no size.
            ApplySize(NameCollection<DocumentSize>.Available[0]);

            _template = null;
            _style = NameCollection<Style>.GetByName("Renvivo");
            _sectionsText = new DocumentSections();
            // Subscribing before the first section is added puts the handler in place for every
            // section change from the start.
            _sectionsText.SectionChanged += OnTextChanged;
            _sectionsText.AddSection(text);
            _sectionsByPage = 5;
            _metadata = new Dictionary<string, string>();
        }

        #region Properties

        /// <summary>
        /// SameString treats null and empty as equal, so switching between them raises no
        /// notification and leaves IsSaved alone.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set
            {
                if (!SameString(_title, value))
                {
                    _title = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }

        public event EventHandler<EventArgs<string>> Saved;

        public DocumentSections Sections { get { return _sectionsText; } }

        public string Path { get; private set; }

        public string Tags
        {
            get { return _tags; }
            set
            {
                if (!SameString(_tags, value))
                {
                    _tags = value;
                    NotifyPropertyChanged("Tags");
                }
            }
        }

        /// <summary>
        /// Reference-typed settings compare with != and notify only on a real change; assigning the
        /// current value again keeps IsSaved as it is.
        /// </summary>
        public Web.WebSubject Subject
        {
            get { return _subject; }
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    NotifyPropertyChanged("Subject");
                }
            }
        }

        public Web.WebCourse Course
        {
            get { return _course; }
            set
            {
                if (_course != value)
                {
                    _course = value;
                    NotifyPropertyChanged("Course");
                }
            }
        }

        public Web.WebLanguage Language
        {
            get { return _language; }
            set
            {
                if (_language != value)
                {
                    _language = value;
                    NotifyPropertyChanged("Language");
                }
            }
        }

        public SizeF Size
        {
            get { return _size; }
            set
            {
                if (_size != value)
                {
                    _size = value;
                    NotifyPropertyChanged("Size");
                }
            }
        }

        public SizeUnit SizeUnit
        {
            get { return _sizeUnit; }
            set
            {
                if (_sizeUnit != value)
                {
                    _sizeUnit = value;
                    NotifyPropertyChanged("SizeUnit");
                }
            }
        }

        public bool ContourBox
        {
            get { return _contourBox; }
            set
            {
                if (_contourBox != value)
                {
                    _contourBox = value;
                    NotifyPropertyChanged("ContourBox");
                }
            }
        }

        public bool DoubleSide
        {
            get { return _doubleSide; }
            set
            {
                if (_doubleSide != value)
                {
                    _doubleSide = value;
                    NotifyPropertyChanged("DoubleSide");
                }
            }
        }

        public bool FixedSize
        {
            get { return _fixedSize; }
            set
            {
                if (_fixedSize != value)
                {
                    _fixedSize = value;
                    NotifyPropertyChanged("FixedSize");
                }
            }
        }

        public float Zoom
        {
            get { return _zoom; }
            set
            {
                if (_zoom != value)
                {
                    _zoom = value;
                    NotifyPropertyChanged("Zoom");
                }
            }
        }

        public float? Spacing
        {
            get { return _spacing; }
            set
            {
                if (_spacing != value)
                {
                    _spacing = value;
                    NotifyPropertyChanged("Spacing");
                }
            }
        }

        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                if (_backColor != value)
                {
                    _backColor = value;
                    NotifyPropertyChanged("BackColor");
                }
            }
        }

        public Color SectionNumberColor
        {
            get { return _sectionNumberColor; }
            set
            {
                if (_sectionNumberColor != value)
                {
                    _sectionNumberColor = value;
                    NotifyPropertyChanged("SectionNumberColor");
                }
            }
        }

        /// <summary>
        /// Visibility is stored as the alpha of SectionNumberColor. Setting true resets any custom
        /// colour to LightGray, and false makes it Transparent (alpha 0). The notification is
        /// raised under the name SectionNumberColor, not ShowSectionNumber.
        /// </summary>
        public bool ShowSectionNumber
        {
            get { return _sectionNumberColor.A != 0; }
            set { SectionNumberColor = value ? Color.LightGray : Color.Transparent; }
        }

        public int SectionsByPage
        {
            get { return _sectionsByPage; }
            set
            {
                // Clamps to a minimum of 1, so 0 or -3 become 1. It notifies even when the value
                // is unchanged, which clears IsSaved on every assignment.
                _sectionsByPage = Math.Max(value, 1);
                NotifyPropertyChanged("SectionsByPage");
            }
        }

        public Template Template
        {
            get { return _template; }
            set
            {
                if (_template != value)
                {
                    // A new template loads its components and forces pixel units, its image size,
                    // a fixed size and the contour box. Each of those setters notifies before
                    // Template does. Clearing the template to null leaves these settings
                    // untouched.
                    if (value != null)
                    {
                        value.LoadComponents();
                        SizeUnit = SizeUnit.GetByCssName("px");
                        Size = value.ImageSize;
                        FixedSize = true;
                        ContourBox = true;
                    }

                    _template = value;
                    NotifyPropertyChanged("Template");
                }
            }
        }

        public Style Style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                {
                    _style = value;
                    NotifyPropertyChanged("Style");
                }
            }
        }

        /// <summary>
        /// Keeps only sections for which HasText is true and joins them with two HTML line breaks.
        /// For example, "a", "" and "b" give "a&lt;br /&gt;&lt;br /&gt;b". It returns an empty
        /// string when no section has text.
        /// </summary>
        public string FullText
        {
            get
            {
                var notEmptySections = new List<string>();
                foreach (string section in _sectionsText)
                    if (section.HasText())
                        notEmptySections.Add(section);

                if (notEmptySections.Count == 0)
                    return string.Empty;

                return string.Join("<br /><br />", notEmptySections.ToArray());
            }
        }

        internal Dictionary<string, string> Metadata { get { return _metadata; } }

        /// <summary>
        /// Notifies with realChange false, because a real change would set IsSaved back to false
        /// from inside its own setter.
        /// </summary>
        public bool IsSaved
        {
            get { return _saved; }
            set
            {
                if (_saved != value)
                {
                    _saved = value;
                    NotifyPropertyChanged("IsSaved", false);
                }
            }
        }

        public bool? UserWantUpload { get; set; }

        #endregion Properties

        #region Functions

        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            if (Disposed != null)
                Disposed(this, EventArgs.Empty);
        }

        public bool ContainsMetadata(string name)
        {
            return _metadata.ContainsKey(name);
        }

        public string GetMetaData(string name, string @default = null)
        {
            return !_metadata.ContainsKey(name) ? @default : _metadata[name];
        }

        public void SetMetaData(string name, string value)
        {
            if (_metadata.ContainsKey(name))
                _metadata[name] = value;
            else
                _metadata.Add(name, value);
        }

        /// <summary>
        /// Writes both fields before notifying, so listeners never see a new size with the old
        /// unit. Both notifications clear IsSaved even if the values did not change.
        /// </summary>
        public void ApplySize(DocumentSize size)
        {
            _sizeUnit = size.Unit;
            _size = size.Size;
            NotifyPropertyChanged("Size");
            NotifyPropertyChanged("SizeUnit");
        }

        /// <summary>
        /// Path is cleared first, so exporting to any format other than Cht forgets the previous
        /// native path. If a writer throws, Path stays null, IsSaved is unchanged and Saved is not
        /// raised.
        /// </summary>
        public void Save(string path, DocumentFormat format)
        {
            Path = null;
            switch (format)
            {
                case DocumentFormat.Cht:
                    FormatCht.Save(this, path);
                    Path = path;
                    break;

                case DocumentFormat.Word:
                    FormatWord.Save(this, path);
                    break;

                case DocumentFormat.Pdf:
                    FormatPdf.Save(this, path);
                    break;

                case DocumentFormat.Html:
                    FormatHtml.Save(this, path, false, true);
                    break;

                case DocumentFormat.StyledHtml:
                    FormatHtml.Save(this, path, true, true);
                    break;

                case DocumentFormat.SeparatedImages:
                    FormatSeparatedImages.Save(this, path);
                    break;
            }

            // Set for every format, exports included, after the writer returns.
            IsSaved = true;

            if (Saved != null)
                Saved(this, new EventArgs<string>(path));
        }

        /// <summary>
        /// The extension is lower-cased before matching. Any extension not listed, including none,
        /// goes to the Cht reader, and only that branch records Path.
        /// </summary>
        public static Document Load(string path)
        {
            string extension = System.IO.Path.GetExtension(path).ToLower();
            Document doc;

            switch (extension)
            {
                default:
                    doc = FormatCht.Load(path);
                    doc.Path = path;
                    break;

                case ".rtf":
                    doc = FormatRtf.Load(path);
                    break;

                case ".doc":
                case ".docx":
                    // A conversion that gives no file yields an empty document.
                    doc = FormatWord.Load(path) ?? new Document();
                    break;

                case ".htm":
                case ".html":
                    doc = FormatHtml.Load(path);
                    break;
            }

            // Set last, because the readers' property assignments clear the flag while they fill
            // the document.
            doc.IsSaved = true;
            return doc;
        }

        /// <summary>
        /// While unsaved, every section event is forwarded. Once saved, only events whose old and
        /// new text differ according to HtmlUtilities.SameText are forwarded, so an edit that
        /// leaves the text the same does not mark the document dirty.
        /// </summary>
        private void OnTextChanged(object sender, SectionChangedEventArgs e)
        {
            if (!IsSaved ? true : !HtmlUtilities.SameText(e.OldText, e.NewText))
                NotifyPropertyChanged("Text");
        }

        /// <summary>
        /// IsSaved is cleared before the event is raised, so handlers already see the unsaved
        /// state.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName, bool realChange = true)
        {
            if (realChange)
                IsSaved = false;

            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Reflects over the public properties that have any setter, so Path with its private
        /// setter is included, while read-only ones such as Sections and FullText are not. With a
        /// handler, only that handler is called. Without one, PropertyChanged is raised with
        /// realChange false, so IsSaved is kept.
        /// </summary>
        public void NotifyAllPropertiesChanged(PropertyChangedEventHandler handler = null)
        {
            PropertyInfo[] properties = GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                if (property.CanWrite)
                {
                    if (handler != null)
                        handler(this, new PropertyChangedEventArgs(property.Name));
                    else
                        NotifyPropertyChanged(property.Name, false);
                }
            }
        }

        /// <summary>
        /// Null references are printed as "Null"; the text part is FullText, so it includes HTML
        /// markup.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
@"-- Main info
Title: {0}
Subject: {1}
Course: {2}
Language: {3}

-- Presentation
Size: {4}
SizeUnit: {5} 
Style: {6} 

-- Content
N. Sections: {7}
Text: {8}",

                Title,
                Subject != null ? Subject.Name : "Null",
                Course != null ? Course.Name : "Null",
                Language != null ? Language.Name : "Null",
                Size,
                SizeUnit != null ? SizeUnit.CssName : "Null",
                Style != null ? Style.Name : "Null",
                Sections.Count,
                FullText
            );
        }

        /// <summary>
        /// Null and empty count as equal. Any other pair is compared with string.Compare, which is
        /// culture-sensitive and case-sensitive.
        /// </summary>
        private static bool SameString(string strA, string strB)
        {
            if (string.IsNullOrEmpty(strA) && string.IsNullOrEmpty(strB))
                return true;

            return string.Compare(strA, strB) == 0;
        }

        public event EventHandler Disposed;
        #endregion
    }
}
