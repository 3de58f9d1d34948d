/*
 * Maps image file extensions to GDI+ ImageFormat values for save dialogs. A pixel depth of 8
 * offers nine formats; any other depth offers only TIFF. BuildFormatList, GetFormatIndex and
 * GetFormatFromExtension each pick their table by the same depth test, so a filter string, its
 * 1-based index and an extension lookup all refer to the same list only when they are given the
 * same depth.
 */
using System.Text;
using System.Drawing.Imaging;
using System.IO;

namespace JalvaNex
{
    internal sealed class ImageFormats
    {
        /// <summary>
        /// The order of this array sets the filter indexes: Bmp is 1, Jpeg 2, Tiff 3, Png 4, and so
        /// on up to Exif at 9.
        /// </summary>
        private static FormatEntry[] AllImageFormats = new FormatEntry[]
        {
          new FormatEntry(".bmp", "Windows Bitmap", ImageFormat.Bmp),
          new FormatEntry(".jpg", "JPEG File Interchange Format", ImageFormat.Jpeg),
          new FormatEntry(".tiff", "Tag Image File Format", ImageFormat.Tiff),
          new FormatEntry(".png", "Portable Network Graphics", ImageFormat.Png),
          new FormatEntry(".gif", "Graphics Interchange Format", ImageFormat.Gif),
          new FormatEntry(".wmf", "Windows Metafile", ImageFormat.Wmf),
          new FormatEntry(".emf", "Enhanced Windows Metafile", ImageFormat.Emf),
          new FormatEntry(".ico", "Windows Icon", ImageFormat.Icon),
          new FormatEntry(".exif", "Exchangeable Image File Format", ImageFormat.Exif)
        };

        /// <summary>
        /// The only list offered for pixel depths other than 8.
        /// </summary>
        private static FormatEntry[] AllBayerPatternSupportingImageFormats = new FormatEntry[]
        {
          new FormatEntry(".tiff", "Tag Image File Format", ImageFormat.Tiff)
        };

        /// <summary>
        /// Get a string containing all supported image-filter as needed by the property "Filter" of class SaveFileDialog.
        /// </summary>
        /// <returns></returns>
        internal static string BuildFormatList(uint nPixDepth)
        {
            StringBuilder str = new StringBuilder();
            // Only a depth of exactly 8 gets the full list; 12 or 16, for example, get TIFF only.
            FormatEntry[] imageFormats = (nPixDepth == 8) ? AllImageFormats : AllBayerPatternSupportingImageFormats;

            for (int i = 0; i < imageFormats.Length; i++)
            {
                // Filter entries are separated by '|', and each entry already contains its own
                // inner '|' between description and pattern.
                if (i > 0)
                {
                    str.Append('|');
                }
                str.Append(imageFormats[i].BuildFilterPart());
            }

            return str.ToString();
        }

        /// <summary>
        /// Translate a given ImageFormat instance into the corresponding FilterIndex which matches with the string returned by BuildFormatList.
        /// </summary>
        /// <param name="imageFormat"></param>
        /// <returns></returns>
        internal static int GetFormatIndex(uint nPixDepth, ImageFormat imageFormat)
        {
            // SaveFileDialog.FilterIndex counts from 1, so 1 is both the first entry and the
            // fallback when the format is null or not in the chosen list.
            int filterIndex = 1;
            FormatEntry[] imageFormats = (nPixDepth == 8) ? AllImageFormats : AllBayerPatternSupportingImageFormats;

            if (imageFormat != null)
            {
                for (int i = 0; i < imageFormats.Length; i++)
                {
                    if (imageFormats[i].Format == imageFormat)
                    {
                        // Example: depth 8 and Png give 4, while depth 16 and Png find no match
                        // and return 1.
                        filterIndex = i + 1;
                        break;
                    }
                }
            }

            return filterIndex;
        }

        /// <summary>
        /// Translate a filename into the corresponding ImageFormat instance.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        internal static ImageFormat GetFormatFromExtension(uint nPixDepth, string fileName)
        {
            ImageFormat imageFormat = null;
            // GetExtension includes the dot, matching the stored ".bmp" style.
            string extension = Path.GetExtension(fileName);
            FormatEntry[] imageFormats = (nPixDepth == 8) ? AllImageFormats : AllBayerPatternSupportingImageFormats;

            for (int i = 0; i < imageFormats.Length; i++)
            {
                // Case-sensitive, so ".JPG" and ".jpeg" find no entry and the method returns null.
                if (imageFormats[i].Extension == extension)
                {
                    imageFormat = imageFormats[i].Format;
                    break;
                }
            }

            return imageFormat;
        }

        private sealed class FormatEntry
        {
            public string Extension;
            public string Description;
            public ImageFormat Format;

            public FormatEntry(string extension, string description, ImageFormat format)
            {
                Extension = extension;
                Description = description;
                Format = format;
            }

            public string BuildFilterPart()
            {
                // Example: the BMP entry builds "Windows Bitmap (*.bmp)|*.bmp".
                return this.Description + " (*" + Extension + ")|*" + Extension;
            }
        }   // Class

    } // Class
} // Namespace
