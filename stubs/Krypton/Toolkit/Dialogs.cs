// Stand-in for the Krypton UI suite (ComponentFactory.Krypton.Toolkit): message box, input box and task dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Each overload passes its arguments straight to the standard Windows Forms MessageBox, so the
    /// box has system styling rather than the palette-drawn form Krypton shows.
    /// </summary>
    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, "");
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public static class KryptonInputBox
    {
        /// <summary>
        /// Asks for a line of text; null when the user cancels.
        /// </summary>
        public static string Show(IWin32Window owner, string prompt, string caption)
        {
            using (var form = new Form
            {
                Text = caption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(360, 110)
            })
            {
                var label = new Label { Text = prompt, Location = new Point(10, 10), Size = new Size(340, 30) };
                var box = new TextBox { Location = new Point(10, 42), Width = 340 };
                var ok = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Location = new Point(194, 76), Width = 75 };
                var cancel = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Location = new Point(275, 76), Width = 75 };
                form.Controls.AddRange(new Control[] { label, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog(owner) == DialogResult.OK ? box.Text : null;
            }
        }
    }

    /// <summary>
    /// Modal box with a main instruction, content, common buttons and an optional footer link.
    /// </summary>
    [ToolboxItem(false)]
    public class KryptonTaskDialog : Component
    {
        public string WindowTitle { get; set; } = "";
        public string MainInstruction { get; set; } = "";
        public string Content { get; set; } = "";
        public string FooterHyperlink { get; set; } = "";
        public MessageBoxIcon Icon { get; set; }
        public MessageBoxIcon FooterIcon { get; set; }
        public TaskDialogButtons CommonButtons { get; set; } = TaskDialogButtons.OK;
        public bool AllowDialogClose { get; set; } = true;

        public event EventHandler FooterHyperlinkClicked;

        private static Icon SystemIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return SystemIcons.Error;
                case MessageBoxIcon.Warning: return SystemIcons.Warning;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Information: return SystemIcons.Information;
                default: return null;
            }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            using (var form = new Form
            {
                Text = WindowTitle,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ControlBox = AllowDialogClose,
                ClientSize = new Size(440, 180)
            })
            {
                int left = 12;
                var icon = SystemIcon(Icon);
                if (icon != null)
                {
                    form.Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(12, 12), Size = new Size(32, 32) });
                    left = 54;
                }
                var main = new Label
                {
                    Text = MainInstruction,
                    Font = new Font(form.Font.FontFamily, 11f, FontStyle.Bold),
                    ForeColor = Color.FromArgb(21, 66, 139),
                    Location = new Point(left, 12),
                    Size = new Size(form.ClientSize.Width - left - 12, 24)
                };
                var content = new Label
                {
                    Text = Content,
                    Location = new Point(left, 40),
                    Size = new Size(form.ClientSize.Width - left - 12, 80)
                };
                // Only this one OK button is made, whatever CommonButtons holds, and FooterIcon is
                // never shown, while Krypton's task dialog shows each chosen common button and the
                // footer icon.
                var ok = new Button { Text = "Aceptar", DialogResult = DialogResult.OK, Location = new Point(353, 146), Width = 75 };
                form.Controls.AddRange(new Control[] { main, content, ok });
                form.AcceptButton = ok;
                form.CancelButton = ok;
                if (!string.IsNullOrEmpty(FooterHyperlink))
                {
                    var link = new LinkLabel { Text = FooterHyperlink, Location = new Point(12, 124), AutoSize = true };
                    link.LinkClicked += (s, e) => FooterHyperlinkClicked?.Invoke(this, EventArgs.Empty);
                    form.Controls.Add(link);
                }
                return form.ShowDialog(owner);
            }
        }
    }
}
