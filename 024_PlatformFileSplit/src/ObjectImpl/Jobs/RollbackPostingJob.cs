/*
 * Rolls back a Distribution's posting on a worker thread and reports the outcome through polling.
 * Process adds the job id to the current user's running jobs and starts a thread that binds the
 * caller's context, sets the user's culture, attaches this job to the distribution and runs its
 * rollback routine. IsJobCompleted checks ProcessStatus and the job's and distribution's
 * exceptions. It throws a recorded exception once, then on the next poll clears it and calls the
 * distribution's RollBack method directly. Completed and Failed end the job, mark the distribution
 * dirty and remove the id.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;

namespace PlatformFileSplit.ObjectImpl.Jobs
{
    [Serializable]
    public class RollbackPostingJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Distribution whose posting is rolled back; it must be assigned before Process or
        /// IsJobCompleted.
        /// </summary>
        private Distribution activeDistribution = null;
        public RollbackPostingJob() { }

        public RollbackPostingJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
            // The caller's context travels to the worker as the thread's start argument.
            System.Threading.Thread thread = new System.Threading.Thread(monitorJobThread);
            // The id is added first so the end branches of IsJobCompleted have it to remove.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void monitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // The rollback runs under the bound context and the user's culture.
            context.bind();
            context.User.SetCurrentCulture();
            // This job is made the distribution's current job before the rollback starts.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessRollBackJob();
        }

        /// <summary>
        /// The copy has the same id, error code, result, statuses and thread, but no
        /// ActiveDistribution or exception state.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;

            RollbackPostingJob clone = new RollbackPostingJob();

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
        /// Polled until true. False means the rollback is still running or has just been retried.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // The retry calls the distribution's RollBack on the polling thread, not Process,
                // so no new worker is started here.
                if (ActiveDistribution != null)
                    ActiveDistribution.RollBack();

                return false;
            }

            // On success the result gets MainResponse Success and the distribution is marked
            // dirty.
            if (ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse response;
                response = default(WSBResponse);
                response.MainResponse = Response.Success;
                JobResult = response;
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                return true;
            }

            if (jobException != null || ActiveDistribution.jobException != null)
            {
                // The distribution's exception is preferred over the job's own.
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                // Marked dirty before the throw, so the failed state is flagged even though the
                // poll ends in an exception.
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                throw jobException;
            }
            // Failed without an exception finishes the job with no retry.
            if (ProcessStatus == ProcessingStatus.Failed)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                ActiveDistribution.MarkDirty();
                return true;
            }

            return false;
        }

        #endregion IJob Implementation
    }
}
