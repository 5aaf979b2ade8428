/*
 * Connects a linked-folder view to the current workspace's PDF link remapping. When the view
 * raises ProcessAction, its CurrentAction picks the step. Create starts a first pass on the one
 * chosen folder, shows progress and starts a timer. Each timer tick copies stage and progress into
 * the view, and once the status is Completed it loads the report paths, shows completion and stops
 * the timer. Cancel and Permission hand off to the workspace and to CommonData, and the shared
 * ShowLinkedFolderView event is passed on to the view.
 */
using System;
using System.Timers;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.LinkedFolder
{
    public class LinkedFolderViewPresenter : WorkspacePresenter
    {
        private ILinkedFolderView mView;
        private Timer statusUpdateTimer;
        /// <summary>
        /// Interval in milliseconds for System.Timers.Timer, so the status is polled every 5
        /// seconds.
        /// </summary>
        private const double POLLING_INTERVAL = 5000;

        public LinkedFolderViewPresenter(ILinkedFolderView view)
            : base(view)
        {
            this.mView = view;
            this.Initialize();
        }

        private void Initialize()
        {
            this.mView.ProcessAction += OnViewProcessAction;
            // The timer is created stopped. It only starts after a successful Create, so no
            // polling happens before a remapping exists.
            this.statusUpdateTimer = new Timer(POLLING_INTERVAL);
            if (this.statusUpdateTimer != null)
            {
                this.statusUpdateTimer.Elapsed += OnStatusUpdateTimerElapsed;
                CommonData.Instance().ShowLinkedFolderView += OnShowLinkedFolderView;
            }
        }
        private void OnShowLinkedFolderView(object sender, EventArgs e)
        {
            this.mView.ShowLinkedFolderView();
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread when no SynchronizingObject
        /// is set, and none is set here.
        /// </summary>
        private void OnStatusUpdateTimerElapsed(object sender, ElapsedEventArgs e)
        {
            this.UpdateStatus();
        }

        private void UpdateStatus()
        {
            var currentWorkspace = CommonData.Instance().CurrentWorkspace;
            if (currentWorkspace != null)
            {
                var statusResponse = currentWorkspace.GetLinkRemappingStatus();
                if (statusResponse != null)
                {
                    this.mView.StageStatus = statusResponse.ProcessStage;
                    this.mView.StageProgress = statusResponse.Progress;
                    // Completed is the only status that stops the timer. Any other status leaves
                    // polling running at the next tick.
                    if (statusResponse.Status == Lanvivio.Common.ProcessingStatus.Completed)
                    {
                        this.mView.LinkReportPath = currentWorkspace.GetLinkRemappingGeneratedReportPath();
                        this.mView.UploadReportPath = currentWorkspace.GetLinkRemappingGeneratedSyncReportPath();
                        this.mView.ShowProgressCompleted();
                        this.statusUpdateTimer.Stop();
                    }
                }
            }
        }

        void OnViewProcessAction(object sender, EventArgs e)
        {
            var currentWorkspace = CommonData.Instance().CurrentWorkspace;
            var currentAction = this.mView.CurrentAction;
            switch (currentAction)
            {
                case LinkedFolderAction.Create:
                    if(currentWorkspace != null) {
                        // The remapping call takes an array of folders, so the single view path is
                        // wrapped in a one-element list.
                        var selectedFolders = new System.Collections.Generic.List<string>();
                        selectedFolders.Add(this.mView.LinkedFolderPath);
                        try
                        {
                            var folderResponse = currentWorkspace.PDFLinkRemappingFirstPass(selectedFolders.ToArray());
                            if (folderResponse.MainResponse == Lanvivio.Common.Response.Failure)
                            {
                                // A Failure response carries an ErrorCode that is turned into a
                                // user message through the resource lookup.
                                this.mView.ShowErrorMessage(Lanvivio.Common.ILResources.ILResources.GetString(folderResponse.ErrorCode));
                            }
                            else
                            {
                                this.mView.ShowProgress();
                                this.statusUpdateTimer.Start();
                                // Polls once right away so the view shows the current stage
                                // without waiting the first 5 seconds.
                                UpdateStatus();
                            }
                        }
                        catch (Lanvivio.Common.Utilities.Exceptions.PDFLinkRemappingException ex)
                        {
                            this.mView.ShowErrorMessage(ex.Message);
                        }
                    }
                    break;
                case LinkedFolderAction.Cancel:
                    if (currentWorkspace != null)
                    {
                        // The timer is not stopped here, so polling goes on until a status read
                        // reports Completed.
                        currentWorkspace.CancelLinkRemapping();
                    }
                    break;
                case LinkedFolderAction.Permission:
                    // Unlike Create and Cancel, this does not need a current workspace.
                    CommonData.Instance().ShowPermissions(this, true, false);
                    break;
                default: break;
            }
        }
    }
}
