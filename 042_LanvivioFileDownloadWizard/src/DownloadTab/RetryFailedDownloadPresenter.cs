/*
 * Drives the retry dialog: loads the current download job's failed documents into the view, starts
 * the job's retry, and tracks it with a BackgroundWorker that polls the job every half second. The
 * polling results are delivered on the UI thread through ProgressChanged, which updates progress,
 * asks about overwrites and detects completion by comparing the failed-document count with the
 * job's completed-retry counter. The presenter answers view events by setting
 * StatusEventArgs.Status, which tells the form whether to close. ShowForm must be used to show the
 * dialog, since it records the download tab that receives the final status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    public class RetryFailedDownloadPresenter : BaseWizPresenter
    {
        private object m_lockObj = new object();
        /// <summary>
        /// Taken from the shared CommonWizData instance when the presenter is constructed; handlers
        /// return early when it is null.
        /// </summary>
        private IDownloadJob m_curJob;
        private IList<IBulkJobEntry> m_jobs;
        private BackgroundWorker m_downloadThread;
        /// <summary>
        /// Written by the worker thread on each poll and read by OnProgressChanged on the UI
        /// thread.
        /// </summary>
        private IBulkJobDocumentEntry m_activeJobDoc;
        /// <summary>
        /// Set while an overwrite prompt is open, so progress callbacks handled during that modal
        /// box do not open a second prompt.
        /// </summary>
        private bool m_showPromptOverwrite;
        private bool m_jobStarted;
        private IDownloadTab m_DownloadView;

        public RetryFailedDownloadPresenter(IWizView view)
            : base(view)
        {
            AbstractController ctrl = AbstractController.m_instance;
            m_curJob = CommonWizData.GetInstance().CurDownloadJob;
            ((IRetryFailedDownload)base.View).RetryDownload += new EventHandler<StatusEventArgs>(OnRetryDownload);
            ((IRetryFailedDownload)base.View).CancelDownloadRetry += new EventHandler<StatusEventArgs>(OnCancelDownloadRetry);
            ((IRetryFailedDownload)base.View).InitForm += new EventHandler<EventArgs>(OnInitForm);
            ((IRetryFailedDownload)base.View).RemoveItems += new EventHandler<SelectObjectArg>(OnRemoveItems);
        }

        private void OnInitForm(object sender, EventArgs e)
        {
            if (m_curJob == null)
            {
                ILWinMessageBox.Show("Download job not found.");
                return;
            }

            m_jobStarted = false;
            // Failed documents are set up on the job before the list is requested, so
            // SetTargetList receives the current failed set.
            m_curJob.SetupFailedDownloadDocs();
            ((IRetryFailedDownload)View).SetTargetList(m_curJob.GetBulkJobEntries(), m_curJob.FailedDownloadedDocs);
        }
            
        private void OnRetryDownload(object sender, StatusEventArgs e)
        {
            // Nothing starts without a job or once every failed document is retried; Status then
            // stays true and the view closes.
            if (m_curJob == null || IsJobComplete())
                return;

            m_jobStarted = true;
            ((IRetryFailedDownload)View).SetButtonsOnJobStart();

            m_curJob.RetryFailedDownloads();

            #region SETUP THREAD
            m_downloadThread = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            m_downloadThread.DoWork += DownloadDoWork;
            m_downloadThread.ProgressChanged += OnProgressChanged;

            // The worker only polls; the retry itself was started on the job above.
            m_downloadThread.RunWorkerAsync();
            #endregion

            // False keeps the dialog open while the retry runs.
            e.Status = false;
        }

        private void OnCancelDownloadRetry(object sender, StatusEventArgs e)
        {
            // Defaults to allowing the close, which covers a retry not yet started and one already
            // complete.
            e.Status = true;

            if (IsJobComplete())
            {
                return;
            }

            if (IsJobStarted())
            {
                if (((IRetryFailedDownload)View).ShowCancelDownload())
                {
                    if (m_curJob != null)
                    {
                        m_curJob.CancelDownloadRetry();
                        m_curJob.ResetBulkOperationStatus();
                    }

                    if (m_downloadThread != null)
                        m_downloadThread.CancelAsync();

                    Thread.CurrentThread.Join(2000);
                }
                else
                {
                    // The user chose to keep the retry running, so the dialog must stay open.
                    e.Status = false;
                }
            }
        }

        private void OnRemoveItems(object sender, SelectObjectArg e)
        {
            if (m_curJob == null || e.SelectedItems == null)
                return;

            if (e.SelectedItems != null)
            {
                IBulkJobDocumentEntry[] deleteBulkDocs = new IBulkJobDocumentEntry[e.SelectedItems.Count];

                int i = 0;

                foreach (IBusinessObject item in e.SelectedItems)
                {
                    // Each selected object is cast to a document entry; the array keeps the
                    // selection order.
                    deleteBulkDocs[i] = item as IBulkJobDocumentEntry;
                    i++;
                }

                // After removal the whole list is rebuilt from the job, which also resets the
                // buttons.
                m_curJob.RemoveFromFailedDownloadDocs(deleteBulkDocs);
                ((IRetryFailedDownload)View).SetTargetList(m_curJob.GetBulkJobEntries(), m_curJob.FailedDownloadedDocs);
            }
        }

        //view needs the receive the parent object
        public void ShowForm(Control parent)
        {
            // m_DownloadView is assigned only here and JobComplete uses it to show the job status;
            // ShowDialog blocks until the dialog closes.
            m_DownloadView = parent as IDownloadTab;
            ((Form)View).ShowDialog(parent);
        }

        #region BACKGROUND THREAD EVENTS
        private void DownloadDoWork(object sender, DoWorkEventArgs e)
        {
            int nCount = 0;

            // Loops until CancelAsync is called, either by the user's cancel or by
            // OnProgressChanged on completion.
            while (!m_downloadThread.CancellationPending)
            {
                m_activeJobDoc = m_curJob.ActiveRetryDocEntry;
                // Progress 0 drives the UI update and the completion check; 1 is sent in addition
                // when a document is active and only repeats the completion check.
                m_downloadThread.ReportProgress(0);
              
                if(m_activeJobDoc != null)
                    m_downloadThread.ReportProgress(1);

                Thread.Sleep(500);
                nCount++;

                // At 500 ms per loop, 120 loops give one minute between forced collections.
                if (nCount >= 120) //Recollect memory every one minute
                {
                    GC.Collect();
                    nCount = 0;
                }
            }
        }
        #endregion

        public bool IsJobComplete()
        {
            // Complete means a non-empty failed list whose length equals the completed count: 5
            // failed and 5 completed gives true, while an empty list gives false even though both
            // counts are 0.
            if (m_curJob != null && m_curJob.FailedDownloadedDocs != null &&
                m_curJob.FailedDownloadedDocs.Length > 0 &&
                m_curJob.FailedDownloadedDocs.Length == m_curJob.TotalRetryDocsCompleted)
                return true;

            return false;
        }

        public bool IsJobStarted()
        {
            return m_jobStarted;
        }

        private void JobComplete()
        {
            ((IRetryFailedDownload)View).SetButtonsOnJobComplete();
            // Resets the job's bulk status before passing its Status to the download tab.
            m_curJob.ResetBulkOperationStatus();
            m_DownloadView.ShowStatusPanel(m_curJob.Status);
        }

        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case 0:
                    if (m_activeJobDoc != null)
                    {
                        ((IRetryFailedDownload)View).SetRetryProgress(m_activeJobDoc, m_curJob.FailedDownloadedDocs.Length, m_curJob.TotalRetryDocsCompleted);

                        // Only an entry flagged as needing a user response is prompted; the answer
                        // is written back and the flag cleared so the next poll does not ask
                        // again.
                        if (m_activeJobDoc.IsUserResponseRequired && !m_showPromptOverwrite)
                        {
                            m_showPromptOverwrite = true;
                            bool answer = ((IRetryFailedDownload)View).PromptToOverwrite(m_activeJobDoc);
                            m_activeJobDoc.OverwriteActiveFile = answer;
                            m_activeJobDoc.IsUserResponseRequired = false;
                            m_showPromptOverwrite = false;
                        }
                    }
                    break;

                case 1:

                    break;
            }

            // Checked on every report, so completion is noticed within one poll interval; the
            // worker is stopped before the view switches to its finished state.
            if (IsJobComplete())
            {
                m_downloadThread.CancelAsync();
                Thread.CurrentThread.Join(2000);
                JobComplete();
            }
        }
    }
}
