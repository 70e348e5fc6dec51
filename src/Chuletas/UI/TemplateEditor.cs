/*
 * Lets the user load an image, drag a rectangle over it with the left mouse button, and save both
 * as a template file. The three mouse handlers share _initialPoint and _currentArea during a drag,
 * and MouseUp commits the rectangle to _textArea and enables saving. Paint draws the committed
 * area shaded and the drag in progress as an outline. Saving reads the chosen image file again,
 * stores it as Base64, and records the area as percentages of the picture box size.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Chuletas.UI
{
    internal partial class TemplateEditor : BaseForm
    {
        #region Variables

        /// <summary>
        /// Rubber-band rectangle for the drag in progress; reset to Rectangle.Empty once the drag
        /// is committed.
        /// </summary>
        private Rectangle _currentArea;
        /// <summary>
        /// Non-null only between a left-button press on a loaded image and its release, so
        /// MouseMove and MouseUp ignore events outside a drag.
        /// </summary>
        private Point? _initialPoint;
        /// <summary>
        /// Last committed selection, in picture box coordinates; Paint shades it and bSave_Click
        /// converts it to percentages.
        /// </summary>
        private Rectangle _textArea;

        #endregion

        #region Constructor

        //----------------------------------------------------------------------
        /// <summary>
        /// Initialize a new instance.
        /// </summary>
        public TemplateEditor()
        {
            InitializeComponent();
            _currentArea = _textArea = Rectangle.Empty;
        }
        #endregion

        #region Events

        private void bOpenImage_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = System.Windows.Forms.FileDialogHelper.GetImageFilter();
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Loads in the background, so Image can still be null shortly after; MouseDown
                // checks for that before starting a drag.
                templateImage.LoadAsync("file:///" + openFileDialog.FileName);

                labelInfo.Visible = true;

                // Fills in the name only when the box is empty, so a name the user already typed
                // is kept.
                if (templateName.TextLength == 0)
                    templateName.Text = Path.GetFileNameWithoutExtension(openFileDialog.FileName);
            }
        }

        void templateImage_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (templateImage.Image == null || e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            _initialPoint = e.Location;
            _currentArea = new Rectangle(e.X, e.Y, 0, 0);
            templateImage.Refresh();
        }

        void templateImage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_initialPoint.HasValue == false)
                return;
            Point currentPoint = e.Location;
            // Normalises the corners so dragging up or left still gives a positive size, e.g.
            // start (50,40) and pointer (20,60) give (20,40,30,20).
            _currentArea = new Rectangle(Math.Min(_initialPoint.Value.X, currentPoint.X),
                                     Math.Min(_initialPoint.Value.Y, currentPoint.Y),
                                     Math.Abs(_initialPoint.Value.X - currentPoint.X),
                                     Math.Abs(_initialPoint.Value.Y - currentPoint.Y));
            templateImage.Refresh();
        }

        void templateImage_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_initialPoint.HasValue == false || e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            
            _textArea = _currentArea;
            _initialPoint = null;
            _currentArea = Rectangle.Empty;
            templateImage.Refresh();

            // Saving needs a committed area, so the button is enabled only here.
            bSave.Enabled = true;
        }

        void templateImage_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (_textArea != Rectangle.Empty)
            {
                e.Graphics.DrawRectangle(Pens.DarkBlue, _textArea);
                using (var brush = new SolidBrush(Color.FromArgb(150, Color.DarkGray)))
                    e.Graphics.FillRectangle(brush, _textArea);
            }

            if (_initialPoint.HasValue && _currentArea != Rectangle.Empty)
                e.Graphics.DrawRectangle(Pens.DarkRed, _currentArea);
        }

        void bCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void bSave_Click(object sender, EventArgs e)
        {
            saveFileDialog.Filter = System.Windows.Forms.FileDialogHelper.GetSaveFilter(new Dictionary<string, string>()
                {
                    {string.Format(MultiLang.ml.ml_string(857, "Plantillas de {0}"), Program.ProgramName), "*.xml"}
                });
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The image bytes come from the path still held by openFileDialog, not from the
                // picture box.
                Template template = new Template
                {
                    Name = templateName.Text,
                    Image = Convert.ToBase64String(System.IO.File.ReadAllBytes(openFileDialog.FileName)),
                    ImageSize = templateImage.Image.Size
                };
                // Each value is a percentage of the picture box size rounded to two decimals, e.g.
                // X 100 in a 400-pixel-wide box gives 25.
                template.TextArea = new RectangleF((float)Math.Round(100.0f / templateImage.Width * _textArea.X, 2),
                                                   (float)Math.Round(100.0f / templateImage.Height * _textArea.Y, 2),
                                                   (float)Math.Round(100.0f / templateImage.Width * _textArea.Width, 2),
                                                   (float)Math.Round(100.0f / templateImage.Height * _textArea.Height, 2));
                template.Save(saveFileDialog.FileName);
                
		Close();
            }
        }
        #endregion
    }
}
