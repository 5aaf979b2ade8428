/*
 * Runs PDF link remapping of staged folders into a workspace as a chain of stages, writing
 * progress into the workspace's linkRemappingProcessStatus. StartLinkRemapping checks the folders
 * for a PDF or an index.xml mentioning "ectd" and checks disk space. It then runs the first pass,
 * queues the workspace's sync job and starts a background thread for the second stage. That
 * thread, WaitForSyncjobCompletion, polls the sync jobs every second; when the upload finishes it
 * runs the second pass as the third stage, queues another upload and starts a new thread for the
 * fourth stage. CancelLinkRemapping picks a rollback by the stage text last recorded, and
 * DeleteUploadedLinkedFolders relies on the stagedContents set by StartLinkRemapping on the same
 * instance.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

namespace Lanvivio.Platform.PDFLinkRemapping
{
    /// <summary>
    /// Tracking threads call back into the instance that started them, so a run, its cancel and its
    /// report lookup must all use one object.
    /// </summary>
    [Serializable()]
    public class LinkRemappingMainController
    {
        FirstPassController firstPassController = new FirstPassController();
        /// <summary>
        /// This single second pass controller remembers the temporary folder from its
        /// CreateContents call, and DeleteCopiedContent needs that path; a fresh instance would
        /// have nothing to delete.
        /// </summary>
        SecondPassController secondPassController = new SecondPassController();

        /// <summary>
        /// Set by StartLinkRemapping and read by DeleteUploadedLinkedFolders to choose which
        /// top-level folders to delete; it is null until a run starts.
        /// </summary>
        private string[] stagedContents;
        
        /// <summary>
        /// Written by a tracking thread when the fourth or cancel stage finishes, so a reader on
        /// another thread sees null until then.
        /// </summary>
        public string syncReportFilePath;
        
        public WSBResponse StartLinkRemapping(String[] contentInfo, AbstractWorkspace workspace)
        {
            WSBResponse wsbResponse = new WSBResponse();
            // Failure is the default, so every early exit reports failure unless the run reaches
            // the queueing step.
            wsbResponse.MainResponse = Response.Failure;
            stagedContents = contentInfo;
                        
            // The first stage is recorded at 5 percent before any input check runs.
            UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FirstStage, 5, ProcessingStatus.InProgress, workspace, null);
                       
            if (null != contentInfo && null != workspace)
            {
                if (IsValidLinkRemappingFolder(contentInfo) == true)
                {
                    // A value of zero or less lets the run continue. A positive value is formatted
                    // as a byte amount into the insufficient-space message below.
                    long requiredDiskSpace = LinkRemappingHelper.ExtraDiscSpaceNeeded(contentInfo, workspace);
                    if (requiredDiskSpace <= 0)
                    {
                        // Set before the first pass runs, and left set even if CreateContents then
                        // fails.
                        workspace.PDFLinkRemappingEnabled = true;
                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FirstStage, Common.PDFLinkRemappingConstants.PROGRESS_25_PERCENT, ProcessingStatus.InProgress, workspace, null);
                        
                        // A failed first pass is returned as it is, with progress left at 25
                        // percent and no sync job queued.
                        wsbResponse = firstPassController.CreateContents(contentInfo, workspace);// Create first pass folders for  upload
                        if (Response.Failure == wsbResponse.MainResponse)
                        {
                            return wsbResponse;
                        }
                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FirstStage, Common.PDFLinkRemappingConstants.PROGRESS_50_PERCENT, ProcessingStatus.InProgress, workspace, null);
                        // The workspace is saved after the first pass and before its sync job is
                        // looked up and queued.
                        workspace.UpdateWorkspace(); // Update the local workspace

                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FirstStage, Common.PDFLinkRemappingConstants.PROGRESS_75_PERCENT, ProcessingStatus.InProgress, workspace, null);
                                                
                        //Starting upload of the first pass contents
                        ISyncJob[] syncJobs = SynchronizationManager.Instance.GetSyncJobProxyList();
                        if (null != syncJobs)
                        {
                            // The foreach casts each ISyncJob to SyncJob, so an element of any
                            // other ISyncJob type throws InvalidCastException.
                            foreach (SyncJob job in syncJobs)
                            {
                                // Each job of this workspace is queued and gets its own tracking
                                // thread. If no job matches, the call still returns Success with
                                // progress left at 75 percent and no second stage.
                                if (null != job && job.WorkspaceID == workspace.getWorkSpaceID())
                                {
                                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FirstStage, 100, ProcessingStatus.InProgress, workspace, null);
                                    job.addToQueue();
                                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_SecondStage, 0, ProcessingStatus.InProgress, workspace, null);
                                    StartSyncQueueThread(workspace, LinkRemappingProcessStage.LinkRemapping_SecondStage);
                                } 
                            }
                        }
                        wsbResponse.MainResponse = Response.Success;
                    }
                    else
                    {
                        wsbResponse.MainResponse = Response.Failure;
                        // Lack of space is reported by an exception rather than by a failure
                        // response, so callers must catch PDFLinkRemappingException as well as
                        // check MainResponse.
                        throw new PDFLinkRemappingException(ILResources.GetString("LinkRemapping_InsufficientDiskSpace").Replace("{n}", CommonUtilities.BytesToString(requiredDiskSpace)));
                    }
                }
                else
                {
                    wsbResponse.MainResponse = Response.Failure;
                    // This error code is returned when no staged folder tree holds a PDF or a
                    // matching index.xml.
                    wsbResponse.ErrorCode = "LinkRemapping_InvalidLinkRemappingFolder"; //NO I18N
                }
            }
            else
            {
                wsbResponse.MainResponse = Response.Failure;
                // Null input gets the same error code as a folder without linked content.
                wsbResponse.ErrorCode = "LinkRemapping_InvalidLinkRemappingFolder";//NO I18N
            }
            return wsbResponse;
        }

        /// <summary>
        /// Verifies whether folder is valid for link remapping or not.
        /// Valid when there is atleast 1 pdf file find or index.xml file with eCTD value in any sub folder in the folder tree.
        /// </summary>
        /// <param name="contentInfo">Array of staged folder path</param>
        /// <returns>true if valid, false otherwise</returns>
        private bool IsValidLinkRemappingFolder(String[] contentInfo)
        {
            // Stops at the first folder whose tree holds linked content; an empty array gives
            // false.
            foreach (string folder in contentInfo)
            {
                DirectoryInfo directory = new DirectoryInfo(folder);
                if (IsFolderWithLinkedDocs(directory) == true)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checking whether there is Linked content within the folder directory using recursion.
        /// </summary>
        /// <param name="directory"> folder in which to search </param>
        /// <returns> true if directory has linked content, false otherwise </returns>
        private bool IsFolderWithLinkedDocs(DirectoryInfo directory)
        {
            // A missing, unreadable or null folder counts as having no linked content instead of
            // raising an error.
            if (null == directory || !directory.Exists || !CommonUtilities.HasReadAccessForFolder(directory.FullName))
            {
                return false;
            }

            // Files of a folder are checked before its subfolders, so a PDF near the top returns
            // without walking deeper.
            foreach (FileInfo file in directory.GetFiles())
            {
                // to check .pdf attachments
                if (file.Extension.ToLower() == ".pdf")
                {
                    return true;
                }
                else if (file.Name.ToLower() == "index.xml") //Checking for eCTD bookmark link
                {
                    using (System.IO.StreamReader sr = File.CreateStreamReader(file.FullName))
                    {
                        string indexXMLData = sr.ReadToEnd();
                        // The check is a case-sensitive text search for "ectd" anywhere in the
                        // file, without parsing the XML.
                        if (indexXMLData.IndexOf("ectd") >= 0) //checks for ectd link
                        {
                            return true;
                        }
                    }
                }
            }
            
            // Recursion is depth first and ends at the first match; each level of nesting adds one
            // stack frame.
            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                if (IsFolderWithLinkedDocs(subDirectory) == true)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Start sync queue thread to track sync queue and second pass
        /// </summary>
        /// <param name="workspace"></param>
        /// <param name="stage"></param>
        public void StartSyncQueueThread(AbstractWorkspace workspace, LinkRemappingProcessStage stage)
        {
            // The thread is a foreground thread by default, so it keeps the process alive until
            // its polling loop ends.
            Thread syncJobCompletionThread = new Thread(WaitForSyncjobCompletion);
            ThreadParameters threadParameters = new ThreadParameters();
            // The worker binds this context before it uses Context.currentContext, so the context
            // has to be captured here on the calling thread.
            threadParameters.context = Context.currentContext;

            if (threadParameters.context.User != null)
            {
                threadParameters.context.User.SetCurrentCulture();
            }
            threadParameters.stage = stage;
            threadParameters.workspace = workspace;
            syncJobCompletionThread.Start(threadParameters);
        }

        public class ThreadParameters
        {
            public Context context;
            public AbstractWorkspace workspace;
            public LinkRemappingProcessStage stage;
        }

        /// <summary>
        /// Creates the status object on first use and overwrites all four fields on every call, so
        /// a null errorMessage clears an earlier error. The stage is stored as the localized text
        /// of its enum name, which is the text CancelLinkRemapping compares against.
        /// </summary>
        private void UpdateLinkRemappingStatus(LinkRemappingProcessStage linkRemappingProcessStage, int progress, ProcessingStatus linkRemappingStageStatus, AbstractWorkspace workspace, string errorMessage)
        {
            if( null == workspace.linkRemappingProcessStatus)
            {
                StageProgress linkRemappingProcessStatus = new StageProgress();
                workspace.linkRemappingProcessStatus = linkRemappingProcessStatus;
            }
            workspace.linkRemappingProcessStatus.ProcessStage = ILResources.GetString(linkRemappingProcessStage.ToString());
            workspace.linkRemappingProcessStatus.Progress = progress;
            workspace.linkRemappingProcessStatus.Status = linkRemappingStageStatus;
            workspace.linkRemappingProcessStatus.ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Tracking thread only for Sync queue job.
        /// </summary>
        /// <param name="mainThreadStatus"> The thread parameters holding the context, the workspace and the current stage</param>
        private void WaitForSyncjobCompletion(object mainThreadStatus)
        {
            // Each thread tracks one stage. It ends after handling one finished or cancelled job
            // of the workspace, when no jobs are listed, or on an exception.
            ThreadParameters threadParameters = (ThreadParameters)mainThreadStatus;
            AbstractWorkspace workspace = threadParameters.workspace;
            LinkRemappingProcessStage currentStage = threadParameters.stage;

            //Bind the context and start seesion refresh
            Context context = threadParameters.context;
            // Binding makes Context.currentContext usable on this thread, and each exit path below
            // unbinds it again.
            context.bind();
            string sessionRefreshKey = "";
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                sessionRefreshKey = Context.currentContext.User.StartRefreshSession();
            }

            // The loop polls once per second through the finally block and leaves only by the
            // return and break statements below.
            while (true)
            {
                try
                {
                    ISyncJob[] syncJobs = Context.currentContext.User.getSyncJobProxyList();
                    // A null or empty job list ends tracking with no status change.
                    if (syncJobs != null && syncJobs.Length > 0)
                    {
                        foreach (ISyncJob job in syncJobs)
                        {
                            if (job.WorkspaceID == workspace.getWorkSpaceID())
                            {
                                // The job's progress is copied into the current stage on each
                                // poll.
                                UpdateLinkRemappingStatus(currentStage, job.Progress, ProcessingStatus.InProgress, workspace, null);
                                // NotStarted and MISSING are handled like Completed, so a job that
                                // never began or has vanished also moves the run on.
                                if ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.NotStarted || (SyncJobStatus)job.DisplayStatus == SyncJobStatus.Completed || (SyncJobStatus)job.DisplayStatus == SyncJobStatus.MISSING)
                                {
                                    //Sync Completely Over

                                    if (currentStage == LinkRemappingProcessStage.LinkRemapping_SecondStage)
                                    {
                                        // The first upload's job is removed before the second
                                        // pass. The job list read afterwards is expected to hold
                                        // the job for the second pass content.
                                        job.remove();
                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_ThirdStage, 0, ProcessingStatus.InProgress, workspace, null);
                                        workspace.RetrieveWorkspaceFromServer();
                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_ThirdStage, Common.PDFLinkRemappingConstants.PROGRESS_10_PERCENT, ProcessingStatus.InProgress, workspace, null);
                                        // The second pass works on the staged paths stored on the
                                        // workspace, not on this instance's stagedContents. It
                                        // throws PDFLinkRemappingException on any error, and the
                                        // first catch below handles that.
                                        LinkRemappingSecondPass(workspace.stagedPDFLinkRemappingContentInfo, workspace);
                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_ThirdStage, Common.PDFLinkRemappingConstants.PROGRESS_90_PERCENT, ProcessingStatus.InProgress, workspace, null);

                                        workspace.UpdateWorkspace(); // Update the local workspace

                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_ThirdStage, 100, ProcessingStatus.InProgress, workspace, null);

                                        // Starting upload of second pass contents
                                        ISyncJob[] syncJobsSecondPass = SynchronizationManager.Instance.GetSyncJobProxyList();   //must have SecondPass contents
                                        // With no job to upload, the run is marked complete here
                                        // and the temporary copies are deleted without a fourth
                                        // stage.
                                        if (null != syncJobsSecondPass && syncJobsSecondPass.Length > 0)
                                        {
                                            foreach (SyncJob syncJob in syncJobsSecondPass)
                                            {
                                                if (syncJob.WorkspaceID == workspace.getWorkSpaceID())
                                                {
                                                    syncJob.addToQueue();

                                                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FourthStage, 0, ProcessingStatus.InProgress, workspace, null);
                                                    // A new thread tracks the fourth stage while this
                                                    // thread returns below.
                                                    StartSyncQueueThread(workspace, LinkRemappingProcessStage.LinkRemapping_FourthStage);

                                                }
                                            }
                                        }
                                        else
                                        {
                                            UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FourthStage, 100, ProcessingStatus.Completed, workspace, null);
                                            //Finally: Cleaning up the copied content
                                            if (null != secondPassController)
                                            {
                                                secondPassController.DeleteCopiedContent();
                                            }
                                        }
                                    }
                                    else if (currentStage == LinkRemappingProcessStage.LinkRemapping_FourthStage)
                                    {
                                        // The report path is stored on the instance before the job
                                        // is removed.
                                        syncReportFilePath = job.getGeneratedSyncReportLogFilePath();
                                        //For Second PASS
                                        job.remove();
                                        workspace.RetrieveWorkspaceFromServer();
                                        workspace.MarkDirty();

                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FourthStage, 100, ProcessingStatus.Completed, workspace, null);

                                        if (null != secondPassController)
                                        {
                                            secondPassController.DeleteCopiedContent();
                                        }
                                    }
                                    else if (currentStage == LinkRemappingProcessStage.LinkRemapping_CancelStage)
                                    {
                                        syncReportFilePath = job.getGeneratedSyncReportLogFilePath();
                                        job.remove();
                                        workspace.RetrieveWorkspaceFromServer();
                                        workspace.MarkDirty();
                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 100, ProcessingStatus.Completed, workspace, null);

                                        if (null != secondPassController)
                                        {
                                            secondPassController.DeleteCopiedContent();
                                        }
                                    }

                                    // A finished job ends this thread whatever stage was tracked;
                                    // for a stage other than second, fourth or cancel, nothing
                                    // else is done first.
                                    context.unbind();
                                    return;
                                }
                                else if ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Cancelled)
                                {
                                    //Cancelled 
                                    job.remove();
                                    // Only the cancel stage is marked complete here. For other
                                    // stages, DeleteUploadedLinkedFolders and the thread it starts
                                    // set the cancel-stage status.
                                    if (currentStage == LinkRemappingProcessStage.LinkRemapping_CancelStage)
                                    {
                                        UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 100, ProcessingStatus.Completed, workspace, null);
                                    }
                                    // A cancelled upload is rolled back by deleting the matching
                                    // top-level folders, which starts another tracking thread for
                                    // the cancel stage.
                                    DeleteUploadedLinkedFolders(workspace);

                                    if (null != secondPassController)
                                    {
                                        secondPassController.DeleteCopiedContent();
                                    }
                                    context.unbind();
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        context.unbind();
                        break;
                    }
                }
                catch (PDFLinkRemappingException ex)
                {
                    // A remapping error rolls back the uploaded folders and records the message
                    // under the fourth stage, whatever stage was being tracked.
                    DeleteUploadedLinkedFolders(workspace);
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FourthStage, 100, ProcessingStatus.Completed, workspace, ex.Message);
                    ILCException.HandleException((Exception)ex, LogMessageType.Error);
                    context.unbind();
                    break;
                }
                catch (Exception ex)
                {
                    // Any other error ends tracking without a rollback. The message is kept in
                    // ErrorMessage.
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_FourthStage, 100, ProcessingStatus.Completed, workspace, ex.Message);
                    // Any other error ends tracking without a rollback, and its message is
                    // recorded under the fourth stage.
                    ILCException.HandleException(ex, LogMessageType.Error);
                    context.unbind();
                    break;
                }
                finally
                {
                    // The finally block also runs on return and break, so each exit waits one more
                    // second before the thread ends.
                    Thread.Sleep(1000);
                }
            }
        }

        
        /// <summary>
        /// Performs second pass to replace the file reference ,links and older version n
        /// to n+1 version. ..etc.
        /// </summary>
        /// <param name="stagedPDFLinkRemappingContentInfo"> The staged content </param>
        /// <param name="workspace"> The workspace being remapped </param>
        /// <returns></returns>
        public WSBResponse LinkRemappingSecondPass(string[] stagedPDFLinkRemappingContentInfo, AbstractWorkspace workspace)
        {
            WSBResponse wsbResponse = new WSBResponse();
            // The first response object is replaced by the second pass result. Exceptions from the
            // second pass are not caught here and reach the caller.
            wsbResponse = secondPassController.CreateContents(stagedPDFLinkRemappingContentInfo, workspace);
            
            if (wsbResponse.MainResponse == Response.Success)
            {
                // Only the first status entry for this workspace is marked, and only when the
                // second pass succeeded.
                foreach (PDFLinkMappingStatus.LinkReMappingStatus linkRemappingStatus in PDFLinkMappingStatus.pdfLinkRemappingStatus)
                {
                    if (linkRemappingStatus.workspaceId == workspace.getWorkSpaceID())
                    {
                        linkRemappingStatus.linkMappingStatus = PDFLinkRemappingStatus.SecondPassCompleted;
                        break;
                    }
                }
            }
            
            return wsbResponse;
        }

        /// <summary>
        /// Cancels the link remapping helper data structures and delete the copied temp documents.
        /// Depending on different LinkRemapping stages, the method will invoke the respective cancel.
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        internal WSBResponse CancelLinkRemapping( AbstractWorkspace workspace)
        {
            WSBResponse response = new WSBResponse();            

            try
            {
                response.MainResponse = Response.Failure;
                // The stage is matched by its localized text, as UpdateLinkRemappingStatus stores
                // it. Any other stage text, such as the cancel stage itself, does nothing and
                // still returns Success.
                if (workspace.linkRemappingProcessStatus.ProcessStage == ILResources.GetString(LinkRemappingProcessStage.LinkRemapping_FirstStage.ToString()))
                {
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 5, ProcessingStatus.InProgress, workspace, null);
                    // In the first stage, the rollback undoes the user's last action and then
                    // deletes the temporary copies.
                    Context.currentContext.User.UndoLastAction();
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 100, ProcessingStatus.Completed, workspace, null);
                    if (null != secondPassController)
                    {
                        secondPassController.DeleteCopiedContent();
                    }
                }
                else if (workspace.linkRemappingProcessStatus.ProcessStage == ILResources.GetString(LinkRemappingProcessStage.LinkRemapping_SecondStage.ToString())
                            || workspace.linkRemappingProcessStatus.ProcessStage == ILResources.GetString(LinkRemappingProcessStage.LinkRemapping_FourthStage.ToString()))
                {
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 5, ProcessingStatus.InProgress, workspace, null);
                    ISyncJob[] syncJobs = Context.currentContext.User.getSyncJobProxyList();
                    if (syncJobs != null)
                    {
                        foreach (ISyncJob job in syncJobs)
                        {
                            if (job.WorkspaceID == workspace.getWorkSpaceID())
                            {
                                UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, Common.PDFLinkRemappingConstants.PROGRESS_25_PERCENT, ProcessingStatus.InProgress, workspace, null);
                                // Cancel only asks the job to stop; the tracking thread sees the
                                // Cancelled status and runs the rollback through
                                // DeleteUploadedLinkedFolders.
                                job.cancel();
                            }
                        }
                    }
                }
                else if (workspace.linkRemappingProcessStatus.ProcessStage == ILResources.GetString(LinkRemappingProcessStage.LinkRemapping_ThirdStage.ToString()))
                {
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 5, ProcessingStatus.InProgress, workspace, null);
                    // During the third stage no sync job is being tracked, so the rollback runs
                    // here directly: undo, delete the uploaded folders, then fetch the workspace
                    // again.
                    Context.currentContext.User.UndoLastAction();
                    DeleteUploadedLinkedFolders(workspace);
                    workspace.RetrieveWorkspaceFromServer();
                    UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, 100, ProcessingStatus.Completed, workspace, null);
                    if (null != secondPassController)
                    {
                        secondPassController.DeleteCopiedContent();
                    }
                }
                response.MainResponse = Response.Success;
            }
            catch (Exception)
            {
                // Any exception, including a null status on the workspace, becomes a plain failure
                // with no error code.
                response.MainResponse = Response.Failure;
            }

            return response;
        }

        /// <summary>
        /// Deletes the uploaded link remapped folders.
        /// Started in FAILURE of second pass.
        /// </summary>
        /// <param name="workspace"></param>
        private void DeleteUploadedLinkedFolders( AbstractWorkspace workspace)
        {
            // The workspace is fetched from the server first, so the top-level folder list matches
            // the server.
            workspace.RetrieveWorkspaceFromServer();
            List<IBusinessObject> objectsToDelete = new List<IBusinessObject>();
            foreach (string folderPath in stagedContents)
            {
                DirectoryInfo directory = new DirectoryInfo(folderPath);
                foreach (IFolder folder in workspace.getTopLevelFolders())
                {
                    // Matching is by name only: a top-level folder is added when its name equals
                    // the last segment of a staged path, for example C:\staging\Module1 matches a
                    // folder named Module1.
                    if (folder.getName() == directory.Name)
                    {
                        objectsToDelete.Add(folder);
                    }
                }
            }
            workspace.Delete(objectsToDelete.ToArray());
            // After a successful save, only jobs in the Ready state are queued and tracked. If the
            // save fails, a cancel-stage tracking thread starts anyway with no job queued.
            if (workspace.UpdateWorkspace() == Response.Success)
            {
                UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, Common.PDFLinkRemappingConstants.PROGRESS_50_PERCENT, ProcessingStatus.InProgress, workspace, null);
                ISyncJob[] syncJobs = SynchronizationManager.Instance.GetSyncJobProxyList();
                if (syncJobs != null)
                {
                    foreach (SyncJob job in syncJobs)
                    {
                        if (job.WorkspaceID == workspace.getWorkSpaceID())
                        {
                            if ((SyncJobStatus)job.DisplayStatus == SyncJobStatus.Ready)
                            {
                                job.addToQueue();
                                UpdateLinkRemappingStatus(LinkRemappingProcessStage.LinkRemapping_CancelStage, Common.PDFLinkRemappingConstants.PROGRESS_75_PERCENT, ProcessingStatus.InProgress, workspace, null);
                                StartSyncQueueThread(workspace, LinkRemappingProcessStage.LinkRemapping_CancelStage);
                            }
                        }
                    }
                }
            }
            else
            {                
                StartSyncQueueThread(workspace, LinkRemappingProcessStage.LinkRemapping_CancelStage);
            }
        }

        internal string GetGeneratedReportFilePath()
        {
            // Null until a second pass has written its report.
            return secondPassController.GetGeneratedReportFilePath();
        }

    }
}
