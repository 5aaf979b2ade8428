/*
 * Declares add and remove protection day counts as ints, each with a change event and a set-only
 * error string.
 */
using System;

using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IProtectionPeriodOptionView : IBaseOptionsView
    {
        event EventHandler<EventArgs> AddProtectDaysChanged;
        event EventHandler<EventArgs> RemoveProtectDaysChanged;

        int AddProtectionDays { get; set; }
        int RemoveProtectionDays { get; set; }
        string AddProtectionDaysError { set; }
        string RemoveProtectionDaysError { set; }
    }
}
