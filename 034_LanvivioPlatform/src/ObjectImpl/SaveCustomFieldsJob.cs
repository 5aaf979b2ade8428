/*
 * Runs a workspace's ProcessCustomFieldChanges for a given CustomFieldStatus as a background job.
 * Process records the job id on the current user and starts a thread that binds the caller's
 * Context and runs the work. Callers then poll IsJobCompleted, which reads ProcessStatus and
 * jobException to report the outcome. It removes the id when the job ends and retries after a
 * failure it has rethrown. Workspace must be set before Process or polling.
 */
using System;
using Lanvivio.Common;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities;
using System.Threading;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]

    public class SaveCustomFieldsJob : AbstractJob, IJob
    {

        #region Private Variables

        private AbstractWorkspace workspace = null;
        private CustomFieldStatus cfStatus;
       
        #endregion Private Variables


        public SaveCustomFieldsJob()
        {

        }

        /// <summary>
        /// Restores the base job state, then the workspace and status; any read failure is reported
        /// and rethrown as SaveRetrievePersistedDataException.
        /// </summary>
        public SaveCustomFieldsJob(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
                CFStatus = (CustomFieldStatus)PersistenceUtility.GetObjectPropertyValue(info, "CFStatus", typeof(CustomFieldStatus));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving SaveCustomFieldsJob", ex);
            }
        }


        #region Properties

        public AbstractWorkspace Workspace
        {
            get
            {
                return workspace;
            }
            set
            {
                this.workspace = value;
            }
        }

        public CustomFieldStatus CFStatus
        {
            get
            {
                return cfStatus;
            }
            set
            {
                this.cfStatus = value;
            }
        }



        #endregion Properties


        #region Public Methods

        /// <summary>
        /// The current context is passed as the thread argument so RunJob can bind it on the worker
        /// thread.
        /// </summary>
        public override void Process()
        {
            Thread thread = new Thread(
                    (ParameterizedThreadStart)RunJob);

            if (Context.currentContext != null && Context.currentContext.User != null)
                Context.currentContext.User.AddRunningJobId(Id);

            thread.Start(Context.currentContext);
        }



        /// <summary>
        /// Polled state machine. After a rethrown exception, the next call clears the error, resets
        /// to NotStarted, reruns the processing synchronously on the polling thread and returns
        /// false. Completed sets a Success result, marks the workspace dirty and returns true. A
        /// pending jobException sets Failed, removes the running id and throws. Failed without an
        /// exception marks dirty and returns true, and anything else returns false.
        /// </summary>
        public override Boolean IsJobCompleted()
        {
            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                ProcessStatus = ProcessingStatus.NotStarted;
                jobException = null;

                if (Workspace != null)
                {
                    Workspace.CurrentJob = this;
                    Workspace.ProcessCustomFieldChanges(CFStatus);
                }

                return false;
            }

            if (ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse jobResult = new WSBResponse();
                jobResult.MainResponse = Response.Success;
                JobResult = jobResult;
                Workspace.MarkDirty();

                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(Id);

                return true;
            }
            if (jobException != null)
            {
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;

                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(Id);

                throw jobException;
            }

            if (ProcessStatus == ProcessingStatus.Failed)
            {
                Workspace.MarkDirty();

                if (Context.currentContext != null && Context.currentContext.User != null)
                    Context.currentContext.User.RemoveRunningJobId(Id);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Thread entry point that binds the passed Context and applies the user's culture before
        /// processing, so the work sees the caller's context and culture; a null context skips
        /// both.
        /// </summary>
        public void RunJob(object objContext)
        {
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }
            Workspace.CurrentJob = this;
            Workspace.ProcessCustomFieldChanges(CFStatus);
        }


        /// <summary>
        /// The copy shares the Workspace and JobThread references with this job.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            SaveCustomFieldsJob newBO = new SaveCustomFieldsJob();
            newBO.Id = Id;
            newBO.Workspace = this.Workspace;
            newBO.CFStatus = this.CFStatus;
            newBO.ErrorCode = this.ErrorCode;
            newBO.JobResult = this.JobResult;
            newBO.JobStatus = this.JobStatus;
            newBO.JobThread = this.JobThread;
            newBO.ProcessStatus = this.ProcessStatus;
            dl = false;
            return newBO;
        }

        #endregion Public Methods
    }
}
