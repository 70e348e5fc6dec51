using System.Diagnostics;
using System.Html;
using System.IO;
using System.Windows.Forms;

namespace Chuletas
{
    internal static class ShellUtils
    {
        /// <summary>
        /// Opens a web address, or a mailto: link, with the system's handler.
        /// </summary>
        public static void OpenWebBrowser(string url)
        {
            Process.Start(url);
        }

        public static void LoadWindowIcon(Form form)
        {
            form.Icon = Properties.Resources.TrayIcon;
        }

        public static string FindEmptyPath(string folder, string prefix, string extension)
        {
            return HtmlHelpers.FindEmptyPath(folder, prefix, extension);
        }

        /// <summary>
        /// The name with every character a file name can't hold replaced by "_"; null gives "".
        /// </summary>
        public static string SafeFilename(string name)
        {
            if (name == null)
                return string.Empty;

            foreach (char invalid in Path.GetInvalidFileNameChars())
                name = name.Replace(invalid, '_');
            return name;
        }
    }
}
