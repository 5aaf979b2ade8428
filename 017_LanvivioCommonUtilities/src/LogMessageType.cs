namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Log message kinds. The numbers are not a severity scale, since Error sits below Info.
    /// </summary>
    public enum LogMessageType
    {
        Debug = 0,
        Error = 1,
        Info = 2,
        Warning = 3,
        DisplayToUser = 4
    }
}
