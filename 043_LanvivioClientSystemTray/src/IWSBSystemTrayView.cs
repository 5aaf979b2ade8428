/*
 * Declares what a system tray view must offer its presenter. It raises one event for each tray
 * menu action. It also exposes members through which the presenter sets the icon state, tooltip
 * and balloon text, and shows the authentication and login dialogs.
 */
using System;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.SystemTray
{
    public interface IWSBSystemTrayView : IView
    {
        /// <summary>
        /// Takes FormClosingEventArgs so that a handler can set Cancel to veto the exit.
        /// </summary>
        event EventHandler<System.Windows.Forms.FormClosingEventArgs> ExitApplication;
        event EventHandler<EventArgs> ShowWSBClient;
        event EventHandler<EventArgs> ShowWSBQueue;
        event EventHandler<EventArgs> LogOut;
        event EventHandler<EventArgs> LogIn;
        event EventHandler<EventArgs> ShowPreferences;
        event EventHandler<EventArgs> OpenReports;
        event EventHandler<EventArgs> OpenDW;
        event EventHandler<EventArgs> OpenPrintWizard;        
        event EventHandler<EventArgs> SendErrorLog;
        
        WSBSystemTrayPresenter Presenter { get; }
        void ShowBalloonMsg(string title, string msg);
        void SetToolTip(string msg);
        bool Connected { get; set; }
        bool EnableMenu { set; }
        /// <summary>
        /// Each Show…View method shows a dialog and reports its outcome to the caller as a bool.
        /// </summary>
        bool ShowMultiFactorAuthenticationView();
        bool ShowChooseDeliveryMethodView();
        bool ShowOTPAuthenticationView(string deliveryMethodValue);
        bool ShowLoginPopupWindow(bool isUserNull, string username);
        bool ShowSystemTrayIcon { get; set; }
    }
}
