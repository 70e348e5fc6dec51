/*
 * Shows a dialog for writing an equation with a MathML editor control and saving it into a
 * document as a PNG image. The constructor hands LoadControls and LoadCompleted to
 * DoBackgroundOperation: the first builds the control and the example menu items, and the second
 * adds them to the form. In create mode only the workspace is set. In edit mode the workspace is
 * null and _document and _equationElement are set, and bAccept_Click chooses its branch by whether
 * _equationElement is null. Either way the equation's MathML is stored as document metadata under
 * the image element's id, which IsEditableEquation later checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Chuletas.Properties;
using ComponentFactory.Krypton.Toolkit;
using MathMLControl;
using MultiLang;

namespace Chuletas.UI
{
    internal partial class EquationEditor : BaseForm
    {
        private DocumentWorkspace _workspace;
        private MathMLControl.MathMLControl _mathMLeditor;
        private HtmlImage _equationElement;
        private Document _document;

        public EquationEditor(DocumentWorkspace workspace)
            : base()
        {
            InitializeComponent();
            _workspace = workspace;

            DoBackgroundOperation<KryptonContextMenuItem[]>(ml.ml_string(537, "Cargando editor de ecuaciones..."), Resources.equation_editor,
                LoadControls, LoadCompleted);
        }

        /// <summary>
        /// To modify an existing equation element.
        /// </summary>
        public EquationEditor(Document document, HtmlImage equationElement)
            : this((DocumentWorkspace)null)
        {
            _document = document;
            _equationElement = equationElement;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bAccept_Click(object sender, EventArgs e)
        {
            int maxResolution = 0;
            // Renders the equation at the current size and colour on a transparent background,
            // using a 32-bit ARGB format so the transparency is kept in the saved PNG.
            using (Bitmap image = _mathMLeditor.MC_export2Image((float)fontSize.Value, fontColor.SelectedColor, Color.Transparent, PixelFormat.Format32bppArgb, 100, ref maxResolution))
            {
                // On a null image the method returns before setting DialogResult or closing, so
                // the dialog stays open.
                if (image == null) return;

                ImageFormat imageFormat = ImageFormat.Png;
                // The temp file keeps the PNG extension taken from the format, so the path given
                // to the image element matches its content.
                string tempFile = TempFolder.GetEmptyPath("Equation", imageFormat.GetExtension());
                image.Save(tempFile, imageFormat);

                // Existing equation
                if (_equationElement != null)
                {
                    _equationElement.Url = tempFile;
                    _document.SetMetaData(_equationElement.Element.Id, _mathMLeditor.MC_getXML()); // unique ID to identify the equation to keep the MathML metadata
                }
                // New equation
                else
                {
                    // Picks the first free id. If "equation1" and "equation2" already exist, the
                    // loop tries 1, then 2, and stops at "equation3".
                    int newEquationIndex = 0;
                    string newEquationCode;
                    do
                    {
                        newEquationIndex++;
                        newEquationCode = "equation" + newEquationIndex;
                    } while (_workspace.CurrentEditor.GetElementById(newEquationCode) != null);

                    _workspace.CurrentEditor.InsertImage(tempFile, ml.ml_string(538, "Ecuacion"), newEquationCode);
                    // The new id is both the element id and the metadata key, which lets
                    // IsEditableEquation recognise the image later.
                    _workspace.CurrentEditor.Document.SetMetaData(newEquationCode, _mathMLeditor.MC_getXML());
                }
            }
            // The Accept button's DialogResult is None in the designer, so the result becomes OK
            // only here, after the image is saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        public static bool IsEditableEquation(Document document, HtmlImage image)
        {
            // A null id short-circuits before StartsWith. For example, "equation3" with stored
            // metadata gives true, but "equation3" without metadata gives false.
            return image.Element.Id != null && image.Element.Id.StartsWith("equation")
                && document.GetMetaData(image.Element.Id) != null;
        }

        #region MathML Editor events

        private void LoadControls(object sender, DoOperationEventArgs<object, KryptonContextMenuItem[]> e)
        {
            // Initialize control
            _mathMLeditor = new MathMLControl.MathMLControl
            {
                AutoScrollMargin = new Size(0, 0),
                AutoScrollMinSize = new Size(0, 0),
                BackColor = SystemColors.Control,
                BorderStyle = BorderStyle.None,
                Dock = DockStyle.Fill,
                TabIndex = 0,
                MC_BackgroundColor = SystemColors.Control,
                MC_Configuration = "",
                MC_Enable_BuiltIn_SaveChangesDialog = false,
                MC_EnableDefaultKeyboardShortcuts = true,
                MC_EnableGreekModeKeyboardShortcut = true,
                MC_EnableInsertClosingBrackets = true,
                MC_EnableStretchyBrackets = true,
                MC_EntityHandling_Clipboard = enum_EntityHandling.Hexadecimal,
                MC_EntityHandling_File = enum_EntityHandling.Hexadecimal,
                MC_ShowInfoBox = false,
                MC_Toolbar = enum_Toolbar.Standard,
                MC_UnsavedChanges = false,
                MC_UseDefaultContextMenu = true
            };

            // When cancelled, the method returns with e.Result unset and no example items are
            // built.
            if (e.CancellationPending)
                return;

            // Add examples
            List<KryptonContextMenuItem> newItems = new List<KryptonContextMenuItem>();
            KryptonContextMenuItem newMnuItem;
            foreach (Equation equation in Equation.Available)
            {
                newMnuItem = new KryptonContextMenuItem(equation.Name) { Tag = equation };
                newMnuItem.Click += new EventHandler(LoadExample);
                newItems.Add(newMnuItem);
            }
            e.Result = newItems.ToArray(); // the result will be processed in LoadCompleted()
        }

        private void LoadCompleted(object sender, OperationCompletedEventArgs<KryptonContextMenuItem[]> e)
        {
            // On failure the editor control is never added to the panel and the examples menu
            // stays empty.
            if (!e.Success) return;

            // Load equation if required
            if (_equationElement != null)
            {
                // The stored MathML is loaded before the control is placed in the panel, so it
                // first appears already holding the existing equation.
                _mathMLeditor.MC_loadXML(_document.GetMetaData(_equationElement.Element.Id));
            }

            panelEditor.Panel.Controls.Add(_mathMLeditor);
            menuExamplesItems.Items.AddRange(e.Result);
        }

        private void LoadExample(object sender, EventArgs e)
        {
            if (_mathMLeditor == null) return;

            KryptonContextMenuItem mnuItem = (KryptonContextMenuItem)sender;
            // Tag holds the Equation set in LoadControls.
            _mathMLeditor.MC_loadXML((mnuItem.Tag as Equation).MathML);
        }

        private void FontSizeChanged(object sender, EventArgs e)
        {
            // The designer limits the spinner to 1–500, and the decimal is cast to float for the
            // control.
            _mathMLeditor.MC_FontSize = (float)fontSize.Value;
        }

        private void BoldSelection(object sender, EventArgs e)
        {
            _mathMLeditor.MC_style_Bold();
        }

        private void ItalicSelection(object sender, EventArgs e)
        {
            _mathMLeditor.MC_style_Italic();
        }

        private void ColorChanged(object sender, ColorEventArgs e)
        {
            _mathMLeditor.MC_style_Color(fontColor.SelectedColor);
        }

        #endregion
    }
}
