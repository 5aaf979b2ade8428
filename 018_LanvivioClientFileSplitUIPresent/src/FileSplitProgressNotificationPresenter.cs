/*
 * Base presenter that drives a view's wait window from the controller singleton's start, update
 * and finish progress events. The constructor subscribes all three handlers if a controller
 * instance exists. When the view reports that invoking is required, each handler re-invokes itself
 * through the view and returns, so the work runs once, on the view's side. Start shows the wait
 * window and resolves message and title text from resources, update copies the status and
 * percentage, and finish hides the window.
 */
namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using System;
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;

    public abstract class FileSplitProgressNotificationPresenter : FileSplitPresenter, IProgressNotificationPresenter
    {
        #region Private Data

        private readonly IProgressNotificationView windowView;

        #endregion

        #region Constructor

        protected FileSplitProgressNotificationPresenter(IProgressNotificationView windowView)
            : base(windowView)
        {
            this.windowView = windowView;
            InitializeEvents();
        }

        #endregion

        #region IProgressNotificationPresenter Members

        public void InitializeEvents()
        {
            // If no controller instance exists yet, no handlers are attached, and this presenter
            // never receives progress events.
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress += new EventHandler<EventArgs>(OnStartProgress);
                AbstractController.m_instance.FinishProgress += new EventHandler<EventArgs>(OnFinishProgress);
                AbstractController.m_instance.UpdateProgress += new EventHandler<EventArgs>(OnUpdateProgress);
            }
        }

        #region Events

        public void OnStartProgress(object sender, EventArgs e)
        {
            if (windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(this.OnStartProgress), new object[] { sender, e });
                return;
            }

            // Start is acted on only when the sender is this presenter's own view, so progress
            // started for other views leaves this window alone.
            if (sender == null)
            { return; }

            if (sender != this.windowView)
            { return; }

            this.windowView.ShowWaitWindow = true;

            ProgressEventArgs progressEventArgs = e as ProgressEventArgs;

            if (progressEventArgs != null)
            {
                // The last dot-separated segment of ActionName becomes the resource key, e.g.
                // "Files.Split" gives "Split". With no dot, LastIndexOf returns -1, the substring
                // starts at 0, and the whole name is used.
                string actionName = !string.IsNullOrEmpty(progressEventArgs.ActionName)
                    ? progressEventArgs.ActionName.Substring(progressEventArgs.ActionName.LastIndexOf(".") + 1) : string.Empty;
                string actionMessage = GetErrorMessage(actionName);

                if (string.IsNullOrEmpty(actionMessage))
                {
                    actionMessage = GetErrorMessage("ProcessingInformation");
                }

                this.windowView.StatusMessage = actionMessage;

                // The title key is the action key plus "_TITLE". The message and the title each
                // fall back to a generic resource string when their lookup comes back empty.
                string activityTitle = GetErrorMessage(actionName + "_TITLE");
                if (string.IsNullOrEmpty(activityTitle))
                {
                    activityTitle = GetErrorMessage("BaseUI_PleaseWait");
                }

                this.windowView.StatusMessageTitle = activityTitle;
            }
        }

        public void OnFinishProgress(object sender, EventArgs e)
        {
            if (windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(this.OnFinishProgress), new object[] { sender, e });
                return;
            }

            // Finish does not check the sender, so any finish event hides this view's wait window.
            if (this.windowView.ShowWaitWindow)
            {
                this.windowView.ShowWaitWindow = false;
            }
        }

        /// <summary>
        /// The signature matches all three handlers, so each can be wrapped and passed to
        /// ViewInvoke.
        /// </summary>
        private delegate void UpdateProgress(object sender, EventArgs e);

        /// <summary>
        /// Unlike the start handler, this one does not check the sender.
        /// </summary>
        public void OnUpdateProgress(object sender, EventArgs e)
        {
            if (this.windowView != null && windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(this.OnUpdateProgress), new object[] { sender, e });
                return;
            }

            ProgressEventArgs progressEventArgs = (e as ProgressEventArgs);

            if (progressEventArgs != null && this.windowView != null)
            {
                this.windowView.StatusMessage = progressEventArgs.CurrentStatus;
                this.windowView.ProgressCompleted = (progressEventArgs.PercentCompleted);
            }
        }

        #endregion Events

        #endregion IProgressNotificationPresenter Members
    }
}
