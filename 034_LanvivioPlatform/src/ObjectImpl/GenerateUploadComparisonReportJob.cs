/*
 * Runs an upload comparison report for a workspace on a separate thread and lets callers poll for
 * the outcome. Process records the job id on the current user and starts RunJob with the caller's
 * Context. RunJob binds that Context, makes this job the workspace's current job and passes the
 * start object, local path and error-only flag to ProcessUploadComparisonReport. IsJobCompleted is
 * then called repeatedly. It reads ProcessStatus and jobException, reports success or failure,
 * removes the job id from the user, and may rerun the report on the polling thread.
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
    public class GenerateUploadComparisonReportJob : AbstractJob, IJob
    {
        // private data member to save Workspace Object
        private AbstractWorkspace workspace;
        /// <summary>
        /// Passed unchanged as the second argument to ProcessUploadComparisonReport, on the first
        /// run and on every retry.
        /// </summary>
        private String localSystemPath;
        private bool onlyErrors;
        /// <summary>
        /// Given first to ProcessUploadComparisonReport; clone shares this same instance rather
        /// than copying it.
        /// </summary>
        private IBusinessObject startBusinessObject;

        /// <summary>
        /// Leaves all fields unset, so Workspace has to be assigned before Process because RunJob
        /// uses it without a null check.
        /// </summary>
        public GenerateUploadComparisonReportJob()
        {

        }
        /// <summary>
        /// Restores the four job values by key after the base restores its own state. Any failure
        /// goes to ILCException.HandleException and is rethrown wrapped in
        /// SaveRetrievePersistedDataException, so construction fails as a whole.
        /// </summary>
        public GenerateUploadComparisonReportJob(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
                this.LocalSystemPath = (String)PersistenceUtility.GetStringPropertyValue(info, "LocalSystemPath");
                this.OnlyErrors = PersistenceUtility.SetSerializedBoolValue(info, "OnlyErrors", false);
                this.StartBusinessObject = (IBusinessObject)PersistenceUtility.GetObjectPropertyValue(info, "StartBusinessObject", typeof(IBusinessObject));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving GenerateUploadComparisonReportJob", ex);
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

        public string LocalSystemPath
        {
            get
            {return localSystemPath;}

            set
            {
                localSystemPath = value;
            }
        }

        public bool OnlyErrors
        {
            get
            {return onlyErrors;}

            set
            {
                onlyErrors = value;
            }
        }

        public Lanvivio.Common.BusinessObject.Interface.IBusinessObject StartBusinessObject
        {
            get
            {return startBusinessObject;}

            set
            {
                startBusinessObject = value;
            }
        }

        /// <summary>
        ///  This method starts the job process in the thread and returns.
        /// </summary>
        public override void Process()
        {
            //initialize the thread
            Thread thrdJob = new Thread(new ParameterizedThreadStart(this.RunJob));

            // The id is added before Start so it is already listed when a later poll finds the job
            // finished and removes it; with no user, nothing is added.
            if (Context.currentContext != null && (Context.currentContext.User) != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            // The thread is kept only in a local and is not stored in JobThread; the Context is
            // passed as the start argument so RunJob can bind it on the new thread.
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
                // GetType equality matches SessionExpiredException exactly, so a subclass of it
                // ends the job like any other error; only a null exception or an exact session
                // expiry reaches the retry below.
                if (jobException != null && jobException.GetType() != typeof(SessionExpiredException))
                {
                    //  Handle exception generated while processing the Job.
                    return true;
                }

                //  Retry job
                isExceptionThrown = false;
                ProcessStatus = ProcessingStatus.NotStarted;
                this.jobException = null;

                // The rerun calls the workspace directly on the polling thread, so this poll waits
                // for that call to return; no new thread starts and the id is not re-added to the
                // user.
                if (Workspace != null)
                {
                    Workspace.CurrentJob = this;
                    Workspace.ProcessUploadComparisonReport(StartBusinessObject, LocalSystemPath,OnlyErrors);
                }
                return false;
            }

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
                // Setting Failed and isExceptionThrown before throwing sends the next poll into
                // the first branch. Example: poll one throws a SessionExpiredException, and poll
                // two reruns the report and returns false; with any other exception, poll two
                // returns true.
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
                    // Failed without an exception still finishes the job, but JobResult keeps
                    // whatever it held because no success response is built.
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
        /// Thread entry point; objContext is the Context passed by Process, and it or its User may
        /// be null.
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

            // Assigned before the report call, in the same order as the retry path in
            // IsJobCompleted.
            Workspace.CurrentJob = this;
            Workspace.ProcessUploadComparisonReport(StartBusinessObject, LocalSystemPath, OnlyErrors);

        }

        /// <summary>
        /// Copies references, so the clone keeps the same Id and shares Workspace,
        /// StartBusinessObject, JobResult and the JobThread reference with the original.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            // Set the flag to 'true' when code is cloning
            dl = true;
            GenerateUploadComparisonReportJob job = new GenerateUploadComparisonReportJob();
            job.Id = this.Id;
            job.Workspace = this.Workspace;
            job.StartBusinessObject = this.StartBusinessObject;
            job.LocalSystemPath = this.LocalSystemPath;
            job.OnlyErrors = this.OnlyErrors;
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
