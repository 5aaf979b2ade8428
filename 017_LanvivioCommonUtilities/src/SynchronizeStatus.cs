/*
 * Sync change states marked serializable; NotChanged (0) is the default, and None and NONE are
 * separate values.
 */
namespace Lanvivio.Common.Utilities
{
    [System.Serializable]
    public enum SynchronizeStatus
    {
        NotChanged = 0,
        New = 1,
        Modified = 2,
        Deleted = 3,
        Create = 4,
        Update = 5,
        None = 6,
        Synchronize = 7,
        NONE = 8,
        DIRTY = 9,
        NEW = 10,
        Delete = 11
    }
}
