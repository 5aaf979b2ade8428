using System;

namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// A generic set of mechanisms to convey status, progress, error handling, and cancellation updates to the Download
    /// process. These mechanisms can be integrated into the main view, which can possibly be encapsulated as controls
    /// in both the Regular and Loose forms. 
    /// </summary>
    public interface IProgressNotificationView : IView
    {
        /// <summary>
        /// Verify whether a view invocation is required.
        /// </summary>
        bool ViewInvokeRequired { get; }

        /// <summary>
        /// Indicates the status of when to show the wait window.
        /// </summary>
        bool ShowWaitWindow { get; set; }

        /// <summary>
        /// Allows a method to be invoked by the view.
        /// </summary>
        /// <param name="method">The method to be invoked</param>
        /// <param name="args">The arguments associated with the invocation.</param>
        /// <returns>Contains the result of the method invocation.</returns>
        Object ViewInvoke(Delegate method, params Object[] args); 

        /// <summary>
        /// Displays the latest status of a long running operation.
        /// </summary>
        string StatusMessage { set; }

        /// <summary>
        /// Displays the latest title of a long running operation.
        /// </summary>
        string StatusMessageTitle { set; }

        /// <summary>
        /// Displays the progress (such as %) of a long running operation.
        /// </summary>
        int ProgressCompleted { set; }
        
    }
}
