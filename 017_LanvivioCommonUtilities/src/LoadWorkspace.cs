/*
 * Source to load a workspace from; values start at 1, so 0 is unnamed.
 */
namespace Lanvivio.Common.Utilities
{
    public enum LoadWorkspace
    {
        PersistenceManager = 1,

        LiveServer = 2
    }
}
