/*
 * Builds file dialog filter strings, with description and pattern alternating between '|'
 * separators, from maps of description to pattern, and lets the user choose an image encoder
 * through a save dialog. Open filters can start with a combined entry and always end with an
 * all-files entry; save filters list only the given types.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Text;

namespace System.Windows.Forms
{
    static class FileDialogHelper
    {
        /// <summary>
        /// One entry per installed image decoder, keyed by its localized description and mapped to
        /// its extension patterns.
        /// </summary>
        public static string GetImageFilter() {
            var supportedTypes = new Dictionary<string, string>();

            foreach (var encoder in ImageCodecInfo.GetImageDecoders()) {
                supportedTypes.Add(String.Format(MultiLang.ml.ml_string(551, "Imagen {0}"), encoder.FormatDescription), encoder.FilenameExtension);
            }

            return GetOpenFilter(supportedTypes);
        }

        public static string GetOpenFilter(Dictionary<string, string> supportedTypes) {
            var filter = new StringBuilder();

            // With more than one type, a combined first entry joins every pattern with ';'.
            // Example: {X: *.a, Y: *.b} gives "label (*.a;*.b)|*.a;*.b|X (*.a)|*.a|Y (*.b)|*.b|"
            // before the all-files entry.
            if (supportedTypes.Count > 1) {
                var types = String.Empty;
                foreach (var type in supportedTypes) {
                    types += type.Value + ";";
                }
                // Drops the trailing ';' left by the loop.
                types = types.Substring(0, types.Length - 1);
                filter.AppendFormat("{0} ({1})|{1}|", MultiLang.ml.ml_string(554, "Archivos soportados"), types);
            }

            foreach (var type in supportedTypes) {
                filter.AppendFormat("{0} ({1})|{1}|", type.Key, type.Value);
            }
            filter.AppendFormat("{0} ({1})|{1}", MultiLang.ml.ml_string(553, "Todos los archivos"), "*.*");

            return filter.ToString();
        }

        public static string GetSaveFilter(Dictionary<string, string> supportedTypes) {
            var filter = new StringBuilder();

            foreach (var type in supportedTypes) {
                filter.AppendFormat("{0} ({1})|{1}|", type.Key, type.Value);
            }

            // Drops the '|' that follows the last entry.
            filter.Remove(filter.Length - 1, 1);

            return filter.ToString();
        }

        /// <summary>
        /// FilterIndex is 1-based, so the PNG position is taken as the list count right after
        /// adding its entry, and the chosen index minus one maps back into codecs. Returns null
        /// unless the dialog ends with OK.
        /// </summary>
        public static ImageCodecInfo ShowSaveImage(this SaveFileDialog dialog) {
            var codecs = ImageCodecInfo.GetImageEncoders();
            var filter = new List<string>();
            var pngFilePos = 0;
            foreach (var encoder in codecs) {
                filter.Add(string.Format(MultiLang.ml.ml_string(552, "Imagen {0} ({1})|{1}"), encoder.FormatDescription, encoder.FilenameExtension));
                // Always default to PNG
                if (encoder.CodecName.IndexOf("png", StringComparison.InvariantCultureIgnoreCase) >= 0) {
                    pngFilePos = filter.Count;
                }
            }
            dialog.Filter = string.Join("|", filter.ToArray());
            dialog.FilterIndex = pngFilePos;

            if (dialog.ShowDialog() == DialogResult.OK) {
                return codecs[dialog.FilterIndex - 1];
            }
            return null;
        }

    }
}
