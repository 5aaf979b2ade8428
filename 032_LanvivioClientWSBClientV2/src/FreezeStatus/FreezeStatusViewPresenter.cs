/*
 * Keeps the freeze status bar and the current workspace's freeze state in step through the shared
 * CommonData events. The constructor wires three handlers. Opening a workspace stores it, sets the
 * bar text and raises FreezeStatusChange with the workspace's current state. A click on the view's
 * link raises FreezeStatusChange with false. Every FreezeStatusChange, from any sender, freezes or
 * unfreezes the stored workspace and refreshes the bar.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.FreezeStatus
{
    /// <summary>
    /// Presenter for the freeze status bar.
    /// </summary>
    public class FreezeStatusViewPresenter : WorkspacePresenter
    {
        private IWorkspace currentWorkspace;
        private IFreezeStatusView freezeStatusView;
        /// <summary>
        /// Reset to false on each workspace open and set to true after the first unfreeze through
        /// the link; while true, later freeze and unfreeze changes also set the workspace's
        /// rollback-required flag.
        /// </summary>
        private bool wasWorkspaceFrozen;

        public FreezeStatusViewPresenter(IFreezeStatusView freezeStatusView)
            : base(freezeStatusView)
        {
            this.freezeStatusView = freezeStatusView;
            freezeStatusView.UnFreeze += this.OnChangingFreezeStatus;
            CommonData.Instance().OpenWorkspace += OnOpenWorkspace;
            CommonData.Instance().FreezeStatusChange += OnChangeFreezeStatus;
        }

        /// <summary>
        /// Subscription of workspace open, used to show and hide freeze status bar onces UI is available.
        /// </summary>
        private void OnOpenWorkspace(object sender, WorkspaceEventArgs e)
        {
            if (e != null)
            {
                wasWorkspaceFrozen = false;

                currentWorkspace = e.CurrentWorkSpace;

                this.ShowOrHideFreezeStatusBar();

                // Raised only after currentWorkspace and the flag are set, so a FreezeStatusChange
                // handler here finds a stored workspace and, with wasWorkspaceFrozen reset, leaves
                // the rollback flag untouched.
                CommonData.Instance().RaiseFreezeStatusChange(this, new StatusEventArgs(currentWorkspace.isFreezeIndex() == 0));
            }
            
        }
        /// <summary>
        /// subscribtion of freze status link click
        /// </summary>
        private void OnChangingFreezeStatus(object sender, StatusEventArgs e)
        {
            // The shared event is raised before wasWorkspaceFrozen is updated below, so handlers
            // see the flag's previous value.
            CommonData.Instance().RaiseFreezeStatusChange(sender, e);
            if (e.Status == false)
            {
                if (wasWorkspaceFrozen)
                {
                    currentWorkspace.SetFreezeIndexRollbackRequired(false);
                }
                wasWorkspaceFrozen = true;
            }
        }

        /// <summary>
        /// Handles OnChangeFreezeStatus event
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Status event</param>
        private void OnChangeFreezeStatus(object sender, StatusEventArgs e)
        {
            // Changes that arrive before any workspace has been opened are ignored.
            if (currentWorkspace != null)
            {
                if (e.Status == false)
                {
                    WorkspacePresenter.UnfreezeWorkspace(currentWorkspace);
                }
                else
                {
                    WorkspacePresenter.FreezeWorkspace(currentWorkspace);
                    if (wasWorkspaceFrozen)
                    {
                        currentWorkspace.SetFreezeIndexRollbackRequired(true);
                    }
                }
                this.ShowOrHideFreezeStatusBar();
            }
        }

        /// <summary>
        /// Method that defines whether show or hide freeze status bar.
        /// </summary>
        private void ShowOrHideFreezeStatusBar()
        {
            // Text is set only when isFreezeIndex() returns 0; otherwise the view is left as it
            // is. Callers reach this only once currentWorkspace is set.
            if (currentWorkspace.isFreezeIndex() == 0)
            {
                if (currentWorkspace.ArcEnabled)
                {
                    freezeStatusView.SetFreezeStatusBarText(Resources.FSV_ArcText, Resources.FSV_HyperLink);
                }
                else
                {
                    freezeStatusView.SetFreezeStatusBarText(Resources.FSV_5XText, Resources.FSV_HyperLink);
                }
            }
        }
    }
}
