/*
 * Ribbon tab that edits an abbreviation in place. Each keystroke in either text box is written
 * straight into the HtmlAbbreviation. Setting Object stores the cast value, then the base setter
 * calls UpdateControls to fill the boxes from it. Object must be set before the user types, since
 * both handlers read _abbreviation.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using MultiLang;

namespace Chuletas.UI
{
    /// <summary>
    /// Contextual tab of a selected abbreviation: the abbreviated text and its whole name.
    /// </summary>
    internal class AbbreviationDesigner : ContextualDesigner
    {
        /// <summary>
        /// True only while UpdateControls copies values into the boxes, so the TextChanged handlers
        /// don't write those same values back into the abbreviation.
        /// </summary>
        private bool _disableUpdates;
        private HtmlAbbreviation _abbreviation;
        private readonly KryptonRibbonGroupTextBox text;
        private readonly KryptonRibbonGroupTextBox title;

        public AbbreviationDesigner()
        {
            contextualTab.Text = ml.ml_string(1430, "Abreviatura");

            text = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(100, 0), MinimumSize = new System.Drawing.Size(100, 0) };
            text.TextChanged += (s, e) => { if (!_disableUpdates) _abbreviation.Text = text.Text; };
            title = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(250, 0), MinimumSize = new System.Drawing.Size(250, 0) };
            title.TextChanged += (s, e) => { if (!_disableUpdates) _abbreviation.Title = title.Text; };
            var labels = new KryptonRibbonGroupLines();
            labels.Items.AddRange(new KryptonRibbonGroupItem[] {
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1431, "Abreviatura:") },
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1432, "Significado:") } });
            var lines = new KryptonRibbonGroupLines();
            lines.Items.AddRange(new KryptonRibbonGroupItem[] { text, title });

            contextualTab.Groups.Add(Group(ml.ml_string(1433, "Abreviatura"), labels, lines));
        }

        public override HtmlObject Object
        {
            get { return base.Object; }
            set
            {
                // The cast throws InvalidCastException for any other kind of HtmlObject. It comes
                // before base.Object, because that setter calls UpdateControls, which reads
                // _abbreviation.
                _abbreviation = (HtmlAbbreviation)value;
                base.Object = value;
            }
        }

        protected override void UpdateControls()
        {
            _disableUpdates = true;
            try
            {
                text.Text = _abbreviation.Text;
                title.Text = _abbreviation.Title;
            }
            finally
            {
                // Reset in finally, so a failing read can't leave the flag set and later edits
                // ignored.
                _disableUpdates = false;
            }
        }
    }
}
