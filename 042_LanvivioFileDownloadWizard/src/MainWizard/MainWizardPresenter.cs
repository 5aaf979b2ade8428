/*
 * Runs a three-step download wizard. The constructor builds the select-items, settings and
 * download tabs and wires shared wizard-data and view events to handlers, which move an index over
 * the tab list and call setNewTab to activate each tab's presenter and refresh the view's buttons
 * and captions. Platform exceptions raised through DirtyObjectsRenderer are moved onto the UI
 * thread and answered by setting Retry on the event argument, after showing login, multi-factor or
 * error dialogs. State is shared through the CommonWizData and CommonData singletons and the
 * static ConnectionParameters. Cleanup deletes the download job's temp folder and, depending on
 * ClientId, either clears registry data or drops the exception subscription.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.SettingsTab;
using Lanvivio.FileDownloadWizard.DownloadTab;
using Lanvivio.FileDownloadWizard.Properties;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.FileDownloadWizard.SelectItemsTab;
using Lanvivio.Client;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;

namespace Lanvivio.FileDownloadWizard.MainWizard
{
    class MainWizardPresenter : BaseWizPresenter
    {
        /// <summary>
        /// Tabs in wizard order, picked by position through m_curStep. OnInitWizard reads indexes 0
        /// to 2 directly, so the constructor must add at least three tabs.
        /// </summary>
        private List<IWizardTab> m_wizardSteps = null;
        /// <summary>
        /// Zero-based index of the tab on screen. Next and Previous move it, and OnInitWizard and
        /// OnNewDownload reset it to 0.
        /// </summary>
        private int m_curStep = 0;

        /// <summary>
        /// Kept in a field because OnDoCleanup passes its DataSource to CleanUpRegistry.
        /// </summary>
        SelectItemsTab.SelectItemsTab selTab;

        /// <summary>
        /// Boolean value indicating whether the session ID is being shown.
        /// </summary>
        private bool m_showSessLogin;

        /// <summary>
        /// The view of this presenter is always the main wizard window.
        /// </summary>
        private new IMainWizard View
        {
            // A direct cast, so it throws InvalidCastException if the base view does not implement
            // IMainWizard.
            get { return (IMainWizard)base.View; }
        }

        /// <summary>
        /// Tabs are added in display order: select items, then settings, then one of two download
        /// tabs chosen by ClientId.
        /// </summary>
        public MainWizardPresenter(IWizView view)
            : base(view)
        {
            m_wizardSteps = new List<IWizardTab>();

            // The select tab is also stored in selTab so cleanup can reach its data source later.
            selTab = new SelectItemsTab.SelectItemsTab(false);
            m_wizardSteps.Add(selTab);

            SettingsTab.SettingsTab sTab = new SettingsTab.SettingsTab();
            m_wizardSteps.Add(sTab);

            //Create a separate download tab for the courier client
            if (string.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
            {
                // The ClientId test above ignores case, so "ILC-C" also takes this branch.
                CourierDownloadTab downTab = new CourierDownloadTab();
                m_wizardSteps.Add(downTab);
            }
            else
            {
                DownloadTab.DownloadTab downTab = new DownloadTab.DownloadTab();
                m_wizardSteps.Add(downTab);

                // Unlike the test above, this compares GetClientId() exactly and is
                // case-sensitive.
                if (ConnectionParameters.GetClientId() == "ILC-WSB")
                {
                    // DummyBatchId is cleared before the analytics call reads GetDummyBatchId, so
                    // the event gets whatever that getter returns after the reset.
                    ConnectionParameters.DummyBatchId = string.Empty;
                    AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.DALVIRIA_WSB_File_DownloadRequested,
                        new Dictionary<string, object>() { { "Action", "View" }, { "Batch ID", ConnectionParameters.GetDummyBatchId() } });
                }
                else
                {
                    //track analytics when click view
                    AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.DALVIRIA_WSB_File_DownloadRequested,
                        new Dictionary<string, object>() { { "Action", "View" }, { "Batch ID", ConnectionParameters.BatchId } });
                }
            }

            // Register PlatformException Handler
            if (!string.IsNullOrEmpty(ConnectionParameters.ClientId))
            {
                // Subscribed only when ClientId is non-empty. OnDoCleanup unsubscribes under the
                // same condition, so the two stay paired.
                DirtyObjectsRenderer.ExceptionHandler += OnPlatformExceptionHandler;
            }

            // Tab presenters raise these shared events to switch the wizard's Back, Next and
            // Cancel buttons; the handlers pass e.Status straight to the view.
            CommonWizData.GetInstance().EnableBack += OnEnableBack;
            CommonWizData.GetInstance().EnableNext += OnEnableNext;
            CommonWizData.GetInstance().EnableCancel += OnEnableCancel;

            ((IMainWizard)View).InitWizard += OnInitWizard;
            ((IMainWizard)View).Cancel += OnCancel;
            ((IMainWizard)View).NextTab += OnNextTab;
            ((IMainWizard)View).PrevTab += OnPreviousTab;
            ((IMainWizard)View).DoCleanup += OnDoCleanup;
            ((IMainWizard)View).NewDownload += OnNewDownload;
            // Lets a tab ask the main window to advance on its own, without the user pressing
            // Next.
            CommonWizData.GetInstance().AutoProcessNextStep += OnAutoProcessNextStep;

        }

        /// <summary>
        /// Passes the request on to the view, which decides how to advance.
        /// </summary>
        private void OnAutoProcessNextStep(object sender,EventArgs args)
        {
            (View as IMainWizard).AutoProcessNextStep();
        }

        #region private event functions

        /// <summary>
        /// The failing exception arrives as sender, and ex carries the Retry flag back to whoever
        /// raised the event. Control.Invoke is synchronous, so a Retry value set on the UI thread
        /// is already visible to the raiser when Invoke returns.
        /// </summary>
        private void OnPlatformExceptionHandler(object sender, InvokeExceptionEventArg ex)
        {
            if (((Control)View).InvokeRequired)
            {
                ((Control)View).Invoke(new EventHandler<InvokeExceptionEventArg>(OnPlatformExceptionHandler), sender, ex);
            }
            else
            {
                // Session expiry, multi-factor authentication and all other exceptions each get
                // their own branch.
                if (sender is SessionExpiredException)
                {
                    // For this ClientId a fresh login is offered, and Retry follows its result. A
                    // successful login also clears the two multi-factor flags in CommonData.
                    if (String.Compare(ConnectionParameters.ClientId, "ilc-c", true) == 0)
                    {
                        ex.Retry = handleSessionTimeoutException(sender);
                        if (ex.Retry)
                        {
                            CommonData.Instance().IsCanceledDeliveryMethod = false;
                            CommonData.Instance().IsSecondTime = false;
                        }
                    }
                    else
                    {
                        // For any other client the session is not recovered: the error is shown,
                        // logged, and the application exits.
                        ex.Retry = false;
                        View.ShowErrorMessage(Lanvivio.FileDownloadWizard.Properties.Resources.MWP_SessionExpired);
                        ILCLogging.HandleLogging("The session has expired. Exiting App.", LogMessageType.DEBUG_LOG_ONLY);
                        Application.Exit();
                    }
                }
                else if (sender is MultiFactorAuthenticationException)
                {
                    //some scenario want to retry call currentSecureWorkspace again for example after user enter workspace password 
                    //so when enter HandleMultiFactorAuthenticationException again then stop to prevent your while-loop

                    if (CommonData.Instance().IsSecondTime)
                    {
                        // On a repeat pass the flags are cleared and Retry is left as it arrived,
                        // which ends the retry loop described above.
                        CommonData.Instance().IsCanceledDeliveryMethod = false;
                        CommonData.Instance().IsSecondTime = false;
                    }
                    else
                    {
                        // If the workspace agreement dialog was closed, no retry is made and the
                        // flag is reset for the next exception.
                        if (CommonData.Instance().IsAcceptWorkspaceAgreementClosed)
                        {
                            ex.Retry = false;
                            CommonData.Instance().IsAcceptWorkspaceAgreementClosed = false;
                        }
                        else
                        {
                            // Retry comes from whichever authentication dialog
                            // HandleMultiFactorAuthenticationException shows for this error code.
                            ex.Retry = HandleMultiFactorAuthenticationException(sender as MultiFactorAuthenticationException);
                            string errorCd = (sender as MultiFactorAuthenticationException).ErrorCode;
                            // This code always gets the extra password-delivery message, whatever
                            // Retry is; String.Format puts "\n\n" into the message's placeholder.
                            if (errorCd == "IL_ARC_400_32_10")
                            {
                                View.ShowErrorMessage(String.Format(
                                     Properties.Resources.DW_Error_PasswordDelivery_Caption + System.Environment.NewLine + Properties.Resources.DW_Error_PasswordDelivery_Message
                                    , "\n\n"));
                            }

                            // When the OTP entry view was declined, the code asks the workspace
                            // for delivery methods again instead of throwing. If no workspace is
                            // stored it returns early, leaving Retry false.
                            if (!ex.Retry && errorCd == "MultiFactorAuthentication_OtpDeliveryOptionView")
                            {
                                IWorkspace currentWorkspace = CommonData.Instance().CurrentSecuredWorkspace;
                                if (currentWorkspace == null)
                                    return;

                                currentWorkspace.GetDeliveryMethodsToSendOneTimePassword();
                            }
                            else if (!ex.Retry)
                            {
                                // Any other declined dialog ends the operation. When this handler
                                // runs through Invoke, the exception surfaces on the raising
                                // thread.
                                throw new UserCancelledException("User Cancelled MultiFactorAuthentication", sender as Exception);
                            }

                            //allow retry but only when validate otp code return error
                            else if ((ex.Retry && (errorCd == "MultiFactorAuthentication_OtpDeliveryOptionView")
                                || (errorCd == "MultiFactorAuthentication_OneTimePassword")
                                || (errorCd == "MultiFactorAuthentication_SecurityQuestion")))
                            {
                                // Only reached with Retry true, because both earlier branches
                                // cover Retry false. For example, with OneTimePassword and a
                                // failed OTP check, Retry stays true and the failure flag is
                                // cleared.
                                if (CommonData.Instance().IsAuthenticationFailed)
                                {   // this one case: when validate otp code failed
                                    ex.Retry = true;
                                    CommonData.Instance().IsAuthenticationFailed = false;
                                }
                            }
                            else if ((ex.Retry) && (errorCd == "MultiFactorAuthentication_OtpDeliveryOption"))
                            {   // this case: the user cancelled choosing a delivery method
                                // If the user cancelled the choice of delivery method, Retry is
                                // turned off and the cancel flag is reset.
                                if (CommonData.Instance().IsCanceledDeliveryMethod)
                                {
                                    ex.Retry = false;
                                    CommonData.Instance().IsCanceledDeliveryMethod = false;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other exception is shown to the user and never retried.
                    string message = "";

                    if (sender is ILCBaseApplicationException)
                    {
                        // Application exceptions are first looked up by ErrorCode in the resource
                        // table.
                        message = ILResources.GetString(((ILCBaseApplicationException)sender).ErrorCode);
                    }

                    // If the lookup gives nothing, or the exception is not an application
                    // exception, the exception's own Message is shown.
                    if (string.IsNullOrEmpty(message))
                    {
                        message = ((Exception)sender).Message;
                    }

                    View.ShowErrorMessage(string.Format(Lanvivio.FileDownloadWizard.Properties.Resources.MWP_PlaformExcep, "\n\n", message));
                    ex.Retry = false;
                }
            }
        }

        /// <summary>
        /// Only mirrors the shared status flag onto the view's Next button; Back and Cancel below
        /// do the same.
        /// </summary>
        private void OnEnableNext(object sender, StatusEventArgs e)
        {
            View.EnableNext(e.Status);
        }

        private void OnEnableBack(object sender, StatusEventArgs e)
        {
            View.EnableBack(e.Status);
        }

        private void OnEnableCancel(object sender, StatusEventArgs e)
        {
            View.EnableCancel(e.Status);
        }

        private void OnInitWizard(object sender, EventArgs e)
        {
            // Exactly three step names are sent, taken from the first three tabs.
            List<string> stepNames = new List<string>();
            stepNames.Add(m_wizardSteps[0].TabName);
            stepNames.Add(m_wizardSteps[1].TabName);
            stepNames.Add(m_wizardSteps[2].TabName);
            View.SetStepNames(stepNames);

            // Starting at step 0 makes setNewTab disable Back on the first screen.
            m_curStep = 0;
            setNewTab();
        }

        /// <summary>
        /// Runs while the form is closing. Setting e.Cancel keeps the form open.
        /// </summary>
        private void OnCancel(object sender, FormClosingEventArgs e)
        {
            bool isdone = false;

            // On the last tab, a presenter that allows Next counts as finished, so closing needs
            // no confirmation.
            if ( m_curStep == m_wizardSteps.Count - 1 )
            {
                isdone = m_wizardSteps[m_curStep].Presenter.CanGoNext;
            }

            // Ask only if operation is not done or being done
            if (!isdone)
            {
                if (DialogResult.No == ILWinMessageBox.Show(View as Control,
                     Lanvivio.FileDownloadWizard.Properties.Resources.MW_CancelWizard,
                     Lanvivio.FileDownloadWizard.Properties.Resources.DW_ILDownloadWizard,
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question))
                {
                    // Answering No cancels the close; Yes only logs the cancellation and lets the
                    // form close.
                    e.Cancel = true;
                }
                else
                {
                    ILCLogging.HandleLogging("User Cancelled Download", LogMessageType.DEBUG_LOG_ONLY, LogMessagePriority.MEDIUM);
                }
            }


        }

        /// <summary>
        /// Without a ClientId the job's registry entries and the job itself are cleaned up; with
        /// one, only the exception handler is removed. In both cases the temp folder is then
        /// deleted if a job exists.
        /// </summary>
        private void OnDoCleanup(object sender, EventArgs e)
        {
            // Let session cleanup the temp directory, not the job!!
            if (string.IsNullOrEmpty(ConnectionParameters.ClientId))
            {
                if (CommonWizData.GetInstance().CurDownloadJob != null)
                {
                    AbstractController.m_instance.CleanUpRegistry(selTab.DataSource);
                    CommonWizData.GetInstance().CurDownloadJob.CleanUp();                   
                }
            }
            else
            {
                // Unregister PlatformException Handler
                DirtyObjectsRenderer.ExceptionHandler -= OnPlatformExceptionHandler;
            }

            // to clean up temp folder
            if (CommonWizData.GetInstance().CurDownloadJob != null)
            {
                CommonWizData.GetInstance().CurDownloadJob.CleanUpTempFolder();
            }
        }

        /// <summary>
        /// The current presenter's GoNext does the validation or work; returning false keeps the
        /// wizard on this tab.
        /// </summary>
        private void OnNextTab(object sender, System.EventArgs e)
        {
            // Check if nextstep is appropriate
            // Else, an error has occurred.
            if (!m_wizardSteps[m_curStep].Presenter.GoNext())
            {
                return;
            }

            // Check if the current step has already reached the end
            if (m_curStep == m_wizardSteps.Count - 1)
            {
                // On the last tab the Next button reads Close (see setNewTab), so pressing it
                // leaves the wizard.
                View.ExitWizard();
                return;
            }
            
            m_curStep++;            
            setNewTab();            
        }

        private void OnPreviousTab(object sender, System.EventArgs e)
        {
            // There is no lower-bound check here; setNewTab never enables Back at step 0.
            m_curStep--;
            setNewTab();
        }

        private void OnNewDownload(object sender, System.EventArgs e)
        {
            // On the last tab, a presenter that disallows Back blocks starting a new download, and
            // an error is shown instead.
            if (m_curStep == m_wizardSteps.Count - 1 && !m_wizardSteps[m_curStep].Presenter.CanGoBack)
            {
                ILWinMessageBox.Show(this.View as Control, 
                    Lanvivio.FileDownloadWizard.Properties.Resources.MWP_DownloadFail,
                    Lanvivio.FileDownloadWizard.Properties.Resources.DW_ILDownloadWizard,                   
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                return;
            }

            // Starting over returns to the first tab and keeps the tab objects already built.
            m_curStep = 0;
            setNewTab();
        }

        #endregion

        #region private helper functions

        /// <summary>
        /// Shows the tab at m_curStep and updates every control that depends on the step. An index
        /// past the end is ignored, but a negative one is not checked.
        /// </summary>
        private void setNewTab()
        {
            if (m_curStep >= m_wizardSteps.Count)
                return;

            IWizardTab tTab = (IWizardTab)m_wizardSteps[m_curStep];
            tTab.Presenter.Activate();

            // Back needs both the presenter's permission and an index above 0.
            View.EnableBack(tTab.Presenter.CanGoBack && m_curStep > 0);
            View.EnableNext(tTab.Presenter.CanGoNext);
            View.SetNextBtn((m_curStep == m_wizardSteps.Count - 1) ? Resources.MWP_CloseBtn : Resources.MWP_NextBtn);
            // Example: m_curStep 1 of 3 tabs passes 2, 3 and the tab name to the MWP_StepName
            // format.
            View.SetStepName(String.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.MWP_StepName, m_curStep + 1, m_wizardSteps.Count, tTab.TabName));
            View.SetStepDesc(tTab.Description);
            View.SetStepTab(tTab as Control);
        }

        /// <summary>
        /// Determins if the Session Timeout screen should be displayed.
        /// </summary>
        /// <param name="sender">sessionExpireExceptionErrorDTO</param>
        /// <returns>return true for displaying the session Time Out screen</returns>
        private bool handleSessionTimeoutException(Object sender)
        {
            //// To prevent multiple event occurrences
            if (m_showSessLogin)
            {
                // A second expiry raised while the login screen is already open returns false, so
                // it is not retried.
                return false;
            }

            // The flag is set only while the modal login screen is open, so an expiry raised
            // during login cannot open a second one.
            m_showSessLogin = true;
            ClientManager clientManagerInstance = AbstractController.m_instance as ClientManager;
            // The result of the login screen becomes Retry for the expired call.
            bool isLogginSuccess = View.ShowLoginScreen(true, clientManagerInstance.User.DisplayName);
            m_showSessLogin = false;

            return isLogginSuccess;
        }

        /// <summary>
        /// Stores the workspace named by the exception in CommonData (the handler reads it back
        /// later) and shows one of three dialogs chosen by ErrorCode. It returns false when the
        /// workspace id is empty or the workspace is not found.
        /// </summary>
        private bool HandleMultiFactorAuthenticationException(object sender)
        {
            bool retVal = false;
            MultiFactorAuthenticationException tempEx = sender as MultiFactorAuthenticationException;
            if (tempEx != null && !string.IsNullOrEmpty(tempEx.WorkspaceId))
            {
                ClientManager clientManagerInstance = AbstractController.m_instance as ClientManager;
                CommonData.Instance().CurrentSecuredWorkspace = clientManagerInstance.User.GetWorkspaceById(tempEx.WorkspaceId);

                if (CommonData.Instance().CurrentSecuredWorkspace == null) return false;

                if (tempEx.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOption")
                {
                    // OtpDeliveryOption asks the user to choose how the one-time password is
                    // delivered.
                    retVal = View.ShowChooseDeliveryMethodView();
                }
                else if ((tempEx.ErrorCode == "MultiFactorAuthentication_OtpDeliveryOptionView"))
                {
                    // OtpDeliveryOptionView shows OTP entry, passing AdditionalInfo to the view;
                    // any other code gets the general multi-factor view.
                    retVal = View.ShowOTPAuthenticationView(tempEx.AdditionalInfo);
                }
                else
                {
                    retVal = View.ShowMultiFactorAuthenticationView();
                }
            }

            return retVal;
        }
        #endregion
    }
}
