/*
 * Runs an import validation on a background thread and lets callers poll for its end. Process
 * registers the job Id with the current user and starts monitorJobThread. That method binds the
 * caller's Context on the new thread before handing the job to Validator.ProcessValidationJob, so
 * Validator must be set before Process is called. IsJobCompleted is then polled, and it removes
 * the Id from the user's running jobs once the job has completed, failed or thrown.
 */
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.DataSource;
using System;
using System.Security.Permissions;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Transactions;

namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    [Serializable]

    public class ValidateImportJob : AbstractJob, Lanvivio.Common.BusinessObject.Interface.IJob, ISerializable
    {
        Thread jobThread;
        AbstractImportBaseResult validator;
        public override void Process()
        {
            jobThread = new Thread(new ParameterizedThreadStart(monitorJobThread));
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }
            // The caller's Context is passed as the thread argument so that monitorJobThread can
            // bind it on the new thread.
            jobThread.Start(Context.currentContext);
        }

        public void StopProcess()
        {
            jobThread.Abort();
        }

        public void monitorJobThread(Object objContext)
        {
            Context cont = (Context)objContext;
            if (cont != null)
            {
                cont.bind();
                if (cont.User != null)
                {
                    cont.User.SetCurrentCulture();
                }
            }

            // The validator is given this job before it starts processing.
            Validator.CurrentJob = this;            
            Validator.ProcessValidationJob();
        }

        public ValidateImportJob() { }

        /// <summary>
        /// Serialization stores and restores nothing, so a deserialized job has no validator or
        /// thread.
        /// </summary>
        public ValidateImportJob(SerializationInfo info, StreamingContext context) { }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) { }

        public AbstractImportBaseResult Validator
        {
            get { return validator; }
            set { validator = value; }
        }
        /// <summary>
        /// Returns true once the job has ended and false while it is still running. A jobException
        /// seen for the first time marks the job Failed, sets isExceptionThrown and is rethrown.
        /// The next poll then returns true from the first branch.
        /// </summary>
        public override bool IsJobCompleted()
        {
            if (isExceptionThrown)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return this.isExceptionThrown;
            }
            if (this.ProcessStatus == Common.ProcessingStatus.Completed)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                this.Validator.MarkDirty(false);
                return true;
            }
            else if (this.jobException != null)
            {
                this.ProcessStatus = Common.ProcessingStatus.Failed;
                this.isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                throw jobException;
            }
            else if (this.ProcessStatus == Common.ProcessingStatus.Failed)
            {
                this.Validator.MarkDirty(false);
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
    }    
}
