/*
 * Runs the sync job's execute method on a dedicated thread kept in
 * SynchronizationManager.SyncJobThread, lets callers wait on that thread, and cancels a job by
 * aborting the thread and failing its unfinished commands. It also builds update commands from
 * compareResultList. Changed non-workspace objects go to CreateSyncCommandForBusinessObject, while
 * changes to the workspace itself are gathered as flags during one pass. After that pass, the
 * flags become SyncUpdateWorkspaceCommand entries in updateWorkspaceCommands. start has to run
 * before waitForSyncJob or cancel, because both use the thread reference that start stores.
 */
namespace Lanvivio.Platform
{
    using Lanvivio.Common;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.SyncManager;
    using Lanvivio.Platform.Utilities;
    using System;
    using System.Threading;
    
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Creates a new thread for execute and overwrites any earlier reference in
        /// SynchronizationManager.SyncJobThread before starting it, so the caller returns at once
        /// while the job runs in the background.
        /// </summary>
        public void start()
        {
            SynchronizationManager.SyncJobThread = new Thread(new ThreadStart(execute));
            SynchronizationManager.SyncJobThread.Start();
        }
        
        /// <summary>
        /// Blocks the caller until the thread last stored by start has finished.
        /// </summary>
        public void waitForSyncJob()
        {
            SynchronizationManager.SyncJobThread.Join();
        }

        /// <summary>
        /// Walks the command list, which must be a SyncCommand[] because the as cast yields null
        /// for any other type.
        /// </summary>
        private void CancelCommands()
        {
            foreach (SyncCommand Command in getCommandProxyList() as SyncCommand[])
            {
                // Completed commands are left as they are; every other command gets the same code
                // in both error fields and ends up FAILED.
                if (!Command.hasStatus(SyncCommandStatus.COMPLETED))
                {
                    Command.ErrorReason = "IL_2_003_001";
                    Command.WSBErrorCode = "IL_2_003_001";
                    // A command that never began gets its start time stamped now, so its start and
                    // end are about equal; a command already in progress keeps its original start
                    // time.
                    if (!Command.hasStatus(SyncCommandStatus.IN_PROGRESS))
                    {
                        Command.StartDateTime = DateTime.Now;
                    }
                    Command.EndDateTime = DateTime.Now;
                    Command.setStatus(SyncCommandStatus.FAILED);
                }
            }
        }
        
        /// <summary>
        /// The result starts as ERROR and becomes OK only when the flag, the thread abort and the
        /// command failing all succeed; any exception goes to HandleException at ERROR level.
        /// </summary>
        public override WSBResponse cancel()
        {
            WSBResponse result = new WSBResponse();
            result.MainResponse = Response.ERROR;
            try
            {
                // Set first, so the job is marked cancelled even if the abort or the command
                // update throws.
                hasCancelled = true;
                SynchronizationManager.SyncJobThread.Abort();
                CancelCommands();
                result.MainResponse = Response.OK;
            }
            catch (Exception exception)
            {
                result.MainResponse = Response.ERROR;
                ILCException.HandleException(exception, LogMessageType.ERROR);
            }
            return result;
        }

        #region Update command for workspace

        /// <summary>
        /// Returns false for a null or empty list; otherwise returns true when an object command
        /// was created or a workspace flag led to queued work, and exceptions leave whatever value
        /// was reached so far.
        /// </summary>
        public bool CreateCommandStack()
        {
            bool returnValue = false;
            try
            {   
                if ((null != compareResultList) && (0 < compareResultList.Count))
                {
                    ObjectRegistry registry = ObjectRegistry.getInstance();
                    bool isRollbackChanged = false;
                    bool isFreezeIndexTrue = false;
                    bool isCheckedOutChanged = false;
                    bool isWorkspaceCommandQueued = false;
                    // Skips null results, results without an ObjId, results with no change flag
                    // set, and ids the registry cannot find.
                    foreach (CompareResult cResult in compareResultList)
                    {
                        //check if valid compare result
                        if (null != cResult && null != cResult.ObjId)
                        {
                            //check if changed
                            if (cResult.IsChanged || cResult.IsDeleted || cResult.IsCopied || cResult.IsMoved || cResult.IsReOrdered || cResult.IsPermissionChanged || cResult.IsTranchesRelationChanged || cResult.IsNew)
                            {
                                AbstractBusinessObject obj = registry.find(cResult.ObjId);
                                if (null != obj)
                                {
                                    // Each changed object that is not the workspace gets its own
                                    // sync command.
                                    if (!(obj is AbstractWorkspace))
                                    {
                                        CreateSyncCommandForBusinessObject(obj, cResult);
                                        returnValue = true;
                                    }
                                    else
                                    {
                                        // A required rollback for the current workspace ID sets
                                        // both the rollback and freeze flags and skips the two
                                        // index checks below.
                                        if ((null != Workspace.getWorkSpaceID()) && Context.currentContext.User.GetIsRollbackRequired(Workspace.getWorkSpaceID()) == true)
                                        {
                                            isRollbackChanged = true;
                                            isFreezeIndexTrue = true;
                                            returnValue = true;
                                        }
                                        else
                                        {
                                            // Otherwise the two checks are independent: an index
                                            // that was frozen before marks a rollback, and an
                                            // index frozen now marks a freeze, so both flags can
                                            // be set.
                                            if (true == ((AbstractWorkspace)obj).WasIndexFrozen)
                                            {
                                                isRollbackChanged = true;
                                                returnValue = true;
                                            }
                                            if (Response.TRUE == ((AbstractWorkspace)obj).isFreezeIndex())
                                            {
                                                isFreezeIndexTrue = true;
                                                returnValue = true;
                                            }
                                        }
                                        // Checked-out status is recorded separately from the
                                        // freeze flags.
                                        if (((AbstractWorkspace)obj).hasStatus(ChangeStatus.CHECKED_OUT))
                                        {                                            
                                            isCheckedOutChanged = true;
                                            returnValue = true;
                                        }
                                        // Any of these five statuses queues a command for the
                                        // workspace itself, and isWorkspaceCommandQueued remembers
                                        // this for the single-result case below.
                                        if (((AbstractWorkspace)obj).hasStatus(ChangeStatus.BROADCAST_CHANGED) || ((AbstractWorkspace)obj).hasStatus(ChangeStatus.REINDEX_OCCURED) || ((AbstractWorkspace)obj).hasStatus(ChangeStatus.DEMO_LOCKED_CHANGED) || ((AbstractWorkspace)obj).hasStatus(ChangeStatus.UPDATE_PROPERTY) || ((AbstractWorkspace)obj).hasStatus(ChangeStatus.WEB_MESSAGE_MASK_CHANGED))
                                        {
                                            CreateSyncCommandForBusinessObject(obj, cResult);
                                            isWorkspaceCommandQueued = true;
                                            returnValue = true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Example: one result, the job's Workspace was not frozen before, and rollback
                    // is required, so both flags are set; the rollback flag is dropped and only a
                    // freeze command is queued.
                    if (1 == compareResultList.Count && false == Workspace.WasIndexFrozen && true == isRollbackChanged && true == isFreezeIndexTrue)
                    {
                        isRollbackChanged = false;
                        if (true == isFreezeIndexTrue)
                        {
                            // Each update command targets the job's Workspace rather than obj, is
                            // put online, and is registered under the workspace ID before it is
                            // queued.
                            SyncUpdateWorkspaceCommand updateCommand = new SyncUpdateWorkspaceCommand();
                            updateCommand.Workspace = Workspace;
                            updateCommand.SetFrozen = true;
                            updateCommand.online();
                            updateCommand.register(updateCommand.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(updateCommand);
                            returnValue = true;
                        }
                    }
                    else if (1 == compareResultList.Count && true == isRollbackChanged && true == isFreezeIndexTrue)
                    {
                        returnValue = isWorkspaceCommandQueued;
                    }
                    else
                    {
                        // With two or more results and both flags set, an unfreeze command is
                        // queued before the freeze command, so the list receives SetFrozen false
                        // and then true.
                        if (true == isRollbackChanged)
                        {
                            SyncUpdateWorkspaceCommand updateCommand = new SyncUpdateWorkspaceCommand();
                            updateCommand.Workspace = Workspace;
                            updateCommand.SetFrozen = false;
                            updateCommand.online();
                            updateCommand.register(updateCommand.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(updateCommand);
                            returnValue = true;
                        }
                        if (true == isFreezeIndexTrue)
                        {
                            SyncUpdateWorkspaceCommand updateCommand = new SyncUpdateWorkspaceCommand();
                            updateCommand.Workspace = Workspace;
                            updateCommand.SetFrozen = true;
                            updateCommand.online();
                            updateCommand.register(updateCommand.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(updateCommand);
                            returnValue = true;
                        }
                    }
                    // A checked-out change adds an unfreeze command whichever branch above ran,
                    // and sets the result to true again even after the fallback.
                    if (true == isCheckedOutChanged)
                    {
                        SyncUpdateWorkspaceCommand updateCommand = new SyncUpdateWorkspaceCommand();
                        updateCommand.Workspace = Workspace;
                        updateCommand.SetFrozen = false;
                        updateCommand.online();
                        updateCommand.register(updateCommand.Workspace.Id.WorkspaceId);
                        updateWorkspaceCommands.Add(updateCommand);
                        returnValue = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // Commands queued before the exception stay in updateWorkspaceCommands.
                ILCException.HandleException(exception);
            }
            return returnValue;
        }
        #endregion        
    }

}
