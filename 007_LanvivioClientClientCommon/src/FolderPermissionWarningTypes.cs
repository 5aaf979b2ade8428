/*
 * Eight warning kinds numbered in order from AddContent at 0 to PermissionMultiDocs at 7.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum FolderPermissionWarningTypes
    {
        AddContent = 0,
        CopyFolder,
        CreateFolder,
        MoveFolder,
        MoveDocuments,
        MoveContent,
        PasteFolder,
        PermissionMultiDocs
    }
}
