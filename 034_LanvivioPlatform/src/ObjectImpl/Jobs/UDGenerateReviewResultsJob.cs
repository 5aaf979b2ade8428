/*
 * Builds copy-document review results for a given User on a separate thread. Process registers the
 * job id with the current user and starts RunJob with the caller's Context. RunJob binds the
 * context, passes InputData and the job itself to GetCopyDocumentReviewResultsImpl, keeps the
 * results in ReviewResults and JobReturnValue, then marks the job Completed. Polling
 * IsJobCompleted turns Completed into a success JobResult carrying those results, rethrows a
 * recorded exception after marking Failed, and unregisters the id on each final outcome. User and
 * InputData must be set before Process.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.SessionState;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using System.Runtime.Serialization;
using BusObj = Lanvivio.Common.BusinessObject;


namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    [Serializable]
    public class UDGenerateReviewResultsJob : AbstractJob, IJob
    {
        /// <summary>
        /// RunJob does nothing while this is null.
        /// </summary>
        User user;
       
        public UDGenerateReviewResultsJob() { }
        public UDGenerateReviewResultsJob(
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
        /// Passed unchanged to the user's review-result builder.
        /// </summary>
        public List<BusObj.CopyDocumentInputData> InputData { get; set; }
        /// <summary>
        /// Filled by RunJob; IsJobCompleted copies it into JobReturnValue again.
        /// </summary>
        public BusObj.BulkCopyDocumentReviewResults ReviewResults { get; set; }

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
            // Completed builds a Success response and reassigns JobReturnValue from ReviewResults,
            // so the value matches what RunJob produced.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse wsbJobResult = new WSBResponse();
                wsbJobResult.MainResponse = Response.Success;
                this.JobResult = wsbJobResult;
                this.JobReturnValue = ReviewResults;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true;
            }
            // With no isExceptionThrown guard and jobException left set, each later poll rethrows.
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

            // With no user, no work runs and ProcessStatus stays unchanged.
            if (user != null)
            {
                // ReviewResults and JobReturnValue are assigned before ProcessStatus becomes
                // Completed. An exception from the call is not caught here.
                this.ReviewResults = user.GetCopyDocumentReviewResultsImpl(
                    this.InputData, this);
                this.JobReturnValue = this.ReviewResults;
                this.ProcessStatus = ProcessingStatus.Completed;
            }
        }

        /// <summary>
        /// Copies Workspace and the shared job fields by reference; User, InputData, ReviewResults
        /// and JobReturnValue are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;

            UDGenerateReviewResultsJob generateReviewResultsJob = new UDGenerateReviewResultsJob();
            generateReviewResultsJob.Id = this.Id;
            generateReviewResultsJob.Workspace = this.Workspace;
            generateReviewResultsJob.ErrorCode = this.ErrorCode;
            generateReviewResultsJob.JobResult = this.JobResult;
            generateReviewResultsJob.JobStatus = this.JobStatus;
            generateReviewResultsJob.JobThread = this.JobThread;
            generateReviewResultsJob.ProcessStatus = this.ProcessStatus;
            
            dl = false;
            return generateReviewResultsJob;
        }
    }
}
