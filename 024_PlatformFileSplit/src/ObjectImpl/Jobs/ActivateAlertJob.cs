/*
 * Runs alert activation for a Distribution on a background thread and lets a poller follow it to
 * the end. Process registers the job id with the current user, then starts a thread that binds the
 * passed context and calls the distribution's alert-activation routine with this job as its
 * current job. IsJobCompleted is polled separately. It reads ProcessStatus and the distribution's
 * Status and jobException, moves the distribution between alert statuses, and rethrows a failure
 * once before restarting the work on the next poll. When a current user exists, each path that
 * ends the job removes the id that Process registered.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;

namespace PlatformFileSplit.ObjectImpl.Jobs
{
    [Serializable]
    public class ActivateAlertJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Target of the job; it must be set before Process or IsJobCompleted runs, because both
        /// paths dereference it.
        /// </summary>
        private Distribution activeDistribution = null;
        public ActivateAlertJob() { }

        public Distribution ActiveDistribution
        {
            get { return activeDistribution; }
            set { activeDistribution = value; }
        }


        #region IJob Implementation

        override public void Process()
        {
            // The new thread is given the caller's Context.currentContext as its argument and
            // binds that object itself, rather than reading a context on the new thread.
            System.Threading.Thread thread = new System.Threading.Thread(monitorJobThread);
            // The id is added before the thread starts, so IsJobCompleted can remove it however
            // the work ends.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void monitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // Binding and setting the culture come before the activation call, so the work runs
            // under the caller's context and the user's culture.
            context.bind();
            context.User.SetCurrentCulture();
            // CurrentJob is assigned before the call so the activation routine can reach this job.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessAlertActivation();
        }

        /// <summary>
        /// Copies the id, error code, result, statuses and thread. ActiveDistribution, jobException
        /// and isExceptionThrown are not copied, so the clone starts with no distribution.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            // The cloning flag is raised on this instance only for the length of the copy.
            cloning = true;

            ActivateAlertJob clone = new ActivateAlertJob();

            clone.Id = Id;
            clone.ErrorCode = ErrorCode;
            clone.JobResult = JobResult;
            clone.JobStatus = JobStatus;
            clone.JobThread = JobThread;
            clone.ProcessStatus = ProcessStatus;
            cloning = false;
            return clone;
        }

        /// <summary>
        /// Meant to be polled until it returns true; false means still running or just restarted.
        /// Example: an exception recorded on the distribution makes one call set isExceptionThrown
        /// and throw it. The next call clears both exceptions, resets ProcessStatus to NotStarted,
        /// runs Process again and returns false.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // Process starts a fresh thread and adds the id to the user again.
                if (ActiveDistribution != null)
                    Process();

                return false;
            }

            // Completion is accepted either from ProcessStatus or from the distribution already
            // reading ALERT_ACTIVE. Either way the status is written as ALERT_ACTIVE and the
            // distribution is marked dirty.
            if (ProcessStatus == ProcessingStatus.Completed || ActiveDistribution.Status == DistributionStatus.ALERT_ACTIVE)
            {
                WSBResponse response;
                response = default(WSBResponse);
                response.MainResponse = Response.Success;
                JobResult = response;
                ActiveDistribution.Status = DistributionStatus.ALERT_ACTIVE;
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                return true;
            }
            else if (ActiveDistribution.Status != DistributionStatus.DIST_POSTING_FAILED)
            {
                // Each unfinished poll sets ALERT_ACTIVATION_IN_PROCESS, except that
                // DIST_POSTING_FAILED is left in place.
                ActiveDistribution.Status = DistributionStatus.ALERT_ACTIVATION_IN_PROCESS;
                ActiveDistribution.MarkDirty();
            }
            if (jobException != null || ActiveDistribution.jobException != null)
            {
                // An exception on the distribution overrides the job's own and is the one thrown.
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                // Failed and isExceptionThrown are set before the throw, so the next poll takes
                // the restart branch at the top.
                throw jobException;
            }
            // Failed with no exception ends the job as finished, with no restart.
            if (ProcessStatus == ProcessingStatus.Failed)
            {
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                return true;
            }

            // No end state is reached yet, so the caller polls again.
            return false;
        }

        public ActivateAlertJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #endregion IJob Implementation
    }
}
