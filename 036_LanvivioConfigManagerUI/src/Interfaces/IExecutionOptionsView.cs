/*
 * Execution settings view contract that pairs most settings with their own change event, so a
 * listener can react field by field. It covers login attempts, wait period, the update check and
 * its frequency, concurrency limits and flags, bandwidth use and session sharing.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;

	using Lanvivio.Client.BaseUI;

	public interface IExecutionOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<EventArgs> LoginAttemptsChanged;
		event EventHandler<EventArgs> WaitPeriodChanged;
		event EventHandler<EventArgs> UpdateChanged;
		event EventHandler<EventArgs> UpdateFrequencyChanged;
		event EventHandler<EventArgs> MaxConcurrentProcessesChanged;
		event EventHandler<EventArgs> AllowConcurrentUploadsChanged;
		event EventHandler<EventArgs> AllowConcurrentDownloadsChanged;
		event EventHandler<EventArgs> UtilizeNetowkBandwidthChanged;
		event EventHandler<EventArgs> EnableSessionSharingChanged;

		int LoginAttempts
		{
			get;
			set;
		}

		int WaitPeriod
		{
			get;
			set;
		}

		bool CheckUpdate
		{
			get;
			set;
		}

		int UpdateFrequency
		{
			get;
			set;
		}

		int MaxConcurrentProcesses
		{
			get;
			set;
		}

		bool AllowConcurrentUploads
		{
			get;
			set;
		}

		bool AllowConcurrentDownloads
		{
			get;
			set;
		}

		bool UtilizeNetworkBandwidth
		{
			get;
			set;
		}

		/// <summary>
		/// This flag sits apart from UtilizeNetworkBandwidth and has no change event of its own,
		/// while the value beside it is paired with UtilizeNetowkBandwidthChanged.
		/// </summary>
		bool UtilizeNetworkBandwidthEnabled
		{
			get;
			set;
		}

        bool EnableSessionSharing
        {
            get;
            set;
        }
	}
}
