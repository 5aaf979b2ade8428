/*
 * Imports reviewed copy-document results for a given User on a separate thread. Process registers
 * the job id with the current user and starts RunJob with the caller's Context. RunJob binds the
 * context, passes ReviewResults, DocumentPath, CustomFieldColumns and the job to
 * ImportCopyDocumentResultsImpl, stores the returned workspaces in Workspaces and JobReturnValue,
 * then marks the job Completed. Polling IsJobCompleted turns Completed into a success JobResult
 * carrying the workspaces, rethrows a recorded exception after marking Failed, and unregisters the
 * id on each final outcome. User and the three inputs must be set before Process.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Lanvivio.Common;
using System.Runtime.Serialization;
using BusObj = Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    [Serializable]
    public class UDImportReviewResultsJob : AbstractJob, IJob
    {
        /// <summary>
        /// RunJob does nothing while this is null.
        /// </summary>
        User user;
       
        public UDImportReviewResultsJob() { }
        public UDImportReviewResultsJob(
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
        /// Input to the import, passed unchanged with DocumentPath and CustomFieldColumns.
        /// </summary>
        public List<BusObj.CopyDocumentReviewResult> ReviewResults { get; set; }
        public string DocumentPath { get; set; }
        public List<string> CustomFieldColumns { get; set; }
        /// <summary>
        /// Output of the import; it is overwritten by RunJob's result and copied to JobReturnValue.
        /// </summary>
        public IWorkspace[] Workspaces { get; set; }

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
            // Completed builds a Success response and reassigns JobReturnValue from Workspaces.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse wsbJobResult = new WSBResponse();
                wsbJobResult.MainResponse = Response.Success;
                this.JobResult = wsbJobResult;
                this.JobReturnValue = Workspaces;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true;
            }
            // jobException stays set and no isExceptionThrown guard comes first, so each later
            // poll rethrows.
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

            // With no user, no work runs and ProcessStatus is left unchanged.
            if (user != null)
            {
                // Workspaces and JobReturnValue are assigned before ProcessStatus becomes
                // Completed; an exception from the call is not caught here.
                this.Workspaces = user.ImportCopyDocumentResultsImpl(
                    this.ReviewResults, this.DocumentPath,
                    this.CustomFieldColumns, this);
                this.JobReturnValue = this.Workspaces;
                this.ProcessStatus = ProcessingStatus.Completed;
            }
        }

        /// <summary>
        /// Copies Workspace and the shared job fields by reference; User, the import inputs,
        /// Workspaces and JobReturnValue are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;

            UDImportReviewResultsJob udImportReviewResults = new UDImportReviewResultsJob();
            udImportReviewResults.Id = this.Id;
            udImportReviewResults.Workspace = this.Workspace;
            udImportReviewResults.ErrorCode = this.ErrorCode;
            udImportReviewResults.JobResult = this.JobResult;
            udImportReviewResults.JobStatus = this.JobStatus;
            udImportReviewResults.JobThread = this.JobThread;
            udImportReviewResults.ProcessStatus = this.ProcessStatus;
            
            dl = false;
            return udImportReviewResults;
        }
    }
}
