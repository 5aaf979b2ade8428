/*
 * Saves a list of WorkspaceData through a workspace on a worker thread, with polling to learn the
 * result. Process records the job id on the current user and starts RunJob with the caller's
 * Context. RunJob binds it, marks this job as the workspace's current job and passes the list to
 * ProcessSaveWorskpaceData. Callers then poll IsJobCompleted, which finishes on Completed or
 * Failed, throws a stored exception once, and reruns the save on the following poll.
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
    public class SaveWorkspaceDataJob : AbstractJob, IJob
    {
        // private data member to save Workspace Object
        private AbstractWorkspace workspace;
        /// <summary>
        /// The list handed to ProcessSaveWorskpaceData on each run; clone shares this same
        /// instance, so changes made through either job reach both.
        /// </summary>
        private List<WorkspaceData> workspaceData;

        public SaveWorkspaceDataJob()
        {

        }
        /// <summary>
        /// Reads Workspace and the WorkspaceData list back by key; on any failure the exception is
        /// handled, then wrapped and rethrown, so no half-restored job is returned.
        /// </summary>
        public SaveWorkspaceDataJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
                this.WorkspaceData = (List<WorkspaceData>)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceData", typeof(List<WorkspaceData>));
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

        public List<WorkspaceData> WorkspaceData
        {
            get
            {return workspaceData;}

            set
            {
                workspaceData = value;
            }
        }
     
        /// <summary>
        ///  This method starts the job process in the thread and returns.
        /// </summary>
        public override void Process()
        {
            //initialize the thread
            Thread thrdJob = new Thread(new ParameterizedThreadStart(this.RunJob));

            // Without a current user the job runs untracked, and the removals in IsJobCompleted
            // skip it through the same null checks.
            if (Context.currentContext != null && (Context.currentContext.User) != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            // The Context goes to the thread as its start argument; the Thread object itself is
            // not kept.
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
                // Unlike the upload comparison job, the retry here does not check the exception
                // type, so every stored exception is retried. Resetting status and exception lets
                // the next poll judge only the new run.
                ProcessStatus = ProcessingStatus.NotStarted;
                this.jobException = null;

                // Runs the save synchronously on the polling thread and returns false, so the
                // caller keeps polling.
                if (Workspace != null)
                {
                    Workspace.CurrentJob = this;
                    Workspace.ProcessSaveWorskpaceData(workspaceData);
                }
                return false;
            }

            // Completed is not assigned anywhere in this class; reaching this branch depends on
            // the run having set it.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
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
                // Example: a run stores an exception, and this poll sets Failed, removes the id
                // and throws. The next poll reruns the save and returns false, and if that run
                // stores another exception the cycle repeats.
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
                    // Failed with no stored exception ends the job without setting JobResult.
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
        /// Thread entry point; objContext is bound only when it is a Context, and the culture is set only when it has a User.
        /// </summary>
        public void RunJob(Object objContext)
        {
            //  Bind the Context per thread. Thread static Context would be initialized.
            Context context = objContext as Context;
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }

            // Workspace must be non-null here; the Completed and Failed branches also dereference
            // it without a check.
            Workspace.CurrentJob = this;
            Workspace.ProcessSaveWorskpaceData(workspaceData);
        }

        /// <summary>
        /// Shallow copy: Id, Workspace, the WorkspaceData list and JobThread are the same
        /// references as in the original.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            // Set the flag to 'true' when code is cloning
            dl = true;

            SaveWorkspaceDataJob job = new SaveWorkspaceDataJob();
            job.Id = this.Id;
            job.Workspace = this.Workspace;
            job.WorkspaceData = this.WorkspaceData;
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
