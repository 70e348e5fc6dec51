/*
 * A control that draws an image in its upper area and, below it, a vertically mirrored copy that
 * fades out. The copy is built on a BackgroundWorker. Changing Image or SizeMode recomputes
 * _imageArea and then rebuilds the reflection. Changing Opacity, ShowReflection or
 * ReflectionDistance only rebuilds the reflection. Building waits until a handle exists, so
 * HandleCreated starts the first build. Each rebuild first cancels the running worker and disposes
 * the previous reflection, and the completion handler stores the result and repaints.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace System.Windows.Forms
{
    public class ReflectionPicture : Control
    {
        private Image _image;
        private Rectangle _imageArea;
        private byte _opacity;
        private Image _reflectedImage;
        private int _reflectionDistance;
        private bool _showReflection;
        private PictureBoxSizeMode _sizeMode;
        private BackgroundWorker _worker;

        [DefaultValue(true)]
        public bool CloneImage { get; set; }

        public ReflectionPicture()
        {
            CloneImage = true;
            _opacity = 165;
            _reflectionDistance = 5;
            _showReflection = true;

            // The style must be set before BackColor, because WinForms rejects a transparent
            // BackColor on a control that does not support it.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            SizeChanged += (sender, args) => RecalculateImageArea();
            HandleCreated += (sender, args) => RemakeReflection();
        }

        private void RecalculateImageArea()
        {
            try
            {
                AbortReflectionMaking();

                if (_image != null)
                {
                    // The default area is the upper 60% of the control, one pixel short on each
                    // side. A 200x100 control gives 199x59, and modes with no case of their own,
                    // such as StretchImage, stretch the image into it.
                    var area = new Rectangle(0, 0, Width - 1, (int)(Height * 0.6) - 1);

                    switch (_sizeMode)
                    {
                        case PictureBoxSizeMode.CenterImage:
                            // Centres on the whole control, not on the upper 60%, at the image's
                            // own size.
                            area = new Rectangle((Width / 2) - (_image.Width / 2), (Height / 2) - (_image.Height / 2), _image.Width, _image.Height);
                            break;
                        case PictureBoxSizeMode.Normal:
                            area.Size = _image.Size;
                            break;
                        case PictureBoxSizeMode.Zoom:
                            // Fits the image inside the default area while keeping its aspect
                            // ratio. A 400x100 image in 199x59 gives zoom = min(0.4975, 0.59) =
                            // 0.4975 and a size of 199x49.
                            var zoom = Math.Min(area.Width / (float)_image.Width, area.Height / (float)_image.Height);
                            area.Size = new Size((int)(zoom * _image.Width), (int)(zoom * _image.Height));
                            break;
                        case PictureBoxSizeMode.AutoSize:
                            // Grows the control so the image fills its 60% share again, e.g. a
                            // 100-pixel-high image gives round(100 / 0.6 + 2) = 169; the area is
                            // then taken from the new size.
                            Size = new Size(_image.Width + 1, (int)Math.Round((_image.Height / 0.6F + 2)));
                            area = new Rectangle(0, 0, Width - 1, (int)(Height * 0.6) - 1);
                            break;
                    }

                    _imageArea = area;
                    RemakeReflection();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns early with no image or no handle. With reflection switched off, it only drops
        /// the old reflection and repaints.
        /// </summary>
        private void RemakeReflection()
        {
            if (_image == null || !IsHandleCreated)
                return;

            AbortReflectionMaking();

            if (!_showReflection)
            {
                if (_reflectedImage != null)
                {
                    _reflectedImage.Dispose();
                    _reflectedImage = null;
                }
                Refresh();
                return;
            }

            var imageCopy = CloneImage ? (Image)_image.Clone() : _image;

            _worker = new BackgroundWorker
            {
                WorkerSupportsCancellation = true
            };

            _worker.DoWork += (sender, e) =>
            {
                try
                {
                    e.Result = null;

                    using (var img = new Bitmap(imageCopy, _imageArea.Width, _imageArea.Height))
                    {

                        var bitmap = new Bitmap(_imageArea.Width, _imageArea.Height, PixelFormat.Format32bppArgb);
                        int targetRow = 0;
                        // Reads source rows bottom-up and writes them top-down into targetRow, which
                        // mirrors the image vertically.
                        for (var i = img.Height - 1; i >= 0; i--)
                        {
                            // The alpha factor falls from (255 - Opacity) / 255 at the first
                            // mirrored row, and the loop stops once it turns negative. With height
                            // 100 and Opacity 165, row 0 gets 0.353 and rows 0..35 are drawn. A
                            // higher Opacity therefore gives a fainter and shorter reflection.
                            var opacity = ((((255F / img.Height) * (img.Height - targetRow)) - _opacity) / 255);
                            if (opacity < 0)
                                break;
                            for (var k = 0; k < img.Width; k++)
                            {
                                // Checked for every pixel so a cancel from AbortReflectionMaking
                                // stops work quickly; a cancelled run leaves Result null and
                                // disposes the unfinished bitmap and the clone.
                                if (((BackgroundWorker)sender).CancellationPending)
                                {
                                    bitmap.Dispose();
                                    if (CloneImage)
                                        imageCopy.Dispose();
                                    return;
                                }

                                var col = img.GetPixel(k, i);
                                // The new bitmap starts fully transparent, so pixels with zero
                                // alpha are skipped. The remaining pixels keep their colour, with
                                // their alpha scaled by the factor.
                                if (col.A != 0)
                                    bitmap.SetPixel(k, targetRow, Color.FromArgb((int)(opacity * col.A), col.R, col.G, col.B));
                            }
                            targetRow++;
                        }

                        e.Result = bitmap;
                    }
                }
                catch
                {
                }

                if (CloneImage)
                    imageCopy.Dispose();
            };

            _worker.RunWorkerCompleted += (sender, e) =>
            {
                // A null Result, from a cancel or a failure, also clears the stored reflection
                // before the repaint.
                _reflectedImage = e.Result as Image;
                if (InvokeRequired)
                    Invoke(new EventHandler((o, args) => Refresh()));
                else
                {
                    Refresh();
                }
            };

            _worker.RunWorkerAsync();
        }

        private void AbortReflectionMaking()
        {
            // The old worker is only asked to cancel; its completion handler stays attached and
            // may still run later. The old reflection is released.
            if (_worker != null && _worker.IsBusy)
                _worker.CancelAsync();

            if (_reflectedImage != null)
                _reflectedImage.Dispose();
            _reflectedImage = null;
            _worker = null;
        }

        [DefaultValue(typeof(byte), "165")]
        public byte Opacity
        {
            get { return _opacity; }
            set
            {
                _opacity = value;
                RemakeReflection();
            }
        }

        [DefaultValue(typeof(bool), "true")]
        public bool ShowReflection
        {
            get { return _showReflection; }
            set
            {
                _showReflection = value;
                RemakeReflection();
            }
        }

        [DefaultValue(5)]
        public int ReflectionDistance
        {
            get { return _reflectionDistance; }
            set
            {
                _reflectionDistance = value;
                RemakeReflection();
            }
        }

        [DefaultValue(typeof(PictureBoxSizeMode), "Normal")]
        public PictureBoxSizeMode SizeMode
        {
            get { return _sizeMode; }
            set
            {
                _sizeMode = value;
                RecalculateImageArea();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
            {
                e.Graphics.DrawImage(_image, _imageArea);
                if (_showReflection && _reflectedImage != null)
                    e.Graphics.DrawImage(_reflectedImage, _imageArea.X, _imageArea.Bottom + _reflectionDistance, _imageArea.Width, _imageArea.Height);
            }
            else if (DesignMode)
            {
                // In the designer, an empty control is filled so that its bounds stay visible.
                e.Graphics.FillRectangle(new SolidBrush(Color.DarkBlue), ClientRectangle);
            }
        }

        [DefaultValue(null)]
        public Image Image
        {
            get { return _image; }
            set
            {
                // Assigning a new image recomputes the area and reflection, and the control does
                // not dispose the image it held before.
                _image = value;
                RecalculateImageArea();
                Refresh();
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public override string Text
        {
            // Text is hidden and always empty because the control has no caption to show; a null
            // caption stops the window from being created under Mono.
            get { return string.Empty; }
            set { }
        }
    }
}
