/*
 * Scheduled jobs view contract: a write-only title, a read-write list of ScheduledJob items and a
 * read-write last-updated timestamp.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using GARRORIX.AdminSettings.Platform.ObjectImplementation;
	using System;
	using System.Collections.Generic;

	public interface IScheduledJobsView : IBaseOptionsView, IView
	{
		string ViewTitle
		{
			set;
		}

		List<ScheduledJob> ScheduledJobs
		{
			get;
			set;
		}

		DateTime LastUpdated
		{
			get;
			set;
		}
	}
}
