/*
 * Unlike every other view interface here, this options tree extends no base interface.
 */
using System;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IOptionsTreeView
    {
        event EventHandler<EventArgs> OptionSelected;
        event EventHandler<StatusEventArgs> ValidateOption;

        string ViewTitle { set;}
    }
}
