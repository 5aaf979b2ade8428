/*
 * Produces a document alert status report for a Distribution on a separate thread and exposes the
 * outcome through polling. Process adds the job id to the current user's running jobs and starts a
 * worker that binds the caller's context, sets the user's culture, attaches this job to the
 * distribution and runs its report routine. IsJobCompleted checks ProcessStatus and both exception
 * slots in order, throws a recorded exception once, and restarts the job on the next poll. Unlike
 * the activation jobs, it marks the distribution dirty but never changes its status.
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
    public class DocumentAlertStatusReportJob : AbstractJob, System.Runtime.Serialization.ISerializable
    {
        public DocumentAlertStatusReportJob() { }

        public DocumentAlertStatusReportJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #region IJob Implementation

        /// <summary>
        /// Must hold a distribution before Process or IsJobCompleted is called; both dereference
        /// it.
        /// </summary>
        public Distribution ActiveDistribution { get; set; }

        override public void Process()
        {
            // The thread argument is the caller's current context, which the worker casts back and
            // binds.
            System.Threading.Thread thread = new System.Threading.Thread(monitorJobThread);
            // The id is recorded first so each finishing branch of IsJobCompleted has an id to
            // remove.
            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(this.Id);
            thread.Start(Context.currentContext);
        }

        public void monitorJobThread(object objContext)
        {
            Context context = (Context)objContext;
            // The report runs only after the context is bound and the user's culture is applied on
            // the worker thread.
            context.bind();
            context.User.SetCurrentCulture();
            // Gives the report routine a reference to this job before it starts.
            ActiveDistribution.CurrentJob = this;
            ActiveDistribution.ProcessDocumentAlertStatusReportJob();
        }

        /// <summary>
        /// Copies identity, error code, result, statuses and thread. The clone has no
        /// ActiveDistribution and no exception state.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;

            DocumentAlertStatusReportJob clone = new DocumentAlertStatusReportJob();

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
        /// Returns false while the report runs, true once it has completed or failed, and throws
        /// when an exception is recorded. The call after a throw clears the exceptions, resets
        /// ProcessStatus to NotStarted, restarts through Process and returns false.
        /// </summary>
        override public bool IsJobCompleted()
        {

            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ActiveDistribution.jobException = null;

                ProcessStatus = ProcessingStatus.NotStarted;

                jobException = null;

                // Process starts a new worker and adds the id again.
                if (ActiveDistribution != null)
                    Process();

                return false;
            }

            // Success stores a result whose MainResponse is Success and leaves the distribution's
            // status as it is.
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

            // If both the distribution and the job hold an exception, the distribution's is
            // thrown.
            if (jobException != null || ActiveDistribution.jobException != null)
            {
                if (ActiveDistribution.jobException != null)
                    jobException = ActiveDistribution.jobException;
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                // The distribution is marked dirty before the throw, so the failure state is
                // flagged even though the caller sees an exception.
                ActiveDistribution.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                throw jobException;
            }
            // Failed with no exception is a normal end: the id is released and true is returned,
            // with no restart.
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
