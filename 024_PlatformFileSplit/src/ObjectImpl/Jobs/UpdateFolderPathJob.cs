/*
 * Updates the folder name for a DistributionItem on a worker thread and reports the result to a
 * poller. Process registers the job id with the current user and starts a thread that binds the
 * caller's context, applies the user's culture, attaches this job to the item and calls its
 * folder-name update with the item's SelectedFolder. IsJobCompleted checks, in order, a previously
 * thrown failure, completion, the job's own exception and a Failed status. Unlike the Distribution
 * jobs, a failure is never retried: once thrown, each later poll returns true.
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
    public class UpdateFolderPathJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Holds a DistributionItem, not a Distribution. It must be set before Process or
        /// IsJobCompleted, since both dereference it.
        /// </summary>
        private DistributionItem activeDistribution = null;
        public UpdateFolderPathJob() { }

        public UpdateFolderPathJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #region IJob Implementation

        public DistributionItem ActiveDistribution
        {
            get { return activeDistribution; }
            set { activeDistribution = value; }
        }

        override public void Process()
        {
            // The caller's context is passed to the worker, which binds it on its own thread.
            System.Threading.Thread thread = new System.Threading.Thread(MonitorJobThread);
            // The id is registered before the start so IsJobCompleted can remove it at the end.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void MonitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // The update runs only after the context is bound and the user's culture is applied.
            context.bind();
            context.User.SetCurrentCulture();
            ActiveDistribution.CurrentJob = this;
            // The folder passed in is read from the item itself when the worker runs, so
            // SelectedFolder must be set before Process.
            ActiveDistribution.ProcessUpdateFolderNameJob(ActiveDistribution.SelectedFolder);
        }

        /// <summary>
        /// Copies the id, error code, result, statuses and thread. ActiveDistribution and the
        /// exception state are not carried to the clone.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            UpdateFolderPathJob clone = new UpdateFolderPathJob();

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
        /// Only the job's own jobException is checked here; an exception held by the item is not
        /// read.
        /// </summary>
        override public bool IsJobCompleted()
        {
            if (isExceptionThrown)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                // After a throw, the flag stays set, so each later poll removes the id again and
                // returns true.
                return isExceptionThrown;
            }

            // Completion marks the item dirty; no JobResult is written here.
            if (ProcessStatus == ProcessingStatus.Completed)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                ActiveDistribution.MarkDirty();
                return true;
            }
            else if (jobException != null)
            {
                // The flag set here makes later polls finish through the first branch instead of
                // throwing again.
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                throw jobException;
            }
            else if (ProcessStatus == ProcessingStatus.Failed)
            {
                // Failed with no exception marks the item dirty and ends the job.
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
