/*
 * Protection period view contract: read-write add and remove day counts, a write-only error text
 * for each, and a change event for each count.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using System;

	public interface IProtectionPeriodOptionView : IBaseOptionsView, IView
	{
		int AddProtectionDays
		{
			get;
			set;
		}

		int RemoveProtectionDays
		{
			get;
			set;
		}

		string AddProtectionDaysError
		{
			set;
		}

		string RemoveProtectionDaysError
		{
			set;
		}

		event EventHandler<EventArgs> AddProtectDaysChanged;
		event EventHandler<EventArgs> RemoveProtectDaysChanged;
	}
}
