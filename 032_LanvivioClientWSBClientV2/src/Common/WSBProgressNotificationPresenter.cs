/*
 * A base presenter that drives a wait window from progress events raised by the shared controller
 * instance. The constructor stores the view and subscribes to the controller's start, finish and
 * update events. Each handler first checks whether it is on the view's thread and, if not,
 * re-invokes itself through the view. Start shows the window and fills its message and title from
 * lookups keyed on the action name. Update copies status text and percentage, and finish hides the
 * window.
 */
using System;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;


namespace Lanvivio.Client.WSBClientV2.Common
{
    public abstract class WSBProgressNotificationPresenter : WorkspacePresenter, IProgressNotificationPresenter
    {
        /// <summary>
        /// Matches the handler signature so that each handler can pass itself to ViewInvoke and be
        /// called again on the view's thread with the same sender and arguments.
        /// </summary>
        private delegate void UpdateProgress(object sender, EventArgs e);

        private IProgressNotificationView windowView = null;

        #region "Constructor"
        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="windowView">The instance of the view</param>
        /// -----------------------------------------------------------------------------
        public WSBProgressNotificationPresenter(IProgressNotificationView windowView) : base(windowView)
        {
            this.windowView = windowView;
            // The view is stored first because the event handlers read it as soon as any event
            // fires.
            InitializeEvents();
        }
        #endregion

        /// <summary>
        /// Subscribes only if the controller exists. Each call adds another subscription, so
        /// calling it again makes every handler run once more per event.
        /// </summary>
        public void InitializeEvents()
        { 
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress += new EventHandler<EventArgs>(OnStartProgress);
                AbstractController.m_instance.FinishProgress += new EventHandler<EventArgs>(OnFinishProgress);
                AbstractController.m_instance.UpdateProgress += new EventHandler<EventArgs>(OnUpdateProgress);
            }
        }

        public void OnStartProgress(object sender, EventArgs e)
        {
            if (windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(OnStartProgress), new object[] { sender, e });
            }
            else
            {
                if (sender == null) { return; }
                // Only the view that raised the start event opens its wait window. Starts raised
                // for other views are ignored.
                if (sender != windowView) { return; }
                windowView.ShowWaitWindow = true;
                ProgressEventArgs ev = e as ProgressEventArgs;

                if (ev != null)
                {
                    // Keeps the part after the last dot, so "Orders.Save" becomes "Save". With no
                    // dot, LastIndexOf gives -1, so the whole name is kept.
                    string actionName = !string.IsNullOrEmpty(ev.ActionName) ? ev.ActionName.Substring(ev.ActionName.LastIndexOf(".") + 1) : string.Empty;
                    string statusMessage = GetErrorMessage(actionName);
                    if (string.IsNullOrEmpty(statusMessage))
                    {
                        statusMessage = GetErrorMessage("ProcessingInformation");
                    }
                    windowView.StatusMessage = statusMessage;

                    string statusMessageTitle = GetErrorMessage(actionName + "_TITLE");
                    if (string.IsNullOrEmpty(statusMessageTitle))
                    {
                        statusMessageTitle = GetErrorMessage("BaseUI_PleaseWait");
                    }
                    windowView.StatusMessageTitle = statusMessageTitle;
                }
            }
        }

        /// <summary>
        /// Has no sender check, so a finish raised for any view closes this view's wait window.
        /// </summary>
        public void OnFinishProgress(object sender, EventArgs e)
        {
            if (windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(OnFinishProgress), new object[] { sender, e });
            }
            else
            {
                if (windowView.ShowWaitWindow) { windowView.ShowWaitWindow = false; }
            }
        }

        public void OnUpdateProgress(object sender, EventArgs e)
        {
            // Like start and finish, this handler moves onto the interface thread; unlike them it
            // does not check the sender.
            if (windowView != null && windowView.ViewInvokeRequired)
            {
                windowView.ViewInvoke(new UpdateProgress(OnUpdateProgress), new object[] { sender, e });
                return;
            }
            ProgressEventArgs ev = e as ProgressEventArgs;
            if (ev != null && windowView != null)
            {
                // Both values come straight from the event arguments, with no range check on the
                // percentage.
                windowView.StatusMessage = ev.CurrentStatus;
                windowView.ProgressCompleted = ev.PercentCompleted;
            }
        }
    }
}
