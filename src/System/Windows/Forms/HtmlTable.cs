using System.Collections.Generic;
using System.Html;
using System.Text;

namespace System.Windows.Forms {
    /// <summary>
    /// Provides an access to an HTML table element in the document.
    /// </summary>
    public class HtmlTable : HtmlObject {
        internal HtmlTable(HtmlElement element, HtmlEditor editor) : base(element, editor) {
            Border = new BorderManager(this);
            Border.PropertyChanged += (o, args) => OnElementPropertyChanged();
        }

        /// <summary>
        /// Gets or sets whether the table should contain a table heading row.
        /// </summary>
        public bool ShowHeadings {
            get {
                // Headings count as shown when any th exists anywhere in the table, including
                // nested tables.
                return _element.GetElementsByTagName("th").Count > 0;
            }
            set {
                // Skipping when nothing changes avoids rebuilding the table and losing the element
                // reference for no reason.
                if (ShowHeadings != value) {
                    var doc = new HtmlAgilityPack.HtmlDocument();
                    doc.LoadHtml(_element.OuterHtml);

                    if (value) {
                        // add headings
                        var node = doc.DocumentNode.SelectSingleNode("//tr[1]");
                        if (node != null) {
                            // Only direct td children of the first row are converted. A table with
                            // no rows stays unchanged.
                            var nodes = node.SelectNodes("td");
                            if (nodes != null) {
                                foreach (var cell in nodes) {
                                    cell.Name = "th";
                                }
                            }
                        }
                    } else {
                        // remove headings
                        var nodes = doc.DocumentNode.SelectNodes("//th");
                        if (nodes != null) {
                            foreach (var node in nodes) {
                                node.Name = "td";
                            }
                        }
                    }

                    // The rebuild replaces the DOM element, so references held elsewhere to the
                    // old table go stale.
                    SetTableOuterHtml(System.Html.HtmlHelpers.OuterHtmlUpdated(doc.DocumentNode, false));
                }
            }
        }

        /// <summary>
        /// Gets or sets the caption of this table.
        /// </summary>
        public string Caption {
            get {
                var captions = _element.GetElementsByTagName("caption");
                if (captions.Count > 0)
                    return captions[0].InnerText;
                else
                    return null;
            }
            set {
                var captions = _element.GetElementsByTagName("caption");

                // Null or empty text removes the first caption.
                if (string.IsNullOrEmpty(value)) {
                    // delete caption
                    if (captions.Count > 0)
                        _editor.WebBrowser.RemoveElement(captions[0]);
                } else {
                    // The DOM createCaption returns the existing caption or creates one. The
                    // manual path below runs only when it cannot be mapped back to an HtmlElement.
                    HtmlElement caption = _editor.FindElementByDomObject(_element.InvokeMember("createCaption"));

                    if (caption != null)
                        caption.InnerText = value;
                    else {
                        if (captions.Count > 0)
                            caption = captions[0];
                        else {
                            caption = _element.Document.CreateElement("caption");

                            // AfterBegin places the caption as the table's first child.
                            _element.InsertAdjacentElement(HtmlElementInsertionOrientation.AfterBegin, caption);
                        }

                        caption.InnerText = value;
                    }
                }

                OnElementPropertyChanged();
            }
        }

        public BorderManager Border { get; private set; }

        /// <summary>
        /// Creates a new empty row in the table.
        /// </summary>
        /// <param name="index">0-based index where the row should be inserted. Default -1 appends the row to the end of the table.</param>
        public void InsertRow(int index = -1) {
            // insert row
            HtmlElement tr = _editor.FindElementByDomObject(_element.InvokeMember("insertRow", index));

            // insert cells
            if (tr != null) {
                // Five cells is the fallback when the table has no rows or the first row has no
                // cells.
                int cellCount = 5;

                // The column count comes from the first row only, and uneven rows are not
                // considered.
                var trs = _element.GetElementsByTagName("tr");
                if (trs.Count > 0) {
                    // A row inserted at the top is not the one to count.
                    HtmlElement first = trs.Count > 1 && trs[0] == tr ? trs[1] : trs[0];
                    cellCount =
                        first.GetElementsByTagName("td").Count +
                        first.GetElementsByTagName("th").Count;

                    if (cellCount == 0)
                        cellCount = 5;
                }

                // Cells are inserted at consecutive indexes, which appends them in order.
                for (int i = 0; i < cellCount; i++)
                    tr.InvokeMember("insertCell", i);
            }

            OnElementPropertyChanged();
        }

        /// <summary>
        /// Creates a new empty table column.
        /// </summary>
        /// <param name="index">0-based index where the column should be inserted. Default -1 appends the column to the end of the table.</param>
        public void InsertColumn(int index = -1) {
            var rows = _element.GetElementsByTagName("tr");

            // Index -1 appends a cell to every row. Rows shorter than the index make the DOM call
            // throw.
            for (int i = 0; i < rows.Count; i++)
                rows[i].InvokeMember("insertCell", index);

            OnElementPropertyChanged();
        }

        /// <summary>
        /// Deletes a table row.
        /// </summary>
        /// <param name="index">0-based index of the row to be deleted.</param>
        public void DeleteRow(int index) {
            _element.InvokeMember("deleteRow", index);
            OnElementPropertyChanged();
        }

        /// <summary>
        /// Deletes a table column.
        /// </summary>
        /// <param name="index">0-based index of the column to be deleted.</param>
        public void DeleteColumn(int index) {
            var rows = _element.GetElementsByTagName("tr");
            // Rows are enumerated by tag name, so rows of nested tables also lose a cell.
            foreach (HtmlElement row in rows)
                row.InvokeMember("deleteCell", index);

            OnElementPropertyChanged();
        }

        /// <summary>
        /// Deletes the table element and preserves the content.
        /// </summary>
        public void DeleteWithoutContent() {
            // The table's inner HTML length is only a capacity hint for the output.
            var sb = new StringBuilder(this._element.InnerHtml.Length);

            var rows = _element.GetElementsByTagName("tr");
            foreach (HtmlElement tr in rows) {
                // For each row, th cells come before td cells regardless of their order in the
                // row.
                List<HtmlElement> cells = new List<HtmlElement>();

                foreach (HtmlElement th in tr.GetElementsByTagName("th"))
                    cells.Add(th);

                foreach (HtmlElement td in tr.GetElementsByTagName("td"))
                    cells.Add(td);

                foreach (var cell in cells) {
                    // Empty cells are skipped. Every other cell's content is followed by a line
                    // break.
                    if (!string.IsNullOrEmpty(cell.InnerHtml)) {
                        sb.Append(cell.InnerHtml);
                        sb.AppendLine("<br />");
                    }
                }
            }

            // Multiple top-level nodes keep the wrapping div as the replacement, so the table
            // becomes a div.
            SetTableOuterHtml(sb.ToString());

            OnDeleteElement();
        }

        private void SetTableOuterHtml(string outerHtml) {
            var tempElement = _element.Document.CreateElement("div");
            tempElement.InnerHtml = outerHtml;

            // A single parsed child replaces the table directly. Otherwise the whole div is used,
            // and an empty div is used when nothing remains.
            var newTable = tempElement.Children.Count == 1 ? tempElement.Children[0] : tempElement;

            _editor.WebBrowser.ReplaceElement(_element, newTable);

            _element = newTable;

            OnElementPropertyChanged();
        }
    }
}
