/*
 * Loads a Distribution on a worker thread and lets a poller report completion, failure or retry.
 * Process records the job id with the current user and starts a thread that binds the caller's
 * context, applies the user's culture, makes this job the distribution's current job and calls its
 * load routine. IsJobCompleted checks ProcessStatus and the job's and distribution's exceptions.
 * It throws a recorded exception once, and on the next poll clears it and calls the distribution's
 * Execute method. Completed and Failed end the job, mark the distribution dirty and release the
 * id.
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
    public class LoadDistributionJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Distribution to load; Process and IsJobCompleted both dereference it, so it must be set
        /// first.
        /// </summary>
        private Distribution activeDistribution = null;
        public LoadDistributionJob() { }

        public LoadDistributionJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
            // The worker gets the caller's current context as its start argument and binds that
            // object.
            System.Threading.Thread thread = new System.Threading.Thread(MonitorJobThread);
            // The id is registered up front so each end branch of IsJobCompleted can drop it.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void MonitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // The load runs after the context is bound and the culture is set on this thread.
            context.bind();
            context.User.SetCurrentCulture();
            // The load routine can reach this job through CurrentJob, which is assigned just
            // before the call.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessLoadDistributionJob();
        }

        /// <summary>
        /// Copies the id, error code, result, statuses and thread. ActiveDistribution and the
        /// exception state are left at their defaults.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;

            LoadDistributionJob clone = new LoadDistributionJob();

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
        /// Returns false while loading, true on Completed or Failed, and throws when an exception
        /// is recorded.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // After a throw, the next poll clears both exceptions, resets ProcessStatus to
                // NotStarted and hands the work to the distribution's Execute, not to Process.
                if (ActiveDistribution != null)
                    ActiveDistribution.Execute();

                return false;
            }

            // Success records a result with MainResponse set to Success.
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

            // The distribution's exception takes priority over the job's own.
            if (jobException != null || ActiveDistribution.jobException != null)
            {
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                // The flag makes the next poll take the retry branch.
                isExceptionThrown = true;
                throw jobException;
            }
            // Failed with no exception ends the job without a retry.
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
