/*
 * Decides how a workspace is opened and runs the checks that must pass before the open event is
 * raised. OnOpenWorkspace first raises the queue and save-prompt events on the shared CommonData
 * instance, stopping as soon as a handler sets Cancel. It then builds a new OpenWorkspaceView only
 * to reach its presenter, which does the work. openLocalRemoteWorkpace picks a local or server
 * copy, then chains the content declaration, workspace agreement, memory and index error report
 * checks, each able to turn the result to Failure. A false result sets Cancel on the caller's
 * event args.
 */
using System;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Client.ClientCommon;
using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.IndexReport;
using System.Collections.Generic;
using Microsoft.VisualBasic.Devices;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.OpenWorkspace
{
    /// <summary>
    /// m_view keeps the typed IOpenWorkspaceView so the presenter can ask CheckOpenWorkspace and
    /// use ParentWindow as the owner of its message boxes and dialogs.
    /// </summary>
    public class OpenWorkspacePresenter : WorkspacePresenter
    {
        private readonly IOpenWorkspaceView m_view;
        public OpenWorkspacePresenter(IOpenWorkspaceView view) : base(view)
        {
            m_view = view;
        }


        /// <summary>
        /// Callers learn the outcome only through e.Cancel, which a prompt handler sets or which is
        /// set here when opening e.CurrentWorkSpace returns false.
        /// </summary>
        public static void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            Control wsbMainForm = MainForm.WSBMainForm;
            // Each raise may set e.Cancel, so its check must follow at once; the save prompt is
            // raised only when the queue step did not cancel.
            CommonData.Instance().RaiseWorkspaceInQueue(sender, e);
            if(e.Cancel) 
                return;

            CommonData.Instance().RaiseSaveWorkspacePrompt(sender, e);
            if (e.Cancel) 
                return;

            var openWorkSpceview = new OpenWorkspaceView();
            if (!openWorkSpceview.Presenter.openLocalRemoteWorkpace(e.CurrentWorkSpace))
            {
                e.Cancel = true;
            }            
        }

        
        
        /// <summary>
        /// The result is response == Success at the end. Exceptions not handled inside, including
        /// UserCancelledException, are logged by message and give false.
        /// </summary>
        private bool openLocalRemoteWorkpace(IWorkspace workspace)
        {
            try
            {
                // isSuccess is set only in the server branch and the no-local-copy branch, so
                // choosing the saved copy (Yes) skips the content declaration and agreement checks
                // while response still carries the local retrieve result onward.
                Response response = Response.Success;
                bool isSuccess = false;

                DialogResult dialogResult = DialogResult.OK;
                if (workspace.IsWorkspaceAvailableLocally() == Response.Success)
                {
                    // If we're in offline mode, there's no need to ask user whether they want to open the cached workspace. Just retrieve data from local directly.
                    dialogResult = AbstractController.m_instance.User.NetWorkStatus == NetWorkStatus.Offline ? DialogResult.Yes : m_view.CheckOpenWorkspace(workspace);
                    // Yes comes from the dialog's open-saved-copy button and OK from its
                    // open-current-copy button, so Yes reads the local copy and OK goes to the
                    // server.
                    if (dialogResult == DialogResult.Yes)
                    {
                        try
                        {
                            response = workspace.RetrieveWorkspaceFromLocally();
                        }
                        catch (SaveRetrievePersistedDataException e)
                        {
                            // The message is looked up by the exception's error code, and the
                            // result becomes Failure.
                            String strMsg = ILResources.GetString(e.ErrorCode);
                            ILMessageBox.Show(m_view.ParentWindow, strMsg, 
                                ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            response = Response.Failure;
                        }
                    }
                    else if (dialogResult == DialogResult.OK)
                    {
                        try
                        {
                            response = workspace.RetrieveWorkspaceFromServer();
                        }
                        catch (LanvivioDataTransferException)
                        {
                            // When the server transfer fails, OK on this prompt falls back to the
                            // local copy and any other answer fails; the fallback result then
                            // feeds isSuccess like a normal server retrieve.
                            dialogResult =
                                ILMessageBox.Show(m_view.ParentWindow,
                                                    ILResources.GetString("DALVIRIA_RetrieveLocalone"),
                                                    ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Error);

                            response = dialogResult == DialogResult.OK
                                           ? workspace.RetrieveWorkspaceFromLocally()
                                           : Response.Failure;
                        }
                        catch (PermissionException ex)
                        {
                            // The exception is handled, then shown with the resource text for its
                            // error code, or as "code: message" when that lookup is null or empty.
                            ILCException.HandleException(ex);
                            string strMsg = ILResources.GetString(ex.ErrorCode);
                            if (string.IsNullOrEmpty(strMsg))
                            {
                                strMsg = ex.ErrorCode + ": " + ex.Message;
                            }

                            ILMessageBox.Show(m_view.ParentWindow, strMsg, ILResources.ILWorkspaceBuilder,
                                              MessageBoxButtons.OK, MessageBoxIcon.Error);
                            response = Response.Failure;
                        }

                        // A failed server or fallback retrieve leaves isSuccess false, which skips
                        // the declaration and agreement checks below.
                        isSuccess = response == Response.Success;
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        response = Response.Failure;
                    }
                }
                else
                {
                    // With no local copy nothing is retrieved here; response stays Success and the
                    // later checks run on the workspace as given.
                    isSuccess = true;
                }

                if (isSuccess)
                {
                    // The agreement check runs only when the content declaration step returned
                    // Success.
                    if (workspace != null)
                    {
                        response = this.HasContentDeclaration(workspace);
                    }

                    if (response == Response.Success)
                    {
                        response = this.hasWorkspaceAgreement(workspace);
                    }
                }

                if (response == Response.Success)
                {
                    DialogResult rest = DialogResult.OK;
                    //Check the Memory before the open a workspace
                    if(rest==DialogResult.OK)
                    {
                        try
                        {
                            ComputerInfo myComputer = new ComputerInfo();
                            // The configured minimum is a byte count parsed with ulong.Parse; a
                            // value of 0 turns the check off, and a missing or non-numeric value
                            // throws into the generic catch below, which still goes on to the
                            // index report.
                            ulong minimumRequiredMemory = ulong.Parse(BusinessConfiguration.GetComparedOptimalConfigValue("DALVIRIAMinimumRequiredRAM"));
                            ulong memoryAvailable = myComputer.AvailablePhysicalMemory;
                            if ((minimumRequiredMemory > 0) && (memoryAvailable < minimumRequiredMemory)) 
                            {

                                ILCException.HandleException(new Exception("Insufficient available physical memory:" + memoryAvailable.ToString()));
                                // Both counts are cut to whole megabytes by integer division for
                                // the analytics event and the warning, e.g. 2,147,483,648 bytes
                                // becomes 2048 MB.
                                if (memoryAvailable > 0)
                                    memoryAvailable = memoryAvailable / 1024 / 1024;
                                else                                
                                    memoryAvailable = 0;  
                                minimumRequiredMemory = minimumRequiredMemory / 1024 / 1024;
                                // The warning event records the action, warning type, both sizes
                                // in MB and the workspace ID.
                                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.Warning, new Dictionary<string, object> {
                                            { "Action", "Workspace Entry" }, { "Warning Type", "Insufficient Memory" }, 
                                            { "Minimum Required RAM", minimumRequiredMemory.ToString() + " MB" }, 
                                            { "Available RAM", memoryAvailable.ToString() +  " MB" },
                                            { "Exchange ID", workspace.WorkSpaceID }});
                                // The <Availablememory> and <MinimumRequiredMemory> placeholders
                                // are replaced with the MB values; Cancel on this warning makes
                                // the open fail.
                                rest = ILMessageBox.Show(m_view as Control, ILResources.GetString("WS_PhysicalMemoryWarning").Replace("<Availablememory>", memoryAvailable.ToString()).Replace("<MinimumRequiredMemory>", minimumRequiredMemory.ToString()),ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel , MessageBoxIcon.Exclamation);
                                
                            } 
                            if (rest == DialogResult.OK)
                            {
                                if (response == Response.Success)
                                {
                                    response = hasIndexErrorReport(workspace);
                                }

                                if (response == Response.Success)
                                {
                                    // The workspace reaches the open-workspace listeners only
                                    // after the index report check also returned Success.
                                    CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
                                }
                            }
                            else
                            {
                                response = Response.Failure;
                            }
                        }
                        catch (ExchangeValidationException e)
                        {
                            // A validation message is shown as an OK/Cancel warning; OK continues
                            // with the index report and open event, while Cancel or an empty
                            // message skips them and leaves response as it was.
                            if (!string.IsNullOrEmpty(e.Message) && ILMessageBox.Show(m_view as Control, e.Message, 
                                    ILResources.ILWorkspaceBuilder, MessageBoxButtons.OKCancel, 
                                    MessageBoxIcon.Exclamation) == DialogResult.OK)
                            {
                                if (response == Response.Success)
                                {
                                    response = hasIndexErrorReport(workspace);
                                }

                                if (response == Response.Success)
                                {
                                    CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Other exceptions from the memory step, apart from
                            // PermissionException, do not stop the open: the index report check
                            // and open event still run.
                            if (!(ex is PermissionException))
                            {
                                if (response == Response.Success)
                                {
                                    response = hasIndexErrorReport(workspace);
                                }

                                if (response == Response.Success)
                                {
                                    CommonData.Instance().RaiseOpenWorkspace(this, new WorkspaceEventArgs(workspace));
                                }
                            }
                        }
                    }
                }

                return response == Response.Success;
            }
            catch (UserCancelledException e)
            {
                // A user cancel anywhere in the flow is logged by message and reported as false,
                // so OnOpenWorkspace sets e.Cancel.
                ILCLogging.HandleLogging(e.Message);
                return false;
            }
            catch (Exception e)
            {
                ILCLogging.HandleLogging(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns Success without prompting when workspace.ArcEnabled is false or a declaration
        /// exists that is not required; otherwise, including when GetContentDeclaration returns
        /// null, it calls UpdateContentDeclaration with the prompt option and returns its
        /// MainResponse.
        /// </summary>
        private Response HasContentDeclaration(IWorkspace workspace)
        {
            Response response = Response.Success;

            if (!workspace.ArcEnabled)
            {
                return response;
            }

            ContentDeclarationDetails contentDeclaration = workspace.GetContentDeclaration();
            if (contentDeclaration != null && contentDeclaration.ContentDeclarationRequired == false)
            {
                return response;
            }

            response = workspace.UpdateContentDeclaration(UserPvPDeclaration.ShowPrompt).MainResponse;

            return response;
        }

        /// <summary>
        /// The agreement form is shown only when the workspace says acceptance is needed. OK stores
        /// the AcceptWorkspaceAgreement result on CommonData and keeps Success; Cancel calls
        /// CancelWorkspaceAgreement when ArcEnabled and fails; any other dialog result keeps
        /// Success.
        /// </summary>
        private Response hasWorkspaceAgreement(IWorkspace workspace)
        {
            Response response = Response.Success;
            if (!workspace.NeedToAcceptWorkspaceAgreement())
            {
                return response;
            }

            var ilcAgreementData = workspace.GetWorkspaceAgreementData();
            AcceptAgreeForm agreeForm = new AcceptAgreeForm(ilcAgreementData, workspace.DisplayName);
            var result = agreeForm.ShowDialog(m_view.ParentWindow);
            if (result == DialogResult.OK)
            {
                // Accept ILCAgreement we return true if the Workspace Agreement was set correctly
                bool isWorkspaceAgreementAccept = workspace.AcceptWorkspaceAgreement();
                CommonData.Instance().IsAcceptWorkspaceAgreementClosed = isWorkspaceAgreementAccept;
            }
            else if (result == DialogResult.Cancel)
            {
                // Only workspaces with ArcEnabled are told the agreement was cancelled; the open
                // fails either way.
                if (workspace.ArcEnabled)
                {
                    workspace.CancelWorkspaceAgreement();
                }

                response = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// A null report fails the open, an empty one passes without showing anything, and a
        /// non-empty one is shown and fails the open when ShowIndexErrorReport returns false.
        /// </summary>
        private Response hasIndexErrorReport(IWorkspace workspace)
        {
            Response response = Response.Success;
            try
            {
                IndexErrorReport indexErrorReport = workspace.GetIndexErrorReport();
                if (indexErrorReport is null)
                {
                    response = Response.Failure;
                }
                else if (indexErrorReport.Count > 0)
                {
                    IndexErrorReportView indexErrorReportView = new IndexErrorReportView(workspace);
                    var result = indexErrorReportView.Presenter.ShowIndexErrorReport(m_view.ParentWindow, indexErrorReport);
                    if (result == false)
                    {
                        response = Response.Failure;
                    }
                }
            }
            catch (SaveRetrievePersistedDataException e)
            {
                // A persistence error while loading the report is handled, shown with the text for
                // its error code, and fails the open.
                ILCException.HandleException(e);
                string strMsg = ILResources.GetString(e.ErrorCode);

                ILMessageBox.Show(m_view.ParentWindow, strMsg, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK,
                                  MessageBoxIcon.Error);
                response = Response.Failure;
            }

            return response;
        }
    }
}
