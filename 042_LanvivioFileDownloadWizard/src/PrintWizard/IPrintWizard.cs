/*
 * A reduced form of the main wizard window for printing: LaunchPrint and EnableLaunchPrint take
 * the place of Next and Back, and only the login and multi-factor screens are offered.
 */
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.PrintWizard
{
    internal interface IPrintWizard : IWizView
    {
        event EventHandler<EventArgs> InitWizard;
        event EventHandler<FormClosingEventArgs> Cancel;
        event EventHandler<EventArgs> LaunchPrint;
        event EventHandler<EventArgs> DoCleanup;
        event EventHandler<EventArgs> NewDownload;

        void InitTabSize(int width, int height);
        /// <summary>
        /// Enables the single forward action; this contract has no back step.
        /// </summary>
        void EnableLaunchPrint(bool flag);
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
        void AutoProcessNextStep();
    }
}
