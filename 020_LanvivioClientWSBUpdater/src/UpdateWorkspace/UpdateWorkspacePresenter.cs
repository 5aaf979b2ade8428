/*
 * Keeps the view's workspace list in step with the current user's sync jobs by polling from a
 * BackgroundWorker started in the constructor. Every 500 ms the worker fetches the job list and
 * compares it with a snapshot of id, progress and status. On a difference it reports the array
 * through ReportProgress so the UI thread updates the view. Errors travel the same way, and the
 * worker then blocks on m_CommExcEvent until they have been handled. Close stops the loop, waits
 * briefly for it, then removes finished jobs from the user's list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.Utilities.Exceptions;
using ILResources = Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBUpdater.UpdateWorkspace
{
    public class UpdateWorkspacePresenter : BasePresenter
    {
        /// <summary>
        /// Codes sent through ProgressPercentage, so they tell the UI handler what kind of update
        /// arrived rather than a percentage.
        /// </summary>
        enum eBkgrnThreadUpdate 
        {
            JobChange = 0,
            WSBException,
            SaveLogException
        };

        public event EventHandler<JobSelectArgs> WorkspaceJobSelected;

        #region Private and Local Member Variables

        /// <summary>
        /// One job as it was last reported, used by jobsChanged to detect differences.
        /// </summary>
        struct JobStat
        {
            public long jobID;
            public int progress;
            public SyncJobStatus status;
        }

        /// <summary>
        /// Written only by the worker thread; it is rebuilt after each reported change and skips
        /// null jobs.
        /// </summary>
        private List<JobStat> m_lastJobStatus = new List<JobStat>();
        private readonly BackgroundWorker m_jobThread;
        /// <summary>
        /// Set when the polling loop exits so Close can wait for it.
        /// </summary>
        private readonly ManualResetEvent m_doneEvent = new ManualResetEvent(false);
        /// <summary>
        /// Auto-reset, so each Set releases one wait. The UI handler sets it after dealing with an
        /// error, and Close sets it so a worker blocked on an error can see cancellation.
        /// </summary>
        private readonly AutoResetEvent m_CommExcEvent = new AutoResetEvent(false);
        private readonly IUpdateWorkspaceView m_view;
        /// <summary>
        /// Id of a job that jobsChanged found to be new; the UI handler selects it and resets this
        /// to 0, which means none.
        /// </summary>
        private long m_newJobId = 0;
        /// <summary>
        /// While true the worker skips fetching but keeps sleeping, so polling pauses while the
        /// window is minimized.
        /// </summary>
        private bool m_parentMinimized = false;

        #endregion

        #region Constructors

        public UpdateWorkspacePresenter(IUpdateWorkspaceView view)
            : base(view)
        {
            m_view = view;
            m_view.SyncJobSelected += new EventHandler<JobSelectArgs>(m_view_SyncJobSelected);
            m_view.MoveQueuedJob += new EventHandler<MoveQueueJobArgs>(OnMoveQueuedJob);

            m_jobThread = new BackgroundWorker();
            m_jobThread.WorkerReportsProgress = true;
            m_jobThread.WorkerSupportsCancellation = true;
            m_jobThread.DoWork += m_jobThread_DoWork;
            m_jobThread.ProgressChanged += m_jobThread_ProgressChanged;
            m_jobThread.RunWorkerCompleted += m_jobThread_RunWorkerCompleted;

            m_jobThread.RunWorkerAsync();
        }

        #endregion

        #region  Public Methods and Operations

        public void Close()
        {
            m_jobThread.CancelAsync();
            m_CommExcEvent.Set();
            // Waits at most 2 seconds; if the worker is still running, the cleanup below proceeds
            // anyway.
            m_doneEvent.WaitOne(2000);
            if (CurrentUser != null)
            {
                try
                {
                    // Raised true before the cleanup and false in the finally block, so the flag
                    // is cleared even if fetching or removing a job throws.
                    CommonData.Instance().RaiseIgnorePlatformException(this, new StatusEventArgs(true));
                    ISyncJob[] jobs = CurrentUser.getSyncJobProxyList();
                    if (jobs != null)
                    {
                        foreach (ISyncJob job in jobs)
                        {
                            if (job != null)
                            {
                                // Only jobs in a final state are removed: completed, cancelled,
                                // partially completed or failed; jobs in any other status stay.
                                if (((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Completed) || ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Cancelled) || 
                                        ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.PartiallyCompleted) || ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Failed))
                                {
                                    job.remove();
                                }
                            }
                        }
                    }
                }
                finally
                {
                    CommonData.Instance().RaiseIgnorePlatformException(this, new StatusEventArgs(false));
                }
            }
        }

        public bool ParentMinimized
        {
            set { m_parentMinimized = value; }
        }
        #endregion

        #region Local Methods and Operations

        private void m_view_SyncJobSelected(object sender, JobSelectArgs e)
        {
            if (WorkspaceJobSelected != null)
            {
                WorkspaceJobSelected(sender, e);
            }
        }
        private void OnMoveQueuedJob(object sender, MoveQueueJobArgs e)
        {
            if (CurrentUser != null)
            {
                e.Job.ChangeSyncJobOrder(e.NewPos);     
            }
        }

        private static void m_jobThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void m_jobThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The enum code arrives in ProgressPercentage and the payload in UserState.
            // ProgressChanged is raised through the synchronization context captured by
            // RunWorkerAsync, so the view can be touched here when the presenter was built on the
            // UI thread.
            eBkgrnThreadUpdate val = (eBkgrnThreadUpdate)e.ProgressPercentage;
            switch (val)
            {
                case eBkgrnThreadUpdate.JobChange: 
                    {            
                        m_view.UpdateJobs(e.UserState as ISyncJob[]);
                        // Selection follows UpdateJobs so the new job is already in the view.
                        // Example: snapshot ids 1,2 and fetched 1,2,3 set m_newJobId to 3, which
                        // is selected here once.
                        if (m_newJobId > 0)     
                        {
                            m_view.SelectNewWorkspace(m_newJobId);
                            m_newJobId = 0;
                        }
                    }
                    break;
                case eBkgrnThreadUpdate.WSBException:
                    {
                        Exception ilceWSB = e.UserState as Exception;
                        if (ilceWSB != null)
                        {
                            ILMessageBox.Show(m_view as Control, ilceWSB.Message, ILResources.ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Releases the worker waiting in its catch block; it then fetches again at
                        // once, because the sleep was skipped.
                        m_CommExcEvent.Set();
                    }
                    break;
                   
                case eBkgrnThreadUpdate.SaveLogException:
                    {
                        SaveRetrievePersistedDataException ilce = e.UserState as SaveRetrievePersistedDataException;
                        if (ilce != null)
                        {
                            BaseUI.SetPathView.SetPathPresenter.ResetLogPath(ilce.ErrorCode);
                        }
                        m_CommExcEvent.Set();
                    }
                    break;                    
            }
        }

        /// <summary>
        /// Loops until CancelAsync is called. An exception inside the try skips the 500 ms sleep,
        /// so the next fetch follows immediately.
        /// </summary>
        private void m_jobThread_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!m_jobThread.CancellationPending)
            {
                try
                {
                    if (CurrentUser != null)
                    {
                        if (!m_parentMinimized)
                        {
                            ISyncJob[] jobAry = CurrentUser.getSyncJobProxyList();
                            if (jobsChanged(jobAry) && !m_jobThread.CancellationPending)
                            {
                                m_jobThread.ReportProgress((int)eBkgrnThreadUpdate.JobChange, jobAry);
                                // The snapshot is rebuilt from the same array that was just
                                // reported, so the next comparison is against what the view shows.
                                m_lastJobStatus.Clear();
                                if (jobAry != null)
                                {
                                    foreach (ISyncJob job in jobAry)
                                    {
                                        if (job != null)
                                        {
                                            JobStat st = new JobStat();
                                            st.jobID = job.Id.Index;
                                            st.progress = job.Progress;
                                            st.status = (SyncJobStatus)job.DisplayStatus;
                                            m_lastJobStatus.Add(st);
                                        }
                                    }
                                }
                            }
                        }                        
                    }
                    Thread.Sleep(500);
                }
                catch (ThreadAbortException taex)
                {
                    ILCException.HandleException(taex);
                    break;
                }
                catch (WSBCommunicationException ex)
                {
                    ILCException.HandleException(ex);
                    m_jobThread.ReportProgress((int)eBkgrnThreadUpdate.WSBException, ex);
                    // Blocks until the UI handler or Close sets the event, so only one error
                    // message is shown at a time.
                    m_CommExcEvent.WaitOne();
                }
                catch (SaveRetrievePersistedDataException spru)
                {
                    ILCException.HandleException(spru);                    
                    m_jobThread.ReportProgress((int)eBkgrnThreadUpdate.SaveLogException, spru);
                    m_CommExcEvent.WaitOne();
                }
                catch(UserCancelledException ucex)
                {
                    ILCException.HandleException(ucex);
                }
            }

            // Reached on cancellation or after a ThreadAbortException; Close waits on this.
            m_doneEvent.Set();
        }

        /// <summary>
        /// Returns true when the fetched list differs from the snapshot, and as a side effect may
        /// record a new job id in m_newJobId.
        /// </summary>
        private bool jobsChanged(ISyncJob[] jobs)
        {
            // Nothing before and nothing now counts as no change. An empty but non-null array with
            // an empty snapshot falls through to the next check and counts as a change.
            if (m_lastJobStatus.Count == 0 && jobs == null)
            {
                return false;
            }

            if (m_lastJobStatus.Count == 0 || jobs == null)
            {
                return true;
            }

            // A different count is always a change. Only when the list grew is the first job whose
            // id is missing from the snapshot recorded as new, so a removal never selects
            // anything.
            if (m_lastJobStatus.Count != jobs.Length)
            {
                if (jobs.Length > m_lastJobStatus.Count)
                {
                    foreach (var job in jobs)
                    {
                        if (job != null)
                        {
                            bool foundIt = false;
                            foreach (var lastJobStatus in m_lastJobStatus)
                            {
                                if (lastJobStatus.jobID == job.Id.Index)
                                {
                                    foundIt = true;
                                    break;
                                }
                            }
                            if (!foundIt)
                            {
                                m_newJobId = job.Id.Index;
                                break;
                            }
                        }
                    }
                }
                return true;
            }

            // With the same count, positions are compared one by one, so a reordered queue counts
            // as a change even when no job's status or progress moved.
            for (int i = 0; i < jobs.Length; ++i)
            {
                var js = m_lastJobStatus[i];
                ISyncJob job = jobs[i];
                if (js.status != (SyncJobStatus)job.DisplayStatus|| js.progress != job.Progress || js.jobID != job.Id.Index)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
    }
}
