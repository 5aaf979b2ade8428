/*
 * Kinds of persisted item; None (0) is the default value.
 */
namespace Lanvivio.Common.Utilities
{
    public enum PersistanceFolderName
    {
        None = 0,
        Distribution = 1,
        Folder = 2,
        Document = 3,
        Workspace = 4
    }
}
