/*
 * Runs batches of move and delete sync commands against the server and reads the IAM session
 * timeout. MoveDelete is the entry point. When the aggregator setting is "T" it splits commands
 * into chunks with BreakIntoChunks, sends each chunk through workspaceAggregator and applies the
 * results with processResponse, resending folder deletes that fail with one specific error code.
 * Otherwise it runs Movefolders, MoveDocuments, DeleteDocuments and DeleteFolders in that order,
 * one command at a time. Both paths write the instance fields sendAlert, wSpace and workspaceID,
 * and an alert step runs at the end. The IAM methods call a gateway session endpoint and convert
 * its millisecond timeout to minutes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Threading;
using Newtonsoft.Json.Linq;

using Lanvivio.Common.Utilities;

using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;


using System.Linq;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Sends each move-document command on its own, in list order. Only successful responses
        /// reach the returned list, so it can be shorter than the input. Session-expired and
        /// web-service communication errors are rethrown and abandon the remaining commands. Other
        /// failures are recorded in ARCCommunicator.ResponseError and the loop goes on to the next
        /// command.
        /// </summary>
        private List<ARCResponse> MoveDocuments(List<SyncMoveDocumentCommand> syncDocuemntCmds)
        {
            List<ARCResponse> soapResponses = new List<ARCResponse>();
            ARCResponse soapResponse = null;
            foreach (SyncMoveDocumentCommand syncCmd in syncDocuemntCmds)
            {
                soapResponse = null;
                // Each command is stamped and marked InProgress before the call, so processMove
                // sees that state even when the call fails.
                syncCmd.StartDateTime = DateTime.Now;
                syncCmd.setStatus(SyncCommandStatus.InProgress);
                AbstractDocument doc = syncCmd.Document;
                try
                {
                    // soapResponse is reset at the start of each command, so if moveDocument
                    // throws, processMove below receives null.
                    soapResponse = moveDocument(doc);
                    // Reached only when moveDocument returns, so a failed command adds no entry to
                    // soapResponses.
                    soapResponses.Add(soapResponse);
                }
                catch (ILCBaseApplicationException ilcExp)
                {
                    ILCException.HandleException(ilcExp, LogMessageType.ERROR_RECORD);
                    // A rethrow leaves this method at once: processMove is not called for this
                    // command and later commands are not started.
                    if (ilcExp is SessionExpiredException || ilcExp is WebServiceCommunicationException)
                        throw ilcExp;
                    else
                    {
                        // Other application errors overwrite both fields of the shared
                        // ResponseError, replacing any value left by an earlier command in this
                        // loop.
                        ARCCommunicator.ResponseError.ErrorCode = ilcExp.ErrorCode;
                        ARCCommunicator.ResponseError.Message = ilcExp.Message;
                    }
                }
                catch (ThreadAbortException threadExp)
                {
                    // On .NET Framework the runtime raises ThreadAbortException again when this
                    // block ends, so the loop stops here after logging.
                    ILCException.HandleException(threadExp);
                }
                catch (Exception generalExp)
                {
                    ILCException.HandleException(generalExp, LogMessageType.ERROR_RECORD);
                    // A general exception replaces only Message, so ErrorCode keeps whatever value
                    // it already held.
                    ARCCommunicator.ResponseError.Message = generalExp.Message;
                }
                // After any caught failure soapResponse is null here, and processMove receives
                // that null for this command.
                processMove(soapResponse, syncCmd);
            }
            return soapResponses;
        }
        /// <summary>
        /// Follows the same pattern as MoveDocuments for folder deletes. It passes each command's
        /// DeleteFolderContents flag to deleteFolder and finishes every command that does not
        /// rethrow with processDelete.
        /// </summary>
        private List<ARCResponse> DeleteFolders(List<SyncDeleteFolderCommand> syncFolderCmds)
        {
            List<ARCResponse> soapResponses = new List<ARCResponse>();
            ARCResponse soapResponse = null;
            foreach (SyncDeleteFolderCommand syncCmd in syncFolderCmds)
            {
                syncCmd.StartDateTime = DateTime.Now;
                syncCmd.setStatus(SyncCommandStatus.InProgress);
                AbstractFolder mnaFolder = syncCmd.Folder;
                // Reset on every pass so that a failure cannot hand processDelete the previous
                // folder's response.
                soapResponse = null;
                try
                {
                    // The DeleteFolderContents flag goes straight through to deleteFolder for each
                    // folder.
                    soapResponse = deleteFolder(mnaFolder, syncCmd.DeleteFolderContents);
                    soapResponses.Add(soapResponse);
                }
                catch (ILCBaseApplicationException ilcExp)
                {
                    ILCException.HandleException(ilcExp, LogMessageType.ERROR_RECORD);
                    // Session and communication failures stop the whole batch. Commands after this
                    // one stay as they were.
                    if (ilcExp is SessionExpiredException || ilcExp is WebServiceCommunicationException)
                        throw ilcExp;
                    else
                    {
                        ARCCommunicator.ResponseError.ErrorCode = ilcExp.ErrorCode;
                        ARCCommunicator.ResponseError.Message = ilcExp.Message;
                    }
                }
                catch(ThreadAbortException threadExp)
                {
                    ILCException.HandleException(threadExp);
                }
                catch (Exception generalExp)
                {
                    ILCException.HandleException(generalExp, LogMessageType.ERROR_RECORD);
                    ARCCommunicator.ResponseError.Message = generalExp.Message;
                }
                // Runs for successes and for caught failures alike, with null in the failure case.
                processDelete(soapResponse, syncCmd);
            }
            return soapResponses;
        }
        /// <summary>
        /// Follows the same pattern as DeleteFolders, but calls deleteDocument for each document.
        /// It uses the same processDelete to finish each command.
        /// </summary>
        private List<ARCResponse> DeleteDocuments(List<SyncDeleteDocumentCommand> syncDocuemntCmds)
        {
            List<ARCResponse> soapResponses = new List<ARCResponse>();
            ARCResponse soapResponse = null;
            foreach (SyncDeleteDocumentCommand syncCmd in syncDocuemntCmds)
            {
                syncCmd.StartDateTime = DateTime.Now;
                syncCmd.setStatus(SyncCommandStatus.InProgress);
                AbstractDocument doc = syncCmd.Document;
                soapResponse = null;
                try
                {
                    soapResponse = deleteDocument(doc);
                    soapResponses.Add(soapResponse);
                }
                catch (ILCBaseApplicationException ilcExp)
                {
                    ILCException.HandleException(ilcExp, LogMessageType.ERROR_RECORD);
                    if (ilcExp is SessionExpiredException || ilcExp is WebServiceCommunicationException)
                        throw ilcExp;
                    else
                    {
                        ARCCommunicator.ResponseError.ErrorCode = ilcExp.ErrorCode;
                        ARCCommunicator.ResponseError.Message = ilcExp.Message;
                    }
                }
                catch (ThreadAbortException threadExp)
                {
                    ILCException.HandleException(threadExp);
                }
                catch (Exception generalExp)
                {
                    ILCException.HandleException(generalExp, LogMessageType.ERROR_RECORD);
                    ARCCommunicator.ResponseError.Message = generalExp.Message;
                }
                // processDelete is shared with folder deletes and receives null when
                // deleteDocument failed.
                processDelete(soapResponse, syncCmd);
            }
            return soapResponses;
        }

        /// <summary>
        /// Runs all four command lists in one call. Moves come before deletes on both paths. After
        /// that, documents may be alerted, which depends on sendAlert. forceImmediateAlert is only
        /// passed on to SendAlert.
        /// </summary>
        public List<ServerReport> MoveDelete(List<SyncMoveFolderCommand> syncMoveFolderCmds, List<SyncMoveDocumentCommand> syncMoveDocumentCmds, List<SyncDeleteFolderCommand> syncDeleteFolderCmds, List<SyncDeleteDocumentCommand> syncDeleteDocumentCmds, bool forceImmediateAlert)
        {
            logInfo("Communication Update - Start - Time -> ");
            List<ServerReport> soapResponses = new List<ServerReport>();
            List<int> errorRecIndexList = new List<int>();
            // A single list that receives the results of each step in turn. Each step either
            // replaces it or clears it.
            List<ARCResponse> moveFolderResponses = new List<ARCResponse>();
            // "T" selects the aggregator path. Any other value, including a missing one, uses the
            // path that sends one command at a time.
            if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
            {
                List<SyncCommand> syncMoveCmds = new List<SyncCommand>();
                if (syncMoveFolderCmds.Count > 0)
                {
                    // Document commands are handled next and overwrite this flag, so when both
                    // lists have commands the first document command decides sendAlert.
                    sendAlert = syncMoveFolderCmds[0].SendAlertForPermissioning;
                    foreach (SyncCommand syncCmd in syncMoveFolderCmds)
                    {
                        syncMoveCmds.Add(syncCmd);
                    }
                    if (syncMoveFolderCmds[0].Folder != null && syncMoveFolderCmds[0].Folder.Workspace != null)
                    {
                        // wSpace and workspaceID come from the first command of each list. The
                        // last list handled that has a workspace sets the value the delete workers
                        // use later.
                        wSpace = (ArcWorkspace)syncMoveFolderCmds[0].Folder.Workspace;
                        workspaceID = wSpace.getWorkSpaceID();
                    }
                }
                if (syncMoveDocumentCmds.Count > 0)
                {
                    sendAlert = syncMoveDocumentCmds[0].SendAlertForPermissioning;
                    foreach (SyncCommand syncCmd in syncMoveDocumentCmds)
                    {
                        syncMoveCmds.Add(syncCmd);
                    }
                    if (syncMoveDocumentCmds[0].Document != null && syncMoveDocumentCmds[0].Document.Workspace != null)
                    {
                        wSpace = (ArcWorkspace)syncMoveDocumentCmds[0].Document.Workspace;
                        workspaceID = wSpace.getWorkSpaceID();
                    }
                }

                if (syncMoveCmds.Count > 0)
                {
                    // BreakIntoChunks empties syncMoveCmds as it builds the chunks, so the
                    // combined list is empty afterwards.
                    List<List<SyncCommand>> syncMoveCommandsChunk = BreakIntoChunks(syncMoveCmds);

                    for (int chunkIndex = 0; chunkIndex < syncMoveCommandsChunk.Count; chunkIndex++)
                    {
                        List<SyncCommand> list = syncMoveCommandsChunk[chunkIndex];
                        // Each chunk goes to the server as one aggregated call. Only the first
                        // report's AggResponse is read and matched back to the chunk's commands.
                        List<ServerReport> serverReports = workspaceAggregator(list);
                        moveFolderResponses = ExtractResponse(serverReports[0].AggResponse);
                        processResponse(moveFolderResponses, list);
                        // Clears the chunk list, which by then holds only processed commands.
                        list.Clear();
                    }
                }

                List<SyncCommand> syncDeleteCmds = new List<SyncCommand>();
                if (syncDeleteDocumentCmds.Count > 0)
                {
                    // here only consider one workspace to delete documents from (since we always delete documents from same workspace)
                    wSpace = (ArcWorkspace)syncDeleteDocumentCmds[0].Document.Workspace;
                    // Document deletes in a workspace that is not a non-DCN exchange go one at a
                    // time through DeleteDocuments, and their responses are discarded. All other
                    // document deletes are queued for aggregation.
                    if (wSpace != null && !wSpace.IsNonDCNExchange)
                    {
                        moveFolderResponses = DeleteDocuments(syncDeleteDocumentCmds);
                        moveFolderResponses.Clear();
                    }
                    else
                    {
                        foreach (SyncDeleteDocumentCommand syncCmd in syncDeleteDocumentCmds)
                        {
                            syncDeleteCmds.Add(syncCmd);
                        }
                        if (syncDeleteDocumentCmds[0].Document != null && syncDeleteDocumentCmds[0].Document.Workspace != null)
                        {
                            wSpace = (ArcWorkspace)syncDeleteDocumentCmds[0].Document.Workspace;
                            workspaceID = wSpace.getWorkSpaceID();
                        }
                    }
                }


                List<SyncCommand> syncDeleteWrFolderCmds = new List<SyncCommand>();
                if (syncDeleteFolderCmds.Count > 0)
                {
                    // The workspace of the first folder-delete command decides the routing for
                    // every folder delete in this list.
                    if (syncDeleteFolderCmds[0].Folder != null && syncDeleteFolderCmds[0].Folder.Workspace != null)
                    {
                        wSpace = (ArcWorkspace)syncDeleteFolderCmds[0].Folder.Workspace;
                        workspaceID = wSpace.getWorkSpaceID();
                    }
                    // here only consider one workspace to delete folders from (since we always delete folders from same workspace)

                    foreach (SyncDeleteFolderCommand syncCmd in syncDeleteFolderCmds)
                    {
                        // When document-level permission restrictions are on for a Lanvivio
                        // client, folder deletes are held back in syncDeleteWrFolderCmds. They are
                        // only sent after the parallel document-delete chunks.
                        if (this.ClientType == ClientType.Lanvivio_Client && wSpace != null && wSpace.WorkspaceSettings != null && wSpace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission)
                        {
                            syncDeleteWrFolderCmds.Add(syncCmd);
                        }
                        else
                        {
                            syncDeleteCmds.Add(syncCmd);
                        }
                    }
                }

                // A non-empty syncDeleteWrFolderCmds is processed only inside this block, so
                // the block is entered when either list has commands.
                if (syncDeleteCmds.Count > 0 || syncDeleteWrFolderCmds.Count > 0)
                {
                    #region Find Rollback Limit

                    // Finds the retry limit from two sources. When the DW value parses, the
                    // smaller of the two wins. A config value that does not parse leaves 0,
                    // because TryParse writes 0 on failure, and that 0 then falls back to 60.
                    // Example: DW 10 and config 5 give 5. DW 10 and config "x" give 0 and then 60.
                    int optimalConfigValue = 0;
                    int configurationValue = 0;

                    bool isOptimalConfigValueInt = Int32.TryParse(Lanvivio.Common.Utilities.BusinessConfiguration.GetDWConfigValue("MaximumNumberOfRollbackRetry"), out optimalConfigValue);
                    bool isConfigValueInt = Int32.TryParse(Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("MaximumNumberOfRollbackRetry"), out configurationValue);

                    if (isOptimalConfigValueInt)
                    {
                        if (configurationValue < optimalConfigValue)
                        {
                            optimalConfigValue = configurationValue;
                        }
                    }
                    else if (isConfigValueInt)
                    {
                        // Used only when the DW value is not numeric and the config value is.
                        optimalConfigValue = configurationValue;
                    }

                    // A value of zero or below means no usable limit, so 60 passes is the default.
                    if (optimalConfigValue <= 0)
                    {
                        optimalConfigValue = 60;
                    }
                    #endregion Find Rollback Limit

                    // In this branch every folder delete was routed to syncDeleteWrFolderCmds, so
                    // syncDeleteCmds holds only document deletes. These run in parallel chunks
                    // before any folder delete is sent.
                    if (this.ClientType == ClientType.Lanvivio_Client && wSpace != null && wSpace.WorkspaceSettings != null && wSpace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission)
                    {
                        List<List<SyncCommand>> syncDeleteCommandsChunk = BreakIntoChunks(syncDeleteCmds);

                        // Holds one DeleteDocument worker per chunk, using the same index as the
                        // chunk. Earlier workers are kept so that the batch waits below can reach
                        // their events.
                        DeleteDocument[] deleteDocumentCall = new DeleteDocument[syncDeleteCommandsChunk.Count];

                        // The first chunk index not yet covered by a batch wait. The final-chunk
                        // wait starts from it.
                        int deleteIndex = 0;

                        for (int chunkIndex = 0; chunkIndex < syncDeleteCommandsChunk.Count; chunkIndex++)
                        {
                            try
                            {
                                List<SyncCommand> chunk = syncDeleteCommandsChunk[chunkIndex];
                                // Each worker gets its own Context, built from the session, user
                                // and proxy of the current context and bound before the worker is
                                // created.
                                Context c = new Context(((Context)Context.currentContext).ClientSession, ((Context)Context.currentContext).User, ((Context)Context.currentContext).Proxy);
                                c.bind();
                                deleteDocumentCall[chunkIndex] = new DeleteDocument(c);
                                #region Finding Roll back configuration value

                                deleteDocumentCall[chunkIndex].MaximumNumberOfRollbackRetry = optimalConfigValue;
                                deleteDocumentCall[chunkIndex].WorkspaceID = workspaceID;

                                #endregion Finding Roll back configuration value

                                // The chunk goes to the thread-pool worker as its state object.
                                // The loop carries on without waiting, except where a wait branch
                                // below applies.
                                ThreadPool.QueueUserWorkItem(new WaitCallback(deleteDocumentCall[chunkIndex].deleteDocumentCall), chunk);

                                int maximumMultiThreadCount = 0;
                                // The parallel limit is read again for every chunk and falls back
                                // to 4. Example: no setting gives 4 workers and a connection limit
                                // of 6.
                                int.TryParse(Lanvivio.Common.Utilities.BusinessConfiguration.GetComparedOptimalConfigValue("FileSplitMultiThreadLimitForRollback"), out maximumMultiThreadCount);

                                maximumMultiThreadCount = maximumMultiThreadCount > 0 ? maximumMultiThreadCount : 4;
                                // ServicePointManager.DefaultConnectionLimit applies to the whole
                                // process. It is set to the worker limit plus 2.
                                System.Net.ServicePointManager.DefaultConnectionLimit = maximumMultiThreadCount + 2;

                                // With a limit of 1 the code waits for each chunk right after
                                // queuing it, so chunks run one after another. The first worker
                                // error is rethrown into the catch blocks below.
                                if (maximumMultiThreadCount == 1)
                                {
                                    ManualResetEvent[] events = new ManualResetEvent[maximumMultiThreadCount];
                                    events[0] = deleteDocumentCall[chunkIndex].Context.Evt;
                                    WaitHandle.WaitAll(events);
                                    if (deleteDocumentCall[chunkIndex].UnhandledException != null)
                                    {
                                        throw deleteDocumentCall[chunkIndex].UnhandledException;
                                    }
                                }
                                else if ((chunkIndex + 1) % maximumMultiThreadCount == 0)
                                {
                                    // Waits when chunkIndex+1 is a multiple of the limit. Example
                                    // with a limit of 4 and 10 chunks: it waits after chunk 3 for
                                    // chunks 0 to 3, after chunk 7 for chunks 4 to 7, and sets
                                    // deleteIndex to 8.
                                    ManualResetEvent[] events = new ManualResetEvent[maximumMultiThreadCount];

                                    int index = 0;

                                    // eventIndex counts down from limit-1 to 0, so the events
                                    // array lists the batch oldest first, from
                                    // chunkIndex-(limit-1) up to chunkIndex.
                                    for (int eventIndex = (maximumMultiThreadCount - 1); eventIndex >= 0; eventIndex--)
                                    {
                                        events[index] = deleteDocumentCall[chunkIndex - eventIndex].Context.Evt;
                                        index++;
                                    }
                                    WaitHandle.WaitAll(events);

                                    // Errors are checked from the newest chunk backwards, and only
                                    // the first stored exception found is thrown.
                                    for (int eventIndex = chunkIndex; eventIndex >= (chunkIndex - (maximumMultiThreadCount - 1)); eventIndex--)
                                    {
                                        if (deleteDocumentCall[eventIndex].UnhandledException != null)
                                        {
                                            throw deleteDocumentCall[eventIndex].UnhandledException;
                                        }
                                    }

                                    deleteIndex = chunkIndex + 1;
                                }
                                else if (chunkIndex == syncDeleteCommandsChunk.Count - 1)
                                {
                                    // Covers the last partial batch. In the example, chunk 9 is
                                    // last and deleteIndex is 8, so it waits on 2 events for
                                    // chunks 8 and 9.
                                    ManualResetEvent[] events = new ManualResetEvent[syncDeleteCommandsChunk.Count - deleteIndex];
                                    int index = deleteIndex;
                                    int eventIndex = 0;
                                    while (index < syncDeleteCommandsChunk.Count)
                                    {
                                        events[eventIndex] = deleteDocumentCall[index].Context.Evt;
                                        index++;
                                        eventIndex++;
                                    }
                                    WaitHandle.WaitAll(events);

                                    for (int callIndex = deleteIndex; callIndex < syncDeleteCommandsChunk.Count; callIndex++)
                                    {
                                        if (deleteDocumentCall[callIndex].UnhandledException != null)
                                        {
                                            throw deleteDocumentCall[callIndex].UnhandledException;
                                        }
                                    }
                                }
                            }
                            catch (ILCBaseApplicationException ilcExp)
                            {
                                // Only session and communication errors leave MoveDelete. Other
                                // application errors are logged and the loop moves to the next
                                // chunk.
                                ILCException.HandleException(ilcExp, LogMessageType.ERROR_RECORD);
                                if (ilcExp is SessionExpiredException || ilcExp is WebServiceCommunicationException)
                                    throw ilcExp;
                            }
                            catch (ThreadAbortException threadExp)
                            {
                                // Aborts every worker thread that is not already aborted. On .NET
                                // Framework the abort is raised again once this block ends.
                                ILCException.HandleException(threadExp);
                                if (deleteDocumentCall != null)
                                {
                                    foreach (var item in deleteDocumentCall)
                                    {
                                        if (item != null && item.DeleteDocumentThread != null && item.DeleteDocumentThread.ThreadState != System.Threading.ThreadState.Aborted)
                                        {
                                            item.DeleteDocumentThread.Abort();
                                        }
                                    }
                                }
                            }
                            catch (Exception generalExp)
                            {
                                // Other worker or wait errors are logged only, and the next chunk
                                // is still queued.
                                ILCException.HandleException(generalExp, LogMessageType.ERROR_RECORD);
                            }
                        }

                        // Folder deletes start only after the loop above has finished, so they
                        // follow the document-delete chunks.
                        if (syncDeleteWrFolderCmds.Count > 0)
                        {
                            syncDeleteCommandsChunk = BreakIntoChunks(syncDeleteWrFolderCmds);

                            for (int chunkIndex = 0; chunkIndex < syncDeleteCommandsChunk.Count; chunkIndex++)
                            {
                                List<SyncCommand> list = syncDeleteCommandsChunk[chunkIndex];
                                List<SyncCommand> rollbackList = list;
                                // Sends a chunk up to optimalConfigValue times. After each pass
                                // only folder deletes that came back with the retry error code are
                                // kept. With the default of 60, a folder that keeps failing is
                                // sent 60 times with a 10-second pause after each pass, about ten
                                // minutes.
                                for (int index = 0; index < optimalConfigValue; index++)
                                {
                                    List<ServerReport> serverReports = workspaceAggregator(rollbackList);
                                    moveFolderResponses = ExtractResponse(serverReports[0].AggResponse);
                                    processResponse(moveFolderResponses, rollbackList);
                                    rollbackList = GetErroredSyncCommandsDuringFolderDelete(rollbackList);
                                    if (rollbackList == null || rollbackList.Count <= 0)
                                    {
                                        break;
                                    }

                                    if (index < optimalConfigValue)
                                    {
                                        foreach (SyncCommand syncCmd in rollbackList)
                                        {
                                            // Clears the Error status so the command does not
                                            // carry it into the next send.
                                            syncCmd.removeStatus(SyncCommandStatus.Error);
                                        }
                                    }

                                    Thread.Sleep(10000);
                                }
                                // Clears the original chunk list. rollbackList is that same list
                                // only until the first filter call.
                                list.Clear();
                            }
                        }
                    }
                    else // Normal flow
                    {
                        // Document and folder deletes share chunks here. The retry filter picks
                        // only folder deletes, so a document delete is sent once.
                        List<List<SyncCommand>> syncDeleteCommandsChunk = BreakIntoChunks(syncDeleteCmds);

                        for (int chunkIndex = 0; chunkIndex < syncDeleteCommandsChunk.Count; chunkIndex++)
                        {
                            List<SyncCommand> list = syncDeleteCommandsChunk[chunkIndex];
                            List<SyncCommand> rollbackList = list;
                            for (int index = 0; index < optimalConfigValue; index++)
                            {
                                List<ServerReport> serverReports = workspaceAggregator(rollbackList);
                                moveFolderResponses = ExtractResponse(serverReports[0].AggResponse);
                                processResponse(moveFolderResponses, rollbackList);
                                rollbackList = GetErroredSyncCommandsDuringFolderDelete(rollbackList);
                                if (rollbackList == null || rollbackList.Count <= 0)
                                {
                                    break;
                                }

                                if (index < optimalConfigValue)
                                {
                                    foreach (SyncCommand syncCmd in rollbackList)
                                    {
                                        syncCmd.removeStatus(SyncCommandStatus.Error);
                                    }
                                }

                                // A failing pass is followed by a 10-second pause on this thread
                                // before the next send.
                                Thread.Sleep(10000);
                            }
                            list.Clear();
                        }
                    }
                }
            }
            else
            {
                // Runs the four steps in a fixed order: move folders, move documents, delete
                // documents, delete folders.
                try
                {
                    if (syncMoveFolderCmds.Count > 0)
                    {
                        moveFolderResponses = Movefolders(syncMoveFolderCmds);
                        // Only move results become ServerReports. Delete results are not added to
                        // the returned list.
                        if (CreateMoveServerReports(moveFolderResponses).Count > 0)
                            soapResponses.AddRange(CreateMoveServerReports(moveFolderResponses));
                    }
                    // Cleared between steps so a skipped step does not leave the previous step's
                    // responses in the list.
                    moveFolderResponses.Clear();
                    if (syncMoveDocumentCmds.Count > 0)
                    {
                        moveFolderResponses = MoveDocuments(syncMoveDocumentCmds);
                        if (CreateMoveServerReports(moveFolderResponses).Count > 0)
                            soapResponses.AddRange(CreateMoveServerReports(moveFolderResponses));
                    }
                    moveFolderResponses.Clear();
                    if (syncDeleteDocumentCmds.Count > 0)
                    {
                        moveFolderResponses = DeleteDocuments(syncDeleteDocumentCmds);
                    }
                    moveFolderResponses.Clear();
                    if (syncDeleteFolderCmds.Count > 0)
                    {
                        moveFolderResponses = DeleteFolders(syncDeleteFolderCmds);
                    }
                }
                catch (Exception ilcExp)
                {
                    // Every exception, including the session and communication errors passed up by
                    // the helper methods, is logged and rethrown. The remaining steps are skipped.
                    ILCException.HandleException(ilcExp, LogMessageType.ERROR_RECORD);
                    throw ilcExp;
                }
            }

            // On the aggregator path sendAlert is set from the first command of each move list. On
            // the other path this method does not assign it, so the field's existing value
            // decides.
            if (sendAlert)
            {
                List<MnADocument> syncableDocs = new List<MnADocument>();
                IWorkspaceUserGroup[] groupsForAlert = null;
                string subject = string.Empty;
                string body = string.Empty;
                Dictionary<IBusinessObject, CustomAlertBody> wsGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                if (syncMoveFolderCmds.Count > 0)
                {
                    // Alert groups, subject, body and per-group alerts come from the first
                    // folder-move command. A document-move command below replaces them when
                    // present.
                    groupsForAlert = syncMoveFolderCmds[0].GroupsToSendAlert;
                    subject = syncMoveFolderCmds[0].CustomAlertSubject;
                    body = syncMoveFolderCmds[0].CustomAlertNote;
                    wsGroupAlerts = syncMoveFolderCmds[0].WSGroupAlerts;
                }
                if (syncMoveDocumentCmds.Count > 0)
                {
                    groupsForAlert = syncMoveDocumentCmds[0].GroupsToSendAlert;
                    subject = syncMoveDocumentCmds[0].CustomAlertSubject;
                    body = syncMoveDocumentCmds[0].CustomAlertNote;
                    wsGroupAlerts = syncMoveDocumentCmds[0].WSGroupAlerts;
                }
                foreach (SyncMoveFolderCommand cmd in syncMoveFolderCmds)
                {
                    if (cmd.Folder != null)
                    {
                        // Collects documents under each moved folder that were not changed but
                        // carry permissions. Contains keeps each document once, even across
                        // folders.
                        List<MnADocument> notChgdDocWithPermissionList = (cmd.Folder as MnAFolder).GetNotChangedDocumentWithPermission();
                        if (notChgdDocWithPermissionList != null && notChgdDocWithPermissionList.Count > 0)
                        {
                            foreach (MnADocument doc in notChgdDocWithPermissionList)
                            {
                                if (!syncableDocs.Contains(doc))
                                {
                                    syncableDocs.Add(doc);
                                }
                            }
                        }
                    }
                }

                foreach (SyncMoveDocumentCommand cmd in syncMoveDocumentCmds)
                {
                    // A moved document is added when its workspace reports permissioned content
                    // for it, it has none of the listed change statuses, and it is not already
                    // collected. It is also flagged with Alert.
                    if (cmd.Document.Workspace.IsAnyContentPermissioned(cmd.Document) && !cmd.Document.hasStatus(ChangeStatus.Created) && !cmd.Document.hasStatus(ChangeStatus.Updated) && !cmd.Document.hasStatus(ChangeStatus.Deleted) && !cmd.Document.hasStatus(ChangeStatus.UNDELETE) && !cmd.Document.hasStatus(ChangeStatus.Updated) && !cmd.Document.hasStatus(ChangeStatus.Updated) && !cmd.Document.hasStatus(ChangeStatus.Added) && !cmd.Document.hasStatus(ChangeStatus.Updated) && !cmd.Document.hasStatus(ChangeStatus.Updated) && !syncableDocs.Contains((MnADocument)cmd.Document)) 
                    { 
                        syncableDocs.Add((MnADocument)cmd.Document);
                        ((MnADocument)cmd.Document).Alert = true;
                    }
                }
                // SendAlert is called only when at least one document qualifies, so an empty
                // selection sends nothing.
                if (syncableDocs.Count > 0)
                {
                    SendAlert(syncableDocs, groupsForAlert, UPDATE_ALERT_EVENT_TYPE, subject, body, wsGroupAlerts,forceImmediateAlert);
                }
            }
            logInfo("Communication MoveDelete - End - Time -> ");
            // The aggregator path adds nothing to soapResponses, so the list is empty there. Its
            // results are applied to the commands through processResponse.
            return soapResponses;
        }

        /// <summary>
        /// Keeps folder-delete commands whose WSBErrorCode equals the retry code exactly. Document
        /// deletes and other codes are never returned. The result is an empty list, not null, when
        /// nothing matches.
        /// </summary>
        private List<SyncCommand> GetErroredSyncCommandsDuringFolderDelete(List<SyncCommand> syncCmds)
        {
            List<SyncCommand> tmpSyncCmds = new List<SyncCommand>();
            foreach (var syncCmd in syncCmds)
            {
                if (syncCmd is SyncDeleteFolderCommand)
                {
                    if (syncCmd.WSBErrorCode == "IL_ARC_401_1_1_3")
                    {
                        tmpSyncCmds.Add(syncCmd);
                    }
                }
            }
            return tmpSyncCmds;
        }

        #region Private Methods

        /// <summary>
        /// Break the server commands into chunks
        /// </summary>
        public List<List<T>> BreakIntoChunks<T>(List<T> list)
        {
            // Runs each time chunks are built, before AggregatorBulkLimit is read.
            GetSystemSetting(SYSTEM);
            int chunkSize = AggregatorBulkLimit;

            if (chunkSize <= 0)
                throw new ArgumentException("chunkSize must be greater than 0.");
            List<List<T>> returnList = new List<List<T>>();
            // Takes items from the front of the list and removes them, so the caller's list is
            // emptied. Example: 250 items with a limit of 100 give chunks of 100, 100 and 50, and
            // the input ends with Count 0.
            while (list.Count > 0)
            {
                int tmp = (list.Count > chunkSize) ? chunkSize : list.Count;
                returnList.Add(list.GetRange(0, tmp));
                list.RemoveRange(0, tmp);
            }
            return returnList;
        }

        /// <summary>
        /// This method will check for proxy authentication if that require
        /// </summary>
        public bool IsRequireProxyAuth()
        {
            // Returns true only when the configured authentication type, trimmed and upper-cased,
            // equals the trimmed Proxycreds value.
            if (BusinessConfiguration.GetProxySettingConfigValue(AUTHETICATIONTYPE).ToUpper().Trim() == Lanvivio.Common.Creds.Proxycreds.Trim())
                return true;
            return false;
        }

        /// <summary>
        ///  This Method is used to Refresh IAM Session by calling Lite Service Rest CallWhich will eventually make 
        ///  previous ARC session Active
        /// </summary>
        public void RefreshIAMSession()
        {
            // The returned timeout is discarded, so only the request itself matters. A 401 from
            // the gateway still surfaces as SessionExpiredException.
            GetIAMSessionTimeoutInternal();
        }

        /// <summary>
        ///  This Method will get Session timeout value from IAM Client, it will return value in Minutes.
        /// </summary>
        public int GetIAMSessionTimeout()
        {
            int timeout = 0;
            timeout = GetIAMSessionTimeoutInternal();
            if(timeout > 0)
            {
                // Converts milliseconds to whole minutes, dropping any fraction. Example: 1800000
                // gives 30, and 90000 gives 1. Zero or a negative value is returned unchanged.
                timeout = (int)TimeSpan.FromMilliseconds(timeout).TotalMinutes;
            }
            return timeout;
        }

        /// <summary>
        /// Performs necessary operations to get Session Timeout value from IAM
        /// </summary>
        private int GetIAMSessionTimeoutInternal()
        {
            // Returns 0 when IAM_HOST is empty, when there is no connect sid or access token, when
            // the body is empty or has no data.timeout, when that value cannot be read as an int,
            // or when the request fails for any reason other than a 401.
            int timeout = 0;
            HttpWebRequest request = null;
            try
            {
                string iamHost = BusinessConfiguration.GetConfigurationValue("IAM_HOST");
                // ServicePointManager.SecurityProtocol is process-wide, so every later connection
                // in the process uses TLS 1.2 only.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                string connectSid = string.Empty;
                string iamAccessToken = string.Empty;
                if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                {
                    connectSid = Context.currentContext.ClientSession.getConnectSid();
                    iamAccessToken = Context.currentContext.ClientSession.getIAMAccessToken();
                }

                if (!string.IsNullOrEmpty(iamHost))
                {
                    // At least one credential must be present. Either one alone is enough, and
                    // when both exist both headers are sent.
                    if (!string.IsNullOrEmpty(connectSid) || !string.IsNullOrEmpty(iamAccessToken))
                    {
                        request = WebRequest.Create(string.Format("{0}/v3/apis/il-gateway/session", iamHost)) as HttpWebRequest;

                        if (Context.currentContext != null && Context.currentContext.Proxy != null)
                        {
                            // Uses the current context's proxy when there is one, and otherwise
                            // the system proxy settings.
                            request.Proxy = Context.currentContext.Proxy.CurrentProxy;
                        }
                        else
                        {
                            request.Proxy = WebRequest.GetSystemWebProxy();
                        }

                        request.Method = "GET";

                        if (!string.IsNullOrEmpty(connectSid))
                        {
                            request.Headers.Add("Cookie: connect.sid=" + connectSid);
                        }
                        if (!string.IsNullOrEmpty(iamAccessToken))
                        {
                            request.Headers.Add("Authorization: Bearer " + iamAccessToken);
                        }
                        request.KeepAlive = true;
                        // A Timeout of -1 is Infinite, so GetResponse waits until the gateway
                        // answers or the connection fails.
                        request.Timeout = -1;
                        using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                        {
                            using (var reader = new StreamReader(response.GetResponseStream()))
                            {
                                string responseValue = reader.ReadToEnd();
                                if (!string.IsNullOrEmpty(responseValue))
                                {
                                    JObject jsonResponse = JObject.Parse(responseValue);
                                    if (jsonResponse["data"] != null && jsonResponse["data"]["timeout"] != null)
                                    {
                                        try
                                        {
                                            // The JToken cast to int throws for values that cannot
                                            // convert to an int. That error is swallowed here, and
                                            // timeout stays 0.
                                            timeout = (int)jsonResponse["data"]["timeout"];
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Every caught failure resets the result to 0. Only an HTTP 401 is turned into an
                // exception for the caller.
                timeout = 0;
                if (ex is WebException)
                {
                    // The error response is disposed after its status code has been checked.
                    using (WebResponse resp = (ex as WebException).Response)
                    {
                        if (resp is HttpWebResponse && ((HttpWebResponse)resp).StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                    }
                }
            }

            return timeout;
        }
        #endregion
    }
}
