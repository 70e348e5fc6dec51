/*
 * Edits the selected HtmlImage from a ribbon tab. UpdateControls copies the image's size,
 * alternative text, position, file state and border into the controls, and each control handler
 * writes its change back to the same image. While UpdateControls runs, the _disableUpdates flag
 * stops handlers from writing back the values the refresh itself is setting. Restore, replace and
 * rotate change the image and then call UpdateControls again. The Object setter stores the
 * HtmlImage that every handler reads.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Chuletas.Properties;

namespace Chuletas.UI
{
	internal partial class ImageDesigner : ContextualDesigner {
		/// <summary>
		/// True only while UpdateControls runs; handlers check it so that control changes made by
		/// the refresh are not written back to the image.
		/// </summary>
		private bool _disableUpdates;
		private HtmlImage _image;
		private DocumentWorkspace _workspace;

		public ImageDesigner(DocumentWorkspace workspace) {
			InitializeComponent();

			_workspace = workspace;

			// Both galleries share one list: 0 is inline, 1 is float left and 2 is float right.
			// The designer limits the inline gallery to index 0 and the float gallery to 1 through
			// 2, matching the indices SelectImagePosition uses.
			var images = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth32Bit };
			images.Images.Add(Resources.image_position_inline);
			images.Images.Add(Resources.image_position_left);
			images.Images.Add(Resources.image_position_right);
			imagePositionInlineGallery.ImageList = images;
			imagePositionFloatGallery.ImageList = images;

			// Fills the combo box with the BorderType values themselves, so SelectedItem can be
			// set from _image.Border.Type and cast straight back to BorderType.
			var borderTypes = Enum.GetValues(typeof(BorderType));
			var items = new object[borderTypes.Length];
			borderTypes.CopyTo(items, 0);
			borderType.Items.AddRange(items);
		}

		public override HtmlObject Object {
			get {
				return base.Object;
			}
			set {
				// The cast throws for any object that is not an HtmlImage.
				_image = (HtmlImage)value;
				sizeGroup.HtmlObject = value;
				base.Object = value;
			}
		}

		protected override void UpdateControls() {
			_disableUpdates = true;
			try {
				sizeGroup.UpdateValues();
				alternativeText.Text = _image.AlternativeText;
				SelectImagePosition();

				bool valid = File.Exists(_image.Url);
				bRotate.Enabled = valid;
				bSaveImage.Enabled = valid;
				// && binds tighter than ||, so an http URL enables the button even when no local
				// file exists, while a local file inside the temp folder leaves it disabled.
				bOpen.Enabled = valid && Path.GetDirectoryName(_image.Url) != TempFolder.TempPath || _image.Url.StartsWith("http");

				groupEquation.Visible = EquationEditor.IsEditableEquation(_workspace.CurrentDocument, _image);

				bBorderColor.SelectedColor = _image.Border.Color;
				borderSize.Value = _image.Border.Size;
				borderType.SelectedItem = _image.Border.Type;
			} finally {
				_disableUpdates = false;
			}
		}
		
		/// <summary>
		/// Leaves a selection in just one gallery and sets the other to -1; any other position
		/// value throws.
		/// </summary>
		private void SelectImagePosition() {
			switch (_image.Position) {
				case ImagePosition.Inline:
					imagePositionInlineGallery.SelectedIndex = 0;
					imagePositionFloatGallery.SelectedIndex = -1;
					break;
				case ImagePosition.FloatLeft:
				case ImagePosition.FloatRight:
					imagePositionInlineGallery.SelectedIndex = -1;
					imagePositionFloatGallery.SelectedIndex = _image.Position == ImagePosition.FloatLeft ? 1 : 2;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void bSaveImage_Click(object sender, EventArgs e) {
			ImageCodecInfo ici = saveImageDialog.ShowSaveImage();
			if (ici != null) {
				using (Image image = _image.Image)
					image.Save(saveImageDialog.FileName, ici, null);
			}
		}

		private void bRestore_Click(object sender, EventArgs e) {
			_image.Restore();
			UpdateControls();
		}

		private void bReplaceImage_Click(object sender, EventArgs e) {
			openImageDialog.Filter = FileDialogHelper.GetImageFilter();
			if (openImageDialog.ShowDialog() == DialogResult.OK) {
				_image.Url = openImageDialog.FileName;
				UpdateControls();
			}
		}

		private void alternativeText_TextChanged(object sender, EventArgs e) {
			if (!_disableUpdates) {
				_image.AlternativeText = alternativeText.Text;
			}
		}

		private void imagePositionInlineGallery_SelectedIndexChanged(object sender, EventArgs e) {
			// SelectedIndex is -1 when SelectImagePosition clears this gallery, and that case is
			// ignored. Calling SelectImagePosition again clears the other gallery.
			if (!_disableUpdates && imagePositionInlineGallery.SelectedIndex >= 0) {
				_image.Position = ImagePosition.Inline;
				SelectImagePosition();	
			}
		}

		private void imagePositionFloatGallery_SelectedIndexChanged(object sender, EventArgs e) {
			if (!_disableUpdates && imagePositionFloatGallery.SelectedIndex >= 0) {
				// Index 1 maps to FloatLeft and any other index to FloatRight, following the image
				// list order.
				_image.Position = imagePositionFloatGallery.SelectedIndex == 1 ? ImagePosition.FloatLeft : ImagePosition.FloatRight;
				SelectImagePosition();
			}
		}

		private void rotate90r_Click(object sender, EventArgs e) {
			Rotate(RotateFlipType.Rotate90FlipNone);
		}

		private void rotate90l_Click(object sender, EventArgs e) {
			Rotate(RotateFlipType.Rotate270FlipNone);
		}

		private void rotateVerticalFlip_Click(object sender, EventArgs e) {
			Rotate(RotateFlipType.Rotate180FlipX);
		}

		private void rotateHorizontalFlip_Click(object sender, EventArgs e) {
			Rotate(RotateFlipType.RotateNoneFlipX);
		}
		
		/// <summary>
		/// Writes the turned bitmap to a new PNG in the temp folder and points the image at it,
		/// leaving the previous file unchanged. The size is copied back because a quarter turn
		/// swaps the dimensions: 200x100 becomes 100x200.
		/// </summary>
		private void Rotate(RotateFlipType type) {
			using (Image image = _image.Image) {
				image.RotateFlip(type);
				string path = TempFolder.GetEmptyPath("Image", "png");
				image.Save(path, ImageFormat.Png);
				_image.Url = path;
				_image.Size = image.Size;
			}
			UpdateControls();
		}

        private void bDelete_Click(object sender, EventArgs e)
        {
            _image.Delete();
        }

		private void bOpen_Click(object sender, EventArgs e) {
			if (File.Exists(_image.Url)) {
				Process.Start(Path.GetDirectoryName(_image.Url));
			} else {
				ShellUtils.OpenWebBrowser(_image.Url);
			}
		}

		private void bEditEquation_Click(object sender, EventArgs e) {
			using (var form = new EquationEditor(_workspace.CurrentDocument, _image) {Owner = Tab.Ribbon.FindForm()}) {
				form.ShowDialog();
			}
		}

		private void sizeGroup_ElementSizeChanged(object sender, EventArgs e) {
			// Only URLs with an &chs= parameter are rewritten. Its value is replaced with the
			// current pixel size, so "&chs=300x150" becomes "&chs=400x200" after a resize to 400
			// by 200.
			if (!_disableUpdates && _image.Url.Contains("&chs=")) {
				_image.Url = Regex.Replace(_image.Url, @"&chs=(\w+)", String.Format("&chs={0}x{1}", _image.SizePx.Width, _image.SizePx.Height));
			}
		}

		private void borderSize_ValueChanged(object sender, EventArgs e) {
			if (!_disableUpdates) _image.Border.Size = (int)borderSize.Value;
		}

		private void bBorderColor_SelectedColorChanged(object sender, ColorEventArgs e) {
			if (!_disableUpdates) _image.Border.Color = bBorderColor.SelectedColor;
		}

		private void borderType_SelectedIndexChanged(object sender, EventArgs e) {
			// SelectedIndex is -1 when nothing is selected, and this check avoids casting a null
			// item.
			if (!_disableUpdates && borderType.SelectedIndex >= 0) _image.Border.Type = (BorderType)borderType.SelectedItem;
		}
	}
}
