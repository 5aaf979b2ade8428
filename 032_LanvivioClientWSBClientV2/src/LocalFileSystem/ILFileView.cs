namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
    /// <summary>
    /// File list of the local file system pane.
    /// </summary>
    public class ILFileView : LogicNP.FileViewControl.FileView
    {
    }
}
