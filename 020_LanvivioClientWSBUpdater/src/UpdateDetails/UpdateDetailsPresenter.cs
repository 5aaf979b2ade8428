/*
 * Presenter that keeps an update-details view in step with the selected sync job. The constructor
 * starts a BackgroundWorker whose loop polls the job's command list and hands each snapshot
 * through ReportProgress to m_cmdThread_ProgressChanged. That handler refreshes the command list
 * and picks the summary from the job's display status: staged counts, progress while updating, or
 * final tallies, with analytics sent once a job ends. OnWorkspaceSelected sets m_curSyncJob and
 * signals m_cmdWait to wake the loop, and Close cancels the loop and waits briefly on m_doneEvent.
 * m_curSyncJob and m_parentMinimized are written by the public members and read by the worker
 * without a lock.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting;
using System.Globalization;

namespace Lanvivio.Client.WSBUpdater.UpdateDetails
{
    /// <summary>
    /// Tallies of a command list by command type and item type, plus file totals, built by
    /// getStagedSumStats and shown for jobs not yet run. Being a struct, each call returns its own
    /// copy.
    /// </summary>
    public struct StagedSumStats
    {
        private int addFolders;
        private int addPubs;
        private int addDocs;
        private int addGroups;
        private int addUsers;
        private int addWorkspaces;
        private int updFolders;
        private int updPubs;
        private int updDocs;
        private int updGroups;
        private int updUsers;
        private int updWorkspaces;
        private int delFolders;
        private int delPubs;
        private int delDocs;
        private int delGroups;
        private int delUsers;
        private int moveFolders;
        private int movePubs;
        private int moveDocs;
        /// <summary>
        /// Only Add and Update commands on documents and renditions feed these three; deletes and
        /// moves leave them unchanged.
        /// </summary>
        private int totalFiles;
        /// <summary>
        /// Summed UploadFileSize values, which SendTrackAnalyticsData treats as bytes when it
        /// divides by 1024 and 1048576.
        /// </summary>
        private long totalFileSize;
        private long largestFile;

        public int AddFolders
        {
            get { return addFolders; }
            set { addFolders = value; }
        }
        public int AddPubs
        {
            get { return addPubs; }
            set { addPubs = value; }
        }
        public int AddDocs
        {
            get { return addDocs; }
            set { addDocs = value; }
        }
        public int AddGroups
        {
            get { return addGroups; }
            set { addGroups = value; }
        }
        public int AddUsers
        {
            get { return addUsers; }
            set { addUsers = value; }
        }
        public int UpdFolders
        {
            get { return updFolders; }
            set { updFolders = value; }
        }
        public int UpdPubs
        {
            get { return updPubs; }
            set { updPubs = value; }
        }
        public int UpdDocs
        {
            get { return updDocs; }
            set { updDocs = value; }
        }
        public int UpdGroups
        {
            get { return updGroups; }
            set { updGroups = value; }
        }
        public int UpdUsers
        {
            get { return updUsers; }
            set { updUsers = value; }
        }
        public int UpdWorkspaces
        {
            get { return updWorkspaces; }
            set { updWorkspaces = value; }
        }
        public int AddWorkspaces
        {
            get { return addWorkspaces; }
            set { addWorkspaces = value; }
        }
        public int DelFolders
        {
            get { return delFolders; }
            set { delFolders = value; }
        }
        public int DelPubs
        {
            get { return delPubs; }
            set { delPubs = value; }
        }
        public int DelDocs
        {
            get { return delDocs; }
            set { delDocs = value; }
        }
        public int DelGroups
        {
            get { return delGroups; }
            set { delGroups = value; }
        }
        public int DelUsers
        {
            get { return delUsers; }
            set { delUsers = value; }
        }
        public int MoveFolders
        {
            get { return moveFolders; }
            set { moveFolders = value; }
        }
        public int MovePubs
        {
            get { return movePubs; }
            set { movePubs = value; }
        }
        public int MoveDocs
        {
            get { return moveDocs; }
            set { moveDocs = value; }
        }
        public int TotalFiles
        {
            get { return totalFiles; }
            set { totalFiles = value; }
        }
        public long TotalFileSize
        {
            get { return totalFileSize; }
            set { totalFileSize = value; }
        }
        public long LargestFile
        {
            get { return largestFile; }
            set { largestFile = value; }
        }
    }

    /// <summary>
    /// Final per-status counts from getCompletedSummaryInfo. TotalItems is the raw array length, so
    /// the other counts need not add up to it.
    /// </summary>
    public struct CompleteSumStats
    {
        private int totalItems;
        private int completeItems;
        private int errorItems;
        private int pendingItems;
        private bool frozenItems;

        public int TotalItems
        {
            get { return totalItems; }
            set { totalItems = value; }
        }
        public bool FrozenItems
        {
            get { return frozenItems; }
            set { frozenItems = value; }
        }
        public int PendingItems
        {
            get { return pendingItems; }
            set { pendingItems = value; }
        }
        public int ErrorItems
        {
            get { return errorItems; }
            set { errorItems = value; }
        }
        public int CompleteItems
        {
            get { return completeItems; }
            set { completeItems = value; }
        }
    }

    public class UpdateDetailsPresenter : BasePresenter
    {
        readonly IUpdateDetailsView m_view;
        /// <summary>
        /// Job whose commands are polled and shown; null means nothing is selected and the worker
        /// stays parked.
        /// </summary>
        ISyncJob m_curSyncJob;
        /// <summary>
        /// Runs the polling loop for the presenter's lifetime; ProgressChanged carries each command
        /// snapshot back to the view.
        /// </summary>
        readonly BackgroundWorker m_cmdThread;
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne and then closes again. Selection and Close
        /// are the only callers of Set.
        /// </summary>
        readonly AutoResetEvent m_cmdWait = new AutoResetEvent(false);
        /// <summary>
        /// Manual-reset and set once, when the polling loop has exited; Close waits on it.
        /// </summary>
        readonly ManualResetEvent m_doneEvent = new ManualResetEvent(false);
        /// <summary>
        /// While true, the loop skips fetching and parks on m_cmdWait.
        /// </summary>
        bool m_parentMinimized;
    	/// <summary>
    	/// Serialises the check-and-set of the job's analytics-sent flag so the data goes out once.
    	/// </summary>
    	private object trackAnalyticsDataLock = new object();
        #region Constructors

        /// <summary>
        /// The worker starts at once, but with no job selected it only blocks on m_cmdWait until
        /// the first selection.
        /// </summary>
        public UpdateDetailsPresenter(IUpdateDetailsView view) : base(view)
        {
            m_view = view;
            m_cmdThread = new BackgroundWorker
            {
                WorkerReportsProgress = true,
                WorkerSupportsCancellation = true
            };
            m_cmdThread.DoWork += m_cmdThread_DoWork;
            m_cmdThread.ProgressChanged += m_cmdThread_ProgressChanged;
            m_cmdThread.RunWorkerCompleted += m_cmdThread_RunWorkerCompleted;
            m_cmdThread.RunWorkerAsync();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// A null selection clears the view and returns without waking the worker. A real job wakes
        /// it so a fresh snapshot arrives, then sets the status header and the options tab.
        /// </summary>
        public void OnWorkspaceSelected(object sender, JobSelectArgs args)
        {
            m_curSyncJob = args.SelectedJob;
            if (m_curSyncJob == null)
            {
                m_view.UpdateCommandList( null );
                m_view.ClearSummary();
                return;
            }
            // Wakes the worker whether it is parked at the idle wait or at the non-updating wait,
            // so the new job gets a snapshot at once.
            m_cmdWait.Set();
            m_view.SetSummaryStatus((SyncJobStatus)m_curSyncJob.DisplayStatus);
            //Code to hide or enable the options tab
            if(m_curSyncJob.ClientType != ClientType.DirectToS3 &&  m_curSyncJob.HasAnyDocumentCommand)
                EnableOptionsTab(m_curSyncJob.IsPDFConversionAvailable,m_curSyncJob.SendAlertEnabled,m_curSyncJob.ArcEnabled);
            else
                EnableOptionsTab(false,0,m_curSyncJob.ArcEnabled);

            // The permission presenter, when present, gets the same selection so both panes follow
            // one job.
            if (m_view.PersmissionPresenter != null)
            {
                m_view.PersmissionPresenter.OnWorkspaceSelected(sender, args);
            }
        }
        /// <summary>
        /// Linear search of the current user's workspace list. Returns the first entry whose
        /// WorkSpaceID matches and skips null entries. Returns null when there is no user, no list,
        /// an empty list or no match.
        /// </summary>
        protected IWorkspace GetWorkspaceById(string workspaceID)
        {
            if (CurrentUser == null)
            {
                return null;
            }

            IWorkspace[] spaces = CurrentUser.getWorkspaceList();

            if (spaces != null && spaces.Length >= 1)
            {
                foreach (IWorkspace space in spaces)
                {
                    if (space != null && space.WorkSpaceID == workspaceID)
                    {
                        return space;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Method to Show or Hide the Option Tab based on the Workspace selected
        /// </summary>
        /// <param name="showConversionOptions">Whether Option are shown or Not</param>
        /// <param name="SendAlertEnabled">Whether Send Alert is shown or Not</param>
        /// <param name="enableCustomAlertControls">Whether the custom alert controls are enabled</param>

        public void EnableOptionsTab(bool showConversionOptions,int SendAlertEnabled, bool enableCustomAlertControls)
        {
            // Straight pass-through. In OnWorkspaceSelected a DirectToS3 job, or one with no
            // document command, gets false and 0 here, while the custom alert controls follow
            // ArcEnabled in both cases.
            m_view.EnableOptionsTab(showConversionOptions,SendAlertEnabled, enableCustomAlertControls);
        }
        /// <summary>
        /// CancelAsync only raises CancellationPending. The Set then frees a parked loop so it can
        /// see the flag, and the wait gives up after 2000 ms whether or not the loop has finished.
        /// </summary>
        public void Close()
        {
            m_cmdThread.CancelAsync();
            m_cmdWait.Set();
            m_doneEvent.WaitOne(2000);
        }

        /// <summary>
        /// Write-only. Setting it back to false does not signal m_cmdWait, so a parked loop resumes
        /// only on the next selection or Close.
        /// </summary>
        public bool ParentMinimized
        {
            set { m_parentMinimized = value; }
        }

        #endregion

        #region Private Methods

        private void m_cmdThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Runs with the snapshot the worker reported; the as-cast yields null if UserState is not
        /// an array. The list is updated before the job check, so a cleared job still gets its last
        /// list. The summary follows the job's status now, not at snapshot time, and any status not
        /// listed in the switch leaves the summary as it was.
        /// </summary>
        private void m_cmdThread_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var cmmds = e.UserState as ISyncCommand[];
            m_view.UpdateCommandList(cmmds);

            // The selection may have been cleared to null after the worker reported this snapshot.
            if (m_curSyncJob == null) return;

            switch (m_curSyncJob.DisplayStatus)
            {
                case SyncJobStatus.NotStarted:
                case SyncJobStatus.Staged:
                    {
                        m_view.SetStagedSummaryInfo(getStagedSumStats(cmmds));
                        break;
                    }
                case SyncJobStatus.PendingRetry:
                case SyncJobStatus.Updating:
                    {
                        int com;
                        ISyncCommand cmdInUse = getUpdatingSummaryInfo(cmmds, out com);
                        // The total is the array length, null slots included, so it pairs with the
                        // done count from getUpdatingSummaryInfo.
                        m_view.SetUpdatingSummaryInfo(cmdInUse, com, (cmmds != null) ? cmmds.Length : 0);
                        break;
                    }
                case SyncJobStatus.Cancelled:
                case SyncJobStatus.Completed:
                case SyncJobStatus.Conflicted:
                case SyncJobStatus.Failed:
                    {
                        m_view.SetCompletedSummaryInfo(getCompletedSummaryInfo(cmmds, m_curSyncJob), m_curSyncJob);
                    // The sent flag lives on the job, so re-selecting a finished job redraws its
                    // summary without sending analytics again.
                    lock (trackAnalyticsDataLock)
                    {
                        if (!m_curSyncJob.GetIsSentAnalyticsData())
                        {
                            SendTrackAnalyticsData(cmmds);
                            m_curSyncJob.SetIsSentAnalyticsData(true);
                        }
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Builds one analytics record from the final command list and the job's timing and PDF
        /// options. Each getStagedSumStats call walks the whole list again and gives the same
        /// result. Sizes below 1048576 go out in KB and the rest in MB, both by integer division.
        /// For example, 524288 gives 512 in KB, 1048575 gives 1023 in KB, and 1500000 gives 1 in
        /// MB.
        /// </summary>
        private void SendTrackAnalyticsData(ISyncCommand[] commands)
        {
            string sizeOfContent = getStagedSumStats(commands).TotalFileSize < 1048576
               ? string.Format(CultureInfo.CurrentCulture, Properties.Resources.UDV_KBSize, (getStagedSumStats(commands).TotalFileSize / 1024).ToString())
               : string.Format(CultureInfo.CurrentCulture, Properties.Resources.UDV_MBSize, (getStagedSumStats(commands).TotalFileSize / 1048576).ToString());
            string sizeOfLargestFile = getStagedSumStats(commands).LargestFile < 1048576
                ? string.Format(CultureInfo.CurrentCulture, Properties.Resources.UDV_KBSize, (getStagedSumStats(commands).LargestFile / 1024).ToString())
                : string.Format(CultureInfo.CurrentCulture, Properties.Resources.UDV_MBSize, (getStagedSumStats(commands).LargestFile / 1048576).ToString());

            // Elapsed run time is EndDateTime minus StartDateTime, passed as a TimeSpan to
            // GetTimeSpan for the record.
            var difference = m_curSyncJob.EndDateTime - m_curSyncJob.StartDateTime;
            CommonUtilities commonUtilities = new CommonUtilities();

            var dictionary = new Dictionary<string, object>
            {
                { "Number Of Documents Created", getStagedSumStats(commands).AddDocs },
                { "Number Of Folders Created", getStagedSumStats(commands).AddFolders },
                { "Number Of Documents Updated", getStagedSumStats(commands).UpdDocs },
                { "Number Of Folders Updated", getStagedSumStats(commands).UpdFolders },
                { "Number Of Users Created", getStagedSumStats(commands).AddUsers },
                { "Number Of Groups Created", getStagedSumStats(commands).AddGroups },
                { "Number Of Users Updated", getStagedSumStats(commands).UpdUsers },
                { "Number Of Groups Updated", getStagedSumStats(commands).UpdGroups },
                { "Total Content Size", sizeOfContent },
                { "Largest File Size", sizeOfLargestFile },
                { "Job Completion Time", commonUtilities.GetTimeSpan(difference) },
                { "Exchange ID", m_curSyncJob.WorkspaceID },
            };

            // The PDF options are added only when true, so a missing key means the option was off.
            if (m_curSyncJob.ConvertOfficeDocsToPDF)
            {
                dictionary.Add("Convert Office Documents To PDF", m_curSyncJob.ConvertOfficeDocsToPDF);
            }
            if (m_curSyncJob.ConvertImagesToPDF)
            {
                dictionary.Add("Convert Images To PDF", m_curSyncJob.ConvertImagesToPDF);
            }

            // The event goes out through the controller's current user object.
            AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.DALVIRIA_DALVIRIAOnly, dictionary);
        }

        /// <summary>
        /// Polling loop for the worker thread. With a job selected and the parent not minimized, it
        /// fetches the command proxies and reports them. It then repeats every 500 ms while the job
        /// is Updating or PendingRetry, or parks on m_cmdWait for any other status. A communication
        /// failure is logged and the loop carries on. A thread abort is logged and ends the loop.
        /// </summary>
        private void m_cmdThread_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!m_cmdThread.CancellationPending)
            {
                try
                {
                    if (m_curSyncJob != null && !m_parentMinimized)
                    {
                        ISyncCommand[] cmmds = m_curSyncJob.getCommandProxyList();
                        m_cmdThread.ReportProgress(0, cmmds);
                        //if we don't check, there's a small chance that after this goes in the logic,
                        //the selected job is cleared by another thread and the logic is not going to break
                        if (m_curSyncJob == null) continue;

                        // The status is read again after reporting; only the two running states
                        // keep the loop polling.
                        if ((SyncJobStatus)m_curSyncJob.DisplayStatus == SyncJobStatus.Updating ||
                            (SyncJobStatus)m_curSyncJob.DisplayStatus == SyncJobStatus.PendingRetry)
                        {
                            // About two refreshes a second while commands are still running.
                            Thread.Sleep(500);
                        }
                        else
                        {
                            // In a non-updating state the loop parks here; the event closes again
                            // as it lets the worker through, so one snapshot is shown and polling
                            // resumes only on the next selection or Close.
                            m_cmdWait.WaitOne();
                        }
                    }
                    else
                    {
                        // No job or a minimized parent: blocks until a selection or Close signals.
                        m_cmdWait.WaitOne();
                    }
                }
                catch (ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);	// Just let the exception to go to PO-LOG. Not relevant to user
                    break;
                }
                catch (WSBCommunicationException ex)
                {
                    ILCException.HandleException(ex);	// Just let the exception to go to PO-LOG. Not relevant to user

                }
            }
            // Releases Close's wait once the loop has ended.
            m_doneEvent.Set();
        }

        /// <summary>
        /// Static single pass: a null list gives an all-zero result, and null entries are skipped.
        /// Workspaces are counted only for Add and Update. Moves count only folders, publications
        /// and documents. For example, Add Document of 3000, Update Rendition of 5000 and Delete
        /// Document give AddDocs 1, UpdDocs 1, DelDocs 1, TotalFiles 2, TotalFileSize 8000 and
        /// LargestFile 5000.
        /// </summary>
        private static StagedSumStats getStagedSumStats(IEnumerable<ISyncCommand> commands)
        {
            var ret = new StagedSumStats();
            if (commands == null) return ret;
            foreach (ISyncCommand cmd in commands)
            {
                if (cmd == null) continue;
                switch (cmd.CommandType)
                {
                    case CommandType.Add:
                        switch (cmd.ItemType)
                        {
                            case ItemType.Folder:
                                ret.AddFolders++;
                                break;
                            case ItemType.Publication:
                                ret.AddPubs++;
                                break;
                            case ItemType.Document:
                            case ItemType.Rendition:
                                ret.AddDocs++;
                                ret.TotalFiles++;
                                ret.TotalFileSize += cmd.UploadFileSize;
                                // The strict comparison keeps the first of equal sizes. Since the
                                // count starts at zero, zero-size files leave LargestFile at 0.
                                if (ret.LargestFile < cmd.UploadFileSize)
                                {
                                    ret.LargestFile = cmd.UploadFileSize;
                                }
                                break;
                            case ItemType.User:
                                ret.AddUsers++;
                                break;
                            case ItemType.Group:
                                ret.AddGroups++;
                                break;
                            case ItemType.Workspace:
                                ret.AddWorkspaces++;
                                break;
                        }
                        break;
                    case CommandType.Update:
                        switch (cmd.ItemType)
                        {
                            case ItemType.Folder:
                                ret.UpdFolders++;
                                break;
                            case ItemType.Publication:
                                ret.UpdPubs++;
                                break;
                            case ItemType.Document:
                            case ItemType.Rendition:
                                ret.UpdDocs++;
                                ret.TotalFiles++;
                                ret.TotalFileSize += cmd.UploadFileSize;
                                if (ret.LargestFile < cmd.UploadFileSize)
                                {
                                    ret.LargestFile = cmd.UploadFileSize;
                                }
                                break;
                            case ItemType.User:
                                ret.UpdUsers++;
                                break;
                            case ItemType.Group:
                                ret.UpdGroups++;
                                break;
                            case ItemType.Workspace:
                                ret.UpdWorkspaces++;
                                break;
                        }
                        break;

                    case CommandType.Delete:
                        switch (cmd.ItemType)
                        {
                            case ItemType.Folder:
                                ret.DelFolders++;
                                break;
                            case ItemType.Publication:
                                ret.DelPubs++;
                                break;
                            case ItemType.Document:
                            case ItemType.Rendition:
                                ret.DelDocs++;
                                break;
                            case ItemType.User:
                                ret.DelUsers++;
                                break;
                            case ItemType.Group:
                                ret.DelGroups++;
                                break;
                        }
                        break;
                    case CommandType.Move:
                        switch (cmd.ItemType)
                        {
                            case ItemType.Folder:
                                ret.MoveFolders++;
                                break;
                            case ItemType.Publication:
                                ret.MovePubs++;
                                break;
                            case ItemType.Document:
                            case ItemType.Rendition:
                                ret.MoveDocs++;
                                break;
                        }
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts Complete, Error and Stopped commands as done, and picks the first InProgress
        /// command as the one in use. If none is in progress, it falls back to the last array
        /// element whatever its status. For example, [Complete, InProgress, Pending, InProgress]
        /// gives 1 done and index 1, while [Complete, Error] gives 2 done and index 1.
        /// </summary>
        private static ISyncCommand getUpdatingSummaryInfo(ISyncCommand[] commands, out int totalComplete)
        {
            ISyncCommand cmdInUse = null;
            totalComplete = 0;

            if (commands == null) return cmdInUse;
            foreach (ISyncCommand cmmd in commands)
            {
                if (cmmd == null) continue;
                if ((SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.Complete ||
                    (SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.Error ||
                    (SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.Stopped)
                {
                    totalComplete++;
                }
                else if ((SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.InProgress && cmdInUse == null)
                {
                    cmdInUse = cmmd;
                }
            }
            // An empty array keeps the result null; otherwise the view always gets some command to
            // show.
            if (cmdInUse == null && commands.Length != 0)
            {
                cmdInUse = commands[commands.Length - 1];
            }
            return cmdInUse;
        }

        /// <summary>
        /// Final tallies for a finished job. A command counts as complete only on OK here, unlike
        /// the Complete check in getUpdatingSummaryInfo. Statuses outside OK, Error, Pending and
        /// InProgress land in no tally. For example, [OK, OK, Error, Stopped] gives Total 4,
        /// Complete 2, Error 1, Pending 0.
        /// </summary>
        private static CompleteSumStats getCompletedSummaryInfo(ISyncCommand[] commands, ISyncJob job)
        {
            var sStats = new CompleteSumStats();
            if (commands == null) return sStats;
            // Null slots are counted here but skipped below.
            sStats.TotalItems = commands.Length;
            foreach (ISyncCommand cmmd in commands)
            {
                if (cmmd == null) continue;
                // A step that ended without error, stop or warning shows OK.
                if ((SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.OK)
                {
                    sStats.CompleteItems++;
                }
                else if ((SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.Error)
                {
                    sStats.ErrorItems++;
                }
                else if ((SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.Pending ||
                    (SyncCommandStatus)cmmd.DisplayStatus == SyncCommandStatus.InProgress)
                {
                    sStats.PendingItems++;
                }
                // Checked inside the loop, so a frozen workspace is flagged only when at least one
                // non-null command exists; an empty or all-null list leaves it false.
                if (job.IsWorkspaceFreezed)
                {
                    sStats.FrozenItems = true;
                }
            }
            return sStats;
        }

        #endregion
    }
}
