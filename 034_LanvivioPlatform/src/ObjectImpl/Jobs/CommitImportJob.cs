/*
 * Runs the commit stage of an import on a new thread and lets callers poll for its outcome.
 * Process registers the job id with the current user and starts monitorJobThread with the caller's
 * Context. That thread binds the context, applies the user's culture, points ImportResults back at
 * this job and calls ProcessCommitStageJob. IsJobCompleted reads ProcessStatus and any exception
 * recorded through UpdateStatus, marks the import results and their workspace on a final state,
 * and unregisters the job id. ImportResults must be set before Process runs.
 */
using System;
using System.Threading;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.ObjectImpl.Jobs
{
   [Serializable]
    public class CommitImportJob : AbstractJob, IJob, ISerializable
    {
        /// <summary>
        /// The import whose commit stage this job drives; clone copies the reference.
        /// </summary>
        AbstractImportBaseResult importResults;

        public CommitImportJob() { }
        public CommitImportJob(
      SerializationInfo info,
       StreamingContext context)
        {
            
        }

        [System.Security.Permissions.SecurityPermission(
    System.Security.Permissions.SecurityAction.Demand,
    SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            
        }

        #region IJob Members

        JobProgress IJob.GetProcessStatus()
        {
            throw new NotImplementedException();
        }

        WSBResponse IJob.JobResult
        {
            get { throw new NotImplementedException(); }
        }

        #endregion

        /// <summary>
        /// Fields are copied by reference, so the clone shares the same JobProgress and import
        /// results; JobReturnValue is not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;

            CommitImportJob metaDataImportExportJob = new CommitImportJob();
            metaDataImportExportJob.Id = this.Id;
            metaDataImportExportJob.ImportResults = this.ImportResults;
            metaDataImportExportJob.ErrorCode = this.ErrorCode;
            metaDataImportExportJob.JobResult = this.JobResult;
            metaDataImportExportJob.JobStatus= this.JobStatus;
            metaDataImportExportJob.JobThread = this.JobThread;
            metaDataImportExportJob.ProcessStatus = this.ProcessStatus;

            dl = false;
            return metaDataImportExportJob;
        }
        
        public override Boolean IsJobCompleted()
        {
            // Tested first, so once a poll has rethrown the exception, later polls unregister the
            // id again and return true instead of throwing.
            if (isExceptionThrown)
            {
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return isExceptionThrown; 
            }

            // Completed takes precedence over any recorded exception.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                ImportResults.MarkDirty(false);
                ImportResults.Workspace.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }

                return true; 
            }

            // An exception not yet rethrown: the job is marked Failed and flagged, the id is
            // removed, then the exception propagates to the poller.
            if (jobException != null)
            {
                this.ProcessStatus = ProcessingStatus.Failed;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                isExceptionThrown = true;
                throw jobException;
            }
        
            // Failed with no exception, e.g. UpdateStatus(msg, pct, Failed, code); JobResult
            // already holds the failure response that UpdateStatus built.
            if (this.ProcessStatus == ProcessingStatus.Failed)
            {
                ImportResults.MarkDirty(false);
                ImportResults.Workspace.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    Context.currentContext.User.RemoveRunningJobId(this.Id);
                }
                return true; 
            }
            // Still running.
            return false;
        }

        public override void Process()
        {
            Thread thrd1 = new Thread(new ParameterizedThreadStart(monitorJobThread));
            // The id is registered before Start, so it is present before the worker can reach a
            // final state.
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.AddRunningJobId(this.Id);
            }

            // currentContext is read on the calling thread and handed to the worker as its start
            // argument.
            thrd1.Start(Context.currentContext);
        }
         public AbstractImportBaseResult ImportResults
        {
            get { return importResults; }
            set { importResults = value; }
        }
        public void monitorJobThread(Object objContext)
        {
            // With a null context, binding and culture setup are skipped.
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }
            // Set before ProcessCommitStageJob runs.
            this.ImportResults.CurrentJob = this;
            this.importResults.ProcessCommitStageJob();
        }
    }
}
