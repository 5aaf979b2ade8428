/*
 * Numbers document, folder and workspace kinds so that each value can serve as an image index; the
 * values run from 0 to 26 with no gaps, so reordering or inserting members shifts which image
 * every later kind gets.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// This enum DocImageTypes. Provides image index based on DocType.
    /// </summary>
    public enum DocImageTypes
    {
        FiveXWorkspace = 0,
        ArcWorkspace = 1,
        ArcWorkspaceSecure = 2,
        PublicationDoc = 3,
        PublicationDocDelete = 4,
        PlaceholderDoc = 5,
        CloseFolder = 6,
        OpenFolder = 7,
        /// <summary>
        /// Deleted-state variants sit right after their normal counterparts, as with the
        /// publication document pair.
        /// </summary>
        CloseFolderDel = 8,
        OpenFolderDel = 9,
        SharePointSite = 10,
        AudioDoc = 11,
        ImageDoc = 12,
        TextDoc = 13,
        MovieDoc = 14,
        ZipDoc = 15,
        ExcelDoc = 16,
        FlashDoc = 17,
        PDFDoc = 18,
        PPDoc = 19,
        ProjectDoc = 20,
        VisioDoc = 21,
        WordDoc = 22,
        XMLDoc = 23,
        UnknownType = 24,
        ArcHTMLView = 25,
        ArcHTMLViewWorkspaceSecure = 26
    }
}
