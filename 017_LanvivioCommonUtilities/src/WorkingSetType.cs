namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Working set scope. WORKSPACE is zero and is the default value.
    /// </summary>
    public enum WorkingSetType
    {
        WORKSPACE = 0,
        GROUP = 1,
        USER = 2,
        DOCUMENT = 3
    }
}
