namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Permission levels start at one, so a default-initialised value of zero matches no named
    /// member.
    /// </summary>
    public enum FileSplitPermissions
    {
        SEE = 1,
        CONTROL = 2,
    }
}
