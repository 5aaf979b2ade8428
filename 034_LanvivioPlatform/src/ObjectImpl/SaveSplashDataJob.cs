/*
 * Runs a workspace's splash-data save on a background thread and lets a caller poll for the
 * result. Process registers the job id on the current user and starts a thread that binds the
 * caller's context and calls Workspace.ProcessSaveSplashDatas, with this job set as the
 * workspace's current job. IsJobCompleted reads ProcessStatus and jobException, fills JobResult on
 * success and removes the id from the user's running jobs once the job has finished. After it
 * rethrows an exception, the next poll runs the save again. clone copies the job's fields for the
 * business-object layer.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Action;


using System.Runtime.Serialization;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Common;
using System.Threading;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class SaveSplashDataJob : AbstractJob, IJob
    {
        /// <summary>
        /// The splash data being saved; on a retry, IsJobCompleted hands it back to
        /// Workspace.splashDatas.
        /// </summary>
        private SplashData splashDatas;

        public SplashData SplashDatas
        {
            get { return splashDatas; }
            set { splashDatas = value; }
        }

        /// <summary>
        /// Previous splash data, copied to Workspace.oldSplashDatas together with SplashDatas on a
        /// retry.
        /// </summary>
        private SplashData oldSplashDatas;

        public SplashData OldSplashDatas
        {
            get { return oldSplashDatas; }
            set { oldSplashDatas = value; }
        }

        /// <summary>
        /// Workspace that performs the save. RunJob and the completed and failed branches of
        /// IsJobCompleted use it without a null check, so it must be set before Process is called.
        /// </summary>
        private AbstractWorkspace workspace;

        public AbstractWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }

        public SaveSplashDataJob()
        {
        }

        /// <summary>
        /// Deserialization constructor: after the base constructor reads its own state, Workspace
        /// is the only field read here. Any failure is passed to ILCException.HandleException and
        /// then rethrown wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        public SaveSplashDataJob(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                Workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving SaveCustomFieldsJob", e);
            }
        }

        public override void Process()
        {
            // The caller's Context is passed as the thread argument, and RunJob binds it on the
            // new thread.
            Thread jobThread = new Thread(RunJob);
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                // The id is registered before the thread starts, so it is already present when a
                // later poll removes it.
                Context.currentContext.User.AddRunningJobId(Id);
            }
            jobThread.Start(Context.currentContext);
        }

        public override bool IsJobCompleted()
        {
            // Retry path: a previous poll rethrew jobException and set this flag. This poll clears
            // the error state and runs the save again synchronously on the polling thread, then
            // reports the job as not completed.
            if (isExceptionThrown == true)
            {
                this.isExceptionThrown = false;
                this.ProcessStatus = ProcessingStatus.NotStarted;
                this.jobException = null;
                if (Workspace != null)
                {
                    Workspace.CurrentJob = this;
                    Workspace.splashDatas = this.SplashDatas;
                    Workspace.oldSplashDatas = this.oldSplashDatas;
                    Workspace.AcceptWorkspaceAgreement();
                    Workspace.ProcessSaveSplashDatas();
                }
                return false;
            }

            // Completed is tested before jobException, so a completed status is reported as
            // success even if an exception is also recorded.
            if (this.ProcessStatus == ProcessingStatus.Completed)
            {
                WSBResponse wsResponse = new WSBResponse();
                wsResponse.MainResponse = Response.Success;
                this.JobResult = wsResponse;
                Workspace.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(Id);
                    }
                }
                return true;
            }
            else if (jobException != null)
            {
                // Marks the job Failed and sets isExceptionThrown, so the next call takes the
                // retry branch above; the id is removed from the user before the exception
                // propagates.
                this.ProcessStatus = ProcessingStatus.Failed;
                this.isExceptionThrown = true;
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(Id);
                    }
                }
                throw jobException;
            }
            else if (this.ProcessStatus == ProcessingStatus.Failed)
            {
                Workspace.MarkDirty();
                if (Context.currentContext != null && Context.currentContext.User != null)
                {
                    if (Context.currentContext.User.RunningJobIds != null && Context.currentContext.User.RunningJobIds.Contains(Id))
                    {
                        Context.currentContext.User.RunningJobIds.Remove(Id);
                    }
                }
                return true;
            }

            // Neither finished nor failed yet, so the caller should keep polling.
            return false;
        }

        public void RunJob(Object objContext)
        {
            // A null context is accepted; binding and culture setup are then skipped.
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }
            // CurrentJob is assigned before the save so that the workspace has this job as current
            // while ProcessSaveSplashDatas runs.
            Workspace.CurrentJob = this;
            Workspace.ProcessSaveSplashDatas();
        }

        /// <summary>
        /// Builds a new job with the same field values; the clone refers to the same Workspace
        /// object. isExceptionThrown and jobException are not among the copied fields.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            // dl is raised for the duration of the copy and lowered afterwards.
            dl = true;
            SaveSplashDataJob jobObject = new SaveSplashDataJob();
            jobObject.Id = this.Id;
            jobObject.Workspace = Workspace;
            jobObject.SplashDatas = SplashDatas;
            jobObject.OldSplashDatas = OldSplashDatas;
            jobObject.ErrorCode = ErrorCode;
            jobObject.JobResult = JobResult;
            jobObject.JobStatus = JobStatus;
            jobObject.JobThread = JobThread;
            jobObject.ProcessStatus = ProcessStatus;
            dl = false;
            return jobObject;
        }
    }
}
