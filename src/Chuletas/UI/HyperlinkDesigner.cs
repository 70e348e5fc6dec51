/*
 * Ribbon tab that edits a selected link in place. Three text boxes and a check box write each new
 * value straight into the HtmlHyperlink, and a button removes the link. Setting Object stores the
 * cast link; the base setter then calls UpdateControls, which copies the address, text, title and
 * new-window flag into the controls. It raises _disableUpdates first, so the handlers don't echo
 * those values back. Object must be set before the user touches any control, since every handler
 * reads _link.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using Chuletas.Properties;
using MultiLang;

namespace Chuletas.UI
{
    /// <summary>
    /// Contextual tab of a selected link: its address, title and text, opening in a new window,
    /// and removing the link while keeping its text.
    /// </summary>
    internal class HyperlinkDesigner : ContextualDesigner
    {
        /// <summary>
        /// True only inside UpdateControls; every change handler checks it before writing to the
        /// link.
        /// </summary>
        private bool _disableUpdates;
        private HtmlHyperlink _link;
        private readonly KryptonRibbonGroupTextBox href;
        private readonly KryptonRibbonGroupTextBox title;
        private readonly KryptonRibbonGroupTextBox text;
        private readonly KryptonRibbonGroupCheckBox openInNewWindow;

        public HyperlinkDesigner()
        {
            contextualTab.Text = ml.ml_string(1420, "Enlace");

            href = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(250, 0), MinimumSize = new System.Drawing.Size(250, 0) };
            // Each keystroke sets Href at once, so a half-typed address is stored on the link
            // while the user types.
            href.TextChanged += (s, e) => { if (!_disableUpdates) _link.Href = href.Text; };
            text = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(250, 0), MinimumSize = new System.Drawing.Size(250, 0) };
            text.TextChanged += (s, e) => { if (!_disableUpdates) _link.Text = text.Text; };
            title = new KryptonRibbonGroupTextBox { MaximumSize = new System.Drawing.Size(250, 0), MinimumSize = new System.Drawing.Size(250, 0) };
            title.TextChanged += (s, e) => { if (!_disableUpdates) _link.Title = title.Text; };
            var labels = new KryptonRibbonGroupLines();
            labels.Items.AddRange(new KryptonRibbonGroupItem[] {
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1421, "Dirección:") },
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1422, "Texto:") },
                new KryptonRibbonGroupLabel { TextLine1 = ml.ml_string(1423, "Descripción:") } });
            var lines = new KryptonRibbonGroupLines();
            // Boxes are listed in the same order as the labels above (address, text, description),
            // so each label lines up with its box.
            lines.Items.AddRange(new KryptonRibbonGroupItem[] { href, text, title });

            openInNewWindow = new KryptonRibbonGroupCheckBox { TextLine1 = ml.ml_string(1424, "Abrir en una ventana nueva") };
            openInNewWindow.CheckedChanged += (s, e) => { if (!_disableUpdates) _link.OpenInNewWindow = openInNewWindow.Checked; };
            var options = new KryptonRibbonGroupLines();
            options.Items.Add(openInNewWindow);

            var delete = new KryptonRibbonGroupTriple();
            // The lambda reads _link on click, so it acts on whichever link was set most recently.
            delete.Items.Add(Button(ml.ml_string(1425, "Quitar enlace"), Resources.insert_hyperlink, () => _link.DeleteLink()));

            contextualTab.Groups.AddRange(new[] {
                Group(ml.ml_string(1426, "Enlace"), labels, lines),
                Group(ml.ml_string(1427, "Opciones"), options),
                Group(ml.ml_string(1428, "Eliminar"), delete) });
        }

        public override HtmlObject Object
        {
            get { return base.Object; }
            set
            {
                // Assigned before base.Object, because the base setter calls UpdateControls, which
                // reads _link; any other HtmlObject kind throws here.
                _link = (HtmlHyperlink)value;
                base.Object = value;
            }
        }

        protected override void UpdateControls()
        {
            _disableUpdates = true;
            try
            {
                href.Text = _link.Href;
                text.Text = _link.Text;
                title.Text = _link.Title;
                openInNewWindow.Checked = _link.OpenInNewWindow;
            }
            finally
            {
                // Cleared in finally so a failure while reading the link can't leave edits
                // switched off.
                _disableUpdates = false;
            }
        }
    }
}
