/*
 * Runs validation of imported custom field data as a background job and reports the outcome when
 * polled. Process records the job id on the current user and starts a thread that binds the
 * caller's context and calls ValidateCustomFieldsImportedData on the results object, which is
 * given a reference back to this job. IsJobCompleted is then called repeatedly: it returns false
 * while the work is pending and true after completion or a Failed status, and it throws a stored
 * job exception. The call after that throw resets the job and runs validation again on the calling
 * thread.
 */
using System;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common;
using System.Threading;
namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class ValidateCustomFieldsImportJob : AbstractJob, IJob
    {
        #region Instance Variables
        /// <summary>
        /// The results object does the validation work; it is persisted under the key
        /// "CustomFieldsImportResults" and shared by reference with clones.
        /// </summary>
        private CustomFieldsImportResults customFieldsImportResult;
        #endregion
        #region Constructors
        public ValidateCustomFieldsImportJob()
        {
        }
        /// <summary>
        /// Constructor called during Deserialization
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public ValidateCustomFieldsImportJob(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            try
            {
                // Restores the results object after base(info, context) has restored the base job
                // state.
                CustomFieldsImportResult = (CustomFieldsImportResults)PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldsImportResults", typeof(CustomFieldsImportResults));
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving SaveFooterDataJob", ex);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Getter / Setter for the custom fields import results
        /// </summary>
        public CustomFieldsImportResults CustomFieldsImportResult
        {
            get { return customFieldsImportResult; }
            set { customFieldsImportResult = value; }
        }
        #endregion

        #region Methods: IJob Members
        public override void Process()
        {
            // The caller's Context is handed to the new thread as its start argument so that
            // RunJob can bind it there.
            Thread jobThread = new Thread(RunJob);
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                // The id is added before the thread starts, so it is already recorded if the job
                // finishes quickly; IsJobCompleted removes it on completion or failure.
                Context.currentContext.User.AddRunningJobId(Id);
            }
            jobThread.Start(Context.currentContext);
        }

        public override bool IsJobCompleted()
        {
            if (isExceptionThrown)
            {
                // Taken on the call after a stored exception was thrown: the job is reset to
                // NotStarted, validation runs again synchronously on the polling thread, and false
                // is returned so polling continues.
                isExceptionThrown = false;
                this.ProcessStatus = ProcessingStatus.NotStarted;
                this.jobException = null;
                if (CustomFieldsImportResult != null)
                {
                    CustomFieldsImportResult.ValidateCustomFieldsImportedData();
                }
                return false;
            }
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                // CustomFieldsImportResult must be non-null here and in the Failed branch, because
                // MarkDirty is called without a null check.
                JobResult = new WSBResponse { MainResponse = Response.Success };
                CustomFieldsImportResult.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(Id);
                }
                return true;
            }
            else if (jobException != null)
            {
                // Setting Failed and isExceptionThrown before throwing makes the next call take
                // the reset branch instead of throwing again.
                this.ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(Id))
                {
                    Context.currentContext.User.RunningJobIds.Remove(Id);
                }
                throw jobException;
            }
            else if (this.ProcessStatus == ProcessingStatus.Failed)
            {
                CustomFieldsImportResult.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null && Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(Id))
                {
                    Context.currentContext.User.RunningJobIds.Remove(Id);
                }
                return true;
            }
            // Neither completed nor failed, so the job is still running or has not started.
            return false;
        }
        /// <summary>
        /// Thread entry point; objContext is the caller's Context, which may be null, and its
        /// culture is applied only when it has a User.
        /// </summary>
        public void RunJob(Object objContext)
        {
            Context context = (Context)objContext;
            // Binding and the culture call happen on the worker thread before validation starts;
            // with a null context, validation still runs but no context is bound.
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }
            // Gives the results object a reference to this job before validation begins.
            this.CustomFieldsImportResult.CurrentJob = this;
            CustomFieldsImportResult.ValidateCustomFieldsImportedData();
        }
        #endregion
        #region Methods: ICloneable Members
        public override AbstractBusinessObject clone()
        {
            ignoreDeepLogging = true;
            ValidateCustomFieldsImportJob j = new ValidateCustomFieldsImportJob();
            j.Id = Id;
            j.CustomFieldsImportResult = CustomFieldsImportResult;
            j.ErrorCode = ErrorCode;
            j.JobResult = JobResult;
            j.JobStatus = JobStatus;
            // The clone shares the results object, the job result and the thread reference with
            // this job rather than copying them.
            j.JobThread = JobThread;
            j.ProcessStatus = ProcessStatus;
            ignoreDeepLogging = false;
            return j;
        }
        #endregion
    }
}
