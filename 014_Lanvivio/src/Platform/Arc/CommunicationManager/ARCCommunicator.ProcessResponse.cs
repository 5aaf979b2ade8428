/*
 * Turns server replies for a batch of sync commands into command outcomes, and sorts documents for
 * upload by size. processResponse pairs each reply with the command at the same index and sends it
 * to a handler chosen by the reply's runtime class name. processUpdatePermission and processMove
 * first write the code, subcode and message into the class-level ResponseError, which keeps its
 * values between calls. They then copy these into the command's status, progress, error reason,
 * WSB error code and end time. GetDocCommandsWithChunking picks documents above a configured size
 * threshold, and GetDocCommandsByBatchSize splits documents into 5 MB and 20 MB bands using
 * GetMaxFileSizeForBatch and GetSizeInBytesFromMB.
 */
using System;
using System.Net;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using System.Security;
using System.Security.Cryptography;
using System.Web;
using System.Xml.Serialization;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Framework.Plugins.ActiveDirectoryAuthentication;
using Lanvivio.Common.Utilities.ResponseTimeLogger;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.CustomIdentity;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Request.Authentication;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.Archive;
using Lanvivio.Platform.Arc.CommunicationManager.Types;
using Lanvivio.Platform.Arc.CommunicationManager.CustomAttributes;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ProxyClient;
using Lanvivio.Platform.Utilities.ProxyUtility;
using ProxyCustomClasses = Lanvivio.Platform.ProxyClient.ProxyCustomClasses;
using Lanvivio.Platform.Arc.CommunicationManager.Types.MessageTagFilter;
using Lanvivio.Platform.Arc.CommunicationManager.BindingData;
using CustFilterType = Lanvivio.Common.Utilities.FilterType;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Treats every reply it receives as a failure: the command always ends as Failed with
        /// progress 100, and only the error details depend on the reply.
        /// </summary>
        private void processUpdatePermission(ARCResponse p_response, SyncCommand p_command)
        {
            ARCResponse l_response = p_response as ARCResponse;
            // The server's own status is used only when the reply, its failure block and that
            // block's status are all present; otherwise a generic code pair is filled in.
            if ((null != l_response) && (null != l_response.failureResponse) && (null != l_response.failureResponse.m_status))
            {
                ResponseError.Message = l_response.failureResponse.m_status.message;
                ResponseError.Code = l_response.failureResponse.m_status.code;
                ResponseError.SubCode = l_response.failureResponse.m_status.subcode;
            }
            else
            {
                // A message left in ResponseError by an earlier step is kept. Only an empty one is
                // replaced with the localized contact-admin text.
                if (ResponseError.Message == string.Empty)
                {
                    ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                }
                // Code and subcode are always overwritten in this branch, even when an earlier
                // message was kept.
                ResponseError.Code = "400";
                ResponseError.SubCode = "GEN_0000";
            }

            p_command.setStatus(SyncCommandStatus.Failed);
            p_command.Progress = 100;
            p_command.ErrorReason = ResponseError.Message;

            // A ready-made ErrorCode in ResponseError takes priority; without one, the WSB code is
            // derived from the code and subcode pair.
            if (string.IsNullOrEmpty(ResponseError.ErrorCode))
            {
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.Destination1);
            }
            else
            {
                p_command.WSBErrorCode = ResponseError.ErrorCode;
            }

            // Adding failed WS response for later analysis
            string strResponse = "";
            // The raw reply XML is appended to the logged details so the failure can be inspected
            // later; it stays empty when the reply has none.
            if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                strResponse = p_response.ResponseXML;

            // The details are wrapped in a new exception and passed to the handler, not thrown, so
            // execution continues and the end time is still set.
            ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = "
                + ResponseError.SubCode + " Message = " + ResponseError.Message + Environment.NewLine + "XML = " + strResponse));

            // End time is local time, recorded after all status fields are set.
            p_command.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Handles a move reply: success details come from the first moved item, and a reply that
        /// is not a populated MoveContentResponse takes the same failure path as
        /// processUpdatePermission.
        /// </summary>
        private void processMove(ARCResponse p_response, SyncCommand p_command)
        {
            ARCResponse l_response = p_response as ARCResponse;
            // The as cast yields null for any other reply type, which sends it to the failure
            // branch.
            MoveContentResponse l_moveContentResponse = p_response as MoveContentResponse;
            if ((null == l_moveContentResponse) || (null == l_moveContentResponse.m_movedContentResponse))
            {
                if ((null != l_response) && (null != l_response.failureResponse) && (null != l_response.failureResponse.m_status))
                {
                    ResponseError.Message = l_response.failureResponse.m_status.message;
                    ResponseError.Code = l_response.failureResponse.m_status.code;
                    ResponseError.SubCode = l_response.failureResponse.m_status.subcode;
                }
                else
                {
                    if (ResponseError.Message == string.Empty)
                    {
                        ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    }
                    ResponseError.Code = "400";
                    ResponseError.SubCode = "GEN_0000";
                }

                p_command.setStatus(SyncCommandStatus.Failed);
                p_command.Progress = 100;
                p_command.ErrorReason = ResponseError.Message;

                if (string.IsNullOrEmpty(ResponseError.ErrorCode))
                {
                    p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.Destination1);
                }
                else
                {
                    p_command.WSBErrorCode = ResponseError.ErrorCode;
                }

                // Adding failed WS response for later analysis
                string strResponse = "";
                if (p_response != null && !string.IsNullOrEmpty(p_response.ResponseXML))
                    strResponse = p_response.ResponseXML;

                ILCException.HandleException(new Exception("Error Code = " + ResponseError.Code + " Sub Error Code = "
                    + ResponseError.SubCode + " Message = " + ResponseError.Message + Environment.NewLine + "XML = " + strResponse));
            }
            else
            {
                // Code and SubCode both take the moved-content status code, and the subcode is
                // parsed as an integer just below. A non-numeric code makes int.Parse throw.
                ResponseError.SubCode = l_moveContentResponse.m_movedContentResponse.m_status.code;
                ResponseError.Code = l_moveContentResponse.m_movedContentResponse.m_status.code;
                ResponseError.Message = l_moveContentResponse.m_movedContentResponse.m_status.message;
                // Success is decided only by comparing the parser's result for the numeric code
                // with 200 OK; any other status marks the command failed.
                if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(ResponseError.SubCode)) == ((int)HttpStatusCode.OK))
                {
                    p_command.setStatus(SyncCommandStatus.Succeeded);
                    p_command.Progress = 100;
                    // The new index and name come from element [0] of the moved list, so a
                    // successful reply must carry at least one moved item.
                    p_command.NewItemIndex = l_moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                    p_command.NewItemName = l_moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                    // Any command that is not a document move is cast to a folder move, and the
                    // new entity version is written back onto the moved document or folder.
                    if (p_command is SyncMoveDocumentCommand)
                    {
                        (((p_command as SyncMoveDocumentCommand).Document) as MnADocument).Version = (l_moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0]).m_entityId.Version;
                    }
                    else
                    {
                        (((p_command as SyncMoveFolderCommand).Folder) as MnAFolder).Version = (l_moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0]).m_entityId.Version;
                    }
                }
                else
                {
                    // Non-OK statuses fail the command without logging an exception. The error
                    // reason and WSB code below are set for both outcomes.
                    p_command.setStatus(SyncCommandStatus.Failed);
                    p_command.Progress = 100;
                }
                p_command.ErrorReason = ResponseError.Message;
                // Unlike the failure branch, this path always converts code and subcode and
                // ignores any preset ResponseError.ErrorCode.
                p_command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(ResponseError.Code, ResponseError.SubCode, ErrorCodeDestination.Destination1);
            }
            // Logging error returned from the Server to track failures
            logInfo("Server Send Error Response -- Code --> " + ResponseError.Code +
                        " Sub Code--> " + ResponseError.SubCode + " Error Message--> " + ResponseError.Message);
            // The server log line above is written for successful moves as well as failures.
            p_command.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// Replies and commands are matched by position, so p_syncCommand needs at least as many
        /// entries as p_response. Null replies and unlisted reply types leave their command
        /// untouched.
        /// </summary>
        private void processResponse(List<ARCResponse> p_response, List<SyncCommand> p_syncCommand)
        {
            for (int commandCounter = 0; commandCounter <= p_response.Count - 1; commandCounter++)
            {
                if (p_response[commandCounter] != null)
                {
                    ARCResponse l_response = p_response[commandCounter];
                    // Matching is on the exact runtime class name, so a subclass with a different
                    // name falls through every case.
                    switch (p_response[commandCounter].GetType().Name.ToString())
                    {
                        case "UpdateFolderResponse":
                            // The as cast passes null to the handler when the command at this
                            // index is not a folder update.
                            processFolderUpdate(l_response, p_syncCommand[commandCounter] as SyncUpdateFolderCommand);
                            break;
                        case "CreateFolderResponse":
                            CreateFolderResponse l_createFolderResponse = new CreateFolderResponse();
                            break;
                        case "ContentDeleteResponse":
                            processDelete(l_response, p_syncCommand[commandCounter]);
                            break;
                        case "CreateDocumentResponse":
                            CreateDocumentResponse l_createDocumentResponse = new CreateDocumentResponse();
                            break;
                        case "UpdateDocumentResponse":
                            processdocumentUpdate(l_response, p_syncCommand[commandCounter] as SyncUpdateDocumentCommand);
                            break;
                        case "MoveContentResponse":
                            processMove(l_response, p_syncCommand[commandCounter]);
                            break;
                        case "ErrorResponse":
                            processErrorResponse(l_response, p_syncCommand[commandCounter]);
                            break;
                    } // switch
                }
            }
        }

        /// <summary>
        /// Determines if Document sync can be performed using Chunk Upload or not.
        /// </summary>
        /// <param name="syncUpdateDocuments"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        private List<SyncUpdateDocumentCommand> GetDocCommandsWithChunking(List<SyncUpdateDocumentCommand> syncUpdateDocuments, AbstractWorkspace workspace)
        {
            // Returns an empty list when either input is null or when the chunking setting is off.
            List<SyncUpdateDocumentCommand> chunkingDocuments = new List<SyncUpdateDocumentCommand>();
            if (syncUpdateDocuments != null && workspace != null)
            {
                bool blnEnableDocUploadChunking = false;
                // A missing or unparsable setting leaves chunking disabled, since TryParse then
                // yields false.
                bool.TryParse(BusinessConfiguration.GetConfigurationValue("EnableDocUploadChunking"), out blnEnableDocUploadChunking);
                if (blnEnableDocUploadChunking)
                {
                    // Both thresholds start from the class-level large-file minimum sizes, which a
                    // configured value can override.
                    long uploadChunkThreshold = largeFileUploadMinFileSize;
                    long dcnUploadChunkThreshold = dcnLargeFileUploadMinFileSize;
                    string strUploadChunkThreshold = string.Empty;
                    // The API-fail-check threshold from app settings is read only when that check
                    // is enabled; otherwise, or when it is empty, the local business setting is
                    // used.
                    if (CommonUtilities.EnableCreateDocAPIFailCheck)
                    {
                        strUploadChunkThreshold = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkingThreshold"];
                    }
                    if (string.IsNullOrEmpty(strUploadChunkThreshold))
                    {
                        strUploadChunkThreshold = BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold_Local");
                    }
                    if (!string.IsNullOrEmpty(strUploadChunkThreshold))
                    {
                        long tmpUploadChunkThreshold = 0;
                        long.TryParse(strUploadChunkThreshold, out tmpUploadChunkThreshold);
                        // A positive parsed value replaces both the normal and the DCN threshold.
                        // Zero, negative or unparsable text keeps the defaults.
                        if (tmpUploadChunkThreshold > 0)
                        {
                            uploadChunkThreshold = tmpUploadChunkThreshold;
                            dcnUploadChunkThreshold = tmpUploadChunkThreshold;
                        }
                    }
                    // Non-positive thresholds fall back to 2147483648 bytes (2^31, 2 GiB), so only
                    // larger files would be chunked.
                    if (uploadChunkThreshold <= 0) uploadChunkThreshold = 2147483648;
                    if (dcnUploadChunkThreshold <= 0) dcnUploadChunkThreshold = 2147483648;

                    long tmpUploadChunkThreshold2 = uploadChunkThreshold;
                    // DCN-exchange workspaces use the DCN threshold; all others use the normal
                    // one.
                    if (workspace.IsDCNExchange())
                    {
                        tmpUploadChunkThreshold2 = dcnUploadChunkThreshold;
                    }

                    // A document qualifies only if it has a system file path and a size strictly
                    // above the threshold. With a threshold of 10485760, a 10485760-byte file is
                    // not chunked.
                    chunkingDocuments = syncUpdateDocuments.FindAll(x => !string.IsNullOrEmpty(x.Document.SysFilePath)
                                                                    && x.Document.Size > tmpUploadChunkThreshold2);
                    if (chunkingDocuments == null)
                    {
                        chunkingDocuments = new List<SyncUpdateDocumentCommand>();
                    }
                }
            }
            return chunkingDocuments;
        }

        /// <summary>
        /// Returns Collection of Sync Update Documents command based on its file size.
        /// </summary>
        /// <param name="syncUpdateDocuments"></param>
        /// <param name="batchSize"></param>
        /// <param name="chunkingDocIds"></param>
        /// <returns></returns>
        private List<SyncUpdateDocumentCommand> GetDocCommandsByBatchSize(List<SyncUpdateDocumentCommand> syncUpdateDocuments, UploadFileSizeBatch batchSize, List<string> chunkingDocIds)
        {
            // Bands are (0, 5 MB], (5 MB, 20 MB] and above 20 MB, and documents whose CurrentID is
            // in chunkingDocIds are left out of every band. An unknown batch value or an empty
            // input gives an empty list.
            List<SyncUpdateDocumentCommand> chunkingDocuments = new List<SyncUpdateDocumentCommand>();
            if (syncUpdateDocuments != null && syncUpdateDocuments.Count > 0)
            {
                // A null exclusion list is treated as empty, so no document is excluded.
                if (chunkingDocIds == null)
                {
                    chunkingDocIds = new List<string>();
                }
                if (batchSize == UploadFileSizeBatch._1_0To5MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch._1_0To5MB);
                    // Example: with the limit 5242880, a 5242880-byte file lands here and a
                    // 5242881-byte file lands in the next band.
                    chunkingDocuments =
                       syncUpdateDocuments.FindAll(x =>
                                   x.Document.Size <= batch_0To5MB_MaxSize
                                   && !chunkingDocIds.Contains(x.Document.CurrentID));
                }
                else if (batchSize == UploadFileSizeBatch._2_5MBTo20MB)
                {
                    long batch_0To5MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch._1_0To5MB);
                    long batch_5T020MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch._2_5MBTo20MB);
                    chunkingDocuments =
                        syncUpdateDocuments.FindAll(x => 
                                    x.Document.Size > batch_0To5MB_MaxSize
                                    && x.Document.Size <= batch_5T020MB_MaxSize
                                    && !chunkingDocIds.Contains(x.Document.CurrentID));
                }
                else if (batchSize == UploadFileSizeBatch._3_20MBAndMore)
                {
                    // The top band has no upper limit, so it is bounded only by the 20 MB value of
                    // the middle band.
                    long batch_5T020MB_MaxSize = GetMaxFileSizeForBatch(UploadFileSizeBatch._2_5MBTo20MB);
                    chunkingDocuments =
                        syncUpdateDocuments.FindAll(x => 
                                    x.Document.Size > batch_5T020MB_MaxSize
                                    && !chunkingDocIds.Contains(x.Document.CurrentID));
                }
            }
            return chunkingDocuments;
        }

        /// <summary>
        /// Returns 5 MB or 20 MB in bytes for the first two bands and -1 for any other value,
        /// including the top band, which has no maximum.
        /// </summary>
        private long GetMaxFileSizeForBatch(UploadFileSizeBatch batchSize)
        {
            long batchMaxFileSizeInBytes = 0;
            if (batchSize == UploadFileSizeBatch._1_0To5MB)
            {
                batchMaxFileSizeInBytes = GetSizeInBytesFromMB(5);
            }
            else if (batchSize == UploadFileSizeBatch._2_5MBTo20MB)
            {
                batchMaxFileSizeInBytes = GetSizeInBytesFromMB(20);
            }
            else
            {
                batchMaxFileSizeInBytes = -1;
            }
            return batchMaxFileSizeInBytes;
        }

        private long GetSizeInBytesFromMB(int mb)
        {
            long size = 0;
            // Zero or negative input returns 0.
            if (mb > 0)
            {
                // The product is computed as int before widening to long, so it fits for mb up to
                // 2047. An input of 5 gives 5242880 and 20 gives 20971520.
                size = mb * 1024 * 1024;
            }
            return size;
        }
    }
}
