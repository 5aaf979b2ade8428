/*
 * Maps a bare file extension to a readable file type label, using a fixed table built once in the
 * static constructor. GetExtensionToDisplayType trims and lowercases its input before the lookup,
 * so " PDF " resolves the same way as "pdf". An extension that is not in the table becomes its
 * upper-case form followed by " File", and null or empty input gives "unknown".
 */
using System.Collections.Generic;

namespace Lanvivio.Common
{
    public static class ExtensionToDisplayType
    {
        /// <summary>
        /// Keys are lower case with no leading dot. The lookup lowercases its input but never
        /// strips a dot, and the default comparer is case-sensitive, so only keys in this form can
        /// be matched.
        /// </summary>
        static readonly Dictionary<string, string> m_fileExtensions = new Dictionary<string, string>();

        /// <summary>
        /// Dictionary.Add throws on a duplicate key. Listing an extension twice would make this
        /// static constructor fail, and every later use of the class would then throw
        /// TypeInitializationException.
        /// </summary>
        static ExtensionToDisplayType()
        {
            //Microsoft
            m_fileExtensions.Add("doc", "MS Word Document");
            m_fileExtensions.Add("docx", "MS Word Document");
            m_fileExtensions.Add("pdf", "PDF Document");
            m_fileExtensions.Add("xls", "MS Excel Document");
            m_fileExtensions.Add("xlsx", "MS Excel Document");
            m_fileExtensions.Add("ppt", "MS PowerPoint Presentation");
            m_fileExtensions.Add("pptx", "MS PowerPoint Presentation");
            m_fileExtensions.Add("xml", "XML Document");
            m_fileExtensions.Add("vsd", "MS Visio Drawing");
            m_fileExtensions.Add("gtar", "GTAR File");
            m_fileExtensions.Add("tar", "GTAR File");
            m_fileExtensions.Add("mpp", "MS Project File");

            //zip
            m_fileExtensions.Add("zip", "Compressed Archive");
            m_fileExtensions.Add("gzip", "Compressed Archive");
            m_fileExtensions.Add("7z", "Compressed Archive");

            //Graphic types
            m_fileExtensions.Add("jpeg", "JPEG Image");
            m_fileExtensions.Add("jpg", "JPEG Image");
            m_fileExtensions.Add("jpe", "JPEG Image");
            m_fileExtensions.Add("gif", "GIF Image");
            m_fileExtensions.Add("bmp", "BITMAP Image");
            m_fileExtensions.Add("xbm", "XBITMAP Image");
            m_fileExtensions.Add("xpm", "XPIXMAP Image");
            m_fileExtensions.Add("xwd", "X Windows Dump File");
            m_fileExtensions.Add("tif", "TIFF File");
            m_fileExtensions.Add("tiff", "TIFF File");
            m_fileExtensions.Add("ras", "Raster Graphic File");
            m_fileExtensions.Add("rgb", "Graphics File");
            m_fileExtensions.Add("pbm", "Portable Graymap File");
            m_fileExtensions.Add("ppm", "Portable Pixelmap File");
            m_fileExtensions.Add("ief", "Image Exchange File");

            //Video Types
            m_fileExtensions.Add("mpeg", "MPEG Video File");
            m_fileExtensions.Add("mpg", "MPEG Video File");
            m_fileExtensions.Add("mpeg3", "MPEG3 Video File");
            m_fileExtensions.Add("mov", "QuickTime Movie File");
            m_fileExtensions.Add("qt", "QuickTime Movie File");
            m_fileExtensions.Add("sgi", "SGI Movie File");
            m_fileExtensions.Add("avi", "AVI Video File");

            //ADD new types will be added as follows.
            m_fileExtensions.Add("mp4", "MP4 File");
            m_fileExtensions.Add("webm", "WEBM File");
            m_fileExtensions.Add("ogg", "OGG File");

            //Text Types
            m_fileExtensions.Add("txt", "Text Document");
            m_fileExtensions.Add("html", "HTML Document");
            m_fileExtensions.Add("htm", "HTML Document");
            m_fileExtensions.Add("csv", "CSV File");
            m_fileExtensions.Add("tsv", "TSV File");

            //Audio Types
            m_fileExtensions.Add("au", "Audio File");
            m_fileExtensions.Add("aif", "Audio File");
            m_fileExtensions.Add("aiff", "Audio File");
            m_fileExtensions.Add("wav", "Audio Wav File");
            m_fileExtensions.Add("mp3", "MP3 Audio File");

            //Unknown Types
            m_fileExtensions.Add(".unknown", "unknown");

        }

        public static string GetExtensionToDisplayType(string extension)
        {
            // Returned only for null or empty input; any non-empty input is replaced either by a
            // table hit or by the fallback below.
            var fileType = "unknown";
            if (!string.IsNullOrEmpty(extension))
            {
                extension = extension.Trim().ToLower();
               
                // A leading dot is not removed, so ".pdf" misses this lookup even though "pdf" is
                // in the table.
                if (m_fileExtensions.ContainsKey(extension))
                {
                    fileType = m_fileExtensions[extension];
                }

                // The case-insensitive compare covers both a missing key and the entry whose label
                // is "unknown". For example, "rar" gives "RAR File", ".pdf" gives ".PDF File", and
                // ".unknown" gives ".UNKNOWN File".
                if (string.Compare(fileType, "unknown", true) == 0)
                {
                    fileType = extension.ToUpper() + " File";
                }
            }
            return fileType;
        }
    }
}
