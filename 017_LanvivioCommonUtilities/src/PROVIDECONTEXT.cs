namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Two-state flag with letter-named members. F is zero, so it is the default value.
    /// </summary>
    public enum PROVIDECONTEXT
    {
        T = 1,
        F = 0,
    }
}
