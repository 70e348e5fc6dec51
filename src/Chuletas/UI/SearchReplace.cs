/*
 * Dockable panel that finds and replaces the search text in the workspace's current editor, with
 * check boxes for case-insensitive and whole-word matching. Every action goes through FindNext.
 * Replacement overwrites the editor's selected text after a match. A message box reports when
 * nothing more is found.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using MultiLang;

namespace Chuletas.UI
{
    /// <summary>
    /// Allows to search and replace text in the current document.
    /// </summary>
    internal partial class SearchReplace : DockControl
    {
        public SearchReplace(DocumentWorkspace workspace)
            : base(workspace)
        {
            InitializeComponent();
        }

        private bool FindNext()
        {
            return _workspace.CurrentEditor.FindString(searchText.Text, cCaseInsensitive.Checked,
                                                       cOnlyWholeWords.Checked, false);
        }

        private void bFind_Click(object sender, EventArgs e)
        {
            if (!FindNext())
            {
                KryptonMessageBox.Show(
                    String.Format(ml.ml_string(647, "No se han encontrado más coincidencias para la cadena: {0}."), searchText.Text),
                    ml.ml_string(642, "Sin coincidencias"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void bReplace_Click(object sender, EventArgs e)
        {
            // Replaces only when the current selection equals the search text, ignoring case when
            // that box is checked. For example, with search text abc and the box checked, a
            // selection of ABC is replaced. The next match is searched for in every case, so the
            // first click only finds.
            if ((_workspace.CurrentEditor.SelectedText.Length != 0) &&
                (String.Compare(_workspace.CurrentEditor.SelectedText, searchText.Text, cCaseInsensitive.Checked) == 0))
            {
                _workspace.CurrentEditor.SelectedText = replaceText.Text;
            }

            if (!FindNext())
            {
                KryptonMessageBox.Show(
                    String.Format(ml.ml_string(643, "No se han encontrado apariciones que reemplazar para la cadena: {0}."), searchText.Text),
                    ml.ml_string(642, "Sin coincidencias"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void bReplaceAll_Click(object sender, EventArgs e)
        {
            // Refuses when the two texts are equal under the same case rule, since each
            // replacement would be the search text again. For example, abc to ABC is refused while
            // case-insensitive is checked.
            if (String.Compare(searchText.Text, replaceText.Text, cCaseInsensitive.Checked) == 0)
            {
                KryptonMessageBox.Show(ml.ml_string(646, "El texto a buscar es el mismo que el que se va a reemplazar."),
                                       ml.ml_string(645, "No se puede realizar la operación"),
                                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int counter = 0;

            // Caps the run at 1000 replacements, which bounds the loop even if FindNext keeps
            // reporting matches.
            while (FindNext() && (counter < 1000))
            {
                _workspace.CurrentEditor.SelectedText = replaceText.Text;
                counter++;
            }

            // Zero here means the very first search found nothing.
            if (counter > 0)
            {
                KryptonMessageBox.Show(
                    String.Format(ml.ml_string(644, "Se han reemplazado {0} apariciones para la cadena: {1}."), counter, searchText.Text),
                    ml.ml_string(73, "Resultado"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                KryptonMessageBox.Show(
                    String.Format(ml.ml_string(643, "No se han encontrado apariciones que reemplazar para la cadena: {0}."), searchText.Text),
                    ml.ml_string(642, "Sin coincidencias"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
