using System;

namespace Lanvivio.Client.BaseUI
{
    /// <summary>
    /// A generic set of events that occur at different stages of the DownLoad process. The events allow 
    /// a subscriber to be updated in regards to the status of long running operations, as well as handle 
    /// any potential errors that are passed along. 
    /// </summary>
    public interface IProgressNotificationPresenter
    {
        /// <summary>
        /// Subscribe to a set of events, to be invoked at different stages of Database operations (such as
        /// INSERT, UPDATE, DELETE, etc. The events can be utilized by methods for status updates, progress
        /// percentage increments, and error handling.
        /// </summary>
        void InitializeEvents();
        /// <summary>
        /// Verify the start of a Database Operation.
        /// </summary>
        /// <param name="sender">General object to encapsulate the event sender.</param>
        /// <param name="e">Generic event args</param>
        void OnStartProgress(Object sender, EventArgs e);

        /// <summary>
        /// Verify the end of a Database Operation.
        /// </summary>
        /// <param name="sender">General object to encapsulate the event sender.</param>
        /// <param name="e">Generic event args</param>
        void OnFinishProgress(Object sender, EventArgs e);

        /// <summary>
        /// Update progress during a long running Database Transaction.
        /// </summary>
        /// <param name="sender">General object to encapsulate the event sender.</param>
        /// <param name="e">Generic event args</param>
        void OnUpdateProgress(Object sender, EventArgs e);
    }
}
