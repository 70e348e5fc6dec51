using System;
using System.Drawing;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Represents a Windows text box control that can include both lower-apply and regular text prompt.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultProperty("Text")]
    [DefaultBindingProperty("Text")]
    [DefaultEvent("TextChanged")]
    [Description("Enables the user to enter text, and provides multiline editing and password character masking.")]
    [DesignerCategory("code")]
    [ToolboxBitmap(typeof(KryptonTextBox), "ToolboxBitmaps.KryptonTextBox.bmp")]
    public class KryptonCueTextBox : KryptonTextBox
    {
        #region Instance Fields

        private string _cueText;

        #endregion

        #region Identity

        /// <summary>
        /// Gets or sets the test in the control.
        /// </summary>
        [Localizable(true)]
        public override string Text
        {
            // The hint is stored in base.Text itself, so this getter hides it and reports an empty
            // box. Text the user types that exactly matches the hint is also reported as empty.
            get { return base.Text == _cueText ? string.Empty : base.Text; }
            set
            {
                base.Text = value;
                // Out of focus an empty value brings the hint back; either way the colour follows
                // the text.
                if (Focused) { UpdateStatus(this, EventArgs.Empty); }
                else { TextBoxLostFocus(this, EventArgs.Empty); }
            }
        }

        /// <summary>
        /// Gets the length of the current text in the control.
        /// </summary>
        /// <returns>The number of characters contained in the text of the control.</returns>
        public int TextLength
        {
            // This uses Text, not base.Text, so it is 0 while the hint is shown. TextBoxLostFocus
            // relies on that to put the hint back.
            get { return Text.Length; }
        }

        /// <summary>
        /// Gets or sets the cue hint.
        /// </summary>
        [Localizable(true)]
        public string CueText
        {
            get { return _cueText; }
            set
            {
                // Clear the old hint before replacing it. Otherwise it would stay behind as real
                // text once _cueText no longer matches it.
                if (base.Text == _cueText) { base.Text = string.Empty; }
                _cueText = value;
                // Shows the new hint right away if the box is empty, and sets the hint colour.
                TextBoxLostFocus(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cue text is showed.
        /// </summary>
        /// <value><c>true</c> if the cue text is showed; otherwise, <c>false</c>.</value>
        public bool IsCueTextShowed
        {
            get { return base.Text == CueText; }
        }
        #endregion

        #region  Control Actions
        /// <summary>
        /// Initializes a new instance of the <see cref="KryptonCueTextBox"/> class.
        /// </summary>
        public KryptonCueTextBox()
        {
            this.GotFocus += TextBoxGotFocus;
            this.LostFocus += TextBoxLostFocus;
        }

        private void TextBoxGotFocus(object sender, EventArgs e)
        {
            // Remove the hint on focus so typing starts in an empty box.
            if (base.Text == _cueText)
            {
                base.Text = string.Empty;
            }
            UpdateStatus(this, EventArgs.Empty);
        }

        private void TextBoxLostFocus(object sender, EventArgs e)
        {
            if (TextLength == 0)
            {
                base.Text = _cueText;
            }
            UpdateStatus(this, EventArgs.Empty);
        }
        private void UpdateStatus(object sender, EventArgs e)
        {
            // Grey only while the hint is shown. The empty colour lets the palette pick the normal
            // text colour.
            base.StateCommon.Content.Color1 = (base.Text == _cueText)
                ? System.Drawing.Color.FromArgb(109, 109, 109)
                : default(System.Drawing.Color);
        }
        #endregion
    }
}
