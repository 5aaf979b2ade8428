/*
 * Commits imported custom-field data on a background thread. Process records the job id on the
 * current user's running-job list and starts RunJob on a new thread with the caller's Context.
 * RunJob binds that context, sets itself as CurrentJob on the result and calls
 * CommitCustomFieldsImportedData. The caller then polls IsJobCompleted, which reads ProcessStatus
 * and jobException to decide completion, sets a response, marks the result dirty and removes the
 * id from the list. A serialization constructor restores the result object, and clone copies the
 * job state.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl.Jobs;
using System;
using System.Runtime.Serialization;
using System.Threading;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class CommitCustomFieldsImportJob : AbstractJob, IJob
    {
        #region Properties


        private CustomFieldsImportResults customFieldsImportResult = null;

        #endregion

        public CommitCustomFieldsImportJob() : base() { }

        /// <summary>
        /// The result object is read back under the key "CustomFieldsImportResults". Any failure is
        /// passed to HandleException and then rethrown wrapped in
        /// SaveRetrievePersistedDataException.
        /// </summary>
        public CommitCustomFieldsImportJob(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            try
            {
                this.CustomFieldsImportResult = (CustomFieldsImportResults)PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsImportResults", typeof(CustomFieldsImportResults));

            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                throw new Lanvivio.Common.Utilities.Exceptions.SaveRetrievePersistedDataException("Error retrieving SaveFooterDataJob", ex);
            }
        }

        /// <summary>
        /// Gets or sets the custom fields import result.
        /// </summary>
        /// <value>The custom fields import result.</value>
        public CustomFieldsImportResults CustomFieldsImportResult
        {
            get { return customFieldsImportResult; }
            set { customFieldsImportResult = value; }
        }

        /// <summary>
        ///  Process Commit Job
        /// </summary>
        public override void Process()
        {
            // The id is added before the thread starts, so it is already on the user's list when
            // the work begins.
            Thread thread = new Thread(new ParameterizedThreadStart(RunJob));
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            // The caller's context is passed to the new thread, which binds it there when there
            // is one.
            thread.Start(Context.currentContext);
        }

        public override bool IsJobCompleted()
        {
            // This is the poll after one that threw. It clears the error, resets the status to
            // InProgress and runs the commit again, this time directly on the polling thread, then
            // reports not finished.
            if (isExceptionThrown)
            {
                isExceptionThrown = false;
                this.ProcessStatus = ProcessingStatus.InProgress;
                jobException = null;
                if (this.CustomFieldsImportResult != null)
                {
                    this.CustomFieldsImportResult.CommitCustomFieldsImportedData();
                }

                return false;
            }

            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                // On success the job result is a Success response, the import result is marked
                // dirty and the id leaves the user's running list.
                Common.WSBResponse response = new Common.WSBResponse();
                response.MainResponse = Response.Success;
                this.JobResult = response;
                this.CustomFieldsImportResult.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }

                return true;
            }
            else if (jobException != null)
            {
                // A stored worker exception takes precedence over a Failed status. The job is
                // marked Failed and flagged so that the next poll retries, and the exception is
                // rethrown to the poller.
                this.ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                throw jobException;
            }
            else if (this.ProcessStatus == ProcessingStatus.Failed)
            {
                // A Failed status with no exception still counts as finished. The result is marked
                // dirty, but no JobResult is set here.
                this.CustomFieldsImportResult.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public void RunJob(object objContext)
        {
            // The cast accepts a Context or null, matching what Process passes. Binding it on this
            // thread lets the commit run under the caller's context and culture.
            Context localContext = (Context)objContext;
            if (localContext != null)
            {
                localContext.bind();
                if (localContext.User != null)
                {
                    localContext.User.SetCurrentCulture();
                }
            }
            // The job registers itself as CurrentJob before committing, so the result can reach
            // the job while the commit runs.
            this.CustomFieldsImportResult.CurrentJob = this;
            this.CustomFieldsImportResult.CommitCustomFieldsImportedData();

        }

        public override AbstractBusinessObject clone()
        {
            // isLocked is true while the fields are copied. The clone keeps the same Id and is
            // assigned the same result, JobResult and JobThread values as this job.
            isLocked = true;
            CommitCustomFieldsImportJob newJob = new CommitCustomFieldsImportJob();
            
            newJob.Id = this.Id;
            
            
            newJob.CustomFieldsImportResult = this.CustomFieldsImportResult;
            newJob.ErrorCode = this.ErrorCode;
            newJob.JobResult = this.JobResult;
            newJob.JobStatus = this.JobStatus;
            newJob.JobThread = this.JobThread;
            newJob.ProcessStatus = this.ProcessStatus;
            isLocked = false;
            return newJob;
        }
    }
}
