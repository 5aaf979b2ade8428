/*
 * Maps a file extension or MIME type string to a display name for that kind of file, falling back
 * to "unknown". A static constructor fills one shared dictionary the first time the class is used,
 * and GetExtensionToDisplayType normalizes its input and looks it up there. Keys mix bare
 * extensions without a leading dot, such as "pdf", with MIME types such as "video/quicktime", so
 * callers may pass either form.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace Lanvivio.Common
{
    public static class ExtensionToDisplayType
    {
        /// <summary>
        /// Keys are lower-case; lookups lower-case their input to match, so any key added with
        /// upper-case letters could never be found.
        /// </summary>
        private static readonly Dictionary<string, string> m_fileExtensions;

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, and an exception in a static constructor makes
        /// every later use of the class throw, so each key must be added only once.
        /// </summary>
        static ExtensionToDisplayType()
        {

            m_fileExtensions = new Dictionary<string, string>();

            //docs
            m_fileExtensions.Add("doc", "MS Word Document");
            m_fileExtensions.Add("docx", "MS Word Document");
            m_fileExtensions.Add("pdf", "PDF Document");
            m_fileExtensions.Add("xls", "MS Excel Document");
            m_fileExtensions.Add("xlsx", "MS Excel Document");
            m_fileExtensions.Add("ppt", "MS PowerPoint Presentation");
            m_fileExtensions.Add("pptx", "MS PowerPoint Presentation");
            m_fileExtensions.Add("application/vnd.ms-project", "MS Project File");
            m_fileExtensions.Add("xml", "XML Document");
            m_fileExtensions.Add("vsd", "MS Visio Drawing");
            m_fileExtensions.Add("application/x-gtar", "Gtar File");
            m_fileExtensions.Add("mpp", "MS Project File");

            //images
            m_fileExtensions.Add("jpeg", "JPEG Image");
            m_fileExtensions.Add("jpg", "JPEG Image");
            m_fileExtensions.Add("jpe", "JPEG Image");
            m_fileExtensions.Add("gif", "GIF Image");
            m_fileExtensions.Add("image/mpeg", "MPEG Image");
            m_fileExtensions.Add("bmp", "BITMAP Image");
            m_fileExtensions.Add("image/x-bitmap", "XBITMAP Image");
            m_fileExtensions.Add("image/x-pixmap", "XPIXMAP Image");
            // Some MIME keys map to a bare extension such as ".xwd" rather than a descriptive
            // name, and that string is returned as is.
            m_fileExtensions.Add("image/x-windowdump", ".xwd");
            m_fileExtensions.Add("tif", "TIFF File");
            m_fileExtensions.Add("tiff", "TIFF File");
            m_fileExtensions.Add("image/x-cmu-raster", ".ras");
            m_fileExtensions.Add("image/x-rgb", ".rgb");
            m_fileExtensions.Add("image/x-portable-graymap", ".pbm");
            m_fileExtensions.Add("image/x-portable-pixmap", ".ppm");
            m_fileExtensions.Add("image/ief", ".ief");

            //video
            m_fileExtensions.Add("mpeg", "MPEG Video File");
            m_fileExtensions.Add("mpg", "MPEG Video File");
            m_fileExtensions.Add("video/mpeg3", "MPEG3 Video File");
            m_fileExtensions.Add("video/quicktime", "QuickTime Movie File");
            m_fileExtensions.Add("video/x-sgi-movie", "Movie File");
            m_fileExtensions.Add("video/x-msvideo", "AVI Video File");

            //text
            m_fileExtensions.Add("txt", "Text Document");
            m_fileExtensions.Add("html", "HTML Document");
            m_fileExtensions.Add("htm", "HTML Document");
            m_fileExtensions.Add("text/tab-separated-values", "CSV File");

            //audio
            m_fileExtensions.Add("audio/basic", "Audio File");
            m_fileExtensions.Add("audio/x-aif", "Audio File");
            m_fileExtensions.Add("audio/x-wav", "Audio Wav File");
            m_fileExtensions.Add("audio/mpeg3", "MP3 Audio File");

            //unknown
            m_fileExtensions.Add("unknown/unknown", "unknown");
        }

        public static string GetExtensionToDisplayType(string extension)
        {
            // Returned for null, empty or unmatched input; it is the same text the
            // "unknown/unknown" entry maps to.
            string retStr = "unknown";

            if (!string.IsNullOrEmpty(extension))
            {
                // Trimming and lower-casing make " PDF " match the "pdf" key; a leading dot is not
                // stripped, so ".pdf" returns "unknown".
                extension = extension.Trim().ToLower();

                if (m_fileExtensions.ContainsKey(extension))
                {
                    retStr = m_fileExtensions[extension];
                }
            }
            return retStr;
        }
    }
}
