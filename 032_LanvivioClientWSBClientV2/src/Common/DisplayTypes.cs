/*
 * Maps the display-type strings for workspaces, folders and document formats to three separate
 * results: a DocImageTypes value, an Image from the resource table, and the name of a localisation
 * key. Each static method is an independent switch with no shared state, so the three can be
 * called in any order. Many format strings share one icon and one enum value, for example every
 * image format, while the key method gives most formats a key of their own. In every method, a
 * string that matches no case falls to a default instead of throwing.
 */
using System.Drawing;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.Common
{
    public class DisplayTypes
    {
        /// <summary>
        /// Classifies a display type into the DocImageTypes enum. Matching is exact and
        /// case-sensitive, so "Zip File" gives ZipDoc while "zip file" gives UnknownType. A null
        /// string matches no case and also reaches the default.
        /// </summary>
        public static DocImageTypes GetDisplayType(string displayType)
        {
            switch (displayType)
            {
                case "5X":
                    return DocImageTypes.FiveXWorkspace;
                case "Arc":
                    return DocImageTypes.ArcWorkspace;
                case "ArcSecure":
                    return DocImageTypes.ArcWorkspaceSecure;
                case "ArcHTMLView":
                    return DocImageTypes.ArcHTMLView;
                case "ArcHTMLViewSecure":
                    return DocImageTypes.ArcHTMLViewWorkspaceSecure;
                case "Publication":
                    return DocImageTypes.PublicationDoc;
                case "Placeholder":
                    return DocImageTypes.PlaceholderDoc;
                case "File Folder":
                    return DocImageTypes.CloseFolder;
                case "OpenFolder":
                    return DocImageTypes.OpenFolder;
                // Stacked labels fall through to one return, so any of the three audio strings
                // yields AudioDoc.
                case "Audio File":
                case "Audio Wav File":
                case "MP3 Audio File":
                    return DocImageTypes.AudioDoc;
                // Descriptive names and dot-prefixed extensions such as ".ras" both land on
                // ImageDoc.
                case "JPEG Image":
                case "GIF Image":
                case "MPEG Image":
                case "BITMAP Image":
                case "XBITMAP Image":
                case "XPIXMAP Image":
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
                case "AVI Video File":
                case "Movie File":
                    return DocImageTypes.MovieDoc;
                case "Zip File":
                case "Gtar File":
                    return DocImageTypes.ZipDoc;
                case "MS Excel Document":
                    return DocImageTypes.ExcelDoc;
                // Flash types are matched by a short lowercase extension with no leading dot,
                // unlike the image extensions above.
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

                // Anything unlisted becomes UnknownType, including "BusinessProcess", which only
                // the image method lists.
                default:
                    return DocImageTypes.UnknownType;
            }
        }

        /// <summary>
        /// Picks the icon for a display type. Besides the document formats, it accepts delete
        /// variants of publications and folders that the other two methods do not list, such as
        /// "PublicationDelete", "ClosedFolderDelete" and "OpenFolderDelete".
        /// </summary>
        public static Image GetDisplayTypeImage(string displayType)
        {
            switch (displayType)
            {
                // This label is lowercase "5x", while GetDisplayType and
                // GetLocalizedDisplayTypeKey match "5X". Because matching is case-sensitive, "5X"
                // reaches the default Document image here, and "5x" reaches the defaults in the
                // other two methods.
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
                // Both spellings of placeholder give the same icon; the other two methods accept
                // only "Placeholder".
                case "Placeholder":
                case "PlaceHolder":
                    return Resources.NewPlaceholder;
                // "File Folder" is the closed folder and pairs with "ClosedFolderDelete", while
                // the open state uses "OpenFolder" and "OpenFolderDelete".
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
                case "JPEG Image" :
                case "GIF Image":
                case "MPEG Image" :
                case "BITMAP Image":
                case "XBITMAP Image":
                case "XPIXMAP Image":
                case ".xwd":
                case "TIFF File":
                case ".ras" :
                case ".rgb" :
                case ".pbm" :
                case ".ppm" :
                case ".ief":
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

                // An unknown or null display type gets the generic Document image resource rather
                // than null.
                default:
                    return Resources.Document;
            }
        }


        /// <summary>
        /// Returns the name of a localisation key, not the translated text, so the text still has
        /// to be looked up. Workspace and folder types use TC_ keys and file formats use MIME_
        /// keys, one per format string. For example, "GIF Image" gives "MIME_GIF" even though it
        /// shares its icon with "JPEG Image".
        /// </summary>
        public static string GetLocalizedDisplayTypeKey(string displayType)
        {
            switch (displayType)
            {
                case "5X":
                    return "TC_5XWORKSPACE";
                case "Arc":
                    return "TC_ARCWORKSPACE";
                case "ArcSecure":
                    return "TC_ARCWORKSPACESECURE";
                case "Publication":
                    return "TC_PUBLICATION";
                case "Placeholder":
                    return "TC_PLACEHOLDER";
                // Closed and open folders share TC_FILE_FOLDER, so they get the same caption even
                // though their icons and enum values differ.
                case "File Folder":
                    return "TC_FILE_FOLDER";
                case "OpenFolder":
                    return "TC_FILE_FOLDER";
                case "Audio File":
                    return "MIME_AUDIOFILE";
                case "Audio Wav File":
                    return "MIME_WAV";
                case "MP3 Audio File":
                    return "MIME_MP3AUDIOFILE";
                case "JPEG Image":
                    return "MIME_JPEG";
                case "GIF Image":
                    return "MIME_GIF";
                case "MPEG Image":
                    return "MIME_MPEG";
                case "BITMAP Image":
                    return "MIME_BITMAP";
                case "XBITMAP Image":
                    return "MIME_XBITMAP";
                case "XPIXMAP Image":
                    return "MIME_XPIXMAP";
                case ".xwd":
                    return "MIME_XWD";
                case "TIFF File":
                    return "MIME_TIFF";
                case ".ras" :
                    return "MIME_RAS";
                case ".rgb" :
                    return "MIME_RGB";
                case ".pbm" :
                    return "MIME_PBM";
                case ".ppm" :
                    return "MIME_PPM";
                case ".ief":
                    return "MIME_IEF";
                case "Text Document":
                    return "MIME_TEXT";
                case "HTML Document":
                    return "MIME_HTML";
                case "CSV File":
                    return "MIME_CSV";
                case "MPEG Video File":
                    return "MIME_MPEGVIDEO";
                case "MPEG3 Video File":
                    return "MIME_MPEG3VIDEO";
                case "QuickTime Movie File":
                    return "MIME_QUICKTIME";
                case "Movie File":
                    return "MIME_MOVIE";
                case "AVI Video File":
                    return "MIME_AVI";
                case "Zip File":
                    return "MIME_ZIP";
                case "Gtar File":
                    return "MIME_GTAR";
                case "MS Excel Document":
                    return "MIME_EXCEL";
                case "swf":
                    return "MIME_SWF";
                case "flv":
                    return "MIME_FLV";
                case "PDF Document":
                    return "MIME_PDF";
                case "MS PowerPoint Presentation":
                    return "MIME_PPT";
                case "MS Project File":
                    return "MIME_MSPROJ";
                case "MS Visio Drawing":
                    return "MIME_VISIO";
                case "MS Word Document":
                    return "MIME_MSWORD";
                case "XML Document":
                    return "MIME_XML";
                case "ArcHTMLView":
                    return "TC_ARCHTMLVIEWWORKSPACE";
                case "ArcHTMLViewSecure":
                    return "TC_ARCHTMLVIEWSECUREWORKSPACE";
                // Unlisted or null input yields "MIME_UNKNOWN". This includes "BusinessProcess"
                // and the delete variants that only GetDisplayTypeImage lists.
                default:
                    return "MIME_UNKNOWN";
            }
        }
    }
}
