/*
 * Saves a workspace's settings on a separate thread and lets callers poll for the outcome. Process
 * notes the job id on the current user and starts RunJob with the caller's Context. RunJob binds
 * it and calls ProcessSaveWorkspaceSettings, which takes no arguments, so what gets saved is
 * whatever the workspace holds when the call runs. IsJobCompleted reports the result, rethrows a
 * stored exception once, and reruns the save on the next poll.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Platform.ObjectImpl.Jobs;
namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class SaveWorkspaceSettingsJob : AbstractJob, IJob
    {
        // private data member to save Workspace Object
        private AbstractWorkspace workspace;

        public SaveWorkspaceSettingsJob()
        {

        }
        /// <summary>
        /// Only Workspace is restored beyond the base state; a failure is handled, then rethrown
        /// wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        public SaveWorkspaceSettingsJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving SaveCustomFieldsJob", ex);
            }
        }     

        public AbstractWorkspace Workspace
        {
            get
            {return workspace;}
                       
            set
            {
                workspace = value;
            }
        }

        /// <summary>
        ///  This method starts the job process in the thread and returns.
        /// </summary>
        public override void Process()
        {
            //initialize the thread
            Thread thrdJob = new Thread(new ParameterizedThreadStart(this.RunJob));

            // The id is added before the thread starts, so it is listed by the time any poll tries
            // to remove it; this is skipped when there is no user.
            if (Context.currentContext != null && (Context.currentContext.User) != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            // RunJob receives this Context as its argument; a null current context is passed
            // through, and RunJob then binds nothing.
            thrdJob.Start((Context)Context.currentContext);
        }

        /// <summary>
        ///  This method verifies the job status and returns the status accordingly.
        /// </summary>
        /// <returns></returns>
        public override bool IsJobCompleted()
        {
            //  Check that processing has not generated an exception.
            if (isExceptionThrown)
            {
                //  Retry job
                isExceptionThrown = false;
                // Every stored exception leads here, whatever its type, and resetting the status
                // and exception lets the next poll see only the rerun's outcome.
                ProcessStatus = ProcessingStatus.NotStarted;
                this.jobException = null;

                if (Workspace != null)
                {
                    // The rerun happens on the polling thread, so this poll waits for the save
                    // call to return; no new thread starts and no id is registered.
                    Workspace.CurrentJob = this;
                    Workspace.ProcessSaveWorkspaceSettings();
                }
                return false;
            }

            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                // Success builds a WSBResponse and marks the workspace dirty; Workspace is not
                // null-checked here.
                this.JobResult = new WSBResponse() { MainResponse = Response.Success };
                Workspace.MarkDirty();

                if (Context.currentContext != null && (Context.currentContext.User) != null && Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(this.Id))
                {
                    Context.currentContext.User.RunningJobIds.Remove(this.Id);
                }
                return true;
            }
            else
            {
                // Throws the stored exception after flagging it, so the next poll takes the retry
                // branch; the cycle of failure, throw and rerun continues while runs keep failing.
                if (this.jobException != null)
                {
                    ProcessStatus = ProcessingStatus.Failed;
                    isExceptionThrown = true;
                    if (Context.currentContext != null && (Context.currentContext.User) != null && Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(this.Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(this.Id);
                    }
                    throw jobException;
                }
                else if (this.ProcessStatus == ProcessingStatus.Failed)
                {
                    // A Failed status with no exception completes the job without setting
                    // JobResult.
                    Workspace.MarkDirty();
                    if (Context.currentContext != null && (Context.currentContext.User) != null && Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(this.Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(this.Id);
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Thread entry point; objContext is the caller's Context, which may be null, and its
        /// culture is applied only when it has a User.
        /// </summary>
        public void RunJob(Object objContext)
        {
            //  Bind the Context per thread. Thread static Context would be initialized.
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }

            // As in the retry path, CurrentJob is set before the save call.
            Workspace.CurrentJob = this;
            Workspace.ProcessSaveWorkspaceSettings();
        }

        /// <summary>
        /// The clone shares Workspace and the JobThread reference with the original and keeps its
        /// Id and statuses.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            // Set the flag to 'true' when code is cloning
            dl = true;

            SaveWorkspaceSettingsJob job = new SaveWorkspaceSettingsJob();
            job.Id = this.Id;
            job.Workspace = this.Workspace;
            job.ErrorCode = this.ErrorCode;
            job.JobResult = this.JobResult;
            job.JobStatus = this.JobStatus;
            job.JobThread = this.JobThread;
            job.ProcessStatus = this.ProcessStatus;
            // Set the flag to 'false' as code completes the cloning procedure
            dl = false;
            
            return job;
        }
    }
}
