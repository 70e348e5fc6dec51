/*
 * Works out file extensions and MIME types for images, in one of two ways. One is by reading the
 * leading signature bytes of raw data. The other is by the GDI+ ImageFormat identifier of a loaded
 * Image. It also saves JPEG files with a chosen quality when a JPEG encoder is present.
 * GetMimeType and the Image overload both rely on the ImageFormat mapping.
 */
using System.Drawing.Imaging;
using System.IO;

namespace System.Drawing
{
    /// <summary>
    /// Image format helpers. Extensions are given without the dot.
    /// </summary>
    internal static class ImageUtilities
    {
        /// <summary>
        /// Tells the format from the first bytes of an image file; throws for an unknown format.
        /// </summary>
        public static string GetExtension(byte[] raw)
        {
            // Signatures are tested in order and the first match wins. An array shorter than every
            // signature matches none and ends in the exception. A null array throws at raw.Length
            // instead.
            if (StartsWith(raw, 0x89, 0x50, 0x4E, 0x47))
                return "png";
            if (StartsWith(raw, 0xFF, 0xD8))
                return "jpg";
            if (StartsWith(raw, 0x47, 0x49, 0x46, 0x38))
                return "gif";
            if (StartsWith(raw, 0x42, 0x4D))
                return "bmp";
            if (StartsWith(raw, 0x49, 0x49, 0x2A, 0x00) || StartsWith(raw, 0x4D, 0x4D, 0x00, 0x2A))
                return "tif";
            if (StartsWith(raw, 0x00, 0x00, 0x01, 0x00))
                return "ico";
            throw new ArgumentException("Unknown image format");
        }

        /// <summary>
        /// Formats are compared by Guid, so any ImageFormat carrying a known Guid matches,
        /// whichever instance it is.
        /// </summary>
        public static string GetExtension(this ImageFormat format)
        {
            if (format.Guid == ImageFormat.Jpeg.Guid)
                return "jpg";
            if (format.Guid == ImageFormat.Tiff.Guid)
                return "tif";
            if (format.Guid == ImageFormat.Icon.Guid)
                return "ico";
            // Bitmaps created in memory report MemoryBmp, and these are treated as bmp.
            if (format.Guid == ImageFormat.MemoryBmp.Guid)
                return "bmp";
            // Well-known formats print their name here, so ImageFormat.Png gives "Png", which
            // becomes "png".
            return format.ToString().ToLowerInvariant();
        }

        public static string GetExtension(this Image image)
        {
            return image.RawFormat.GetExtension();
        }

        public static string GetMimeType(Image image)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageDecoders())
                if (codec.FormatID == image.RawFormat.Guid)
                    return codec.MimeType;
            // Used when no decoder claims the format. For example, a memory bitmap gives
            // "image/bmp".
            return "image/" + image.GetExtension();
        }

        public static void SaveJpgWithQuality(Image image, string path, int quality)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID != ImageFormat.Jpeg.Guid)
                    continue;

                using (var parameters = new EncoderParameters(1))
                {
                    // The Quality parameter takes a long value, hence the cast.
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                    image.Save(path, codec, parameters);
                }
                // Returns after saving with the first JPEG encoder, so the file is written only
                // once.
                return;
            }
            // With no JPEG encoder available, the image is saved at the encoder's default quality.
            image.Save(path, ImageFormat.Jpeg);
        }

        private static bool StartsWith(byte[] raw, params byte[] magic)
        {
            // This guard keeps the loop from indexing past the end of a short array.
            if (raw.Length < magic.Length)
                return false;
            for (int i = 0; i < magic.Length; i++)
                if (raw[i] != magic[i])
                    return false;
            return true;
        }
    }
}
