/*
 * Message priority values 0 to 38 follow declaration order, not severity: HIGH is 3 while Low is
 * 2, so numeric comparison does not rank priority.
 */
namespace Lanvivio.Common.Utilities
{
    public enum LogMessagePriority
    {
        /// <summary>
        /// High is 0, so an unset priority reads as High.
        /// </summary>
        High = 0,
        Medium = 1,
        Low = 2,
        /// <summary>
        /// Differs from High only in case but holds 3, a separate value.
        /// </summary>
        HIGH = 3,
        Minor = 4,
        Normal = 5,
        _ONE = 6,
        None = 7,
        INFO = 8,
        LOW = 9,
        Immediate = 10,
        Initial = 11,
        SystemLevel = 12,
        MediumHigh = 13,
        Info = 14,
        LOWEST = 15,
        Critical = 16,
        MEDIUM = 17,
        Logic = 18,
        HIGHEST = 19,
        HighPriority = 20,
        CRITICAL = 21,
        LogAlways = 22,
        Lowest = 23,
        Essential = 24,
        VERY_LOW = 25,
        LogMessagePriorityMedium = 26,
        DEBUG = 27,
        MARGINAL = 28,
        Debug = 29,
        MEDIUM_PRIORITY = 30,
        NORMAL = 31,
        LevelFour = 32,
        INFORMATION = 33,
        Unknown = 34,
        Severe = 35,
        Moderate = 36,
        MediumLow = 37,
        Information = 38
    }
}
