namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
    /// <summary>
    /// Folder tree of the local file system pane.
    /// </summary>
    public class ILFolderTreeView : LogicNP.FolderViewControl.FolderView
    {
    }
}
