namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Class implements the presenter for clean up utility
    /// </summary>
    public class CleanupUtilityViewPresenter
    {
        /// <summary>
        /// Stores the reference for clean up utility view
        /// </summary>
        private ICleanupUtilityView view;

        /// <summary>
        /// Tracks the cleanup utilities class
        /// </summary>
        private CleanupUtilities cleanupUtilities;

        /// <summary>
        /// Tracks the cleanupjob information
        /// </summary>
        private CleanupJob job;

        /// <summary>
        /// Initializes a new instance of the CleanupUtilityViewPresenter class
        /// </summary>
        /// <param name="view">Cleanup utility view passed as param</param>
        public CleanupUtilityViewPresenter(ICleanupUtilityView view)
        {
            // initialize the view
            this.view = view;
            this.view.MoveNextStage += new EventHandler<EventArgs>(this.OnMoveNextStage);
            // The view starts at UnrecovarbleError; the first MoveNextStage request moves it to
            // Warning.
            this.view.CurrentCleanupStage = CleanupStage.UnrecovarbleError;
            this.view.RestartDALVIRIA += new EventHandler<EventArgs>(this.OnRestartDALVIRIA);
            this.view.SaveErrors += new EventHandler<EventArgs>(this.OnSaveErrors);

            // This is the only place cleanupUtilities is assigned, so the null checks below always
            // pass for a presenter built by this constructor.
            this.cleanupUtilities = new CleanupUtilities();
        }

        /// <summary>
        /// Saves the data to the given file location
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments for the event</param>
        private void OnSaveErrors(object sender, EventArgs e)
        {
            // The job exists only once the CleanupInfo stage has started a cleanup; a save request
            // before that does nothing.
            if (this.job != null)
            {
                // A null or empty result means the log was written; any other text is shown to the
                // user as the error.
                string error = this.job.GenerateFailureLogFile(this.view.FileLocation);

                // show error only if there is a failure
                if (!string.IsNullOrEmpty(error))
                {
                    this.view.ShowErrorMessage(error);
                }
            }
        }

        /// <summary>
        /// Starts the new instance on DALVIRIA
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments for the event</param>
        private void OnRestartDALVIRIA(object sender, EventArgs e)
        {
            // start the designer process again
            if (this.cleanupUtilities != null)
            {
                // Running designer processes are ended before the new copy is started.
                this.cleanupUtilities.KillDesignerProcesses();
                this.cleanupUtilities.StartDALVIRIA();
            }
        }

        /// <summary>
        /// Take the current stage to next stage
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Arguments for the event</param>
        private void OnMoveNextStage(object sender, EventArgs e)
        {
            // Stages run in this order: UnrecovarbleError, Warning, Loading, CleanupInfo,
            // CleanupInProgress, then CleanupComplete or CleanupError. A stage not listed here
            // leaves the view unchanged.
            switch (this.view.CurrentCleanupStage)
            {
                case CleanupStage.UnrecovarbleError:
                    this.view.CurrentCleanupStage = CleanupStage.Warning;
                    break;
                case CleanupStage.Warning:
                    if (this.cleanupUtilities != null)
                    {
                        // Designer processes are closed before user profiles are read and before
                        // the cleanup starts.
                        this.cleanupUtilities.KillDesignerProcesses();
                    }

                    // After the wait, the method calls itself with the stage now set to Loading.
                    // One request from the view therefore runs both the Warning and the Loading
                    // steps.
                    this.view.CurrentCleanupStage = CleanupStage.Loading;

                    // wait for 2 seconds
                    int ctr = 0;
                    // Messages are pumped so the Loading stage can paint while the UI thread
                    // waits. Two one-second passes give about 2 seconds in total.
                    do
                    {
                        Application.DoEvents();
                        Thread.Sleep(1000);
                        ctr++;
                    }
                    while (ctr != 2);

                    // move to next stage after waiting
                    this.OnMoveNextStage(sender, e);
                    break;
                case CleanupStage.Loading:
                    if (this.cleanupUtilities != null)
                    {
                        // User profiles are read only here, after the designer processes were
                        // closed.
                        this.view.UserProfiles = this.cleanupUtilities.GetDALVIRIAUserProfiles();
                    }

                    // go to the next stage
                    this.view.CurrentCleanupStage = CleanupStage.CleanupInfo;
                    break;
                case CleanupStage.CleanupInfo:
                    // start the cleanup now
                    this.view.CurrentCleanupStage = CleanupStage.CleanupInProgress;
                    if (this.cleanupUtilities != null)
                    {
                        // PercentCompleted is polled once a second, and the loop returns only when
                        // it reaches 100. A job whose percentage never reaches 100 keeps this loop
                        // running.
                        this.job = this.cleanupUtilities.StartCleanupJob();
                        do
                        {
                            this.view.CleanupProgress = this.job.PercentCompleted;
                            Thread.Sleep(1000);
                        }
                        while (this.job.PercentCompleted < 100);

                        // check status of the cleanup
                        if (this.job.IsJobCompleted)
                        {
                            // Reaching 100 percent does not decide the outcome; IsJobCompleted
                            // chooses between complete and error.
                            this.view.CurrentCleanupStage = CleanupStage.CleanupComplete;
                        }
                        else
                        {
                            // The failure table is set before the stage changes to CleanupError.
                            this.view.ErrorDetails = this.job.FailureLogTable;
                            this.view.CurrentCleanupStage = CleanupStage.CleanupError;
                        }
                    }

                    break;
            }
        }
    }
}
