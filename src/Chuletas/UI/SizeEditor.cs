/*
 * Dialog for editing a width and height pair in a chosen unit. Setting SelectedSize records the
 * starting size. While lockAspect is checked, the two change handlers use that size to keep its
 * width-to-height ratio. AllowRelativeSizes picks the unit list and the lowest value allowed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Chuletas.UI
{
	internal partial class SizeEditor : BaseForm
	{
        private SizeF _originalSize;

		public SizeEditor()
		{
			InitializeComponent();
            // Fills the unit list, which stays empty until this runs.
            this.AllowRelativeSizes = true;
		}

        public bool AllowRelativeSizes
        {
            get
            {
                foreach (SizeUnit unit in unitType.Items)
                    if (unit.CssName == "%")
                        return true;
                
                return false;
            }
            set
            {
                object selected = unitType.SelectedItem;
                unitType.Items.Clear();
                unitType.Items.AddRange(value ? SizeUnit.Available : SizeUnit.AvailableAbsoluteUnits);
                unitType.SelectedItem = selected;

                // With absolute units neither side can go below 0.1; relative units allow 0.
                this.heightValue.Minimum = this.widthValue.Minimum = (value ? 0 : 0.1M);
                this.autoSizeLabel.Visible = value;
            }
        }

		/// <summary>La dimensión indicada por el usuario.</summary>
		public SizeF SelectedSize
		{
			get { return new SizeF((float)this.widthValue.Value, (float)this.heightValue.Value); }
			set 
			{
				_originalSize = value;
				// Values below the current minimum are raised to it, so a 0 width becomes 0.1 when
				// only absolute units are allowed.
				this.widthValue.Value = Math.Max(this.widthValue.Minimum, (decimal)value.Width);
				this.heightValue.Value = Math.Max(this.heightValue.Minimum, (decimal)value.Height);
			}
		}

        public SizeUnit Unit
        {
            get { return (SizeUnit)this.unitType.SelectedItem; }
            set { this.unitType.SelectedItem = value; }
        }

		private void bAccept_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		private void widthChanged(object sender, EventArgs e)
		{
			// An original side of 0 (automatic size, or none given) has no ratio to keep.
			if (this.lockAspect.Checked && _originalSize.Width > 0 && _originalSize.Height > 0)
			{
				float aspect = _originalSize.Width / _originalSize.Height;
				// Moves the height by the width change divided by the ratio. An original of 200 by
				// 100 (ratio 2) with width 300 gives 100 + 100 / 2 = 150, clamped to the control's
				// range.
				this.heightValue.Value = Math.Min(this.heightValue.Maximum, Math.Max(this.heightValue.Minimum, (decimal)(_originalSize.Height + ((float)this.widthValue.Value - _originalSize.Width) / aspect)));
			}
		}

		private void heightChanged(object sender, EventArgs e)
		{
			if (this.lockAspect.Checked && _originalSize.Width > 0 && _originalSize.Height > 0)
			{
				float aspect = _originalSize.Width / _originalSize.Height;
				// Inverse of widthChanged. The same 200 by 100 original with height 150 gives 200
				// + 50 * 2 = 300, so the pair stays consistent.
				this.widthValue.Value = Math.Min(this.widthValue.Maximum, Math.Max(this.widthValue.Minimum, (decimal)(_originalSize.Width + ((float)this.heightValue.Value - _originalSize.Height) * aspect)));
			}
		}

		private void lockAspect_CheckedChanged(object sender, EventArgs e)
		{
			// Turning the lock on resets both values to the original size, so the ratio starts
			// from an exact point.
			if (this.lockAspect.Checked)
				this.SelectedSize = _originalSize;
		}
	}
}
