namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Which server family an error code is mapped for. FiveX is zero and so is the default value.
    /// </summary>
    public enum ErrorCodeDestination
    {
        FiveX = 0,
        ARC = 1
    }
}
