/*
 * Maps a MIME type string to a readable file type label, and falls back to the file's extension
 * when the MIME type gives no useful label. The table is filled once in the static constructor.
 * GetDocumentFileExtension trims and lowercases the MIME type and looks it up. When there is no
 * hit, or the hit is ".unknown", it builds "<EXT> File" from the extension with the dots at its
 * ends stripped. If both steps leave an empty label, the result is "unknown".
 */
using System;
using System.Collections.Generic;

namespace Lanvivio.Common
{
    /// <summary>
    /// Convert MIME Type to Display File Type
    /// </summary>
    public static class MimeTypeToDisplayType
    {
        /// <summary>
        /// Keys must be lower case to be reached, because the lookup lowercases its input and the
        /// default comparer is case-sensitive.
        /// </summary>
        static readonly Dictionary<string, string> m_fileExtensions = new Dictionary<string, string>();

        /// <summary>
        /// Some values are extension-like strings such as ".xwd" or ".ras" rather than labels. Only
        /// ".unknown" triggers the extension fallback, so those others are returned exactly as
        /// stored.
        /// </summary>
        static MimeTypeToDisplayType()
        {
            m_fileExtensions.Add("application/msword", "MS Word Document");
            m_fileExtensions.Add("application/pdf", "PDF Document");
            m_fileExtensions.Add("application/vnd.ms-excel", "MS Excel Document");
            m_fileExtensions.Add("application/vnd.ms-powerpoint", "MS PowerPoint Presentation");
            m_fileExtensions.Add("application/vnd.ms-project", "MS Project File");
            m_fileExtensions.Add("application/xml", "XML Document");
            m_fileExtensions.Add("application/visio", "MS Visio Drawing");
            m_fileExtensions.Add("application/x-zip", "Zip File");
            m_fileExtensions.Add("application/x-gtar", "Gtar File");
            m_fileExtensions.Add("application/microsoft+project", "MS Project File");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.presentationml.presentation", "MS PowerPoint Presentation");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.wordprocessingml.document", "MS Word Document");
            m_fileExtensions.Add("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "MS Excel Document");

            m_fileExtensions.Add("image/jpeg", "JPEG Image");
            m_fileExtensions.Add("image/gif", "GIF Image");
            m_fileExtensions.Add("image/mpeg", "MPEG Image");
            m_fileExtensions.Add("image/bmp", "BITMAP Image");
            m_fileExtensions.Add("image/x-bitmap", "XBITMAP Image");
            m_fileExtensions.Add("image/x-pixmap", "XPIXMAP Image");
            m_fileExtensions.Add("image/x-windowdump", ".xwd");
            m_fileExtensions.Add("image/tiff", "TIFF File");
            m_fileExtensions.Add("image/x-cmu-raster", ".ras");
            m_fileExtensions.Add("image/x-rgb", ".rgb");
            m_fileExtensions.Add("image/x-portable-graymap", ".pbm");
            m_fileExtensions.Add("image/x-portable-pixmap", ".ppm");
            m_fileExtensions.Add("image/ief", ".ief");

            m_fileExtensions.Add("video/mpeg", "MPEG Video File");
            m_fileExtensions.Add("video/mpeg3", "MPEG3 Video File");
            m_fileExtensions.Add("video/quicktime", "QuickTime Movie File");
            m_fileExtensions.Add("video/x-sgi-movie", "Movie File");
            m_fileExtensions.Add("video/x-msvideo", "AVI Video File");
            m_fileExtensions.Add("video/x-ms-wmv", "MPEG Video File");
            m_fileExtensions.Add("video/mp4", "MP4 File");
            m_fileExtensions.Add("video/webm", "WEBM File");
            m_fileExtensions.Add("video/ogg", "OGG File");
            m_fileExtensions.Add("video/mov", "MOV File");

            m_fileExtensions.Add("text/plain", "Text Document");
            m_fileExtensions.Add("text/html", "HTML Document");
            m_fileExtensions.Add("text/tab-separated-values", "CSV File");

            m_fileExtensions.Add("audio/basic", "Audio File");
            m_fileExtensions.Add("audio/x-aif", "Audio File");
            m_fileExtensions.Add("audio/x-wav", "Audio Wav File");
            m_fileExtensions.Add("audio/mpeg3", "MP3 Audio File");

            m_fileExtensions.Add("unknown/unknown", ".unknown");
            // A "none/none" MIME type returns "Placeholder" directly and never reaches the
            // extension fallback.
            m_fileExtensions.Add("none/none", "Placeholder");
        }

        /// <summary>
        /// Get Document File Extension
        /// </summary>
        /// <param name="mimeType">Document MIME Type</param>
        /// <param name="extension">LS Metadata extension</param>
        /// <returns></returns>
        public static string GetDocumentFileExtension(string mimeType, string extension = "")
        {
            // An empty label means no match so far, which the fallback test below relies on.
            var fileType = string.Empty;
            if (!string.IsNullOrEmpty(mimeType))
            {
                // Parameters are not stripped, so "text/plain; charset=utf-8" misses the table and
                // depends on the extension fallback.
                mimeType = mimeType.Trim().ToLower();
                if (m_fileExtensions.ContainsKey(mimeType))
                {
                    fileType = m_fileExtensions[mimeType];
                }
            }

            // If mime type not able to get type and there is available extension 
            // then extension should be returned.
            // Another condition when this is true kind of Adminstrator Users don't have 
            // rights to check MIME types.
            if (string.IsNullOrEmpty(fileType) || string.Compare(fileType, ".unknown", true) == 0)
            {
                // For example, MIME type "application/octet-stream" with extension ".dwg" yields
                // "DWG File"; with no extension, the empty label falls through to "unknown".
                if (!string.IsNullOrEmpty(extension))
                {
                    // Trim removes dots only at the two ends, so "..tar.gz" becomes "TAR.GZ File".
                    fileType = extension.Trim(new char[] { '.' }).ToUpper() + " File";
                }
            }
            // if fileType is empty then set to unknown
            if (string.IsNullOrEmpty(fileType))
            {
                // Only an empty label reaches this line; "unknown/unknown" with no extension keeps
                // ".unknown" as its result.
                fileType = "unknown";
            }
            return fileType;
        }
    }
}
