/*
 * Uploads, moves and deletes documents on the Five X service for lists of sync commands. Each
 * command gets a status, error reason, error code, progress and start and end times, and each
 * method returns a list of ServerReport objects. Every public method first builds a
 * FiveXCommunicator from the current context's client session. createDocument uploads attachments
 * one at a time. moveDocument and deleteDocument split their commands into chunks, send one
 * entitiesInBulk call per chunk and match each result back to a command by its position.
 * Session-expired and web-service-communication exceptions propagate to the caller, while other
 * service errors are written onto the commands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.X5;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.CommunicationManager;


namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        /// <summary>
        /// Processes commands in order, uploading each attachment's local file and storing the new
        /// item ID on the document. If a command is already Complete or Error, the method returns
        /// at once and leaves the remaining commands untouched. retCode and retMsg are shared by
        /// the whole loop and never reset, so a code caught for one command can still be read by a
        /// later command's failure branch.
        /// </summary>
        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds)
        {
            logInfo("Five X Create Document Start");
            string retCode = string.Empty;
            string retMsg = string.Empty;
            string newItemID = string.Empty;
            ServerReport sysReport = new ServerReport();

            List<ServerReport> sysReports = new List<ServerReport>();

            Context cx = Context.currentContext;

            // The auth token is the IAM access token when it is non-empty; otherwise the plain IAM
            // token from the same session is used.
            FiveXCommunicator service = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = cx.ClientSession.getGlobalSessionID(),
                sessionID = cx.ClientSession.getSessionID(),
                authToken = string.IsNullOrEmpty(cx.ClientSession.getIAMAccessToken()) ? cx.ClientSession.getIAMToken() : cx.ClientSession.getIAMAccessToken(),
                connectSid = cx.ClientSession.getConnectSid(),
            });

            PlatformX5WebProxies.PublicationService.apiPublicationData pubData = null;

            if (syncDocumentCmds.Count > 0)
            {
                for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                {
                    // The returned list holds the shared sysReport plus whatever was already added
                    // for earlier commands.
                    if (syncDocumentCmds[i].hasStatus(Common.SyncCommandStatus.Complete) || syncDocumentCmds[i].hasStatus(Common.SyncCommandStatus.Error))
                    {
                        sysReports.Add(sysReport);
                        return sysReports;
                    }
                    // Conversion replaces the command's Document before the cast below, so the
                    // cast and upload act on the converted document rather than the original.
                    if (syncDocumentCmds[i].ConvertOfficeDocsToPDF || syncDocumentCmds[i].ConvertImagesToPDF)
                    {
                        syncDocumentCmds[i].Document = syncDocumentCmds[i].Document.Workspace.ConvertDocumentToPDF(syncDocumentCmds[i].Document, syncDocumentCmds[i].ConvertOfficeDocsToPDF, syncDocumentCmds[i].ConvertImagesToPDF);
                    }

                    // The cast sits outside the try block, so a document that is not an
                    // X5Attachment throws out of the method instead of being recorded on the
                    // command.
                    X5Attachment attachment = (X5Attachment)syncDocumentCmds[i].Document;

                    try
                    {
                        syncDocumentCmds[i].StartDateTime = DateTime.Now;
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.InProgress);
                        // The attachment's name is kept before upload, so the command still knows
                        // the name the item had before this sync.
                        syncDocumentCmds[i].OldItemName = attachment.Name;

                        // If either the local path or the name is null, the command fails with
                        // "File Not Found" and nothing is uploaded.
                        if (attachment.SysFilePath != null && attachment.Name != null)
                        {
                            // LongPaths.File is used for the existence check, presumably so that
                            // very long local paths can be checked.
                            if (Common.Utilities.LongPaths.File.Exists(attachment.SysFilePath))
                            {

                                String refreshStartStopKey = "";
                                // pubData is reset for each command so that an earlier command's
                                // successful upload cannot make this one look successful.
                                pubData = null;
                                try
                                {
                                    // The key returned here is handed to StopRefreshSession in the
                                    // finally block. If StartRefreshSession itself throws, the key
                                    // is still the empty string when it is passed.
                                    refreshStartStopKey = Context.currentContext.User.StartRefreshSession();

                                    // The upload goes under attachment.ParentID in the
                                    // attachment's workspace, and the out parameter receives the
                                    // ID the service assigns. CurrentID is set only when
                                    // uploadAttachment returns without throwing.
                                    pubData = service.uploadAttachment(attachment.ParentID, attachment.SysFilePath, attachment.getDisplayName(), attachment.Workspace.ILuri, out newItemID);
                                    syncDocumentCmds[i].Document.CurrentID = newItemID;

                                }
                                catch (ILCBaseApplicationException ilcEx)
                                {
                                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                                    // Session expiry and communication failures abort the whole
                                    // batch. Any other application error is kept in retCode and
                                    // retMsg, which leaves pubData null and routes the command
                                    // into the failure branch below.
                                    if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException)
                                    {
                                        throw ilcEx;
                                    }
                                    else
                                    {
                                        retCode = ilcEx.ErrorCode;
                                        retMsg = ilcEx.Message;
                                    }
                                }
                                finally
                                {
                                    // The refresh session is stopped whether the upload succeeded
                                    // or threw, including when the exception is rethrown above.
                                    Context.currentContext.User.StopRefreshSession(refreshStartStopKey);
                                }

                                // A non-null publication result is the only sign of success. An
                                // exception that was swallowed above leaves pubData null.
                                if (pubData != null)
                                {
                                    syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Complete);
                                    syncDocumentCmds[i].ErrorReason = ILResources.GetString("SyncRpt_UploadSuccess");
                                    syncDocumentCmds[i].WSBErrorCode = "IL_FX_FU_2000";
                                    syncDocumentCmds[i].Progress = 100;
                                    syncDocumentCmds[i].EndDateTime = DateTime.Now;
                                }
                                else
                                {
                                    syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);
                                    syncDocumentCmds[i].ErrorReason = ILResources.GetString("SyncRpt_UploadFailed");
                                    // The error code is chosen in this order. With no service
                                    // code, it is IL_FX_FU_1000. With a code and an empty
                                    // ParentID, it is IL_FX_1_1_2_Attach. Otherwise it is the
                                    // service code. For example, a caught error with code "X" on
                                    // an attachment with ParentID "" gives IL_FX_1_1_2_Attach, not
                                    // "X".
                                    if (string.IsNullOrEmpty(retCode))
                                    {
                                        syncDocumentCmds[i].WSBErrorCode = "IL_FX_FU_1000";
                                    }
                                    else if (string.IsNullOrEmpty(((X5Attachment)syncDocumentCmds[i].Document).ParentID))
                                    {
                                        syncDocumentCmds[i].WSBErrorCode = "IL_FX_1_1_2_Attach";
                                    }
                                    else
                                    {
                                        syncDocumentCmds[i].WSBErrorCode = retCode;
                                    }
                                    syncDocumentCmds[i].Progress = 100;
                                    syncDocumentCmds[i].EndDateTime = DateTime.Now;
                                }
                            }
                            else
                            {
                                // The path is set but no file exists there. The reason and code
                                // are the same literal unless a retCode from an earlier command is
                                // still set.
                                syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);
                                syncDocumentCmds[i].ErrorReason = "IL_3_003_004";
                                if (string.IsNullOrEmpty(retCode))
                                {
                                    syncDocumentCmds[i].WSBErrorCode = "IL_3_003_004";
                                }
                                else
                                {
                                    syncDocumentCmds[i].WSBErrorCode = retCode;
                                }
                                syncDocumentCmds[i].Progress = 100;
                                syncDocumentCmds[i].EndDateTime = DateTime.Now;
                            }
                        }
                        else
                        {
                            // Progress is set to 100 even on failure, so the command reads as
                            // finished; the status tells success from failure.
                            syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);
                            syncDocumentCmds[i].ErrorReason = "File Not Found";
                            if (string.IsNullOrEmpty(retCode))
                            {
                                syncDocumentCmds[i].WSBErrorCode = "IL_FX_FU_1000";
                            }
                            else
                            {
                                syncDocumentCmds[i].WSBErrorCode = retCode;
                            }
                            syncDocumentCmds[i].Progress = 100;
                            syncDocumentCmds[i].EndDateTime = DateTime.Now;
                        }
                    }
                    catch (ILCBaseApplicationException e)
                    {
                        // Application exceptions from anywhere in the command's processing
                        // propagate out of createDocument, including those rethrown from the
                        // upload's catch.
                        throw e;
                    }
                    catch (ThreadAbortException t)
                    {
                        // A thread abort is only logged here. The command is left in whatever
                        // status it had reached, such as InProgress.
                        ILCException.HandleException(t);
                    }
                    catch (Exception ex)
                    {
                        // Any other exception marks the command failed with the exception's
                        // message. It also writes the code and message onto the shared sysReport.
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);
                        ILCException.HandleException(ex, LogMessageType.Error);

                        sysReport.Code = "IL_FX_FU_1000";
                        sysReport.Message = ex.Message;

                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);
                        syncDocumentCmds[i].ErrorReason = ex.Message;
                        syncDocumentCmds[i].WSBErrorCode = "IL_FX_FU_1000";
                        syncDocumentCmds[i].Progress = 100;
                        syncDocumentCmds[i].EndDateTime = DateTime.Now;

                    }
                    // One entry is added per processed command. Each entry refers to the single
                    // sysReport object created at the top, not a fresh report.
                    sysReports.Add(sysReport);
                }
            }
            logInfo("Five X Create Document End ");
            return sysReports;
        }

        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Moves attachments by sending, for each command, an update action that carries the
        /// attachment's current ID and its ParentID. Commands go in chunks, and each service result
        /// updates the command at the same index in its chunk. ServerReport entries are added only
        /// for results the service returns.
        /// </summary>
        public List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds)
        {
            logInfo("Five X Move Document Start");
            ServerReport sysReport = new ServerReport();

            List<ServerReport> sysReports = new List<ServerReport>();

            Context cx = Context.currentContext;

            FiveXCommunicator service = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = cx.ClientSession.getGlobalSessionID(),
                sessionID = cx.ClientSession.getSessionID(),
                authToken = string.IsNullOrEmpty(cx.ClientSession.getIAMAccessToken()) ? cx.ClientSession.getIAMToken() : cx.ClientSession.getIAMAccessToken(),
                connectSid = cx.ClientSession.getConnectSid(),
            });

            // setOrganizerLimit runs before BreakIntoChunks reads OrganizerBulkLimit. The first
            // command's workspace is used to look the limit up.
            if (syncDocumentCmds.Count > 0)
            {
                setOrganizerLimit(syncDocumentCmds[0].Document.Workspace.ILuri, service);
            }

            PlatformX5WebProxies.OrganizerService.apiOrganizerActionData actionData = null;

            // These are declared outside the chunk loop and are not reset per chunk. A code caught
            // in one chunk is still present when a later chunk returns no results.
            string retMsg = string.Empty;
            string retCode = string.Empty;

            List<List<SyncMoveDocumentCommand>> BulkList = BreakIntoChunks(syncDocumentCmds, OrganizerBulkLimit);
            for (int cntr = 0; cntr < BulkList.Count; cntr++)
            {
                // The parameter is reassigned to the current chunk, so every index below is
                // relative to the chunk, not the original list.
                syncDocumentCmds = BulkList[cntr];
                
                // The array has one slot per command in the chunk. Its order must match the
                // commands, because results are read back by that same position.
                var actionDataArray = new PlatformX5WebProxies.OrganizerService.apiOrganizerActionData[syncDocumentCmds.Count];

                if (syncDocumentCmds.Count > 0)
                {
                    for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                    {
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.InProgress);
                        syncDocumentCmds[i].StartDateTime = DateTime.Now;

                        X5Attachment attachment = (X5Attachment)syncDocumentCmds[i].Document;
                        // A move is sent as an update of the entity type X5Attachment with the
                        // display name, current ID and target ParentID.
                        actionData = ActionCreator.GetActionDataForUpdateEntity("X5Attachment", attachment.getDisplayName(), attachment.CurrentID, attachment.ParentID, 0);
                        actionDataArray[i] = actionData;
                    }
                }

                PlatformX5WebProxies.OrganizerService.apiOrganizerResultData[] results = null;
                try
                {
                    // The whole chunk is sent to the workspace of its first command, so commands
                    // in one call are expected to share that workspace.
                    results = service.entitiesInBulk(syncDocumentCmds[0].Document.Workspace.ILuri, actionDataArray);
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    // Session expiry, permission and communication errors abort the whole move.
                    // Other failures leave results null and fall through to the branch that fails
                    // every command in the chunk.
                    if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    {
                        throw ilcEx;
                    }
                    else
                    {
                        retCode = ilcEx.ErrorCode;
                        retMsg = ilcEx.Message;
                    }
                }
                catch (ThreadAbortException t)
                {
                    ILCException.HandleException(t);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);

                    // A non-application exception gives a message but no code, so the failure
                    // branch falls back to the converted 400/GEN_0000 code.
                    retMsg = ex.Message;
                }

                int counter = 0;
                // A null or empty result array is treated as failure of the whole chunk, even when
                // no exception was caught.
                if (null != results && results.Length > 0)
                {
                    foreach (PlatformX5WebProxies.OrganizerService.apiOrganizerResultData result in results)
                    {
                        sysReport = new ServerReport();
                        // A faultCode of "0" marks success. Any other value, including null, is
                        // treated as a fault.
                        if (result.faultCode == "0")
                        {
                            sysReport.SubCode = result.faultCode;
                            sysReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.Sync);
                            sysReport.UploadMessage = ILResources.GetString("SyncRpt_UpdateSuccess");
                            syncDocumentCmds[counter].setStatus(Common.SyncCommandStatus.Complete);
                            syncDocumentCmds[counter].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                            if (syncDocumentCmds[counter].Document is X5Attachment)
                            {
                                // After a successful move the service's resourceURI becomes the
                                // attachment's CurrentID, so later commands address the item by
                                // its new URI.
                                syncDocumentCmds[counter].Document.CurrentID = result.resourceURI;
                            }
                        }
                        else
                        {
                            sysReport.SubCode = result.faultCode;
                            sysReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.Sync);
                            sysReport.Message = result.faultDescription;
                            sysReport.FaultDescription = result.faultDescription;
                            sysReport.UploadMessage = ILResources.GetString("SyncRpt_UpdateFailed");
                            syncDocumentCmds[counter].setStatus(Common.SyncCommandStatus.Error);
                            syncDocumentCmds[counter].ErrorReason = result.faultDescription;
                        }

                        syncDocumentCmds[counter].Progress = 100;
                        // The command's code is converted from the fault code, which is passed in
                        // both positions. The report's own code passes an empty first argument, so
                        // the two conversions can differ.
                        syncDocumentCmds[counter].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(result.faultCode, result.faultCode, ErrorCodeDestination.Sync);
                        syncDocumentCmds[counter].EndDateTime = DateTime.Now;
                        counter++;
                        // counter ties result n to command n of the chunk. For example, the third
                        // result updates syncDocumentCmds[2].
                        sysReports.Add(sysReport);
                    }
                }
                else
                {
                    // Every command in the chunk is failed, and no ServerReport is added for them.
                    for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                    {
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);

                        // With no captured message, the reason is the localized "contact admin"
                        // resource text.
                        if (retMsg == string.Empty)
                        {
                            syncDocumentCmds[i].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        else
                        {
                            syncDocumentCmds[i].ErrorReason = retMsg;
                        }

                        // An application error's own code is used unchanged here, without
                        // ConvertWSBErrorCode.
                        if (string.IsNullOrEmpty(retCode))
                        {
                            syncDocumentCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.Sync);
                        }
                        else
                        {
                            syncDocumentCmds[i].WSBErrorCode = retCode;
                        }

                        syncDocumentCmds[i].Progress = 100;
                        syncDocumentCmds[i].EndDateTime = DateTime.Now;
                    }
                }
            }
            logInfo("Five X Move Document End");
            return sysReports;
        }

        public List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Deletes attachments by their current ID, using the same chunking, bulk call and
        /// positional result matching as moveDocument. On success, the report also records the
        /// fault code and the returned resource URI.
        /// </summary>
        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds)
        {
            logInfo("Five X Delete Document Start");
            ServerReport sysReport = new ServerReport();

            List<ServerReport> sysReports = new List<ServerReport>();

            Context cx = Context.currentContext;

            FiveXCommunicator service = new FiveXCommunicator(new PlatformX5WebProxies.SessionService.ilContext()
            {
                globalSessionID = cx.ClientSession.getGlobalSessionID(),
                sessionID = cx.ClientSession.getSessionID(),
                authToken = string.IsNullOrEmpty(cx.ClientSession.getIAMAccessToken()) ? cx.ClientSession.getIAMToken() : cx.ClientSession.getIAMAccessToken(),
                connectSid = cx.ClientSession.getConnectSid(),
            });

            // As in moveDocument, the organizer limit is set from the first command's workspace
            // before it is used for chunking.
            if (syncDocumentCmds.Count > 0)
            {
                setOrganizerLimit(syncDocumentCmds[0].Document.Workspace.ILuri, service);
            }

            string retMsg = string.Empty;
            string retCode = string.Empty;

            // retCode and retMsg persist across chunks here too, so a later empty result can
            // report an earlier chunk's error.
            List<List<SyncDeleteDocumentCommand>> BulkList = BreakIntoChunks(syncDocumentCmds, OrganizerBulkLimit);
            for (int cntr = 0; cntr < BulkList.Count; cntr++)
            {
                syncDocumentCmds = BulkList[cntr];

                var actionDataArray = new PlatformX5WebProxies.OrganizerService.apiOrganizerActionData[syncDocumentCmds.Count];
                PlatformX5WebProxies.OrganizerService.apiOrganizerActionData actionData = null;

                if (syncDocumentCmds.Count > 0)
                {
                    for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                    {
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.InProgress);
                        syncDocumentCmds[i].StartDateTime = DateTime.Now;

                        // Only X5Attachment documents get a delete action. For any other document
                        // the slot in actionDataArray stays null, but the array is still sent in
                        // full.
                        if (syncDocumentCmds[i].Document is X5Attachment)
                        {
                            X5Attachment attObj = (X5Attachment)syncDocumentCmds[i].Document;
                       
                            actionData = ActionCreator.GetActionDataForDeleteEntity(attObj.CurrentID);
                            actionDataArray[i] = actionData;

                        }
                    }
                }

                PlatformX5WebProxies.OrganizerService.apiOrganizerResultData[] results = null;
                try
                {
                    // The chunk is addressed to its first command's workspace, and the call also
                    // needs at least one command in the chunk.
                    results = service.entitiesInBulk(syncDocumentCmds[0].Document.Workspace.ILuri, actionDataArray);
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    if (ilcEx is SessionExpiredException || ilcEx is PermissionException || ilcEx is WebServiceCommunicationException)
                    {
                        throw ilcEx;
                    }
                    else
                    {
                        retCode = ilcEx.ErrorCode;
                        retMsg = ilcEx.Message;
                    }
                }
                catch (ThreadAbortException t)
                {
                    ILCException.HandleException(t);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);

                    retMsg = ex.Message;
                }

                int counter = 0;
                if (null != results && results.Length > 0)
                {
                    foreach (PlatformX5WebProxies.OrganizerService.apiOrganizerResultData result in results)
                    {
                        sysReport = new ServerReport();
                        // Success is again a faultCode of exactly "0". The command's status is
                        // Complete, and the report's Id takes the returned resourceURI.
                        if (result.faultCode == "0")
                        {
                            sysReport.FaultCode = result.faultCode;
                            sysReport.SubCode = result.faultCode;
                            sysReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.Sync);
                            sysReport.Id = result.resourceURI;
                            sysReport.UploadMessage = ILResources.GetString("SyncRpt_UpdateSuccess");
                            syncDocumentCmds[counter].setStatus(Common.SyncCommandStatus.Complete);
                            syncDocumentCmds[counter].ErrorReason = ILResources.GetString("SyncRpt_UpdateSuccess");
                        }
                        else
                        {
                            sysReport.FaultCode = result.faultCode;
                            sysReport.SubCode = result.faultCode;
                            sysReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode("", result.faultCode, ErrorCodeDestination.Sync);
                            sysReport.Message = result.faultDescription;
                            sysReport.FaultDescription = result.faultDescription;
                            sysReport.UploadMessage = ILResources.GetString("SyncRpt_UpdateFailed");
                            syncDocumentCmds[counter].setStatus(Common.SyncCommandStatus.Error);
                            syncDocumentCmds[counter].ErrorReason = result.faultDescription;
                        }

                        syncDocumentCmds[counter].Progress = 100;
                        syncDocumentCmds[counter].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(result.faultCode, result.faultCode, ErrorCodeDestination.Sync);
                        syncDocumentCmds[counter].EndDateTime = DateTime.Now;
                        counter++;
                        sysReports.Add(sysReport);
                    }
                }
                else
                {
                    // With no results, every command in the chunk is failed using the captured
                    // message and code, or the contact-admin text and the converted 400/GEN_0000
                    // code when none were captured.
                    for (int i = 0; i <= syncDocumentCmds.Count - 1; i++)
                    {
                        syncDocumentCmds[i].setStatus(Common.SyncCommandStatus.Error);

                        if (retMsg == string.Empty)
                        {
                            syncDocumentCmds[i].ErrorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        else
                        {
                            syncDocumentCmds[i].ErrorReason = retMsg;
                        }

                        if (string.IsNullOrEmpty(retCode))
                        {
                            syncDocumentCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.Sync);
                        }
                        else
                        {
                            syncDocumentCmds[i].WSBErrorCode = retCode;
                        }

                        syncDocumentCmds[i].Progress = 100;
                        syncDocumentCmds[i].EndDateTime = DateTime.Now;
                    }
                }
            }
            logInfo("Five X Delete Document End");
            return sysReports;
        }

        public List<ServerReport> deleteDocument(List<SyncDeleteDocumentCommand> syncDocumentCmds, RequestProperty requestP)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
