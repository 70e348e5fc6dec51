using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using ComponentFactory.Krypton.Toolkit;
using System.Drawing.Drawing2D;
using MultiLang;
using System.Windows.Forms;
using Chuletas.Properties;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Represents a label control that displays hyperlinks.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultProperty("Text")]
    [DefaultBindingProperty("Text")]
    [DefaultEvent("LinkClicked")]
    [DesignerCategory("code")]
    [ToolboxBitmap(typeof(KryptonLinkLabel), "ToolboxBitmaps.KryptonLinkLabel.bmp")]
    [Description("Displays a hyperlink for a custom URL.")]
    public class KryptonUrlLinkLabel : KryptonLinkLabel
    {
        /// <summary>
        /// Gets or sets the URL.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Gets or sets the Text to displayed on the label.
        /// </summary>
        [Localizable(true)]
        public string Text
        {
            get { return Values.Text; }
            set { Values.Text = value; }
        }
        /// <summary>
        /// Gets or sets if a browser icon should be shown as a label image.
        /// </summary>
        public bool ShowIcon
        {
            // This is derived from the label image, so assigning any image through Values makes
            // this report true.
            get { return this.Values.Image != null; }
            set { this.Values.Image = value ? KryptonUrlLinkLabel.GetDefaultBrowserIcon() : null; }
        }
        /// <summary>
        /// Gets the values associated with the label.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new LabelValues Values
        {
            get { return base.Values; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="KryptonUrlLinkLabel"/> class.
        /// </summary>
        public KryptonUrlLinkLabel()
        {
            LinkClicked += OpenLink;
            // Each new label reads the registry and loads an icon here.
            this.ShowIcon = true;
        }

        private void OpenLink(object sender, EventArgs e)
        {
            OpenWebBrowser(this.Url);
        }

        /// <summary>
        /// Opens the specified URL in the default web browser.
        /// </summary>
        /// <param name="url">The URL.</param>
        public static void OpenWebBrowser(string url)
        {
            try
            {
                // The URL is passed to the shell, which opens the handler registered for its
                // scheme. If that throws, Internet Explorer is tried with the same address.
                Process.Start(url);
            }
            catch
            {
                try
                {
                    Process.Start("iexplore.exe", url);
                }
                catch
                {
                    // Last resort: show the address so the user can copy it by hand.
                    KryptonMessageBox.Show(string.Format("There was an error when trying to open the default browser.\r\nPlease start it manually and enter the following address: {0}", url),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Returns a new bitmap that the caller owns. src is only read.
        /// </summary>
        private static Image GetThumbnail(Bitmap src, int width, int height)
        {
            Bitmap destinationBitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(destinationBitmap))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(src, 0, 0, width, height);
            }
            return destinationBitmap;
        }

        /// <summary>
        /// Returns the default web browser path.
        /// </summary>
        /// <returns></returns>
        public static string GetDefaultBrowser()
        {
            string result = string.Empty;
            Microsoft.Win32.RegistryKey rk = null;
            try
            {
                rk = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);
                // Lowercases the command and strips its quotes, then cuts the text just after the
                // last ".exe". For example, "c:\x\b.exe" -- "%1" becomes c:\x\b.exe. Any exception
                // here, such as a missing key, reaches the caller.
                result = rk.GetValue(null).ToString().ToLower().Replace("\"", "");
                if (!result.EndsWith("exe"))
                {
                    result = result.Substring(0, result.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                if (rk != null)
                {
                    rk.Close();
                }
            }
            return result;
        }
        /// <summary>
        /// Gets the icon from the default web browser.
        /// </summary>
        /// <returns></returns>
        public static Image GetDefaultBrowserIcon()
        {
            try
            {
                // Any failure is caught below, including one from GetDefaultBrowser, and the
                // bundled icon is used instead.
                using (var icon = Icon.ExtractAssociatedIcon(KryptonUrlLinkLabel.GetDefaultBrowser()))
                using (var bitmap = icon.ToBitmap())
                    return GetThumbnail(bitmap, 16, 16);
            }
            catch
            { // falló (no hay ninguna aplicación asociadas)
                return Resources.KryptonUrlLinkLabelDefaultIcon;
            }
        }
    }
}
