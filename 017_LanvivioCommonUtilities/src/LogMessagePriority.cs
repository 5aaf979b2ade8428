namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// A lower number means a higher priority, so High is zero and ordering by value puts the most
    /// important messages first.
    /// </summary>
    public enum LogMessagePriority
    {
        High = 0,
        Medium = 1,
        Low = 2
    }
}
