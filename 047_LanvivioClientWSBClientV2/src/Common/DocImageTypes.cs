/*
 * Numbers the kinds of icon the client can show for workspaces, folders, documents of each file
 * type, and SharePoint sites.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Values run without gaps from 0 to 26, so default(DocImageTypes) is FiveXWorkspace.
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
