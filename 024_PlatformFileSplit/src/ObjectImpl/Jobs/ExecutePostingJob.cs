/*
 * Runs the posting step of a Distribution on a worker thread while a poller reports completion,
 * failure or retry. Process registers the job id with the current user and starts a thread that
 * checks the passed context, binds it, applies the user's culture and calls the distribution's
 * posting routine with this job as current. IsJobCompleted reads ProcessStatus and the job's and
 * distribution's exceptions. A recorded exception is thrown once, and the following poll clears it
 * and calls the distribution's Execute method instead of Process. Completed and Failed end the
 * job, mark the distribution dirty and release the id.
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
    public class ExecutePostingJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// The distribution to post; it has to be set before Process or IsJobCompleted runs.
        /// </summary>
        private Distribution activeDistribution = null;
        public ExecutePostingJob() { }

        public ExecutePostingJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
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
            // The caller's context is handed to the worker as its start argument.
            System.Threading.Thread thread = new System.Threading.Thread(monitorJobThread);
            // Adding the id before starting lets the finishing branches of IsJobCompleted remove
            // it.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void monitorJobThread(object objContext)
        {
            // The worker binds the context and applies the user's culture before posting. Without
            // a context or user nothing can be posted, so the job ends as failed.
            Context context = (Context)objContext;
            if (context == null || context.User == null)
            {
                // Example: started with a null context, the worker sets Failed and exits, and the
                // next IsJobCompleted returns true through the Failed branch.
                ProcessStatus = ProcessingStatus.Failed;
                return;
            }
            context.bind();
            context.User.SetCurrentCulture();
            // CurrentJob is set before posting so the posting routine can reach this job.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessPostingJob();
        }

        /// <summary>
        /// The copy carries the id, error code, result, statuses and thread, but no
        /// ActiveDistribution and no exception state.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;

            ExecutePostingJob clone = new ExecutePostingJob();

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
        /// Polled until true; false means the post is still running or has just been resubmitted.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // The retry goes through the distribution's Execute rather than this job's
                // Process, so no new thread or id registration happens here.
                if (ActiveDistribution != null)
                    ActiveDistribution.Execute();

                return false;
            }

            // On completion the result is a default value whose MainResponse is Success, and the
            // distribution is marked dirty.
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

            // The distribution's exception replaces the job's own before the throw.
            if (jobException != null || ActiveDistribution.jobException != null)
            {
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                // Setting isExceptionThrown makes the next poll clear the exceptions and resubmit.
                isExceptionThrown = true;
                throw jobException;
            }
            // Failed without an exception ends the job with no retry.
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
