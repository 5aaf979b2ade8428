/*
 * Drives the download step of a wizard: Activate loads the shared download job's entries into the
 * view, and the start button either starts the job and a polling BackgroundWorker or cancels a
 * running job. The worker polls every half second and caches several values in fields: entry
 * statuses, the active entry and document, and which documents of the selected entry changed
 * status. It then reports progress code 0 for a general refresh or code 1 for document changes,
 * and the UI-thread handler pushes these to the view, asks about overwrites, and finishes the job
 * once its status is terminal. The selected entry's document snapshot and change list are shared
 * between the two threads under m_lockObj. LVIStatus pairs a list view item with a status.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Threading;
using System.ComponentModel;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    /// <summary>
    /// Presenter for the download tab; the view is cast to IDownloadTab for every call, so the view
    /// passed in must implement it.
    /// </summary>
    public class DownloadTabPresenter : BaseWizPresenter
    {
        /// <summary>
        /// Polling worker, created anew on each start; its DoWork loop runs until CancelAsync is
        /// called.
        /// </summary>
        private BackgroundWorker m_downloadThread;
        private IDownloadJob m_curJob = null;

        /// <summary>
        /// Set by the worker when any entry status differs from the last snapshot; read by the
        /// code-0 progress handler to decide whether to redraw the entry list.
        /// </summary>
        private bool m_redrawJobs;
        private IList<IBulkJobEntry> m_jobs;
        private object m_lockObj = new object();
        /// <summary>
        /// Status of each entry by index from the previous poll, compared by jobStatusChanges.
        /// </summary>
        private IList<BulkOperationStatus> m_lastJobStatus;
        private IBulkJobEntry m_activeJob;
        private IBulkJobDocumentEntry m_activeJobDoc;
        /// <summary>
        /// Documents of the selected entry whose status changed in the latest poll; filled by the
        /// worker and read by the code-1 handler, both under m_lockObj.
        /// </summary>
        private List<IBulkJobDocumentEntry> m_changedDocs = new List<IBulkJobDocumentEntry>();
        private IBulkJobEntry m_selJob = null;
        /// <summary>
        /// Keeps a second overwrite prompt from opening if the progress handler runs again while
        /// the first prompt is still showing.
        /// </summary>
        private bool m_showPromptOverwrite;
        /// <summary>
        /// Last seen status of each document of the selected entry, index-aligned with
        /// m_selJob.Documents.
        /// </summary>
        private BulkOperationStatus[] m_selDocStatus;

        /// <summary>
        /// Constructor
        /// </summary>
        public DownloadTabPresenter(IWizView view)
            : base(view)
        {
            ((IDownloadTab)this.View).StartDownload += new EventHandler<StatusEventArgs>(OnStartDownload);
            ((IDownloadTab)this.View).SkipItem += new EventHandler<SelectObjectArg>(OnSkipItem);
            ((IDownloadTab)this.View).OpenLog += new EventHandler<EventArgs>(OnOpenLog);
            ((IDownloadTab)this.View).SelectWorkspace += new EventHandler<SelectObjectArg>(OnSelectWorkspace);
            ((IDownloadTab)this.View).StartPrint += new EventHandler<EventArgs>(OnStartPrint);
            ((IDownloadTab)this.View).ViewDownload += new EventHandler<EventArgs>(OnViewDownload);
            ((IDownloadTab)this.View).RetryFailedDownloads += new EventHandler<EventArgs>(OnRetryFailedDownloads);
            // Only the courier variant of the view exposes a download location to update.
            if (this.View is ICourierDownloadTab)
            {
                ((ICourierDownloadTab)this.View).UpdateDownloadLocation += new EventHandler<EventArgs>(OnUpdateDownloadLocation);
            }
            m_lastJobStatus = new List<BulkOperationStatus>();
        }

        /// <summary>
        /// Private event handler for the UpdateDownloadLocation event raised by
        /// the view.
        /// </summary>
        /// <param name="sender">Raising object (usually a view)</param>
        /// <param name="e">Standard (empty) EventArgs</param>
        private void OnUpdateDownloadLocation(object sender, EventArgs e)
        {
            // Return if there is no job available
            if (null == m_curJob) { return; }

            // Retrieve file download options
            FileDownloadOptions opts = m_curJob.GetFileDownloadOptions();
            // Without options there is no path to update, so the edit is dropped.
            if (null == opts) { return; }

            // Update download path
            opts.DownloadPath = ((ICourierDownloadTab)this.View).DownloadLocation;
        }



        /// <summary>
        /// Next is allowed only once the job reaches one of the four terminal statuses checked in
        /// isJobComplete.
        /// </summary>
        public override bool CanGoNext
        {
            get { return isJobComplete(); }
        }

        public override bool CanGoBack
        {
            get
            {
                // No job loaded yet means there is nothing to go back from.
                if (m_curJob == null)
                {
                    return false;
                }
                // Back is allowed only before the job has started.
                return (m_curJob.Status == BulkOperationStatus.Pending);
             }
        }

        public override void Activate()
        {
            // Clearing the selection makes the next selection of any entry reload its documents.
            m_selJob = null;
            // Handlers such as OnStartDownload and OnOpenLog use m_curJob without a null check, so
            // they rely on this assignment.
            m_curJob = CommonWizData.GetInstance().CurDownloadJob;
            m_jobs = m_curJob.GetBulkJobEntries();
            ((IDownloadTab)this.View).SetJobs(m_jobs);
            ((IDownloadTab)this.View).SetTotalProgress(0);
            ((IDownloadTab)this.View).SetTimeRemaining((m_curJob.TimeRemaining));
        }

        private void OnStartDownload(object sender, StatusEventArgs e)
        {
            // The start button toggles: Pending starts the job, InProgress asks to cancel, and any
            // other status does nothing.
            if (m_curJob.Status == BulkOperationStatus.Pending)
            {
                bool proceed = true;
                // If the user declines the suspicious file warning, the method returns and the job
                // stays Pending.
                if (m_curJob.IsAnySuspiciousFileType(BulkOperationStatus.Pending))
                {
                    proceed = ((IDownloadTab)this.View).ShowSuspiciousWarningMessage();
                }
                if (!proceed)
                {
                    return;
                }
                ILCLogging.HandleLogging("Start File Download", LogMessageType.Debug, LogMessagePriority.MediumLow);
                m_curJob.SetDummyBatchId(ConnectionParameters.DummyBatchId);
                m_curJob.StartJob();
                ((IDownloadTab)this.View).ShowStatusPanel(BulkOperationStatus.InProgress);
                ((IDownloadTab)this.View).SetStartBtn(Properties.Resources.DOT_Stop);
                // Back is disabled while the download runs.
                CommonWizData.GetInstance().RaiseEnableBackEvent(sender, new StatusEventArgs(false));
                // DoWork polls the job on a pool thread; ProgressChanged is raised on the UI
                // thread, where the view is updated.
                m_downloadThread = new BackgroundWorker();
                m_downloadThread.WorkerReportsProgress = true;
                m_downloadThread.WorkerSupportsCancellation = true;
                m_downloadThread.DoWork += new DoWorkEventHandler(DownloadDoWork);
                m_downloadThread.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
                m_downloadThread.RunWorkerAsync();
            }
            else if (m_curJob.Status == BulkOperationStatus.InProgress)
            {
                if (ILWinMessageBox.Show(Properties.Resources.DOT_CancelDownload,
                    Properties.Resources.DW_ILDownloadWizard, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                ILCLogging.HandleLogging("Cancel File Download", LogMessageType.Debug, LogMessagePriority.MediumLow);
                m_curJob.CancelJob();
                // CancelAsync only sets CancellationPending; the polling loop exits after its
                // current sleep.
                m_downloadThread.CancelAsync();
                // Give the job a little time to complete itself (and potentially take care
                // of processing saving options)
                Thread.Sleep(2000);
                // The tab is finalized as Cancelled whatever status the job itself ends in.
                jobComplete(BulkOperationStatus.Cancelled);
            }
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The value is a message code, not a percentage: 0 requests a general refresh, 1 a
            // refresh of changed documents.
            int val = e.ProgressPercentage;

            switch (val)
            {
                case 0: 
                    ((IDownloadTab)this.View).SetTotalProgress(m_curJob.PercentageComplete);
                    ((IDownloadTab)this.View).SetTimeRemaining(m_curJob.TimeRemaining);
                    if (m_redrawJobs)
                    {
                        ((IDownloadTab)this.View).SetJobs(m_jobs);
                    }
                    if (m_activeJob != null)
                    {
                        ((IDownloadTab)this.View).SetActiveDownload(m_activeJob, m_activeJobDoc);
                    }
                    // The answer is stored in OverwriteActiveFile and IsUserResponseRequired is
                    // reset, so later polls do not prompt for the same document again.
                    if ((null != m_activeJobDoc) && m_activeJobDoc.IsUserResponseRequired && !m_showPromptOverwrite)
                    {
                        m_showPromptOverwrite = true;
                        bool b = ((IDownloadTab)this.View).PromptToOverwrite(m_activeJobDoc);
                        m_activeJobDoc.OverwriteActiveFile = b;
                        m_activeJobDoc.IsUserResponseRequired = false;
                        m_showPromptOverwrite = false;
                    }
                    break;
                case 1:
                    // Taken under the lock so the worker cannot clear m_changedDocs while the view
                    // reads it; applied only if the selection is still the active entry.
                    lock (m_lockObj)
                    {
                        if (m_selJob == m_activeJob)
                        {
                            ((IDownloadTab)this.View).UpdateDocListStatus(m_changedDocs);
                        }
                    }
                    break;
            }

            // Checked after every report, so the first report after the job turns terminal stops
            // the worker and finalizes the tab.
            if (isJobComplete())
            {
                ILCLogging.HandleLogging("File Download Complete", LogMessageType.Debug, LogMessagePriority.MediumLow);
                m_downloadThread.CancelAsync();
                jobComplete(m_curJob.Status);
            }
        }

        private void OnSelectWorkspace(object sender, SelectObjectArg e)
        {
            // Only a single selection is handled, and reselecting the current entry is ignored.
            if (e.SelectedItems != null && e.SelectedItems.Count == 1)
            {
                IBulkJobEntry job = e.SelectedItems[0] as IBulkJobEntry;
                if (job != null && job != m_selJob)
                {
                    lock (m_lockObj)
                    {
                        m_selJob = e.SelectedItems[0] as IBulkJobEntry;
                        IBulkJobDocumentEntry[] docs = m_selJob.Documents;
                        // The snapshot is rebuilt under the lock so the worker always compares
                        // against arrays belonging to the current selection.
                        m_selDocStatus = new BulkOperationStatus[docs.Length];
                        for (int i = 0; i < docs.Length; i++) { m_selDocStatus[i] = docs[i].Status; }
                        ((IDownloadTab)this.View).SetJobDocs(m_selJob);
                    }
                }
            }
        }

        private void OnStartPrint(object sender, EventArgs e)
        {
            BulkPrintForm.BulkPrintForm form = new BulkPrintForm.BulkPrintForm();
            ((BulkPrintForm.BulkPrintFormPresenter)form.Presenter).ShowForm(this.View as Control);
        }

        private void OnRetryFailedDownloads(object sender, EventArgs e)
        {
            RetryFailedDownload form = new RetryFailedDownload();
            ((RetryFailedDownloadPresenter)form.Presenter).ShowForm(this.View as Control);
            // After the retry dialog closes, entries are reloaded and the list and selected
            // documents are redrawn.
            List<IBulkJobEntry> jobs = new List<IBulkJobEntry>(this.m_curJob.GetBulkJobEntries());
            ((IDownloadTab)this.View).SetJobs(jobs);
            ((IDownloadTab)this.View).SetJobDocs(this.m_selJob);
        }

        private void OnViewDownload(object sender, EventArgs e)
        {
            IDownloadJob job = CommonWizData.GetInstance().CurDownloadJob;
            if (job == null)
                return;
            FileDownloadOptions opts = job.GetFileDownloadOptions();
            if (opts == null)
                return;
            try
            {
                // Opens Explorer at the download path; ArgumentException and
                // InvalidOperationException are logged as warnings, and other exceptions
                // propagate.
                System.Diagnostics.Process.Start("explorer.exe", opts.DownloadPath);
            }
            catch (ArgumentException exc)
            {
                ILCException.HandleException(exc, LogMessageType.Warning);
            }
            catch (InvalidOperationException exc)
            {
                ILCException.HandleException(exc, LogMessageType.Warning);
            }
        }

        private void DownloadDoWork(object sender, DoWorkEventArgs e)
        {
            int count = 0;
            while (!m_downloadThread.CancellationPending)
            {
                m_redrawJobs = false;
                // m_jobs is replaced on every poll, and jobComplete and docsToPrint later read the
                // last list fetched.
                m_jobs = m_curJob.GetBulkJobEntries();
                // Example: previous snapshot [InProgress, Pending] and current [Completed,
                // Pending] differ at index 0, so the snapshot becomes [Completed, Pending] and a
                // redraw is flagged.
                if (jobStatusChanges(m_jobs))
                {
                    m_lastJobStatus.Clear();
                    foreach(IBulkJobEntry job in m_jobs)
                    {
                        m_lastJobStatus.Add(job.Status);
                    }
                    m_redrawJobs = true;
                }

                m_activeJob = m_curJob.ActiveEntry;
                m_activeJobDoc = (m_activeJob != null) ? m_activeJob.ActiveDocumentEntry : null;
                // ReportProgress posts to the UI thread and returns without waiting for the
                // handler.
                m_downloadThread.ReportProgress(0);

                // The length check keeps the index-based comparison with m_selDocStatus within
                // bounds.
                if ((m_selJob != null) && (m_selJob == m_activeJob) && (m_selJob.Documents.Length == m_selDocStatus.Length))
                {
                    lock (m_lockObj)
                    {
                        bool forceRefresh = false;
                        m_changedDocs.Clear();
                        // The loop stops after the active document: with documents A, B (active),
                        // C, only A and B are compared in this poll.
                        for (int i = 0; i < m_selJob.Documents.Length && !forceRefresh; i++)
                        {
                            IBulkJobDocumentEntry doc = m_selJob.Documents[i];
                            forceRefresh = (doc == m_activeJobDoc);
                            if (doc.Status != m_selDocStatus[i])
                            {
                                m_selDocStatus[i] = doc.Status;
                                m_changedDocs.Add(doc);
                            }
                        }
                    }
                    // Code 1 is posted only when at least one document status changed.
                    if (m_changedDocs.Count > 0)
                    {
                        m_downloadThread.ReportProgress(1);
                    }
                }
                // Each poll sleeps 500 ms, so 120 polls are roughly one minute before a forced
                // collection.
                Thread.Sleep(500);
                count++;
                if (count >= 120)
                {
                    GC.Collect();
                    count = 0;
                }
            }
        }
        /// <summary>
        /// Returns true only for Cancelled, Completed, PartiallyCompleted or Failed; a null job
        /// counts as not complete.
        /// </summary>
        private bool isJobComplete()
        {
            if (m_curJob != null)
            {
                if ((m_curJob.Status == BulkOperationStatus.Cancelled) || (m_curJob.Status == BulkOperationStatus.Completed) || (m_curJob.Status == BulkOperationStatus.PartiallyCompleted) || (m_curJob.Status == BulkOperationStatus.Failed))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the count differs or any status at the same index differs; a null list
        /// counts as no change.
        /// </summary>
        private bool jobStatusChanges(IList<IBulkJobEntry> jobs)
        {
            if (null == jobs)
            {
                return false;
            }

            if (null == m_lastJobStatus || jobs.Count != m_lastJobStatus.Count)
            {
                return true;
            }

            for (int i = 0; i < jobs.Count; i++)
            {
                if (jobs[i].Status != m_lastJobStatus[i])
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Final UI state: shows the status panel, disables start, enables Next, raises
        /// RaiseEnableNextCancel with false, sets time remaining to -1, redraws lists, and enables
        /// printing only if docsToPrint finds a document.
        /// </summary>
        private void jobComplete(BulkOperationStatus status)
        {
            ((IDownloadTab)this.View).ShowStatusPanel(status);
            ((IDownloadTab)this.View).EnableStartBtn(false);
            CommonWizData.GetInstance().RaiseEnableNextEvent(this, new StatusEventArgs(true));
            CommonWizData.GetInstance().RaiseEnableNextCancel(this, new StatusEventArgs(false));
            ((IDownloadTab)this.View).SetTimeRemaining(-1);
            ((IDownloadTab)this.View).SetJobs(m_jobs);
            ((IDownloadTab)this.View).SetJobDocs(m_selJob);
            ((IDownloadTab)this.View).EnablePrintBtn(docsToPrint());
        }

        private void OnOpenLog(object sender, EventArgs e)
        {
            // The report string is passed to Process.Start as-is, and the two caught exception
            // types are ignored without logging.
            String log = m_curJob.GetBulkOperationReport();
            try
            {
                System.Diagnostics.Process.Start(log);
            }
            catch (ArgumentException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private void OnSkipItem(object sender, SelectObjectArg e)
        {
            if (m_curJob != null)
            {
                // Skipping is delegated to the job; without a job, the request is ignored.
                m_curJob.SkipCurrent();
            }
        }

        /// <summary>
        /// Returns true at the first completed document that has a local file path.
        /// </summary>
        private bool docsToPrint()
        {
            foreach (IBulkJobEntry job in m_jobs)
            {
                foreach (IBulkJobDocumentEntry doc in job.Documents)
                {
                    if (!String.IsNullOrEmpty(doc.LocalFilePath) && (doc.Status == BulkOperationStatus.Completed))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false when no job is loaded; otherwise the job answers.
        /// </summary>
        public bool IsAnyDownloadFailed()
        {
            bool anyDownloadFailed = false;
            if (m_curJob != null)
            {
                return m_curJob.IsAnyDownloadFailed();
            }
            return anyDownloadFailed;
        }
    }
    /// <summary>
    /// Pairs a ListViewItem with a BulkOperationStatus through read-write properties.
    /// </summary>
    public class LVIStatus
    {
        private ListViewItem m_lvi;
        private BulkOperationStatus m_jobStatus;
        public LVIStatus(ListViewItem lvi, BulkOperationStatus jobStatus)
        {
            m_lvi = lvi;
            m_jobStatus = jobStatus;
        }
        public ListViewItem LVI
        {
            get{return m_lvi;}
            set{m_lvi = value;}
        }
        public BulkOperationStatus Status
        {
            get{return m_jobStatus;}
            set{m_jobStatus = value;}
        }
    }
}
