/*
 * Maps a display-type name, such as "PDF Document" or "Zip File", through three separate static
 * lookup tables. One table yields a DocImageTypes value, one yields an Image from the project
 * resources and one yields a localization key string. Matching is exact and case-sensitive, and
 * null or any unlisted name falls to each table's default. The tables are kept by hand and differ
 * in their entries: the image table also handles delete-state and business-process names, and the
 * key table has fewer video names. The key table also returns an unmatched name as-is when it does
 * not look unknown.
 */
using System;
using Lanvivio.Client.WSBClientV2.Properties;
using System.Drawing;

namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// This class is used to map the Display types with the image resource and display type.
    /// </summary>
    public class DisplayTypes
    {
        /// <summary>
        /// GetDisplayType.
        /// <param name="displayType">displayType</param>
        /// return type DocImageTypes.
        /// </summary>
        public static DocImageTypes GetDisplayType(string displayType)
        {
            // A C# string switch compares ordinally and is case-sensitive. A null displayType
            // matches no case and reaches the default, so it returns UnknownType rather than
            // throwing.
            switch (displayType)
            {
                // Only upper-case "5X" matches here. GetDisplayTypeImage spells this entry "5x",
                // so a given input matches in only one of the two tables.
                case "5X":
                    return DocImageTypes.FiveXWorkspace;
                case "Arc":
                    return DocImageTypes.ArcWorkspace;
                case "ArcSecure":
                    return DocImageTypes.ArcWorkspaceSecure;
                case "Publication":
                    return DocImageTypes.PublicationDoc;
                case "Placeholder":
                    return DocImageTypes.PlaceholderDoc;
                case "File Folder":
                    return DocImageTypes.CloseFolder;
                case "OpenFolder":
                    return DocImageTypes.OpenFolder;
                // Stacked case labels let several display names share one result. The three audio
                // names all map to AudioDoc.
                case "Audio File":
                case "Audio Wav File":
                case "MP3 Audio File":
                    return DocImageTypes.AudioDoc;
                case "JPEG Image":
                case "GIF Image":
                case "MPEG Image":
                case "BITMAP Image":
                case "XBITMAP Image":
                case "XPIXMAP Image":
                case "PNG File":
                // Some entries are bare file extensions with a leading dot rather than descriptive
                // names. Callers must pass exactly this form, for example ".xwd", for these
                // entries to match.
                case ".xwd":
                case "TIFF File":
                case ".ras":
                case ".rgb":
                case ".pbm":
                case ".ppm":
                case ".ief":
                    return DocImageTypes.ImageDoc;
                case "Text Document":
                case "HTML Document":
                case "CSV File":
                    return DocImageTypes.TextDoc;
                case "MPEG Video File":
                case "MPEG3 Video File":
                case "QuickTime Movie File":
                case "Movie File":
                case "AVI Video File":
                case "MOV File":
                case "WEBM File":
                case "OGG File":
                case "MP4 File":
                    return DocImageTypes.MovieDoc;
                case "Zip File":
                case "Gtar File":
                    return DocImageTypes.ZipDoc;
                case "MS Excel Document":
                    return DocImageTypes.ExcelDoc;
                case "swf":
                case "flv":
                    return DocImageTypes.FlashDoc;
                case "PDF Document":
                    return DocImageTypes.PDFDoc;
                case "MS PowerPoint Presentation":
                    return DocImageTypes.PPDoc;
                case "MS Project File":
                    return DocImageTypes.ProjectDoc;
                case "MS Visio Drawing":
                    return DocImageTypes.VisioDoc;
                case "MS Word Document":
                    return DocImageTypes.WordDoc;
                case "XML Document":
                    return DocImageTypes.XMLDoc;
                case "ArcHTMLView":
                    return DocImageTypes.ArcHTMLView;
                case "ArcHTMLViewSecure":
                    return DocImageTypes.ArcHTMLViewWorkspaceSecure;
                // Covers null, the empty string and every name not listed above, including
                // differently cased spellings such as "pdf document".
                default:
                    return DocImageTypes.UnknownType;
            }
        }

        /// <summary>
        /// GetDisplayTypeImage
        /// <param name="displayType">displayType</param>
        /// return object of Image
        /// </summary>
        public static System.Drawing.Image GetDisplayTypeImage(string displayType)
        {
            // Has the same shape as GetDisplayType but returns Image objects from the resources.
            // It also recognises BusinessProcess, PublicationDelete, ClosedFolderDelete and
            // OpenFolderDelete, which the other two tables do not handle.
            switch (displayType)
            {
                // Only lower-case "5x" matches here, so an input of "5X" gets the generic document
                // image from the default branch.
                case "5x":
                    return Resources.Workspace5x;
                case "Arc":
                    return Resources.WorkspaceArc;
                case "ArcSecure":
                    return Resources.securedarcworkspace;
                case "BusinessProcess":
                    return Resources.BusinessProcess;
                case "Publication":
                    return Resources.Publication;
                case "PublicationDelete":
                    return Resources.PublicationDelete;
                // Both capitalisations of the placeholder name map to the same image. Elsewhere
                // only "Placeholder" is recognised.
                case "Placeholder":
                case "PlaceHolder":
                    return Resources.NewPlaceholder;
                case "File Folder":
                    return Resources.FolderClosed;
                case "OpenFolder":
                    return Resources.FolderOpen;
                case "ClosedFolderDelete":
                    return Resources.FolderClosedDelete;
                case "OpenFolderDelete":
                    return Resources.FolderOpenDelete;
                case "Audio File":
                case "Audio Wav File":
                case "MP3 Audio File":
                    return Resources.AudioDoc;
                case "JPEG Image":
                case "GIF Image":
                case "MPEG Image":
                case "BITMAP Image":
                case "XBITMAP Image":
                case "XPIXMAP Image":
                case "PNG File":
                case ".xwd":
                case "TIFF File":
                case ".ras":
                case ".rgb":
                case ".pbm":
                case ".ppm":
                case ".ief":
                    // Every image-type name and bare extension listed above shares the single
                    // ImageDoc picture.
                    return Resources.ImageDoc;
                case "Text Document":
                case "HTML Document":
                case "CSV File":
                    return Resources.TextDoc;
                case "MPEG Video File":
                case "MPEG3 Video File":
                case "QuickTime Movie File":
                case "Movie File":
                case "AVI Video File":
                case "MOV File":
                case "WEBM File":
                case "OGG File":
                case "MP4 File":
                    // This table maps all nine video names to VideoDoc, including the MOV, WEBM,
                    // OGG and MP4 entries that the key table lacks.
                    return Resources.VideoDoc;
                case "Zip File":
                case "Gtar File":
                    return Resources.ZipDoc;
                case "MS Excel Document":
                    return Resources.ExcelDoc;
                case "swf":
                case "flv":
                    return Resources.FlashDoc;
                case "PDF Document":
                    return Resources.PdfDoc;
                case "MS PowerPoint Presentation":
                    return Resources.PowerPtDoc;
                case "MS Project File":
                    return Resources.ProjectDoc;
                case "MS Visio Drawing":
                    return Resources.VisioDoc;
                case "MS Word Document":
                    return Resources.WordDoc;
                case "XML Document":
                    return Resources.XmlDoc;
                case "ArcHTMLView":
                    return Resources.HtmlEnabledWorkspace;
                case "ArcHTMLViewSecure":
                    return Resources.HtmlEnabledSecuredArcWorkspace;
                // Unknown, empty and null names all receive the generic document image, so this
                // method never returns a null reference from its own code.
                default:
                    return Resources.Document;
            }
        }

        /// <summary>
        /// GetLocalizedDisplayTypeKey
        /// <param name="displayType">displayType</param>
        /// return type string.
        /// </summary>
        public static string GetLocalizedDisplayTypeKey(string displayType)
        {
            // Works in two stages. First a switch maps known names to a TC_ or MIME_ key. Then, if
            // the default key was chosen, the raw name may be returned in place of a key. The
            // result is never null, since it starts as string.Empty and every path assigns it.
            string localizedKeyString = string.Empty;
            switch (displayType)
            {
                case "5X":
                    localizedKeyString = "TC_5XWORKSPACE";
                    break;
                case "Arc":
                    localizedKeyString = "TC_ARCWORKSPACE";
                    break;
                case "ArcSecure":
                    localizedKeyString = "TC_ARCWORKSPACESECURE";
                    break;
                case "Publication":
                    localizedKeyString = "TC_PUBLICATION";
                    break;
                case "Placeholder":
                    localizedKeyString = "TC_PLACEHOLDER";
                    break;
                case "File Folder":
                    localizedKeyString = "TC_FILE_FOLDER";
                    break;
                // Open and closed folders share one key, although they have separate icons and
                // image values.
                case "OpenFolder":
                    localizedKeyString = "TC_FILE_FOLDER";
                    break;
                case "Audio File":
                    localizedKeyString = "MIME_AUDIOFILE";
                    break;
                case "Audio Wav File":
                    localizedKeyString = "MIME_WAV";
                    break;
                case "MP3 Audio File":
                    localizedKeyString = "MIME_MP3AUDIOFILE";
                    break;
                case "JPEG Image":
                    localizedKeyString = "MIME_JPEG";
                    break;
                case "GIF Image":
                    localizedKeyString = "MIME_GIF";
                    break;
                case "MPEG Image":
                    localizedKeyString = "MIME_MPEG";
                    break;
                case "BITMAP Image":
                    localizedKeyString = "MIME_BITMAP";
                    break;
                case "XBITMAP Image":
                    localizedKeyString = "MIME_XBITMAP";
                    break;
                case "XPIXMAP Image":
                    localizedKeyString = "MIME_XPIXMAP";
                    break;
                case ".xwd":
                    localizedKeyString = "MIME_XWD";
                    break;
                case "TIFF File":
                    localizedKeyString = "MIME_TIFF";
                    break;
                case ".ras":
                    localizedKeyString = "MIME_RAS";
                    break;
                case ".rgb":
                    localizedKeyString = "MIME_RGB";
                    break;
                case ".pbm":
                    localizedKeyString = "MIME_PBM";
                    break;
                case ".ppm":
                    localizedKeyString = "MIME_PPM";
                    break;
                case ".ief":
                    localizedKeyString = "MIME_IEF";
                    break;
                case "Text Document":
                    localizedKeyString = "MIME_TEXT";
                    break;
                case "HTML Document":
                    localizedKeyString = "MIME_HTML";
                    break;
                case "CSV File":
                    localizedKeyString = "MIME_CSV";
                    break;
                // The video entries here stop at "AVI Video File". "MOV File", "WEBM File", "OGG
                // File" and "MP4 File" have no case, so they reach the default and then the
                // fallback below.
                case "MPEG Video File":
                    localizedKeyString = "MIME_MPEGVIDEO";
                    break;
                case "MPEG3 Video File":
                    localizedKeyString = "MIME_MPEG3VIDEO";
                    break;
                case "QuickTime Movie File":
                    localizedKeyString = "MIME_QUICKTIME";
                    break;
                case "Movie File":
                    localizedKeyString = "MIME_MOVIE";
                    break;
                case "AVI Video File":
                    localizedKeyString = "MIME_AVI";
                    break;
                case "Zip File":
                    localizedKeyString = "MIME_ZIP";
                    break;
                case "Gtar File":
                    localizedKeyString = "MIME_GTAR";
                    break;
                case "MS Excel Document":
                    localizedKeyString = "MIME_EXCEL";
                    break;
                case "swf":
                    localizedKeyString = "MIME_SWF";
                    break;
                case "flv":
                    localizedKeyString = "MIME_FLV";
                    break;
                case "PDF Document":
                    localizedKeyString = "MIME_PDF";
                    break;
                case "MS PowerPoint Presentation":
                    localizedKeyString = "MIME_PPT";
                    break;
                case "MS Project File":
                    localizedKeyString = "MIME_MSPROJ";
                    break;
                case "MS Visio Drawing":
                    localizedKeyString = "MIME_VISIO";
                    break;
                case "MS Word Document":
                    localizedKeyString = "MIME_MSWORD";
                    break;
                case "XML Document":
                    localizedKeyString = "MIME_XML";
                    break;
                case "ArcHTMLView":
                    localizedKeyString = "TC_ARCHTMLVIEWWORKSPACE";
                    break;
                case "ArcHTMLViewSecure":
                    localizedKeyString = "TC_ARCHTMLVIEWSECUREWORKSPACE";
                    break;
                // MIME_UNKNOWN is assigned only in this branch, so the comparison below is true
                // exactly when no case matched.
                default:
                    localizedKeyString = "MIME_UNKNOWN";
                    break;
            }
            // Worked examples of this fallback follow. "MP4 File" first becomes MIME_UNKNOWN, then
            // passes both tests and is returned as "MP4 File". "Unknown Type" contains "unknown"
            // after lowering, so it stays MIME_UNKNOWN. Null and "" also stay MIME_UNKNOWN.
            if (String.Compare(localizedKeyString, "MIME_UNKNOWN", true) == 0)
            {
                try
                {

                    // The null-or-empty check must come first, because ToLower on null would
                    // throw. ToLower uses the current culture, and the "unknown" test is a plain
                    // substring search.
                    if (!string.IsNullOrEmpty(displayType)
                        && !displayType.ToLower().Contains("unknown"))
                    {
                        // From here on the method returns a human-readable name instead of a key.
                        // Callers that look the result up as a resource key must allow for this
                        // case.
                        localizedKeyString = displayType;
                    }
                }
                catch
                {
                    //ignore unlocalizable keys
                }
            }
            // Returns a known key, MIME_UNKNOWN, or the original display name.
            return localizedKeyString;
        }
    }
}
