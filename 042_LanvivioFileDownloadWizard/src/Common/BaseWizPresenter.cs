/*
 * Backs the pages of a download or print wizard. It keeps the page's view and supplies default
 * navigation answers that page presenters override, plus shared helpers that open a workspace and
 * open a downloaded document. OpenWorkspace moves itself onto the view's UI thread and enters an
 * ArcEnabled workspace, stopping on blocking flags. It then runs the agreement step through
 * HasWorkspaceAgreement and fetches top-level folders in a loop that repeats only after the user
 * resolves a preferences or agreement prompt. OpenDocument reports an entry's ErrorCode when the
 * file is missing, checks the registry for a handler of the file's extension, and starts the file
 * with the "Open" verb. Message titles depend on IsPrintWizard, and a few shared flags are read
 * from or written to the CommonData singleton.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.Common;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.FileDownloadWizard.SelectItemsTab;
using Lanvivio.FileDownloadWizard.Properties;
using Microsoft.Win32;

namespace Lanvivio.FileDownloadWizard.Common
{
    /// <summary>
    /// Every helper casts the single IWizView to Control for dialog owners and cursors;
    /// OpenWorkspace dereferences that cast directly, so it needs a view that is a WinForms
    /// Control.
    /// </summary>
    public class BaseWizPresenter
    {
        private IWizView m_view;
        public BaseWizPresenter(IWizView view)
        {
            m_view = view;
        }
        public IWizView View
        {
            get { return m_view; }
        }
        // Gets a value indicating whether button Next in Wizard dialog should be enabled
        public virtual bool CanGoNext
        {
            get { return true; }
        }
        /// <summary>
        /// Default keeps Back available; derived pages override this to block going back.
        /// </summary>
        public virtual bool CanGoBack
        {
            get { return true; }
        }
        /// <summary>
        /// Default does no work and returns true; overriding pages decide the result themselves.
        /// </summary>
        public virtual bool GoNext()
        {
            return true;
        }
        /// <summary>
        /// Empty hook that derived pages override to run their own setup.
        /// </summary>
        public virtual void Activate()
        {
        }
        /// <summary>
        /// Returns Success with no dialog when the workspace is not ArcEnabled or needs no
        /// acceptance. Otherwise it shows the agreement in a modal dialog owned by the view.
        /// Exceptions from the workspace calls are not caught here; OpenWorkspace catches them.
        /// </summary>
        protected Response HasWorkspaceAgreement(IWorkspace workspace)
        {
            Response response = Response.Success;
            if (!workspace.ArcEnabled)
            {
                return response;
            }

            if (!workspace.NeedToAcceptWorkspaceAgreement())
            {
                return response;
            }
            AcceptAgreeForm WSAgreeForm = new AcceptAgreeForm(workspace.GetWorkspaceAgreementData(), workspace.DisplayName);

            DialogResult r = WSAgreeForm.ShowDialog(this.View as Control);
            // OK stores whatever AcceptWorkspaceAgreement returns in CommonData and still returns
            // Success, even if that call returned false. Any dialog result other than OK or Cancel
            // also returns Success.
            if (r == System.Windows.Forms.DialogResult.OK)
            {
                    CommonData.Instance().IsAcceptWorkspaceAgreementClosed = workspace.AcceptWorkspaceAgreement();
            }
            else if (r == System.Windows.Forms.DialogResult.Cancel)
            {
                // user cancels workspace agreement
                if (workspace.ArcEnabled)
                {
                    workspace.CancelWorkspaceAgreement();
                }
                response = Response.Cancel;
            }

            return response;
        }

        /// <summary>
        /// Only a SelectItemsTab view can report print mode; any other view counts as the download
        /// wizard, which decides which title string the message boxes use.
        /// </summary>
        private bool IsPrintWizard()
        {
            bool isPrintWizard = false;
            if (this.View is SelectItemsTab.SelectItemsTab)
            {
                isPrintWizard = (this.View as SelectItemsTab.SelectItemsTab).IsPrintWizard;
            }
            return isPrintWizard;
        }

        /// <summary>
        /// Matches OpenWorkspace's own signature so Control.Invoke can call it back, ref parameter
        /// included.
        /// </summary>
        private delegate IFolder[] OpenWorkspaceDel(IWorkspace workspace, ref bool userCancel);
        /// <summary>
        /// Returns the top-level folders, or null. userCancel comes back true when the user
        /// declined a prompt or a blocking flag stopped the open. A null result with userCancel
        /// false means the workspace was null or an error message was already handled.
        /// </summary>
        protected IFolder[] OpenWorkspace(IWorkspace workspace, ref bool userCancel)
        {
            Control ctrView = m_view as Control;
            // Dialogs and the Cursor property must be used on the thread that owns the control, so
            // a call from another thread is re-run through Invoke and the result passed back.
            if (ctrView.InvokeRequired)
            {
                object[] invokeArgs = new object[] { workspace, userCancel };
                IFolder[] invokeResults = ctrView.Invoke(new BaseWizPresenter.OpenWorkspaceDel(OpenWorkspace), invokeArgs) as IFolder[];
                // Invoke writes the final value of a ref argument back into the argument array, so
                // element 1 carries the inner call's userCancel out to this caller.
                userCancel = (bool)invokeArgs[1];
                return invokeResults;
            }
            IFolder[] results = null;
            bool repeatOpenWorkspace = false;
            // Reset first, so the caller sees false unless a path below sets it.
            userCancel = false;
            // workspace is null
            if (workspace == null)
            {
                return results;
            }
            // Only ArcEnabled workspaces are entered here, and the flags EnterWorkspace returns
            // can stop the open before any folder request; a null flags object lets the open
            // continue.
            if (workspace.ArcEnabled)
            {
                EnterWorkspaceFlags flags = workspace.EnterWorkspace();
                if (flags != null)
                {
                    // BlockedByCG is checked first, so when both conditions hold only its message
                    // is shown; either one ends with userCancel true and a null result.
                    if (flags.ContentGatekeeperDetails != null && flags.ContentGatekeeperDetails.BlockedByCG)
                    {
                        string title = ILResources.GetString("DW_CG_ErrorTitle");
                        string message = ILResources.GetString("DW_CG_ErrorMessage");
                        ILWinMessageBox.Show(this.View as Control, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        userCancel = true;
                        return results;
                    }
                    else if (flags.ContentDeclaration != null && flags.ContentDeclaration.ContentDeclarationRequired)
                    {
                        string title = ILResources.GetString("DW_PvP_ErrorTitle");
                        string message = ILResources.GetString("DW_PvP_ErrorMessage");
                        ILWinMessageBox.Show(this.View as Control, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        userCancel = true;
                        return results;
                    }
                }
            }

            // If user need to accept workspace agreement, 
            try
            {
                // A Cancel from the agreement dialog ends the open before any folder request.
                if (HasWorkspaceAgreement(workspace) == Response.Cancel)
                {
                    userCancel = true;
                    return results;
                }
            }
            catch (Exception excep)
            {
                // A failure in the agreement step is logged and IsSecondTime is set on CommonData,
                // but the folder request below still runs.
                ILCException.HandleException(excep, LogMessageType.Error);
                // repeat EnterWS withount accepting workspace agreement
                CommonData.Instance().IsSecondTime = true;
                repeatOpenWorkspace = false;
            }

            // Each pass requests the folders once. repeatOpenWorkspace is set true only after
            // IL_1_50_3 ends with OK or IL_1_50_4 ends with an accepted agreement, so the request
            // is retried after saving preferences or accepting. Every other outcome ends the loop.
            do
            {
                // The wait cursor is set for each attempt, and the finally block restores the
                // default cursor whether the attempt succeeds or throws.
                ctrView.Cursor = Cursors.WaitCursor;
                try
                {
                    results = workspace.getTopLevelFoldersForDownload();
                    // Success clears the retry flag so the loop ends with the folders.
                    repeatOpenWorkspace = false;
                }
                catch (DownloadWizardException custExcep)
                {
                    ILCException.HandleException(custExcep);
                    string strErrorCode = custExcep.ErrorCode;
                    PrivateContentForm PVPForm; 
                    DialogResult WSAgreeResult;
                    string strMessage;
                    // Each known error code leads to its own prompt or message; userCancel is set
                    // only where a dialog was cancelled.
                    switch (strErrorCode)
                    {
                        // IL_1_50_1 formats its text with the workspace display name. The print
                        // wizard uses the "IL_1_50_1_Print" resource key, and any other view uses
                        // the code itself as the key. There is no retry and no cancel.
                        case "IL_1_50_1":
                        {
                            if (IsPrintWizard())
                            {
                                strMessage = string.Format(ILResources.GetString("IL_1_50_1_Print"), workspace.DisplayName);
                            }
                            else
                            {
                                strMessage = string.Format(ILResources.GetString(custExcep.ErrorCode), workspace.DisplayName);
                            }
                            ILWinMessageBox.Show(this.View as Control, strMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            repeatOpenWorkspace = false;
                            break;
                        }
                        case "IL_1_50_3":
                            // The preferences dialog is seeded from GetMyPVPPreferences; OK saves
                            // the chosen ContentType and retries, and any other result counts as a
                            // user cancel.
                            PVPForm = new PrivateContentForm(workspace.GetMyPVPPreferences());
                            DialogResult res1 = PVPForm.ShowDialog(this.View as Control);
                            if (res1 == DialogResult.OK)
                            {
                                workspace.SetMyPVPPreferences(PVPForm.ContentType);
                            }
                            else
                            {
                                userCancel = true;
                            }
                            repeatOpenWorkspace = res1 == DialogResult.OK;
                            break;
                        case "IL_1_50_4":
                            // When AcceptWorkspaceAgreement returns false after OK, the result is
                            // forced to Cancel, so there is no retry. The cancel branch is not
                            // reached in that case, so userCancel stays false.
                            AcceptAgreeForm WSAgreeForm = new AcceptAgreeForm(workspace.GetWorkspaceAgreementData(), workspace.DisplayName);
                            WSAgreeResult = WSAgreeForm.ShowDialog(this.View as Control);
                            if (WSAgreeResult == DialogResult.OK)
                            {
                                // Current user hasn't accepted this workspace agreement in this workspace
                                if (! workspace.AcceptWorkspaceAgreement())
                                {
                                    WSAgreeResult = DialogResult.Cancel;
                                }
                            }
                            else if (WSAgreeResult == DialogResult.Cancel)
                            {
                                // user cancels workspace agreement
                                if (workspace.ArcEnabled)
                                {
                                    workspace.CancelWorkspaceAgreement();
                                }
                                userCancel = true;
                            }
                            repeatOpenWorkspace = WSAgreeResult == DialogResult.OK;
                            break;
                        // Any other code is looked up as a resource key and shown unformatted,
                        // with no retry.
                        default:
                            Control view = this.View as Control;
                            string str = ILResources.GetString(custExcep.ErrorCode);
                            string Title = null;
                            if (IsPrintWizard())
                            {
                                Title = Resources.DW_ILBulkPrintWizard;
                            }
                            else
                            {
                                Title = Resources.DW_ILDownloadWizard;
                            }
                            ILWinMessageBox.Show(view, str, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            repeatOpenWorkspace = false;
                            break;
                    }
                    // In a do-while, continue jumps to the while test, so the finally block runs
                    // and the loop repeats only when the flag was set above.
                    continue;
                }
                catch (Exception excep)
                {
                    // The generic message is replaced by the ErrorCode text for an
                    // ILCBaseApplicationException that is not a WSBSoapHeaderException. An empty
                    // lookup falls back to the generic text again.
                    ILCException.HandleException(excep, LogMessageType.Error);
                    string strMessage = ILResources.GetString("DW_GeneralException");
                    if (excep is ILCBaseApplicationException
                        && !(excep is WSBSoapHeaderException))
                    {
                        strMessage = ILResources.GetString((excep as ILCBaseApplicationException).ErrorCode);
                    }
                    if (string.IsNullOrEmpty(strMessage))
                    {
                        strMessage = ILResources.GetString("DW_GeneralException"); // default general message, if the error couldn't be found
                    }
                    // The message is skipped when CommonData reports a canceled delivery method,
                    // or when the client id is "ilc-wsb" in any letter case because of ToLower.
                    // OpenDocument's client-id check, by contrast, compares "ILC-WSB" exactly.
                    if (!CommonData.Instance().IsCanceledDeliveryMethod && ConnectionParameters.GetClientId().ToLower() != "ilc-wsb")
                    {
                        ILWinMessageBox.Show(this.View as Control, strMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    repeatOpenWorkspace = false;

                    continue;
                }
                finally
                {
                    ctrView.Cursor = Cursors.Default;
                }
            }
            while (repeatOpenWorkspace);
            
            // Still null here when the loop ended on an error.
            return results;
        }

        /// <summary>
        /// Opens a downloaded file with its associated program, or explains why it cannot. Before
        /// each error message, a non-empty documentEntry.Comment is cleared. Where an ARC and a
        /// non-ARC form of a code are both accepted, both show the IL_ARC_ text; for example,
        /// "IL_400_31_2" shows the "IL_ARC_400_31_2" text.
        /// </summary>
        protected void OpenDocument(string filename, IBulkJobDocumentEntry documentEntry)
        {
            // A missing file never starts a process; every branch of this block returns.
            if (!File.Exists(filename))
            {
                // For client id exactly "ILC-WSB", any non-empty code is shown from its own
                // resource, with IL_3_002_001 sharing the IL_ARC_403_1_1_3_2 text. An empty code
                // shows BWP_CantView.
                if (ConnectionParameters.GetClientId() == "ILC-WSB")
                {
                    string errorMessage = string.Empty;
                    if (!string.IsNullOrEmpty(documentEntry.ErrorCode))
                    {
                        if (documentEntry.ErrorCode == "IL_ARC_403_1_1_3_2" || documentEntry.ErrorCode == "IL_3_002_001")
                        {
                            errorMessage = ILResources.GetString("IL_ARC_403_1_1_3_2");
                            //Clear error message after show it, because errormessage is bind to comlumn
                            if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                                documentEntry.Comment = string.Empty;
                            ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        else
                        {
                            errorMessage = ILResources.GetString(documentEntry.ErrorCode);
                            //Clear error message after show it, because errormessage is bind to comlumn
                            if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                                documentEntry.Comment = string.Empty;
                            ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        //Clear error message after show it, because errormessage is bind to comlumn
                        if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                            documentEntry.Comment = string.Empty;
                        ILWinMessageBox.Show(this.View as Control, Resources.BWP_CantView, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return;
                }
                // Other clients show text only for the codes listed below.
                if (documentEntry.ErrorCode == "Password_Protected_File_View")
                {
                    string errorMessage = ILResources.GetString(documentEntry.ErrorCode);
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "Password_Protected_Microsoft_File_View")
                {
                    string errorMessage = ILResources.GetString(documentEntry.ErrorCode);
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    // This code is always titled as the download wizard, even in print mode.
                    ILWinMessageBox.Show(this.View as Control, errorMessage, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_403_1_1_3_2" || documentEntry.ErrorCode == "IL_3_002_001")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_403_1_1_3_2");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_1" || documentEntry.ErrorCode == "IL_400_31_1")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_1");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_2" || documentEntry.ErrorCode == "IL_400_31_2")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_2");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_3" || documentEntry.ErrorCode == "IL_400_31_3")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_3");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_4" || documentEntry.ErrorCode == "IL_400_31_4")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_4");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_5" || documentEntry.ErrorCode == "IL_400_31_5")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_5");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_6" || documentEntry.ErrorCode == "IL_400_31_6")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_6");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_7" || documentEntry.ErrorCode == "IL_400_31_7")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_7");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (documentEntry.ErrorCode == "IL_ARC_400_31_9" || documentEntry.ErrorCode == "IL_400_31_9")
                {
                    string errorMessage = ILResources.GetString("IL_ARC_400_31_9");
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else 
                {
                    // An unlisted non-empty code shows nothing; only an empty code gets the
                    // BWP_CantView message.
                    if (string.IsNullOrEmpty(documentEntry.ErrorCode))
                    {
                        //Clear error message after show it, because errormessage is bind to comlumn
                        if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                            documentEntry.Comment = string.Empty;
                        ILWinMessageBox.Show(this.View as Control, Resources.BWP_CantView, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                return;
            }
            // No registered handler for the extension means there is nothing to launch with, so
            // this is reported instead of starting a process.
            if (!IsThereAnAssociatedFileExtensionHandler(filename))
            {
                ILWinMessageBox.Show(this.View as Control, Resources.BWP_NoViewer, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                //Document is not open because protected with password
                if (documentEntry.ErrorCode == "Password_Protected_File_View")
                {
                    string errorMessage = ILResources.GetString(documentEntry.ErrorCode);
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, IsPrintWizard() ? Resources.DW_ILBulkPrintWizard : Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Neither password message returns, so the file is still launched after it is
                // shown.
                if (documentEntry.ErrorCode == "Password_Protected_Microsoft_File_View")
                {
                    string errorMessage = ILResources.GetString(documentEntry.ErrorCode);
                    //Clear error message after show it, because errormessage is bind to comlumn
                    if (documentEntry != null && !string.IsNullOrEmpty(documentEntry.Comment))
                        documentEntry.Comment = string.Empty;
                    ILWinMessageBox.Show(this.View as Control, errorMessage, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The document path is passed as FileName with the "Open" verb, so the program
                // started is the one registered for the extension checked above.
                Process opn = new Process();
                opn.StartInfo.FileName = filename;
                opn.StartInfo.Verb = "Open";
                opn.StartInfo.CreateNoWindow = false;
                opn.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                opn.Start();
            }
            catch (InvalidOperationException invalidExcep)
            {
                ILCException.HandleException(invalidExcep);
            }
            catch (System.ComponentModel.Win32Exception winExcepti)
            {
                ILCException.HandleException(winExcepti);
            }
        }
        /// <summary>
        /// True when HKEY_CLASSES_ROOT has a subkey named after the extension, dot included; for
        /// example, "report.pdf" is looked up as ".pdf".
        /// </summary>
        private bool IsThereAnAssociatedFileExtensionHandler(string filename)
        {
            if (Registry.ClassesRoot.OpenSubKey(new FileInfo(filename).Extension) == null)
            {
                return false;
            }
            return true;
        }
    }
}
