/*
 * Drives the bulk print dialog from construction to print start. The constructor picks the
 * download job, wires the view's events and records a view analytics event. When the view raises
 * InitForm, a background worker fills the queue according to ConnectionParameters.Action, and the
 * completion handler then lists the job's entries in the view. Remove, new-print and open requests
 * from the view act on the same job and refresh that list. Starting a print runs IRM, plugin and
 * suspicious-file checks, then hands the download job and the print job to PrintProgressForm
 * presenters.
 */
using System;
using System.Windows.Forms;
using Lanvivio.FileDownloadWizard.Common;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject.Interface;
using System.ComponentModel;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.FileDownloadWizard.Properties;
using Lanvivio.Client;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
    /// <summary>
    /// Presenter for an IBulkPrintForm view. m_printJob can be assigned by OnDoWork on the worker
    /// thread and is read afterwards by the completion and UI handlers.
    /// </summary>
    public class BulkPrintFormPresenter : BaseWizPresenter
    {
        /// <summary>
        /// Set by OnDoWork for actions other than "print" and "BulkPrint", or by OnStartPrint after
        /// the download step. While it is null, the download job stands in as the bulk job for
        /// listing and removing entries.
        /// </summary>
        private IPrintJob m_printJob;
        /// <summary>
        /// Taken from the shared wizard data when one is set there, otherwise fetched from the
        /// current user.
        /// </summary>
        private IDownloadJob m_downloadJob;
        /// <summary>
        /// Runs the queue setup off the UI thread; its completion handler updates the view.
        /// </summary>
        private BackgroundWorker m_initPrint;
        /// <summary>
        /// Set to true in OnStartPrint once the IRM checks pass and never cleared here, so from
        /// then on OnNewPrint refuses to add objects.
        /// </summary>
        private bool m_printStart;
        /// <summary>
        /// Written as a side effect of IsAnyEntryForIRMDisabled and read by OnStartPrint right
        /// after that call, so it reflects the last entry examined that had settings.
        /// </summary>
        bool m_isPluginFreeIRMProtectionEnabled = false;
        #region Constructor

        //Constructor
        public BulkPrintFormPresenter(IWizView view)
            :
            base(view)
        {
            ClientManager manager = AbstractController.m_instance as ClientManager;

            // A job already held in the shared wizard data is preferred, so the dialog works on
            // the same queue as the rest of the wizard.
            m_downloadJob = CommonWizData.GetInstance().CurDownloadJob;

            if (m_downloadJob == null)
            {
                m_downloadJob = manager.User.GetDownloadJob();
            }

            m_initPrint = new BackgroundWorker();
            m_initPrint.WorkerReportsProgress = true;
            m_initPrint.WorkerSupportsCancellation = false;
            // DoWork fills the queue on a thread-pool thread; RunWorkerCompleted fires after it
            // finishes so the view can be filled from the result.
            m_initPrint.DoWork += OnDoWork;
            m_initPrint.RunWorkerCompleted += OnInitComplete;

            ((IBulkPrintForm)View).InitForm += new EventHandler<System.EventArgs>(this.OnInitForm);
            ((IBulkPrintForm)View).StartPrint += OnStartPrint;
            ((IBulkPrintForm)View).RemoveItems += OnRemoveItems;
            ((IBulkPrintForm)View).NewPrint += OnNewPrint;
            ((IBulkPrintForm)View).OpenDocument += OnOpenDocument;

            // For client id "ILC-WSB" the dummy batch id is cleared first and the getter's value
            // is reported; every other client reports the real BatchId.
            if (ConnectionParameters.GetClientId() == "ILC-WSB")
            {

                ConnectionParameters.DummyBatchId = string.Empty;
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.BulkPrintPreviewView, new Dictionary<string, object>()
                {
                    {"Action", "View" },
                     {"Batch ID", ConnectionParameters.GetDummyBatchId()}

                });
            }
            else
            {
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.BulkPrintPreviewView, new Dictionary<string, object>()
            {
                {"Action", "View" },
                 {"Batch ID", ConnectionParameters.BatchId}
            });
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Blocks until the dialog closes.
        /// </summary>
        public void ShowForm(Control parent)
        {
            ((Form)View).ShowDialog(parent);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// For "print" it queues either one workspace's objects or a whole batch. For "BulkPrint"
        /// it requests the print job but does not store it, so m_printJob stays null and the
        /// download job's entries get listed. Any other action stores the print job in m_printJob.
        /// </summary>
        private void OnDoWork(Object sender, DoWorkEventArgs e)
        {
            
                if (ConnectionParameters.Action == "print")
                {
                // With neither a workspace nor a batch id nothing is queued, and the completion
                // handler shows whatever entries the job already has.
                if (string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) && string.IsNullOrEmpty(ConnectionParameters.BatchId))
                    return;
                if (!string.IsNullOrEmpty(ConnectionParameters.WorkspaceId))
                {
                    IWorkspace currentWorkspace = null;
                    currentWorkspace = m_downloadJob.GetCorrespondingDWWorkspace(ConnectionParameters.WorkspaceId);
                    // An unknown workspace id leaves the queue untouched.
                    if (currentWorkspace == null)
                    {
                        return;
                    }
                    bool downloadState = false;
                    // The workspace's objects are queued only when OpenWorkspace returns a
                    // non-null result; the downloadState it fills is not used here.
                    if (OpenWorkspace(currentWorkspace, ref downloadState) != null)
                    {
                        DWQueueResourceType source = DWQueueResourceType.Workspace;
                        DWQueueResourceType target = DWQueueResourceType.Binder;
                        string batchId = ConnectionParameters.BatchId;
                        // Queues the workspace's contents as binder targets tagged with the
                        // current batch id.
                        m_downloadJob.AddObjectsToDWQueue(target, source, batchId, currentWorkspace);

                        return;
                    }
                }

                else if (string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) && !string.IsNullOrEmpty(ConnectionParameters.BatchId))
                {
                    ClientManager manager = AbstractController.m_instance as ClientManager;
                    // Workspaces are refreshed before queuing by batch id alone.
                    manager.RefreshAllWorkspaces();
                    m_downloadJob.AddObjectsToDWQueue(ConnectionParameters.BatchId);
                }
                }
            
            else if (ConnectionParameters.Action == "BulkPrint")
            {
                ClientManager manager = AbstractController.m_instance as ClientManager;
                manager.GetUser.GetPrintJob(m_downloadJob);
            }
            else
            {
                ClientManager manager = AbstractController.m_instance as ClientManager;
                m_printJob = manager.GetUser.GetPrintJob(m_downloadJob);
            }
        }

        private void OnInitComplete(Object sender, RunWorkerCompletedEventArgs e)
        {

            // The `as` applies only to m_printJob. For example, after a "print" action m_printJob
            // is null, so the download job's entries are shown; if the print job is not an
            // IBulkOperationJob, bulkJob is null and the list is left unchanged.
            IBulkOperationJob bulkJob = m_printJob == null ? m_downloadJob : m_printJob as IBulkOperationJob;

            ((IBulkPrintForm)View).IsBulkPrint = ConnectionParameters.Action == "print" ? true : false;

            if (bulkJob != null)
            {
                ((IBulkPrintForm)View).SetTargetList(bulkJob.GetBulkJobEntries());
            }

        }

        /// <summary>
        /// Starts the background queue setup when the view signals it is ready, unless there is no
        /// download job at all.
        /// </summary>
        private void OnInitForm(object sender, EventArgs e)
        {
            if (m_downloadJob == null)
            {
                ILWinMessageBox.Show("No print job found");
                return;
            }
            m_initPrint.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes the selected entries from whichever job is being shown, then re-reads the
        /// entries so the view matches the queue.
        /// </summary>
        private void OnRemoveItems(object sender, SelectObjectArg e)
        {
            IBulkOperationJob bulkJob = m_printJob == null ? m_downloadJob : m_printJob as IBulkOperationJob;

            if (bulkJob == null || e.SelectedItems == null)
            {
                return;
            }

            if (e.SelectedItems != null)
            {
                bulkJob.DeleteFromQueue(e.SelectedItems);
                ((IBulkPrintForm)View).SetTargetList(bulkJob.GetBulkJobEntries());
            }
        }

        /// <summary>
        /// Adds the current workspace's objects to the download job and refreshes the list. It is
        /// refused with an error once a print has started, and it does nothing without a workspace
        /// id or a download job.
        /// </summary>
        private void OnNewPrint(object sender, EventArgs e)
        {
            if (m_printStart)
            {
                ILWinMessageBox.Show(View as Control, Resources.BPP_PrintFail, Resources.DW_ILDownloadWizard, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrEmpty(ConnectionParameters.WorkspaceId) || m_downloadJob == null) return;

            IWorkspace currentWorkspace = m_downloadJob.GetCorrespondingDWWorkspace(ConnectionParameters.WorkspaceId);

            if (currentWorkspace == null)
            {
                return;
            }

            bool downloadState = false;

            // Same queuing rule as in OnDoWork: only a non-null OpenWorkspace result leads to
            // queuing.
            if (OpenWorkspace(currentWorkspace, ref downloadState) != null)
            {
                DWQueueResourceType source = DWQueueResourceType.Workspace;
                DWQueueResourceType target = DWQueueResourceType.Binder;
                string batchId = ConnectionParameters.BatchId;
                m_downloadJob.AddObjectsToDWQueue(target, source, batchId, currentWorkspace);
                ((IBulkPrintForm)View).SetTargetList(m_downloadJob.GetBulkJobEntries());
            }
        }

        /// <summary>
        /// Returns true at the first entry whose workspace settings have IRMEnabledForDownload
        /// false; entries with null settings are skipped. For example, with entries A (plugin-free
        /// on, IRM enabled) and B (plugin-free off, IRM disabled), it returns true and leaves
        /// m_isPluginFreeIRMProtectionEnabled false.
        /// </summary>
        private bool IsAnyEntryForIRMDisabled()
        {
            bool isIRMDisabledDocQueued = false;
            IBulkJobEntry[] entries = m_downloadJob.GetBulkJobEntries();
            if (entries != null && entries.Length != 0)
            {
                foreach (IBulkJobEntry entry in entries)
                {
                    WorkspaceSettings setting = entry.Workspace.GetWorkspaceSettings();
                    if (setting != null)
                    {
                        m_isPluginFreeIRMProtectionEnabled = setting.IsPluginFreeIRMProtectionEnabled;
                        if (!setting.IRMEnabledForDownload)
                        {
                            isIRMDisabledDocQueued = true;
                            break;
                        }
                    }
                }
            }
            return isIRMDisabledDocQueued;
        }

        /// <summary>
        /// True as soon as any queued entry's workspace has ConvertIRMDocsToPDF set; false for an
        /// empty or null entry list.
        /// </summary>
        private bool IsAnyEntryForConvertToPDF()
        {
            bool isConvertToPDFEnabled = false;
            IBulkJobEntry[] entries = m_downloadJob.GetBulkJobEntries();
            if (entries != null && entries.Length != 0)
            {
                foreach (IBulkJobEntry entry in entries)
                {
                    if (entry.Workspace.ConvertIRMDocsToPDF)
                    {
                        isConvertToPDFEnabled = true;
                        break;
                    }
                }
            }
            return isConvertToPDFEnabled;
        }
        /// <summary>
        /// e.Status tells the view whether the print went ahead. For "print" and "BulkPrint"
        /// actions, the download job is checked, downloaded for printing and turned into a print
        /// job. For every action, the final step prints m_printJob if one exists.
        /// </summary>
        private void OnStartPrint(object sender, StatusEventArgs e)
        {


            if (ConnectionParameters.Action == "print" || ConnectionParameters.Action == "BulkPrint")
            {
                // IRM dialogs appear only when at least one queued document is IRM-protected.
                if (m_downloadJob.IsAnyDocumentIRMProtected())
                {
                    bool isIRMDisabledDocQueued = false;
                    // If any workspace disallows IRM downloads, the user must accept viewing the
                    // documents as PDF; Cancel sets Status false and stops the print.
                    if (IsAnyEntryForIRMDisabled())
                    {
                        isIRMDisabledDocQueued = true;
                        if (ILWinMessageBox.Show(Resources.DW_MultipleDocs_IRM_ViewAsPDF, Resources.DW_ILDownloadWizard, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            m_downloadJob.ViewIRMDocumentsAsPDF = true;
                            e.Status = true;
                        }
                        else
                        {
                            e.Status = false;
                            return;
                        }

                    }
                    // Reached only when no entry is IRM-disabled, plugin-free protection is off
                    // for the last examined entry, and the plugin is missing. The user can then
                    // either accept PDF conversion, when a workspace allows it, or only see the
                    // missing-plugin notice, which always stops the print.
                    if (!isIRMDisabledDocQueued && !m_isPluginFreeIRMProtectionEnabled && !m_downloadJob.IsIRMPluginInstalled())
                    {
                        if (IsAnyEntryForConvertToPDF())
                        {
                            NoPluginViewAsPDF noPluginForm = new NoPluginViewAsPDF(true);
                            if (noPluginForm.ShowDialog() == DialogResult.OK)
                            {
                                m_downloadJob.ViewIRMDocumentsAsPDF = true;
                                e.Status = true;
                            }
                            else
                            {
                                m_downloadJob.ViewIRMDocumentsAsPDF = false;
                                e.Status = false;
                                return;
                            }
                        }
                        else
                        {
                            NoPluginInstalled noPluginForm = new NoPluginInstalled();
                            noPluginForm.ShowDialog();
                            e.Status = false;
                            return;
                        }
                    }
                }

                // Set before the suspicious-file warning, so it stays true even if that warning is
                // declined below.
                this.m_printStart = true;

                bool proceedPrint = true;

                // Only entries still in Pending status are checked for suspicious file types.
                if (m_downloadJob.IsAnySuspiciousFileType(BulkOperationStatus.Pending))
                {
                    proceedPrint = ((IBulkPrintForm)View).ShowSuspiciousWarningMessage();
                }


                if (!proceedPrint)
                    return;
                // The download job is marked as a download for printing and given the dummy batch
                // id before its progress form starts.
                m_downloadJob.SetDownloadForPrint(true);
                m_downloadJob.SetDummyBatchId(ConnectionParameters.DummyBatchId);

                PrintProgressForm progressForm = new PrintProgressForm();

                ((PrintProgressFormPresenter)progressForm.Presenter).StartDownload(View, m_downloadJob);

                // The print job is built from the download job after the download step has been
                // started.
                ClientManager manager = AbstractController.m_instance as ClientManager;
                m_printJob = manager.GetUser.GetPrintJob(m_downloadJob);
            }

            // Without a print job, nothing is printed.
            if (m_printJob == null)
            {
                return;
            }

            // A second progress form runs the actual print of m_printJob.
            PrintProgressForm form = new PrintProgressForm();

            ((PrintProgressFormPresenter)form.Presenter).StartPrint(View, m_printJob);
            
        }

        /// <summary>
        /// Each selected item is handled on its own. Items that are not document entries are
        /// skipped. IRM-protected documents go through the same PDF and plugin prompts as
        /// OnStartPrint, but based on that entry's own workspace settings. The file is then taken
        /// from a cached path or downloaded, and opened.
        /// </summary>
        private void OnOpenDocument(object sender, SelectObjectArg e)
        {
            foreach (IBusinessObject bulkJobEntry in e.SelectedItems)
            {
                string FilePath = string.Empty;

                IBulkJobDocumentEntry entry = bulkJobEntry as IBulkJobDocumentEntry;
                bool proceedOpen = true;

                if (entry != null)
                {
                    if (entry.IsIRMProtectedDocument())
                    {
                        bool isIRMDisabledDocument = false;
                        WorkspaceSettings setting = entry.Parent.Workspace.GetWorkspaceSettings();
                        if (setting != null && !setting.IRMEnabledForDownload)
                        {
                            isIRMDisabledDocument = true;
                            if (ILWinMessageBox.Show(Resources.DW_No_IRM_ViewAsPDF, Resources.DW_ILDownloadWizard, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                            {
                                proceedOpen = true;
                                // The flag is set on the owning job (Parent.Parent), so it also
                                // applies to later documents of that job.
                                entry.Parent.Parent.ViewIRMDocumentsAsPDF = true;
                            }
                            else
                            {
                                proceedOpen = false;
                            }
                        }

                        // Null settings count as plugin-free protection being off.
                        if (!isIRMDisabledDocument && (setting == null || !setting.IsPluginFreeIRMProtectionEnabled) && !entry.Parent.Parent.IsIRMPluginInstalled())
                        {
                            // Without PDF conversion for this workspace, the missing-plugin notice
                            // is shown and this document is not opened.
                            if (!entry.Parent.Workspace.ConvertIRMDocsToPDF)
                            {
                                NoPluginInstalled noPluginForm = new NoPluginInstalled();
                                noPluginForm.ShowDialog();
                                proceedOpen = false;
                            }
                            else
                            {
                                NoPluginViewAsPDF noPluginForm = new NoPluginViewAsPDF();
                                if (noPluginForm.ShowDialog() == DialogResult.OK)
                                {
                                    entry.Parent.Parent.ViewIRMDocumentsAsPDF = true;
                                }
                                else
                                {
                                    entry.Parent.Parent.ViewIRMDocumentsAsPDF = false;
                                    proceedOpen = false;
                                }
                            }      
                        }
                    }

                    if (proceedOpen)
                    {
                        // The suspicious-file warning is shown only if the IRM step did not
                        // already cancel the open.
                        if (entry.IsSuspiciousFileType())
                        {
                            proceedOpen = ((IBulkPrintForm)View).ShowSuspiciousWarningMessage();
                        }
                    }

                    // The cached path is reused only when PDFProtection is empty or equals "none"
                    // after trimming, ignoring case; any other value forces a fresh download.
                    if (proceedOpen)
                    {            
                        // if local file path have been saved, use it to avoid downloading again 
                        if (!string.IsNullOrEmpty(entry.LocalFilePathForView)
                            && (string.IsNullOrEmpty(entry.Document.PDFProtection) || string.Compare(entry.Document.PDFProtection.Trim(), "none", StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            FilePath = entry.LocalFilePathForView;
                        }
                        else
                        {
                            IBulkOperationJob job = entry.Parent.Parent;
                            if (job != null)
                            {
                                // When the entry has no owning job, FilePath stays empty and is
                                // passed on as is.
                                FilePath = job.DownloadSingleDocument(entry);
                            }
                        }

                        OpenDocument(FilePath, entry);
                    }
                }
            }
        }

        #endregion
    }
}
