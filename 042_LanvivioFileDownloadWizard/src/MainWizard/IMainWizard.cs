/*
 * Describes the main download wizard window. It raises init, navigation, cancel, cleanup and
 * new-download events. It accepts calls to toggle Next, Back and Cancel, to set step names,
 * descriptions and the hosted tab control, and to show login, multi-factor, delivery-method and
 * one-time-password screens, each returning a bool.
 */
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.MainWizard
{
    internal interface IMainWizard : IWizView
    {
        event EventHandler<EventArgs> InitWizard;
        /// <summary>
        /// FormClosingEventArgs includes a Cancel property that a handler can set.
        /// </summary>
        event EventHandler<FormClosingEventArgs> Cancel;
        event EventHandler<EventArgs> NextTab;
        event EventHandler<EventArgs> PrevTab;
        event EventHandler<EventArgs> DoCleanup;
        event EventHandler<EventArgs> NewDownload;

        void InitTabSize(int width, int height);
        void EnableNext(bool flag);
        void EnableBack(bool flag);
        void EnableCancel(bool flag);
        void SetNextBtn(string text);
        void SetStepNames(List<string> names);
        void SetStepName(string name);
        void SetStepDesc(string desc);
        void SetStepTab(Control tab);
        void ExitWizard();
        void ShowErrorMessage(string message);
        bool ShowLoginScreen(bool reLogin, string userName);
        bool ShowMultiFactorAuthenticationView();
        bool ShowChooseDeliveryMethodView();
        bool ShowOTPAuthenticationView(string otpMode);
        void AutoProcessNextStep();
    }
}
