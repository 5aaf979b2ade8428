/*
 * Saves a workspace's footer data as a background job. Process starts a thread that runs RunJob,
 * which sets itself as the workspace's current job and calls ProcessSaveFooterDatas. The caller
 * then polls IsJobCompleted, which reads ProcessStatus and jobException and sets a Success result
 * when the job is done. On the terminal outcomes it removes the job id from the current user's
 * running list. After an error, one poll rethrows the exception and the next retries the save. The
 * workspace is the shared state: both RunJob and the retry set Workspace.CurrentJob to this job
 * before processing.
 */
using System;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl.Jobs;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Job that saves the footer data of a workspace.
    /// </summary>
    [Serializable()]
    public class SaveFooterDataJob : AbstractJob
    {
        /// <summary>
        /// Used by clone, which then fills every property itself.
        /// </summary>
        public SaveFooterDataJob() { }

        #region Instance variables
        /// <summary>
        /// Only the retry path in IsJobCompleted copies these two onto the workspace; RunJob does
        /// not pass them.
        /// </summary>
        FooterData footerDatas;
        FooterData oldFooterDatas;
        private AbstractWorkspace workspace;
        #endregion

        #region properties
        /// <summary>
        /// This object contains the user entered footer data.
        /// </summary>
        public FooterData FooterDatas
        {
            get { return footerDatas; }
            set { footerDatas = value; }
        }

        /// <summary>
        /// This object contains the footer data that is under modification by the user.
        /// </summary>
        public FooterData OldFooterDatas
        {
            get { return oldFooterDatas; }
            set { oldFooterDatas = value; }
        }

        /// <summary>
        /// This constructor is defined to make this class implement the deserialization constructor
        /// needed for Serializable classes.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public SaveFooterDataJob(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Only Workspace is restored from the serialized data here, so this constructor leaves
            // the footer data properties null. A failure goes to ILCException.HandleException and
            // is then rethrown wrapped in SaveRetrievePersistedDataException, with the original as
            // the inner exception.
            try
            {
                this.workspace = (AbstractWorkspace)PersistenceUtility.GetObjectPropertyValue(info, "Workspace", typeof(AbstractWorkspace));
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving SaveFooterDataJob", e);
            }
        }


        /// <summary>
        /// The workspace whose footer data is saved by this job.
        /// </summary>
        public AbstractWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
        #endregion

        /// <summary>
        /// This method is used to call the methods in the workspace class which starts
        /// the job of saving the footer data.
        /// </summary>
        public override void Process()
        {
            // The job id is recorded on the user before the thread starts. The current context is
            // passed to the thread as its argument so that RunJob can bind it there.
            Thread thread = new Thread(RunJob);
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.AddRunningJobId(Id);
            }
            thread.Start(Context.currentContext);
        }


        /// <summary>
        /// This method will determine if this job is complete. setJobStatus
        /// will modify the jobStatus value if the job is complete.  By invoking this method,
        /// the caller is insisting that the job be completed.  If the caller only wishes to 
        /// poll for the status, then
        /// the caller should use jobStatus.
        /// </summary>
        /// <returns>true iff the job is complete</returns>
        public override bool IsJobCompleted()
        {
            // The branches are checked in this order on every poll. After an error, the first poll
            // rethrows jobException and sets isExceptionThrown. The next poll lands here: it
            // clears the error state, retries the save synchronously on the polling thread and
            // returns false, so later polls see the new ProcessStatus. Without a Workspace the
            // flags are still reset and false is returned.
            if (isExceptionThrown == true)
            {
                isExceptionThrown = false;//To reset the flag.
                ProcessStatus = ProcessingStatus.NotStarted;//To guarantee that the condition is not fulfilled again and again in the next request.
                jobException = null; //To guarantee that the condition is not fulfilled again and again in the next request.
                if (Workspace != null)//If the error occurs while processing the workspace then retry.
                {
                    Workspace.CurrentJob = this;//tell the workspace where the save data is that it needs to process the save
                    Workspace.footerDatas = this.FooterDatas;
                    Workspace.oldFooterDatas = this.OldFooterDatas;
                    // The footer data is copied onto the workspace before the agreement is
                    // accepted and the save is processed again.
                    Workspace.AcceptWorkspaceAgreement();
                    Workspace.ProcessSaveFooterDatas();
                }
                return false;
            }
            else if (ProcessStatus == ProcessingStatus.Completed)
            {
                // Completion sets a Success result, marks the workspace dirty and removes the job
                // id; the nested checks skip the removal when there is no context, user or list,
                // or when the id is absent.
                WSBResponse returnVal = new WSBResponse();
                returnVal.MainResponse = Response.Success;
                this.JobResult = returnVal;
                Workspace.MarkDirty();
                if ((Context.currentContext != null) && (Context.currentContext.User != null))
                    if (Context.currentContext.User.RunningJobIds != null)
                        if (Context.currentContext.User.RunningJobIds.Contains(this.Id))
                            Context.currentContext.User.RunningJobIds.Remove(this.Id);
                return true;
            }
            else if (jobException != null)
            {
                // Marks the job Failed and sets the retry flag before throwing, so this poll's
                // caller gets the exception and the next poll retries.
                ProcessStatus = ProcessingStatus.Failed;
                isExceptionThrown = true;
                if ((Context.currentContext != null) && (Context.currentContext.User != null))
                    if (Context.currentContext.User.RunningJobIds != null)
                        if (Context.currentContext.User.RunningJobIds.Contains(this.Id))
                            Context.currentContext.User.RunningJobIds.Remove(this.Id);
                throw jobException;
            }
            else if (ProcessStatus == ProcessingStatus.Failed)
            {
                // Reached when the job failed without a stored exception; the job is then reported
                // as finished.
                Workspace.MarkDirty();//Asking this object to be reloaded again
                if ((Context.currentContext != null) && (Context.currentContext.User != null))
                    if (Context.currentContext.User.RunningJobIds != null)
                        if (Context.currentContext.User.RunningJobIds.Contains(this.Id))
                            Context.currentContext.User.RunningJobIds.Remove(this.Id);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This method is used to call the methods in the workspace class which starts
        /// the job of saving the footer data.
        /// </summary>

        public void RunJob(object objContext)
        {
            // The argument must be a Context or null; with null, no context is bound and the save
            // runs without one.
            Context context = (Context)objContext;
            if (context != null)
            {
                context.bind();   //Reattach context which is unable to pass to new thread
                if (context.User != null)
                {
                    context.User.SetCurrentCulture();
                }
            }
            // Runs on the new thread and returns nothing; the outcome is seen only through
            // ProcessStatus and jobException in IsJobCompleted.
            Workspace.CurrentJob = this;//tell the workspace where the save data is that it needs to process the save
            Workspace.ProcessSaveFooterDatas();
        }

        /// <summary>
        /// Copies the references to Workspace, FooterDatas, OldFooterDatas and JobThread, so the
        /// copy shares those objects with this job; DoNotMarkDirty is raised on this job only while
        /// the properties are copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            this.DoNotMarkDirty = true;
            SaveFooterDataJob jobObject = new SaveFooterDataJob();
            jobObject.Id = this.Id;
            jobObject.Workspace = this.Workspace;
            jobObject.FooterDatas = this.FooterDatas;
            jobObject.OldFooterDatas = this.OldFooterDatas;
            jobObject.ErrorCode = this.ErrorCode;
            jobObject.JobResult = this.JobResult;
            jobObject.JobStatus = this.JobStatus;
            jobObject.JobThread = this.JobThread;
            jobObject.ProcessStatus = (ProcessingStatus)(this.ProcessStatus);
            this.DoNotMarkDirty = false;
            return (AbstractBusinessObject)jobObject;
        }

    }
    
}
