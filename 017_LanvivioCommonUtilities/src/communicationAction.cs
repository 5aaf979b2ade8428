/*
 * Change actions with implicit values from 0, so UpdateFolder is 0 and moveFolder is 17.
 */
namespace Lanvivio.Common.Utilities
{
    public enum communicationAction
    {
        UpdateFolder,
        UpdateDocument,
        CreateFolder,
        CreateDocument,
        MoveFolder,
        MoveDocument,
        DeleteFolder,
        DeleteDocument,
        UpdateWorkspace,
        /// <summary>
        /// createDocument (9) differs from CreateDocument (3); inserting a member shifts all later
        /// numbers.
        /// </summary>
        createDocument,
        updateVersion,
        updateDocumentTitle,
        updateDocumentOrderNum,
        moveDocument,
        createFolder,
        updateFolderTitle,
        updateFolderOrderNumber,
        moveFolder
    }
}
