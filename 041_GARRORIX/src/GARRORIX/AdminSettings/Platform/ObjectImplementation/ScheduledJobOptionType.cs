/*
 * Recurrence kinds for a scheduled job, numbered 0 to 2 and marked serializable.
 */
namespace GARRORIX.AdminSettings.Platform.ObjectImplementation
{
    using System;

    [Serializable()]
    public enum ScheduledJobOptionType
    {
        OneTime,
        Daily,
        Weekly
    }
}
