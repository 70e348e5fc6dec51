/*
 * Gives the process one scratch directory under the system temp folder, created on first use and
 * deleted recursively at process exit, and builds free file names inside it.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace Chuletas
{
    static class TempFolder
    {
        private static string _tempPath;

        /// <summary>
        /// Ruta temporal de la aplicación
        /// </summary>
        public static string TempPath
        {
            get
            {
                // The first access picks ProductName plus a random non-negative number, retrying
                // until no such directory exists; the null check means the directory is created
                // and Clean is hooked to ProcessExit only once.
                if (_tempPath == null)
                {
                    var random = new Random();
                    do
                    {
                        _tempPath = Path.Combine(Path.GetTempPath(), Application.ProductName + random.Next());
                    } while (Directory.Exists(_tempPath));

                    Directory.CreateDirectory(_tempPath);
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => Clean();
                }

                return _tempPath;
            }
        }

        public static string GetEmptyPath(string prefix, string extension)
        {
            string result;
            int i = 0;

            do
            {
                // The number is omitted on the first try, so prefix "img" with extension "png"
                // gives img.png, then img1.png, img2.png and so on; the name is only checked and
                // no file is created.
                result = Path.Combine(TempPath, string.Format("{0}{1}.{2}", prefix, (i == 0 ? string.Empty : i.ToString()), extension));
                i++;
            } while (File.Exists(result));

            return result;
        }


        public static void Clean()
        {
            try
            {
                if (_tempPath != null && _tempPath.Length > 0)
                {
                    // Removes every file and subfolder; any exception, such as a file still in
                    // use, is swallowed.
                    Directory.Delete(_tempPath, true);
                }
            }
            catch { }
        }
    }
}
