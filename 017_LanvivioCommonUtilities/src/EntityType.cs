namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Kind of server entity a request refers to.
    /// </summary>
    public enum EntityType
    {
        FOLDER,
        Folder,
        Document,
        WORKSPACE,
        CONTENT,
        DOCUMENT,
        WORKSPACE_FOLDER,
        folder,
        DOCUMENTFOLDER
    }
}
