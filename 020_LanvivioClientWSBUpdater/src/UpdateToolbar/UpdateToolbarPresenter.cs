/*
 * Drives the job toolbar. The constructor subscribes to the view's five button events,
 * OnWorkspaceSelected stores the chosen job in m_curSyncJob, and EnableButtons recomputes every
 * button's Enabled state from that job's DisplayStatus. Each button handler acts on the stored job
 * and does nothing when none is selected. Failed responses and caught exceptions are shown in
 * message boxes owned by the view, and a successful queue addition is announced through
 * SyncJobAddedToQueue.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using ILResources = Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBUpdater.UpdateToolbar
{
    /// <summary>
    /// Presenter for the toolbar above the job list. The buttons act on the job selected in the
    /// list and are enabled from that job's status.
    /// </summary>
    public class UpdateToolbarPresenter : BasePresenter
    {
        private readonly IUpdateToolbarView m_view;
        /// <summary>
        /// The job the buttons act on. It is null until a job is selected, and null again after a
        /// successful remove.
        /// </summary>
        private ISyncJob m_curSyncJob;

        /// <summary>
        /// Raised with the job after it was put into the upload queue.
        /// </summary>
        public event EventHandler<JobSelectArgs> SyncJobAddedToQueue;

        public UpdateToolbarPresenter(IUpdateToolbarView view)
            : base(view)
        {
            m_view = view;
            m_view.AddJobToQueue += OnAddJobToQueue;
            m_view.RemoveJobFromQueue += OnRemoveJobFromQueue;
            m_view.StopJob += OnStopJob;
            m_view.RemoveJob += OnRemoveJob;
            m_view.OpenLog += OnOpenLog;
            // This runs after subscribing, so the toolbar starts with every button disabled, since
            // no job is selected yet and the status counts as MISSING.
            EnableButtons();
        }

        public void OnWorkspaceSelected(object sender, JobSelectArgs args)
        {
            // A null SelectedJob is accepted and disables all buttons.
            m_curSyncJob = args.SelectedJob;
            EnableButtons();
        }

        private void EnableButtons()
        {
            SyncJobStatus status = (m_curSyncJob != null) ? (SyncJobStatus)m_curSyncJob.DisplayStatus : SyncJobStatus.MISSING;
            // finished is false when no job is selected, so the open-log test below never calls
            // the log path getter on a null job.
            bool finished = status == SyncJobStatus.Completed || status == SyncJobStatus.Failed ||
                status == SyncJobStatus.PartiallyCompleted || status == SyncJobStatus.Cancelled;

            m_view.EnableAddToQueueBtn = status == SyncJobStatus.Staged;
            m_view.EnableRemoveFromQueueBtn = status == SyncJobStatus.Ready;
            m_view.EnableStopBtn = status == SyncJobStatus.Updating;
            // Example: a Staged job enables Submit and Delete, and a Ready job enables only
            // HoldChanges. An Updating job enables only Cancel, and a Failed job enables Delete
            // plus OpenLog when its log path is set.
            m_view.EnableRemoveBtn = finished || status == SyncJobStatus.Staged;
            // The log exists only once the job has run.
            m_view.EnableOpenLogBtn = finished && !string.IsNullOrEmpty(m_curSyncJob.getGeneratedSyncReportLogFilePath());
        }

        /// <summary>
        /// Only WSBCommunicationException is caught here; any other exception from addToQueue or
        /// from a SyncJobAddedToQueue handler propagates. Buttons are not recomputed in this
        /// handler, so after a queue addition they change only when a new selection reaches
        /// OnWorkspaceSelected.
        /// </summary>
        private void OnAddJobToQueue(object sender, EventArgs e)
        {
            if (m_curSyncJob == null)
            {
                return;
            }
            try
            {
                m_curSyncJob.addToQueue();
                // Raised only after addToQueue returns without throwing.
                if (SyncJobAddedToQueue != null)
                {
                    SyncJobAddedToQueue(this, new JobSelectArgs(m_curSyncJob));
                }
            }
            catch (WSBCommunicationException ex)
            {
                ShowError(ex);
            }
        }

        private void OnRemoveJobFromQueue(object sender, EventArgs e)
        {
            if (m_curSyncJob != null)
            {
                // A failed response is shown with the updater title as caption. The buttons keep
                // their state either way.
                ShowResponse(m_curSyncJob.RemoveFromQueue(), Properties.Resources.WSBUpdaterTitle);
            }
        }

        private void OnStopJob(object sender, EventArgs e)
        {
            if (m_curSyncJob != null)
            {
                // Handled the same way as removing from the queue, except that the message box
                // caption is the stop-job text.
                ShowResponse(m_curSyncJob.cancel(), Properties.Resources.UTP_StopJob);
            }
        }

        private void OnRemoveJob(object sender, EventArgs e)
        {
            if (m_curSyncJob != null)
            {
                WSBResponse response = m_curSyncJob.remove();
                if (response.MainResponse == Response.Success)
                {
                    // The job is dropped only on success, and before the response is shown, so
                    // every button ends up disabled. A failed remove keeps the job selected.
                    m_curSyncJob = null;
                    EnableButtons();
                }
                ShowResponse(response, Properties.Resources.WSBUpdaterTitle);
            }
        }

        private void OnOpenLog(object sender, EventArgs e)
        {
            if (m_curSyncJob == null)
            {
                return;
            }
            try
            {
                // Opens the log file with the program associated with it. Any failure goes to the
                // exception handler first and is then shown to the user.
                Process.Start(m_curSyncJob.getGeneratedSyncReportLogFilePath());
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                ShowError(ex);
            }
        }

        /// <summary>
        /// A failed response is shown with the text of its error code, or a general error text when
        /// it has none.
        /// </summary>
        private void ShowResponse(WSBResponse response, string caption)
        {
            if (response.MainResponse == Response.Success)
            {
                return;
            }
            // Example: an empty ErrorCode gives the general error text, and so does a code whose
            // resource lookup yields null.
            string message = string.IsNullOrEmpty(response.ErrorCode) ? null : ILResources.ILResources.GetString(response.ErrorCode);
            ILMessageBox.Show(m_view as Control, message ?? Properties.Resources.UDV_UnknownError, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void ShowError(Exception ex)
        {
            ILMessageBox.Show(m_view as Control, ex.Message, Properties.Resources.WSBUpdaterTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
