/*
 * Defines the view contract for the update workspace: the view raises job-selection and
 * queued-job-move events, and receives job arrays to show and a job id to select.
 */
namespace Lanvivio.Client.WSBUpdater.UpdateWorkspace
{
    using System;

    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common.BusinessObject.Interface;

    public interface IUpdateWorkspaceView : IView
    {
        event EventHandler<JobSelectArgs> SyncJobSelected;
        event EventHandler<MoveQueueJobArgs> MoveQueuedJob;
        UpdateWorkspacePresenter Presenter { get; }
        void UpdateJobs(ISyncJob[] jobs);
        void SelectNewWorkspace(long newJobId);
    }
}
