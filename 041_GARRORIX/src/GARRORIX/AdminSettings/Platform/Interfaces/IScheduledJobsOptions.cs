namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System;
    using System.Collections.Generic;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation;

    /// <summary>
    /// Config option holding the list of ScheduledJob entries together with a DateTime for the last
    /// update.
    /// </summary>
    public interface IScheduledJobsOptions : IConfigOption
    {
        List<ScheduledJob> ScheduledJobs { get; set; }

        DateTime LastUpdated { get; set; }
    }
}
