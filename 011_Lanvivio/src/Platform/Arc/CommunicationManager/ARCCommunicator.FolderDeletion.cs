/*
 * Sends folder-delete sync commands to the server, records each command's outcome on the command
 * itself, and returns one ServerReport per collected response. The public batch deleteFolder takes
 * one of two routes. When the AGGREGATORENABLED configuration value is "T", the whole batch goes
 * through workspaceAggregator. Otherwise the private deleteFolder is called once per command, and
 * it serializes a FolderDeleteRequest into the shared requestPro field and invokes m_communicator.
 * The overload that takes a RequestProperty stores it in requestPro before delegating, so later
 * calls keep using that object.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Security.Cryptography;
using System.Security.Principal;
using Microsoft.Win32;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using System.Net.NetworkInformation;
using System.Net.Security;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator,HighSpeedFileTransfer.FileTransferClient_Callback  
    {
        /// <summary>
        /// Handle the communication aspects for deleting a folder
        /// </summary>
        /// <param name="syncFolderCmds"></param>
        /// <returns></returns>
        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds)
        {
            logInfo("Communication Delete Folder - Start - Time -> ");

            // Returned at the end; it gets one report per collected response and stays empty if an
            // early failure is swallowed by the ThreadAbortException handler.
            List<ServerReport> serverReports = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Delete folder Method", syncFolderCmds);

                // requestPro is a shared field that is created on demand, so the aggregator and
                // the private overload always have a property object to fill.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                ARCResponse response = null;
                ContentDeleteResponse deleteResponse = null;
                // These variables are declared once for the whole batch, so a value set while
                // handling one command is still present when the next command is handled unless it
                // is overwritten.
                string code = string.Empty;
                string WSBerrorCode = string.Empty;
                string message = string.Empty;
                string bizLogicErrorCode = string.Empty;
                List<ARCResponse> lstResponse = new List<ARCResponse>();
                // Only the exact string "T" selects the aggregated route; any other value,
                // including null, falls through to calling the server once per command.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // workspaceAggregator takes the base SyncCommand type, so each delete command
                    // is upcast into a new list.
                    List<SyncCommand> syncCommands = new List<SyncCommand>();
                    foreach (SyncDeleteFolderCommand deleteFolderCmd in syncFolderCmds)
                    {
                        syncCommands.Add((SyncCommand)deleteFolderCmd);
                    }
                    List<ServerReport> agg = workspaceAggregator(syncCommands);
                    // Only the first report's AggResponse is read. This requires agg to be
                    // non-empty, and it assumes the extracted responses line up by index with
                    // syncFolderCmds.
                    lstResponse = ExtractResponse(agg[0].AggResponse);
                    // Response i is applied to syncFolderCmds[i], so there must be at least as
                    // many commands as responses, or the indexing throws and the outer catch wraps
                    // the error.
                    for (int i = 0; i <= lstResponse.Count - 1; i++)
                    {

                        response = lstResponse[i];
                        deleteResponse = lstResponse[i] as ContentDeleteResponse;
                        // A response counts as a failure when it is not a ContentDeleteResponse or
                        // carries no inner delete response.
                        if (deleteResponse == null || deleteResponse.m_deleteResponse == null)
                        {
                            // A server failure status is preferred because it carries the real
                            // message, code and subcode.
                            if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                            {
                                message = response.failureResponse.m_status.message;
                                WSBerrorCode = response.failureResponse.m_status.code;
                                bizLogicErrorCode = response.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // The generic contact-admin text is used only when no earlier
                                // message exists; a message left from a previous command is kept
                                // instead.
                                if (message == string.Empty)
                                {
                                    message = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                // With no server status, the fixed pair "400" and "GEN_0000" is
                                // handed to ConvertWSBErrorCode to produce the stored error code.
                                WSBerrorCode = "400";
                                bizLogicErrorCode = "GEN_0000";
                            }

                            syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = message;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBerrorCode, bizLogicErrorCode, ErrorCodeDestination.SaaS);
                        }
                        else
                        {
                            if (deleteResponse.m_deleteResponse != null)
                            {
                                if (deleteResponse.m_deleteResponse.Status != null)
                                {
                                    // The status code fills both the business-logic code and the
                                    // WSB code, so ConvertWSBErrorCode receives the same value
                                    // twice on this path.
                                    bizLogicErrorCode = deleteResponse.m_deleteResponse.Status.code;
                                    WSBerrorCode = deleteResponse.m_deleteResponse.Status.code;
                                    message = deleteResponse.m_deleteResponse.Status.message;
                                    // The code must be numeric, because int.Parse throws otherwise
                                    // and the outer catch wraps that error. The command completes
                                    // only when HttpStatusCodeParser.ResponseStatus maps the code
                                    // to a value whose integer form is 200.
                                    if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(bizLogicErrorCode)) == 200)
                                    {
                                        syncFolderCmds[i].setStatus(SyncCommandStatus.Complete);
                                        syncFolderCmds[i].Progress = 100;
                                    }
                                    else
                                    {
                                        syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                                        syncFolderCmds[i].Progress = 100;
                                    }

                                }
                            }
                            // If Status was null, the command's status is left unchanged, and the
                            // reason and code here come from whatever values the shared variables
                            // last held.
                            syncFolderCmds[i].ErrorReason = message;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBerrorCode, bizLogicErrorCode, ErrorCodeDestination.SaaS);
                            // The folder's index and name are copied onto the command before the
                            // command is reported, whether the server status succeeded or failed.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                        }
                        // The end time is stamped on every command, whether it failed or
                        // succeeded.
                        syncFolderCmds[i].EndDateTime = System.DateTime.Now;
                    }
                }
                else
                {
                    foreach (SyncDeleteFolderCommand syncCmd in syncFolderCmds)
                    {
                        // The command is marked InProgress before the server call, so its status
                        // stays InProgress if an exception escapes this method.
                        syncCmd.setStatus(SyncCommandStatus.InProgress);

                        AbstractFolder folder = syncCmd.Folder;
                        // response and code are reset for each command, so a previous command's
                        // response or exception code is not reused; message is not reset.
                        response = null;
                        code = string.Empty;
                        try
                        {
                            response = deleteFolder(folder, syncCmd.DeleteFolderContents);
                            deleteResponse = response as ContentDeleteResponse;
                        }
                        catch (ILCBaseApplicationException exc)
                        {
                            ILCException.HandleException(exc, LogMessageType.EXCEPTION);

                            // A session-expired or web-service communication error stops the whole
                            // batch, and the commands after this one are not processed.
                            if (exc is SessionExpiredException || exc is WebServiceCommunicationException)
                            {
                                throw exc;
                            }
                            // The exception's own ErrorCode is kept and stored verbatim further
                            // down instead of being converted.
                            code = exc.ErrorCode;
                            message = exc.Message;
                            deleteResponse = null;
                        }
                        catch (System.Threading.ThreadAbortException exc)
                        {
                            ILCException.HandleException(exc);
                        }
                        catch (Exception exc)
                        {
                            // Any other exception becomes a failed command with the exception text
                            // as its reason, and processing continues with the next command.
                            ILCException.HandleException(exc, LogMessageType.EXCEPTION);
                            message = exc.Message;
                            deleteResponse = null;
                        }
                        if (deleteResponse == null || deleteResponse.m_deleteResponse == null)
                        {
                            if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                            {
                                message = response.failureResponse.m_status.message;
                                WSBerrorCode = response.failureResponse.m_status.code;
                                bizLogicErrorCode = response.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (message == string.Empty)
                                {
                                    message = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                WSBerrorCode = "400";
                                bizLogicErrorCode = "GEN_0000";
                            }

                            syncCmd.setStatus(SyncCommandStatus.Error);
                            syncCmd.Progress = 100;
                            syncCmd.ErrorReason = message;
                            // An exception error code takes precedence; otherwise the code is
                            // derived from the WSB and business-logic values.
                            if (String.IsNullOrEmpty(code))
                            {
                                syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBerrorCode, bizLogicErrorCode, ErrorCodeDestination.SaaS);
                            }
                            else
                            {
                                syncCmd.WSBErrorCode = code;
                            }

                            // The response is added even when it is null, so the report loop below
                            // still yields one report for this failed command.
                            lstResponse.Add(response);
                        }
                        else
                        {
                            if (deleteResponse.m_deleteResponse != null)
                            {
                                if (deleteResponse.m_deleteResponse.Status != null)
                                {
                                    bizLogicErrorCode = deleteResponse.m_deleteResponse.Status.code;
                                    WSBerrorCode = deleteResponse.m_deleteResponse.Status.code;
                                    message = deleteResponse.m_deleteResponse.Status.message;
                                    if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(bizLogicErrorCode)) == 200)
                                    {
                                        syncCmd.setStatus(SyncCommandStatus.Complete);
                                        syncCmd.Progress = 100;
                                    }
                                    else
                                    {
                                        syncCmd.setStatus(SyncCommandStatus.Error);
                                        syncCmd.Progress = 100;
                                    }

                                }
                            }
                            syncCmd.ErrorReason = message;
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBerrorCode, bizLogicErrorCode, ErrorCodeDestination.SaaS);
                            syncCmd.OldItemIndex = syncCmd.Folder.Indexer.Index;
                            syncCmd.OldItemName = syncCmd.Folder.Name;
                            // Successful-shape responses are collected as well, keeping the
                            // reports in the same order as the commands.
                            lstResponse.Add(deleteResponse);
                        }

                        syncCmd.EndDateTime = System.DateTime.Now;
                    }
                }
                // This flag is reset for each response and marks entries that could not be mapped
                // from a server status.
                bool nullResponse = false;
                // Reports are built for every collected response, including null entries.
                if (lstResponse != null)
                {
                    foreach (ARCResponse Response in lstResponse)
                    {
                        ServerReport serverReport = new ServerReport();
                        nullResponse = false;

                        if (Response != null)
                        {
                            ContentDeleteResponse deleRes = Response as ContentDeleteResponse;
                            // A delete response with a status fills every report field, including
                            // the raw response XML.
                            if (deleRes != null && deleRes.m_deleteResponse != null && deleRes.m_deleteResponse.Status != null)
                            {
                                serverReport.Code = deleRes.m_deleteResponse.Status.code;
                                serverReport.Message = deleRes.m_deleteResponse.Status.message;
                                serverReport.ErrorCode = deleRes.m_deleteResponse.Status.m_errorId;
                                serverReport.SubCode = deleRes.m_deleteResponse.Status.m_subcode;
                                serverReport.ResponseString = deleRes.ResponseXML;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(deleRes.m_deleteResponse.Status.code, deleRes.m_deleteResponse.Status.m_subcode, ErrorCodeDestination.SaaS);
                            }
                            else if (Response != null && Response.failureResponse != null && Response.failureResponse.m_status != null)
                            {
                                serverReport.Code = Response.failureResponse.m_status.code;
                                serverReport.Message = Response.failureResponse.m_status.message;
                                serverReport.ErrorCode = Response.failureResponse.m_status.errorId;
                                serverReport.SubCode = Response.failureResponse.m_status.subcode;
                                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(Response.failureResponse.m_status.code, Response.failureResponse.m_status.subcode, ErrorCodeDestination.SaaS);
                                HandleARCError(Response);
                            }
                            else
                            {
                                // A non-null response that has neither a delete status nor a
                                // failure status is reported the same way as a null one.
                                nullResponse = true;
                            }
                        }
                        else
                        {
                            nullResponse = true;
                        }
                        if (nullResponse)
                        {
                            // Unmapped entries get a fixed generic report: code "400", the
                            // contact-admin message and IL_ARC_GEN_0000 for the error code,
                            // subcode and WSB code.
                            serverReport.Code = "400";
                            serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                            serverReport.ErrorCode = "IL_ARC_GEN_0000";
                            serverReport.SubCode = "IL_ARC_GEN_0000";
                            serverReport.ResponseString = "";
                            serverReport.WsbErrorCode = "IL_ARC_GEN_0000";

                        }
                        serverReports.Add(serverReport);

                    }
                }
                logInfo("Communication Delete Folder - End - Time -> ");

            }
            catch (ILCBaseApplicationException exc)
            {
                // Application exceptions, including the session and communication ones rethrown
                // above, reach the caller unwrapped.
                throw exc;
            }
            catch (System.Threading.ThreadAbortException exc)
            {
                ILCException.HandleException(exc);
            }
            catch (Exception exc)
            {
                // Any other failure, such as a parse error or an indexing error in the aggregated
                // route, is logged and wrapped in WSBCommunicationException.
                ILCException.HandleException(exc, LogMessageType.EXCEPTION);
                throw new WSBCommunicationException(exc.Message, exc);
            }
            return serverReports;
        }

        /// <summary>
        /// Handle the communication aspects for deleting an abstract folder
        /// </summary>
        /// <param name="aFolders"></param>
        /// <returns></returns>
        private ARCResponse deleteFolder(AbstractFolder aFolders, string deleteFolderContents)
        {
            CommonUtilities.ValidateParameter("Delete folder Method - Abstract", aFolders);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();

            }
            // The contents flag is written onto the shared requestPro object, so it is also
            // carried by any later request built from the same object.
            requestPro.DeleteFolderContents = deleteFolderContents;

            DeleteFolderRequest deleteFolderRequest = new DeleteFolderRequest();
            FolderDeleteRequest folderDeleteRequest = new FolderDeleteRequest();
            MnAFolder mnaFolder = aFolders as MnAFolder;
            // The folder details decide how many times the loop below runs; if the array is empty,
            // EntityId keeps its defaults and WorkspaceId is not set by this call.
            AbstractFolder[] abstractFolders = GetFolderDetails(mnaFolder);
            // Every iteration writes the same fields, so only the last entry's Version survives;
            // with three entries, the request carries the version of abstractFolders[2].
            for (int i = 0; i <= abstractFolders.Length - 1; i++)
            {
                // The entity id always comes from the MnA folder's CurrentID, not from the
                // looked-up entries.
                folderDeleteRequest.EntityId.Id = mnaFolder.CurrentID;
                folderDeleteRequest.EntityId.Type = EntityType.Folder;
                folderDeleteRequest.EntityId.Version = abstractFolders[i].Version;
                // The workspace ID string must parse as a long, or this call throws a
                // FormatException.
                requestPro.WorkspaceId = long.Parse(mnaFolder.Workspace.getWorkSpaceID());

            }
            // The request is serialized to XML and stored on requestPro, which the
            // DeleteFolderRequest reads from when it is prepared.
            String deleteFolderXml = SerializeToXml(folderDeleteRequest, typeof(FolderDeleteRequest));
            requestPro.Xml = deleteFolderXml;
            logInfo("Communication - Delete Folder Request XML-> " + deleteFolderXml);
            // The request is first populated from requestPro and then sent, so the contents flag,
            // XML and workspace ID must already be set at this point.
            deleteFolderRequest.deleteFolderRequest(requestPro);
            return m_communicator.Invoke(deleteFolderRequest);
        }

        /// <summary>
        /// Handle the communication aspects for deleting a folder with the given request properties
        /// </summary>
        /// <param name="syncFolderCmds"></param>
        /// <param name="requestP"></param>
        /// <returns></returns>
        public List<ServerReport> deleteFolder(List<SyncDeleteFolderCommand> syncFolderCmds, RequestProperty requestP)
        {
            // This replaces the shared field, and it stays replaced after the call, so later
            // operations on this communicator reuse the caller's RequestProperty.
            requestPro = requestP;
            return deleteFolder(syncFolderCmds);
        }
    }
}
