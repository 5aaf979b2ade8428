/*
 * Working set scopes; WORKSPACE (0) is the default and Workspace (5) a separate value.
 */
namespace Lanvivio.Common.Utilities
{
    public enum WorkingSetType
    {
        WORKSPACE = 0,
        GROUP = 1,
        USER = 2,
        DOCUMENT = 3,
        PERSONAL = 4,
        Workspace = 5,
        Group = 6,
        User = 7,
        Document = 8,
        ALL_WORKSPACES = 9
    }
}
