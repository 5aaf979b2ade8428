/*
 * Runs a bulk workspace update for a given User on a separate thread. Process registers the job id
 * with the current user and starts RunJob with the caller's Context. RunJob binds that context,
 * calls the user's BulkUpdateWorkspacesImpl with WorkspaceList and the job itself, stores its
 * result, and marks the job Completed. Polling IsJobCompleted turns Completed into a success
 * JobResult, rethrows a recorded exception after marking Failed, and unregisters the id on each
 * final outcome. User and WorkspaceList must be set before Process.
 */
using System;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using System.Runtime.Serialization;


namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    [Serializable]
    public class UDBulkUpdateWorkspacesJob : AbstractJob, IJob
    {
        /// <summary>
        /// RunJob does nothing while this is null.
        /// </summary>
        User user;
       
        public UDBulkUpdateWorkspacesJob() { }
        public UDBulkUpdateWorkspacesJob(
                SerializationInfo info,
                StreamingContext context)
            : base(info, context)
        {
            try
            {
                User = (User)PersistenceUtility.GetObjectPropertyValue(info, "User", typeof(User));
            }
            catch (Exception exception)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(exception);
                throw new Lanvivio.Common.Utilities.Exceptions.SaveRetrievePersistedDataException("Error retrieving UDImportReviewResults", exception);
            }
        }

        public User User
        {
            get { return user; }
            set { user = value; }
        }


        /// <summary>
        /// list of workspace objects to export
        /// </summary>
        public IWorkspace[] WorkspaceList { get; set; }

        public override void Process()
        {
            Thread thrd1 = new Thread(new ParameterizedThreadStart(this.RunJob));
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            thrd1.Start(Context.currentContext);
        }
        public override Boolean IsJobCompleted()
        {
            // Completed builds a new Success response and sets JobReturnValue to true, replacing
            // the value RunJob stored.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse wsbJobResult = new WSBResponse();
                wsbJobResult.MainResponse = Response.Success;
                this.JobResult = wsbJobResult;
                this.JobReturnValue = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true;
            }
            // No isExceptionThrown check precedes this branch, and jobException stays set, so each
            // later poll throws again.
            if (jobException != null)
            {
                this.ProcessStatus = ProcessingStatus.Failed;

                this.isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                throw jobException;
            }
            // Failed without an exception reports done.
            if (this.ProcessStatus == ProcessingStatus.Failed)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true;
            }

            return false;
        }

        public void RunJob(Object objContext)
        {
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();
            }

            // With no user, no work runs and ProcessStatus stays as it was.
            if (user != null)
            {
                this.JobReturnValue = user.BulkUpdateWorkspacesImpl(
                    this.WorkspaceList, this);

                // Set only after the call returns. An exception thrown by the call is not caught
                // here and leaves the status unchanged.
                this.ProcessStatus = ProcessingStatus.Completed;
            }
        }

        /// <summary>
        /// Copies Workspace and the shared job fields by reference; User, WorkspaceList and
        /// JobReturnValue are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;

            UDBulkUpdateWorkspacesJob bulkUpdateJob = new UDBulkUpdateWorkspacesJob();
            bulkUpdateJob.Id = this.Id;
            bulkUpdateJob.Workspace = this.Workspace;
            bulkUpdateJob.ErrorCode = this.ErrorCode;
            bulkUpdateJob.JobResult = this.JobResult;
            bulkUpdateJob.JobStatus = this.JobStatus;
            bulkUpdateJob.JobThread = this.JobThread;
            bulkUpdateJob.ProcessStatus = this.ProcessStatus;
            
            dl = false;
            return bulkUpdateJob;
        }
    }
}
