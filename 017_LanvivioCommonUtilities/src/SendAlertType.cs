namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Alert sending choice. It starts at one, so a default zero matches no option.
    /// </summary>
    public enum SendAlertType
    {
        YES = 1,
        NO = 2,
        DELAY = 3
    }
}
