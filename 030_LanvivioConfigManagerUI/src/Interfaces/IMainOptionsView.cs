/*
 * Declares the top-level options window: save and shutdown events, a read-only title, and a method
 * that displays an error message.
 */
using System;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;


namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IMainOptionsView : IView
    {
        event EventHandler<StatusEventArgs> SaveChanges;
        event EventHandler<EventArgs> ShutDown;

        string ViewTitle { get; }
        void ShowErrorMessage(string message);
        
    }
}
