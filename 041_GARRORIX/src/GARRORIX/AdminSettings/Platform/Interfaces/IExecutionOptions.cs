/*
 * Config option for runtime behaviour: a login attempt count and re-login wait, whether and how
 * often to check for updates, a cap on concurrent processes, and flags for concurrent uploads and
 * downloads, network bandwidth use and session sharing.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IExecutionOptions : IConfigOption
    {
        int LoginAttempts { get; set; }

        int ReLoginWaitPeriod { get; set; }

        bool CheckForUpdates
        { get; set; }

        int UpdateFrequency { get; set; }

        int MaxConcurrentProcesses { get; set; }

        bool AllowConcurrentUploads { get; set; }

        bool AllowConcurrentDownloads { get; set; }

        bool UtilizeNetworkBandwidth { get; set; }

        bool EnableSessionSharing { get; set; }
    }
}
