namespace Lanvivio.Client.WSBUpdater.UpdateToolbar
{
    using System;

    using Lanvivio.Client.BaseUI;

    /// <summary>   An UpdateToolbarView interface. </summary>
    public interface IUpdateToolbarView : IView
    {
        /// <summary>   Gets the presenter. </summary>
        /// <value> The presenter. </value>
        UpdateToolbarPresenter Presenter { get; }

        /// <summary>   Sets the enable add to queue button. </summary>
        /// <value> The enable add to queue button. </value>
        bool EnableAddToQueueBtn { set; }

        /// <summary>   Sets the enable remove from queue button. </summary>
        /// <value> The enable remove from queue button. </value>
        bool EnableRemoveFromQueueBtn { set; }

        /// <summary>   Sets the enable stop button. </summary>
        /// <value> The enable stop button. </value>
        bool EnableStopBtn { set; }

        /// <summary>   Sets the enable remove button. </summary>
        /// <value> The enable remove button. </value>
        bool EnableRemoveBtn { set; }

        /// <summary>   Sets the enable open log button. </summary>
        /// <value> The enable open log button. </value>
        bool EnableOpenLogBtn { set; }

        /// <summary>   Event queue for all listeners interested in AddJobToQueue events. </summary>
        event EventHandler<EventArgs> AddJobToQueue;

        /// <summary>   Event queue for all listeners interested in StopJob events. </summary>
        event EventHandler<EventArgs> StopJob;

        /// <summary>   Event queue for all listeners interested in RemoveJob events. </summary>
        event EventHandler<EventArgs> RemoveJob;

        /// <summary>   Event queue for all listeners interested in OpenLog events. </summary>
        event EventHandler<EventArgs> OpenLog;

        /// <summary>   Event queue for all listeners interested in RemoveJobFromQueue events. </summary>
        event EventHandler<EventArgs> RemoveJobFromQueue;
    }
}
