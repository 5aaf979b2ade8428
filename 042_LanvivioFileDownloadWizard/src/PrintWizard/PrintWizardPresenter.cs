/*
 * Runs a one-step bulk print wizard. The constructor registers the item-selection tab as the only
 * step, sets the connection action to bulk print, and wires view events and shared CommonWizData
 * events to handlers. On InitWizard or NewDownload, setNewTab activates the current tab and passes
 * its name, description, control and launch-button state to the view. Launching opens a separate
 * print form, and when that form asks to close, the wizard exits. Platform exceptions are moved to
 * the UI thread and then either retried after a re-login or MFA prompt, or reported. DoCleanup
 * resets the action and clears job state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client;
using Lanvivio.Client.Common;
using Lanvivio.FileDownloadWizard.BulkPrintForm;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.DownloadTab;
using Lanvivio.FileDownloadWizard.SelectItemsTab;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.PrintWizard
{
    class PrintWizardPresenter : BaseWizPresenter
    {
        private List<IWizardTab> m_wizardSteps;
        /// <summary>
        /// Index into m_wizardSteps. With a single step, 0 is the only valid value, and setNewTab
        /// ignores anything out of range.
        /// </summary>
        private int m_curStep;
        private SelectItemsTab.SelectItemsTab selTab;
        /// <summary>
        /// Set while the re-login screen is open, so a second session-expired callback during that
        /// time gets no retry instead of opening another login screen.
        /// </summary>
        private bool m_showSessLogin;

        public PrintWizardPresenter(IWizView view)
            : base(view)
        {
            // Stays "BulkPrint" while the wizard is alive. OnDoCleanup sets it back to empty.
            ConnectionParameters.Action = "BulkPrint";

            m_wizardSteps = new List<IWizardTab>();

            // Kept in a field as well as in the step list so that OnDoCleanup can reach its
            // DataSource.
            selTab = new SelectItemsTab.SelectItemsTab(true);
            m_wizardSteps.Add(selTab);
            
            // Subscribed only when a ClientId is set. OnDoCleanup unsubscribes under the same
            // condition, so the two stay paired.
            if (!string.IsNullOrEmpty(ConnectionParameters.ClientId))
            {
                DirtyObjectsRenderer.ExceptionHandler += OnPlatformExceptionHandler;
            }

            CommonWizData.GetInstance().EnableNext += OnEnableLaunchPrint;
            CommonWizData.GetInstance().EnableCancel += OnEnableCancel;

            ((IPrintWizard)View).InitWizard += OnInitWizard;
            ((IPrintWizard)View).Cancel += OnCancel;
            ((IPrintWizard)View).LaunchPrint += OnLaunchPrint;
            ((IPrintWizard)View).DoCleanup += OnDoCleanup;
            ((IPrintWizard)View).NewDownload += OnNewDownload;

            CommonWizData.GetInstance().AutoProcessNextStep += OnAutoProcessNextStep;
        }

        private void OnAutoProcessNextStep(object sender, EventArgs args)
        {
            ((IPrintWizard)View).AutoProcessNextStep();
        }

        private void OnPlatformExceptionHandler(object sender, InvokeExceptionEventArg ex)
        {
            // The event may arrive on another thread. Invoke re-runs this handler on the UI thread
            // and blocks until that run has finished.
            if (((Control)View).InvokeRequired)
            {
                ((Control)View).Invoke(new EventHandler<InvokeExceptionEventArg>(OnPlatformExceptionHandler), sender, ex);
                return;
            }

            if (sender is SessionExpiredException)
            {
                // Only client id "ilc-c", compared case-insensitively, is offered a re-login. Any
                // other client sees the session-expired message and the application exits.
                if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
                {
                    ex.Retry = handleSessionTimeoutException(sender);
                    return;
                }

                ex.Retry = false;
                ((IPrintWizard)View).ShowErrorMessage(Resources.MWP_SessionExpired);
                ILCLogging.HandleLogging(
                    "The session has expired. Exiting App.",
                    LogMessageType.Info,
                    LogMessagePriority.Critical);

                Application.Exit();
                return;
            }

            if (sender is MultiFactorAuthenticationException)
            {
                ex.Retry = HandleMultiFactorAuthenticationException(sender as MultiFactorAuthenticationException);
                return;
            }

            // ILCBaseApplicationException errors are looked up by ErrorCode in the shared
            // resources. If that gives null or empty, or the exception is of another type, the
            // exception's own Message is shown.
            string error = "";
            if (sender is ILCBaseApplicationException)
            {
                error = Lanvivio.Common.ILResources.ILResources.GetString(((ILCBaseApplicationException)sender).ErrorCode);
            }
            if (string.IsNullOrEmpty(error))
            {
                error = ((Exception)sender).Message;
            }

            ((IPrintWizard)View).ShowErrorMessage(string.Format(Resources.MWP_PlaformExcep, "\n\n", error));
            // Every error reported here ends without a retry.
            ex.Retry = false;
        }

        private void OnEnableLaunchPrint(object sender, StatusEventArgs e)
        {
            ((IPrintWizard)View).EnableLaunchPrint(e.Status);
        }

        private void OnEnableCancel(object sender, StatusEventArgs e)
        {
            ((IPrintWizard)View).EnableCancel(e.Status);
        }

        private void OnInitWizard(object sender, EventArgs e)
        {
            List<string> stepNames = new List<string>();
            // Only the first step's name is sent, because the wizard holds one step.
            stepNames.Add(m_wizardSteps[0].TabName);
            ((IPrintWizard)View).SetStepNames(stepNames);

            m_curStep = 0;
            setNewTab();
        }

        private void OnCancel(object sender, FormClosingEventArgs e)
        {
            // Answering No sets e.Cancel and keeps the wizard open. Answering Yes lets the close
            // go ahead and logs the cancel.
            DialogResult questionResult = ILWinMessageBox.Show(base.View as Control, Resources.MW_CancelPrintWizard, Resources.DW_ILBulkPrintWizard, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogResult.No == questionResult)
            {
                e.Cancel = true;
                return;
            }

            ILCLogging.HandleLogging(
                "User Cancelled print",
                LogMessageType.Info,
                LogMessagePriority.Moderate);
        }

        private void OnDoCleanup(object sender, EventArgs e)
        {
            ConnectionParameters.Action = "";
            // Without a ClientId, registry and job cleanup run only when a job exists. With a
            // ClientId, the only work here is removing the exception handler added in the
            // constructor.
            if (string.IsNullOrEmpty(ConnectionParameters.ClientId))
            {
                if (CommonWizData.GetInstance().CurDownloadJob != null)
                {
                    AbstractController.m_instance.CleanUpRegistry(selTab.DataSource);
                    ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).CleanUp();
                }
            }
            else
            {
                DirtyObjectsRenderer.ExceptionHandler -= OnPlatformExceptionHandler;
            }
           
            // Temp folder cleanup runs in both cases whenever a current job exists.
            if (CommonWizData.GetInstance().CurDownloadJob != null)
            {
                ((IBulkOperationJob)CommonWizData.GetInstance().CurDownloadJob).CleanUpTempFolder();
            }
        }

        private void OnLaunchPrint(object sender, EventArgs e)
        {
            BulkPrintForm.BulkPrintForm printForm = new BulkPrintForm.BulkPrintForm();
            // When the print form raises ClosePrintWizard, the wizard exits through ExitWizard.
            printForm.ClosePrintWizard += PrintForm_ClosePrintWizard;
            ((BulkPrintFormPresenter)printForm.Presenter).ShowForm(View as Control);
            
        }

        private void PrintForm_ClosePrintWizard(object sender, StatusEventArgs e)
        {
            ((IPrintWizard)View).ExitWizard();
        }

        private void OnNewDownload(object sender, EventArgs e)
        {

            // With one step, m_curStep 0 equals Count - 1 (1 - 1), so this check always applies to
            // the selection tab. If its presenter reports CanGoBack false, the failure box is
            // shown and the step is not reset.
            if (m_curStep == m_wizardSteps.Count - 1 && !((IWizView)m_wizardSteps[m_curStep]).Presenter.CanGoBack) // if the download failed show the failed dialog.
            {
                ILWinMessageBox.Show(base.View as Control, Resources.MWP_DownloadFail, Resources.DW_ILBulkPrintWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_curStep = 0; //restart at the beginning
            setNewTab();
        }

        private void setNewTab()
        {
            // Out-of-range indexes are ignored, so a bad m_curStep leaves the view unchanged.
            if (m_curStep >= m_wizardSteps.Count)
            {
                return;
            }

            IWizardTab tmpTab = m_wizardSteps[m_curStep];
            ((IWizView)tmpTab).Presenter.Activate();
            ((IPrintWizard)View).EnableLaunchPrint(((IWizView)tmpTab).Presenter.CanGoNext);
            ((IPrintWizard)View).SetNextBtn(Resources.MWP_LaunchPrintBtn);

            ((IPrintWizard)View).SetStepName(tmpTab.TabName);
            ((IPrintWizard)View).SetStepDesc(tmpTab.Description);
            ((IPrintWizard)View).SetStepTab(tmpTab as Control);
        }

        private bool handleSessionTimeoutException(object sender)
        {
            if (m_showSessLogin)
            {
                return false;
            }

            // The flag is set before the modal login and cleared after it returns. The login
            // result decides whether the failed call is retried.
            m_showSessLogin = true;
            ClientManager client = AbstractController.m_instance as ClientManager;

            bool retVal = ((IPrintWizard)View).ShowLoginScreen(
                    reLogin: true,
                    userName: client.User.DisplayName);

            m_showSessLogin = false;

            return retVal;
        }

        /// <summary>
        /// handle the exception of "Session_Lock_Required"
        /// </summary>
        private bool HandleMultiFactorAuthenticationException(object sender)
        {
            bool retry = false;
            MultiFactorAuthenticationException exception = sender as MultiFactorAuthenticationException;
            // Only exceptions that carry a WorkspaceId can lead to a retry. The workspace is
            // looked up on the current user and stored in CommonData before the MFA view is shown.
            if (exception != null && !string.IsNullOrEmpty(exception.WorkspaceId))
            {
                ClientManager client = AbstractController.m_instance as ClientManager;
                CommonData.Instance().CurrentSecuredWorkspace = client.User.GetWorkspaceById(exception.WorkspaceId);
                // If the user has no workspace with that id, the handler returns false without
                // prompting.
                if (CommonData.Instance().CurrentSecuredWorkspace == null)
                {
                    return false;
                }
                // The MFA view's result becomes the Retry value returned to
                // OnPlatformExceptionHandler.
                retry = ((IPrintWizard)View).ShowMultiFactorAuthenticationView();
            }

            return retry;
        }

    }
}
