/*
 * Runs permission activation for a Distribution on a worker thread and reports its progress to a
 * poller. Process registers the job id with the current user and starts a thread that binds the
 * caller's context, applies the user's culture, makes this job the distribution's current job and
 * calls its permission-activation routine. IsJobCompleted reads ProcessStatus and the
 * distribution's Status and jobException. It finishes on Completed or Failed, throws a recorded
 * failure once, and restarts the work on the poll after that. While activation runs, it moves the
 * distribution to ACTIVATION_IN_PROCESS unless a permission rollback is under way or has failed.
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
    public class ActivatePermissionJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Distribution being activated; the worker and every branch of IsJobCompleted read it, so
        /// it has to be assigned before Process.
        /// </summary>
        private Distribution activeDistribution = null;
        public ActivatePermissionJob() { }

        public ActivatePermissionJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #region IJob Implementation

        public Distribution ActiveDistribution
        {
            get { return activeDistribution; }
            set { activeDistribution = value; }
        }

        override public void Process()
        {
            // The worker receives the context object captured here and binds it on its own thread.
            System.Threading.Thread thread = new System.Threading.Thread(monitorJobThread);
            // Registering before the start lets the completion and failure branches of
            // IsJobCompleted remove the same id.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void monitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // Context binding and culture come first so the activation routine runs as the calling
            // user.
            context.bind();
            context.User.SetCurrentCulture();
            // The routine is handed this job through CurrentJob before it starts.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessPermissionActivation();
        }

        /// <summary>
        /// The new job gets the id, error code, result, statuses and thread; its ActiveDistribution
        /// stays null and the exception state is not carried over.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;

            ActivatePermissionJob clone = new ActivatePermissionJob();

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
        /// Polled until true. A recorded exception is thrown on one call and, on the following
        /// call, both exceptions are cleared, ProcessStatus goes back to NotStarted, Process is run
        /// again and false is returned.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // Restarting through Process spawns another worker and re-registers the id.
                if (ActiveDistribution != null)
                    Process();

                return false;
            }

            if (ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse response;
                response = default(WSBResponse);
                response.MainResponse = Response.Success;
                JobResult = response;
                // On success the distribution is marked dirty only when it is in
                // ROLLBACK_PERMISSION_ACTIVATION_IN_PROCESS; its status is not changed here.
                if (activeDistribution.Status == DistributionStatus.ROLLBACK_PERMISSION_ACTIVATION_IN_PROCESS)
                {
                    ActiveDistribution.MarkDirty();
                }

                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                return true;
            }
            else if (activeDistribution.Status != DistributionStatus.ROLLBACK_PERMISSION_ACTIVATION_IN_PROCESS && activeDistribution.Status != DistributionStatus.ROLLBACK_PERMISSION_ACTIVATION_FAILED)
            {
                // Rollback statuses are left untouched; any other status becomes
                // ACTIVATION_IN_PROCESS while the job is unfinished.
                ActiveDistribution.Status = DistributionStatus.ACTIVATION_IN_PROCESS;
            }

            // Reached on each unfinished poll, so the distribution is marked dirty every time,
            // whether or not its status changed.
            ActiveDistribution.MarkDirty();

            if (jobException != null || ActiveDistribution.jobException != null)
            {
                // The distribution's exception wins over the job's own when both are set.
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                // The flags set above route the next poll into the restart branch.
                throw jobException;
            }
            // A plain Failed status with no exception finishes the job without a restart.
            if (ProcessStatus == ProcessingStatus.Failed)
            {
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                return true;
            }

            return false;
        }

        #endregion IJob Implementation
    }
}
