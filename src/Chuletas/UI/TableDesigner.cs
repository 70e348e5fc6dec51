/*
 * Ribbon tab that edits a selected table in place: heading row, caption, border size, type and
 * color are written into the HtmlTable as each control changes. Buttons insert rows and columns,
 * delete the row or column holding the caret, or remove the table. Setting Object stores the cast
 * table; the base setter then calls UpdateControls to fill the controls with _disableUpdates
 * raised, so those values aren't written back. For the delete-row and delete-column buttons,
 * CurrentIndex walks up from the editor's active element to find the row or cell holding the
 * caret.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Properties;
using MultiLang;

namespace Chuletas.UI
{
    /// <summary>
    /// Contextual tab of a selected table: heading row, caption, rows and columns, border, and
    /// removing the table with or without its content.
    /// </summary>
    internal class TableDesigner : ContextualDesigner
    {
        /// <summary>
        /// True only while UpdateControls fills the controls; every change handler tests it before
        /// touching _table.
        /// </summary>
        private bool _disableUpdates;
        private HtmlTable _table;
        private readonly KryptonRibbonGroupCheckBox showHeadings;
        private readonly KryptonRibbonGroupTextBox caption;
        private readonly KryptonRibbonGroupNumericUpDown borderSize;
        private readonly KryptonRibbonGroupComboBox borderType;
        private readonly KryptonRibbonGroupColorButton bBorderColor;

        public TableDesigner()
        {
            contextualTab.Text = ml.ml_string(1400, "Tabla");

            showHeadings = new KryptonRibbonGroupCheckBox { TextLine1 = ml.ml_string(1401, "Fila de encabezado") };
            showHeadings.CheckedChanged += (s, e) => { if (!_disableUpdates) _table.ShowHeadings = showHeadings.Checked; };
            // Only a maximum width is set, so the caption box can shrink when the ribbon is
            // narrow.
            caption = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(175, 0) };
            caption.TextChanged += (s, e) => { if (!_disableUpdates) _table.Caption = caption.Text; };
            var lines = new KryptonRibbonGroupLines();
            lines.Items.AddRange(new KryptonRibbonGroupItem[] {
                showHeadings, new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1402, "Título:") }, caption });

            var rows = new KryptonRibbonGroupLines();
            // The two insert buttons pass no position; the delete buttons compute the caret's row
            // or column when clicked, not when the tab is built.
            rows.Items.AddRange(new KryptonRibbonGroupItem[] {
                Button(ml.ml_string(1403, "Insertar fila"), Resources.insert_table, () => _table.InsertRow()),
                Button(ml.ml_string(1404, "Insertar columna"), Resources.insert_table, () => _table.InsertColumn()),
                Button(ml.ml_string(1405, "Eliminar fila"), Resources.image_delete, () => _table.DeleteRow(CurrentIndex("tr"))),
                Button(ml.ml_string(1406, "Eliminar columna"), Resources.image_delete, () => _table.DeleteColumn(CurrentIndex("td"))) });

            borderSize = new KryptonRibbonGroupNumericUpDown { MaximumSize = new System.Drawing.Size(75, 0), MinimumSize = new System.Drawing.Size(50, 0) };
            // The control's decimal value is cast to int, so any fraction is dropped: 2.7 becomes
            // 2.
            borderSize.ValueChanged += (s, e) => { if (!_disableUpdates) _table.Border.Size = (int)borderSize.Value; };
            borderType = new KryptonRibbonGroupComboBox { DropDownStyle = ComboBoxStyle.DropDownList, MaximumSize = new System.Drawing.Size(78, 0), MinimumSize = new System.Drawing.Size(50, 0) };
            // The combo holds the boxed enum values themselves, so SelectedItem can be cast
            // straight back to BorderType, and UpdateControls can select by value.
            foreach (var type in Enum.GetValues(typeof(BorderType)))
                borderType.Items.Add(type);
            // SelectedIndex is -1 when nothing is selected; the guard keeps that state from being
            // cast and written to the border.
            borderType.SelectedIndexChanged += (s, e) => { if (!_disableUpdates && borderType.SelectedIndex >= 0) _table.Border.Type = (BorderType)borderType.SelectedItem; };
            bBorderColor = new KryptonRibbonGroupColorButton { ButtonType = GroupButtonType.DropDown, ImageLarge = Resources.table_border_color, ImageSmall = Resources.table_border_color, TextLine1 = ml.ml_string(1407, "Color") };
            bBorderColor.SelectedColorChanged += (s, e) => { if (!_disableUpdates) _table.Border.Color = bBorderColor.SelectedColor; };
            var border = new KryptonRibbonGroupLines();
            border.Items.AddRange(new KryptonRibbonGroupItem[] {
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1408, "Grosor:") }, borderSize,
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1409, "Tipo:") }, borderType });
            var borderColor = new KryptonRibbonGroupTriple();
            borderColor.Items.Add(bBorderColor);

            var delete = new KryptonRibbonGroupTriple();
            delete.Items.AddRange(new KryptonRibbonGroupItem[] {
                Button(ml.ml_string(1410, "Eliminar tabla"), Resources.image_delete, () => _table.Delete()),
                Button(ml.ml_string(1411, "Quitar tabla y dejar texto"), Resources.insert_table, () => _table.DeleteWithoutContent()) });

            contextualTab.Groups.AddRange(new[] {
                Group(ml.ml_string(1412, "Tabla"), lines),
                Group(ml.ml_string(1413, "Filas y columnas"), rows),
                Group(ml.ml_string(1414, "Borde"), border, borderColor),
                Group(ml.ml_string(1415, "Eliminar"), delete) });
        }

        public override HtmlObject Object
        {
            get { return base.Object; }
            set
            {
                // Assigned before base.Object because the base setter calls UpdateControls, which
                // reads _table; any other HtmlObject kind throws on this cast.
                _table = (HtmlTable)value;
                base.Object = value;
            }
        }

        protected override void UpdateControls()
        {
            _disableUpdates = true;
            try
            {
                showHeadings.Checked = _table.ShowHeadings;
                // A null caption is shown as an empty box.
                caption.Text = _table.Caption ?? string.Empty;
                borderSize.Value = _table.Border.Size;
                // Selects the combo item equal to the border's current type; it matches because
                // the items are the same enum values added in the constructor.
                borderType.SelectedItem = _table.Border.Type;
                bBorderColor.SelectedColor = _table.Border.Color;
            }
            finally
            {
                // Cleared in finally so a failure while reading the table can't leave later edits
                // ignored.
                _disableUpdates = false;
            }
        }

        /// <summary>
        /// Index of the row (tr) or cell (td or th) holding the caret; -1, the last one, when the
        /// caret is in none.
        /// </summary>
        private int CurrentIndex(string tag)
        {
            // Walks from the caret's element up through its parents, stopping at the table element
            // or at the top of the document. Example: with the caret in text inside the second
            // cell of the third row, "tr" is matched at the row, giving 2. "td" is matched at the
            // cell and counted among its siblings, giving 1.
            for (HtmlElement element = _table.HtmlEditor.ActiveElement; element != null && element != _table.Element; element = element.Parent)
            {
                // The tag name is lowered before comparing, so the test doesn't depend on how the
                // browser cases it; asking for "td" also accepts heading cells.
                string name = element.TagName.ToLowerInvariant();
                if (name == tag || (tag == "td" && name == "th"))
                    return tag == "tr" ? IndexOf(_table.Element.GetElementsByTagName("tr"), element) : IndexOf(element.Parent.Children, element);
            }
            // Reached when the walk hits the table itself or runs out of parents, such as when the
            // caret is in the caption or outside the table.
            return -1;
        }

        /// <summary>
        /// Linear search comparing each element with ==; -1 when the element isn't in the
        /// collection.
        /// </summary>
        private static int IndexOf(HtmlElementCollection elements, HtmlElement element)
        {
            for (int i = 0; i < elements.Count; i++)
                if (elements[i] == element)
                    return i;
            return -1;
        }
    }
}
