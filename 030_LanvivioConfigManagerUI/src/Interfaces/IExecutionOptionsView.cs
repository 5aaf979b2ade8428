/*
 * Declares the execution options page: login attempts, wait period, update check flag and update
 * frequency, each read-write.
 */
using System;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
	public interface IExecutionOptionsView : IBaseOptionsView
    {
        /// <summary>
        /// Each of the four values has its own change event carrying plain EventArgs, so a handler
        /// must read the new value back from the property.
        /// </summary>
        event EventHandler<EventArgs> LoginAttemptsChanged;
        event EventHandler<EventArgs> WaitPeriodChanged;
        event EventHandler<EventArgs> UpdateChanged;
        event EventHandler<EventArgs> UpdateFrequencyChanged;

        int LoginAttempts { get; set; } 
        int WaitPeriod { get; set; }
        bool CheckUpdate { get; set; }
        int UpdateFrequency { get; set; }
    }
}
