/*
 * Runs a sync job on its own thread, cancels it, and builds the list of commands it will process.
 * start stores the new thread in the static SynchronizationManager.SyncJobThread, and
 * waitForSyncJob joins that thread while cancel aborts it, so all three share that one slot.
 * cancel also sets hasCancelled and marks every unfinished command from getCommandProxyList as
 * Stopped. CreateCommandStack walks compareResultList, creates a sync command for each changed
 * business object, and gathers flags from workspace results that decide which
 * SyncUpdateWorkspaceCommand freeze and status steps are added to updateWorkspaceCommands.
 */
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Threading;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// The thread runs execute. Calling start again replaces the stored thread reference, so
        /// waitForSyncJob and cancel then act only on the newest thread.
        /// </summary>
        public void start()
        {
            SynchronizationManager.SyncJobThread = new Thread(new ThreadStart(execute));
            SynchronizationManager.SyncJobThread.Start();
        }

        /// <summary>
        /// Blocks the caller until the job thread ends, and returns at once if start was never
        /// called.
        /// </summary>
        public void waitForSyncJob()
        {
            if (SynchronizationManager.SyncJobThread != null)
            {
                SynchronizationManager.SyncJobThread.Join();
            }
        }

        /// <summary>
        /// Commands already Complete are left as they are. Every other command gets the same code
        /// in ErrorReason and WSBErrorCode and an end time. A command that was not InProgress also
        /// gets a start time, so its start and end times are nearly equal.
        /// </summary>
        private void CancelCommands()
        {
			// If the proxy list is not a SyncCommand array, the cast gives null and the loop
			// throws. Inside cancel, that exception is caught and reported as Failure.
			foreach (SyncCommand command in getCommandProxyList() as SyncCommand[])
            {

                if (!command.hasStatus(SyncCommandStatus.Complete))
                {
                    command.ErrorReason = "IL_2_003_001";
                    command.WSBErrorCode = "IL_2_003_001";
                    if (!command.hasStatus(SyncCommandStatus.InProgress))
                    {
                        command.StartDateTime = DateTime.Now;
                    }
                    command.EndDateTime = DateTime.Now;
                    command.setStatus(SyncCommandStatus.Stopped);
                }
            }
        }

        /// <summary>
        /// The response starts as Failure and becomes Success only when the abort and
        /// CancelCommands both finish without throwing. Exceptions are logged through
        /// ILCException.HandleException and are not rethrown.
        /// </summary>
        public override WSBResponse cancel()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            try
            {
                // The flag is set before the abort, so it is already true by the time the abort is
                // requested.
                hasCancelled = true;
                if (SynchronizationManager.SyncJobThread != null)
                {
                    SynchronizationManager.SyncJobThread.Abort();
                }
                // This runs even when no thread was ever started, so cancelling before start still
                // marks pending commands as Stopped.
                CancelCommands();
                response.MainResponse = Response.Success;
            }
            catch (Exception ex)
            {
                response.MainResponse = Response.Failure;
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            return response;
        }

        /// <summary>
        /// Returns false for a null or empty list. Otherwise it returns true once any command is
        /// created or any freeze or status flag is set. If an exception occurs, the value reached
        /// so far is returned and commands already queued stay queued.
        /// </summary>
        public Boolean CreateCommandStack()
        {
            Boolean hasCommandCreated = false;
            try
            {
                if (compareResultList != null && compareResultList.Count > 0)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    Boolean bPreFreeze = false, bPostFreeze = false;
                    Boolean bChangeStatus = false;
                    Boolean bWorkspaceCommand = false;

                    foreach (var compareResult in compareResultList)
                    {
                        if (compareResult != null && compareResult.ObjId != null)
                        {
                            // Results with none of these flags are skipped, and so are results
                            // whose ObjId the ObjectRegistry cannot find.
                            if (compareResult.IsChanged || compareResult.IsDeleted || compareResult.IsCopied || compareResult.IsMoved
                                || compareResult.IsReOrdered || compareResult.IsPermissionChanged || compareResult.IsTranchesRelationChanged
                                || compareResult.IsNew)
                            {
                                AbstractBusinessObject abob = reg.find(compareResult.ObjId);
                                if (abob != null)
                                {
                                    if (!(abob is AbstractWorkspace))
                                    {
                                        CreateSyncCommandForBusinessObject(abob, compareResult);
                                        hasCommandCreated = true;
                                    }
                                    else
                                    {
                                        // When a rollback is required, both freeze flags are set
                                        // whatever WasIndexFrozen and isFreezeIndex say. The flags
                                        // carry across results, and no later result clears one
                                        // once it is set.
                                        if (Workspace.getWorkSpaceID() != null
                                            && Context.currentContext.User.GetIsRollbackRequired(Workspace.getWorkSpaceID()))
                                        {
                                            bPreFreeze = true;
                                            bPostFreeze = true;
                                            hasCommandCreated = true;
                                        }
                                        else
                                        {
                                            // An index that was frozen asks for a step with
                                            // SetFrozen false before the sync. A freeze check that
                                            // returns Success asks for a step with SetFrozen true
                                            // after it.
                                            if (((AbstractWorkspace)abob).WasIndexFrozen)
                                            {
                                                bPreFreeze = true;
                                                hasCommandCreated = true;
                                            }
                                            if (((AbstractWorkspace)abob).isFreezeIndex() == Response.Success)
                                            {
                                                bPostFreeze = true;
                                                hasCommandCreated = true;
                                            }
                                        }
                                        // A cloned workspace asks for an extra SetFrozen false
                                        // command, which is queued after any freeze steps.
                                        if (((AbstractWorkspace)abob).hasStatus(ChangeStatus.Cloned))
                                        {
                                            bChangeStatus = true;
                                            hasCommandCreated = true;
                                        }

                                        // A renamed or updated workspace gets its own sync
                                        // command, and bWorkspaceCommand records that for the
                                        // single-result case below.
                                        if (((AbstractWorkspace)abob).hasStatus(ChangeStatus.Renamed)
                                            || ((AbstractWorkspace)abob).hasStatus(ChangeStatus.Updated)
                                            || ((AbstractWorkspace)abob).hasStatus(ChangeStatus.Updated)
                                            || ((AbstractWorkspace)abob).hasStatus(ChangeStatus.Updated)
                                            || ((AbstractWorkspace)abob).hasStatus(ChangeStatus.Updated))
                                        {
                                            CreateSyncCommandForBusinessObject(abob, compareResult);
                                            bWorkspaceCommand = true;
                                            hasCommandCreated = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This check uses the job's Workspace property, not abob. For example, one
                    // result for a workspace needing rollback, with Workspace.WasIndexFrozen
                    // false, queues only the SetFrozen true step and drops the unfreeze step.
                    if (compareResultList.Count == 1 && !Workspace.WasIndexFrozen && bPreFreeze && bPostFreeze)
                    {
                        bPreFreeze = false;
                        if (bPostFreeze)
                        {
                            // Each step is brought online, registered under its workspace id, and
                            // then added, the same sequence used for the other steps.
                            SyncUpdateWorkspaceCommand post = new SyncUpdateWorkspaceCommand();
                            post.Workspace = Workspace;
                            post.SetFrozen = true;
                            post.online();
                            post.register(post.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(post);
                            hasCommandCreated = true;
                        }
                    }
                    else if (compareResultList.Count == 1 && bPreFreeze && bPostFreeze)
                    {
                        // A single result with both flags set and an index that was already frozen
                        // queues no freeze steps. It reports true only when the workspace itself
                        // got a sync command above; the copy-status step below can also set it.
                        hasCommandCreated = bWorkspaceCommand;
                    }
                    else
                    {
                        // This branch covers several results, or a single result that lacks one of
                        // the two flags. The pre step is added before the post step, so the list
                        // holds the unfreeze step and then the freeze step. For example, two
                        // results where the workspace was frozen and isFreezeIndex succeeds queue
                        // both steps in that order.
                        if (bPreFreeze)
                        {
                            SyncUpdateWorkspaceCommand pre = new SyncUpdateWorkspaceCommand();
                            pre.Workspace = Workspace;
                            pre.SetFrozen = false;
                            pre.online();
                            pre.register(pre.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(pre);
                            hasCommandCreated = true;
                        }
                        if (bPostFreeze)
                        {
                            SyncUpdateWorkspaceCommand post = new SyncUpdateWorkspaceCommand();
                            post.Workspace = Workspace;
                            post.SetFrozen = true;
                            post.online();
                            post.register(post.Workspace.Id.WorkspaceId);
                            updateWorkspaceCommands.Add(post);
                            hasCommandCreated = true;
                        }
                    }

                    // This runs after all three branches. In the already-frozen single-result case
                    // it can set the return value to true even when no workspace sync command was
                    // created.
                    if (bChangeStatus)
                    {
                        SyncUpdateWorkspaceCommand postChange = new SyncUpdateWorkspaceCommand();
                        postChange.Workspace = Workspace;
                        postChange.SetFrozen = false;
                        postChange.online();
                        postChange.register(postChange.Workspace.Id.WorkspaceId);
                        updateWorkspaceCommands.Add(postChange);
                        hasCommandCreated = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Only logged. The method still returns the hasCommandCreated value reached before
                // the failure.
                ILCException.HandleException(e);
            }
            // A true result means at least one command or flag was produced, not that every result
            // was processed.
            return hasCommandCreated;
        }
    }
}
