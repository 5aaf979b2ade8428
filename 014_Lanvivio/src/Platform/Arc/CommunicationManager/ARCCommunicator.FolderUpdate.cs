/*
 * Sends folder updates to the ARC server and turns the answers into per-command status and
 * ServerReport entries. updateFolderInternal takes a batch of SyncUpdateFolderCommand objects.
 * When the AGGREGATORENABLED setting is "T" it hands them all to workspaceAggregator; otherwise it
 * calls the private updateFolder once per command, which serializes a single-folder
 * FolderUpdateRequest to XML and invokes m_communicator. In both paths each command is given a
 * final status, progress, error reason, WSB error code and end time, and each collected
 * ARCResponse is then mapped, in order, to one ServerReport. The shared requestPro field carries
 * the workspace id and request XML: the public updateFolder sets it from the caller before
 * delegating, and the request builder creates it only when it is still null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Properties;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Data;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.MailManager;
using Lanvivio.MailManager.Commands;
using Lanvivio.MailManager.MessageObjects;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.ProxyUtility;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Builds and sends the update request for one folder and returns the raw ARCResponse from
        /// m_communicator; callers then look for either a typed UpdateFolderResponse or a
        /// failureResponse. The folder must be an MnAFolder, because the result of the as-cast is
        /// used without a null check, and its workspace id must parse as a long.
        /// </summary>
        private ARCResponse updateFolder(AbstractFolder absfolder, string updateType, bool forceImmediateAlert)
        {
            CommonUtilities.ValidateParameter("Update folder", absfolder);
            // requestPro is shared instance state: it is created here only if no caller has
            // supplied one, and its WorkspaceId and Xml are overwritten on every call, so one
            // object serves every folder in a batch.
            if (requestPro == null)
                requestPro = new RequestProperty();
            UpdateFolderRequest updateFolderRequest = new UpdateFolderRequest();
            FolderUpdateRequest folderUpdateRequest = new FolderUpdateRequest();
            // The request always carries exactly one folder entry, whichever branch fills it.
            folder[] folderRequest = new folder[1];

            // For "updateUnIndexFolder" the parent id and version come from GetFolderDetails
            // rather than from the local folder; the id, name and indexing flag still come from
            // the folder itself.
            if (updateType == "updateUnIndexFolder")
            {
                AbstractFolder[] parentFolderDetails = GetFolderDetails(absfolder);
                // Every iteration writes slot 0, so the last entry wins: with two details
                // returned, the request ends up with entry 1's ParentID and Version. If the array
                // is empty, slot 0 stays null.
                for (int i = 0; i <= parentFolderDetails.Length - 1; i++)
                {
                    MnAFolder folder = absfolder as MnAFolder;
                    folder _folder = new folder();
                    _folder.Id = folder.CurrentID;
                    _folder.Name = folder.Name;
                    _folder.IndexingDisabled = folder.Indexer.IndexingDisabled;
                    _folder.ParentID = parentFolderDetails[i].ParentID;
                    _folder.Version = parentFolderDetails[i].Version;
                    folderRequest[0] = _folder;
                    requestPro.WorkspaceId = long.Parse(folder.Workspace.getWorkSpaceID());
                }
            }
            else
            {
                // Runs exactly once, filling slot 0 with the folder's own id, name, indexing flag,
                // parent id and version.
                for (int i = 0; i < 1; i++)
                {
                    MnAFolder folder = absfolder as MnAFolder;
                    folder _folder = new folder();
                    _folder.Id = folder.CurrentID;
                    _folder.Name = folder.Name;
                    _folder.IndexingDisabled = folder.Indexer.IndexingDisabled;
                    _folder.ParentID = folder.ParentID;
                    _folder.Version = folder.Version;
                    folderRequest[i] = _folder;
                    requestPro.WorkspaceId = long.Parse(folder.Workspace.getWorkSpaceID());
                }
            }

            folderUpdateRequest.folders = folderRequest;
            // The XML is stored on requestPro and also logged before sending, so the log shows the
            // exact payload that goes to the server.
            string xml = SerializeToXml(folderUpdateRequest,
                           typeof(FolderUpdateRequest));
            requestPro.Xml = xml;
            logInfo("Communication - Update Folder Request -> " + xml);

            // updateFolderRequest reads the shared requestPro, so its Xml and WorkspaceId must be
            // assigned before this call.
            updateFolderRequest.updateFolderRequest(requestPro);
            return m_communicator.Invoke(updateFolderRequest);
        }

        /// <summary>
        /// Processes a batch of folder-update commands, changing each command's status in place,
        /// and returns one ServerReport per collected response. ILCBaseApplicationException
        /// subclasses pass to the caller; other exceptions are logged and wrapped in
        /// WSBCommunicationException.
        /// </summary>
        private List<ServerReport> updateFolderInternal(List<SyncUpdateFolderCommand> syncFolderCmds
            , string updateType, bool forceImmediateAlert)
        {
            logInfo("Communication Update Folder - Start - Time -> ");

            List<ServerReport> lstServerReport = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Update folder Method", syncFolderCmds);

                if (requestPro == null)
                    requestPro = new RequestProperty();
                UpdateFolderResponse m_updateFolderResponse = null;
                ARCResponse m_item = null;
                List<ARCResponse> lstResponse = new List<ARCResponse>();

                // These four values are declared once for the whole batch, not per command, so a
                // branch that does not assign them leaves the previous command's values in place.
                string codeAsString = string.Empty;
                string arc_code = string.Empty;
                string errorMessage = string.Empty;
                string exceptionErrorCode = string.Empty;

                // With the aggregator enabled, all commands go out in one aggregated call;
                // otherwise each folder is sent separately with its own error handling.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // The commands are copied into a List<SyncCommand> because a
                    // List<SyncUpdateFolderCommand> cannot be passed where a list of the base type
                    // is expected.
                    List<SyncCommand> syncCmds = new List<SyncCommand>();
                    foreach (SyncUpdateFolderCommand updateFolderCmd in syncFolderCmds)
                    {
                        syncCmds.Add(updateFolderCmd);
                    }
                    // Only the first report's AggResponse is read; ExtractResponse splits it into
                    // the individual responses.
                    List<ServerReport> serverReport = workspaceAggregator(syncCmds);
                    lstResponse = ExtractResponse(serverReport[0].AggResponse);

                    // Responses are matched to commands by position: response i updates
                    // syncFolderCmds[i]. Example: with three commands and three extracted
                    // responses, response 0 updates command 0, so the aggregator must keep command
                    // order and return no more responses than commands.
                    for (int i = 0; i <= lstResponse.Count - 1; i++)
                    {
                        m_item = lstResponse[i];
                        m_updateFolderResponse = lstResponse[i] as UpdateFolderResponse;

                        // A missing typed payload counts as failure: the server's failureResponse
                        // status is used when present, otherwise a generic 400 with GEN_0000.
                        if (m_updateFolderResponse == null || m_updateFolderResponse.m_updateFolderResponse == null)
                        {
                            if (m_item != null && m_item.failureResponse != null && m_item.failureResponse.m_status != null)
                            {
                                errorMessage = m_item.failureResponse.m_status.message;
                                arc_code = m_item.failureResponse.m_status.code;
                                codeAsString = m_item.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // Because errorMessage carries over between commands, the
                                // contact-admin text is used only while no earlier command has set
                                // a message.
                                if (errorMessage == string.Empty)
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                arc_code = "400";
                                codeAsString = "GEN_0000";
                            }

                            // Failed commands are still set to 100 percent so progress reporting
                            // treats them as finished.
                            syncFolderCmds[i].setStatus(SyncCommandStatus.ERROR);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = errorMessage;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode
                                (arc_code, codeAsString, ErrorCodeDestination.Mobile);
                            logInfo("Server Send Error Response -- Code --> " + arc_code + " Sub Code--> " + codeAsString + " Error Message--> " + errorMessage);
                        }

                        else
                        {
                            // Both codeAsString and arc_code take Status.code, which must be
                            // numeric for int.Parse; a non-numeric code throws and reaches the
                            // outer catch. When Status is null, the command's status stays
                            // unchanged and the reason and code below come from the last values
                            // set.
                            if (m_updateFolderResponse.m_updateFolderResponse != null &&
                                m_updateFolderResponse.m_updateFolderResponse.Status != null)
                            {
                                codeAsString = m_updateFolderResponse.m_updateFolderResponse.Status.code;
                                arc_code = m_updateFolderResponse.m_updateFolderResponse.Status.code;
                                errorMessage = m_updateFolderResponse.m_updateFolderResponse.Status.message;

                                // HttpStatusCodeParser classifies the numeric code, and only a
                                // SUCCESS result completes the command.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(codeAsString)) ==
                                    HttpStatus.SUCCESS)
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.COMPLETED);
                                    syncFolderCmds[i].Progress = 100;
                                    // Only the first FolderPartial element is read; it supplies
                                    // the server-side index, name and order number.
                                    if (m_updateFolderResponse.m_updateFolderResponse.FolderPartial != null
                                        && m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0] != null)
                                    {
                                        syncFolderCmds[i].NewItemIndex =
                                            m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                                        syncFolderCmds[i].NewItemName =
                                            m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].name;
                                        syncFolderCmds[i].NewItemLocation =
                                              m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                                    }
                                }
                                else
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.ERROR);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }
                            // ErrorReason and WSBErrorCode are set on success too, then holding
                            // the server's status message and converted code.
                            syncFolderCmds[i].ErrorReason = errorMessage;
                            syncFolderCmds[i].WSBErrorCode =
                                CommonUtilities.ConvertWSBErrorCode(arc_code, codeAsString, ErrorCodeDestination.Mobile);

                            // The old index and name are read from the command's local folder
                            // after the server call.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                            logInfo("Server Send Error Response -- Code --> " + arc_code + " Sub Code--> " + codeAsString + " Error Message--> " + errorMessage);
                        }

                        // The aggregator path sets only the end time; the start time and
                        // IN_PROGRESS status are set just in the per-folder path below.
                        syncFolderCmds[i].EndDateTime = DateTime.Now;
                    }
                }

                else
                {
                    foreach (SyncUpdateFolderCommand updateFolderCmd in syncFolderCmds)
                    {
                        updateFolderCmd.StartDateTime = DateTime.Now;
                        updateFolderCmd.setStatus(SyncCommandStatus.IN_PROGRESS);
                        AbstractFolder folderToUpdate = updateFolderCmd.Folder;
                        m_item = null;
                        // Exceptions from one folder are caught so the remaining commands still
                        // run, except for the two kinds rethrown below.
                        try
                        {
                            m_item = updateFolder(folderToUpdate, updateType, forceImmediateAlert);
                            m_updateFolderResponse = m_item as UpdateFolderResponse;
                        }
                        catch (ILCBaseApplicationException ex)
                        {

                            ILCException.HandleException(ex, LogMessageType.Error);
                            // Session expiry and communication failures are rethrown, which ends
                            // the batch: later commands are not sent and no reports are returned.
                            if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                            {
                                throw ex;
                            }
                            else
                            {
                                // The exception's own ErrorCode is kept and later takes precedence
                                // over the converted ARC code.
                                exceptionErrorCode = ex.ErrorCode;
                                errorMessage = ex.Message;
                            }
                            m_updateFolderResponse = null;
                        }
                        catch (System.Threading.ThreadAbortException ex) { ILCException.HandleException(ex); }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex, LogMessageType.Error);
                            errorMessage = ex.Message;
                            m_updateFolderResponse = null;
                        }
                        // m_item was reset to null before the call, so a command whose call threw
                        // falls through to the generic values unless an exception message was
                        // recorded.
                        if (m_updateFolderResponse == null || m_updateFolderResponse.m_updateFolderResponse == null)
                        {
                            if (m_item != null && m_item.failureResponse != null && m_item.failureResponse.m_status != null)
                            {
                                errorMessage = m_item.failureResponse.m_status.message;
                                arc_code = m_item.failureResponse.m_status.code;
                                codeAsString = m_item.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorMessage == string.Empty)
                                    errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                                arc_code = "400";
                                codeAsString = "GEN_0000";
                            }

                            updateFolderCmd.setStatus(SyncCommandStatus.ERROR);
                            updateFolderCmd.Progress = 100;
                            updateFolderCmd.ErrorReason = errorMessage;

                            // exceptionErrorCode is also batch-wide: once a command fails with an
                            // application exception, later failing commands reuse that code.
                            // Example: command 0 throws with code X and command 1 gets a null
                            // response; both get WSBErrorCode X.
                            if (String.IsNullOrEmpty(exceptionErrorCode))
                            {
                                updateFolderCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode
                                        (arc_code, codeAsString, ErrorCodeDestination.Mobile);
                            }
                            else
                                updateFolderCmd.WSBErrorCode = exceptionErrorCode;
                            logInfo("Server Send Error Response -- Code --> " + arc_code + " Sub Code--> " + codeAsString + " Error Message--> " + errorMessage);
                            // The response, possibly null, is still collected so the report loop
                            // below produces a matching entry; a null one becomes a
                            // server-not-responding report.
                            lstResponse.Add(m_item);
                        }
                        else
                        {
                            // Same success test and field copying as in the aggregator path,
                            // applied to this command.
                            if (m_updateFolderResponse.m_updateFolderResponse != null &&
                                m_updateFolderResponse.m_updateFolderResponse.Status != null)
                            {
                                codeAsString = m_updateFolderResponse.m_updateFolderResponse.Status.code;
                                arc_code = m_updateFolderResponse.m_updateFolderResponse.Status.code;
                                errorMessage = m_updateFolderResponse.m_updateFolderResponse.Status.message;

                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(codeAsString)) ==
                                    HttpStatus.SUCCESS)
                                {
                                    updateFolderCmd.setStatus(SyncCommandStatus.COMPLETED);
                                    updateFolderCmd.Progress = 100;
                                    if (m_updateFolderResponse.m_updateFolderResponse.FolderPartial != null
                                        && m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0] != null)
                                    {
                                        updateFolderCmd.NewItemIndex =
                                            m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                                        updateFolderCmd.NewItemName =
                                            m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].name;
                                        updateFolderCmd.NewItemLocation =
                                                       m_updateFolderResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                                    }
                                }
                                else
                                {
                                    updateFolderCmd.setStatus(SyncCommandStatus.ERROR);
                                    updateFolderCmd.Progress = 100;
                                }
                            }
                            updateFolderCmd.ErrorReason = errorMessage;
                            updateFolderCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode
                                (arc_code, codeAsString, ErrorCodeDestination.Mobile);

                            updateFolderCmd.OldItemIndex = updateFolderCmd.Folder.Indexer.Index;
                            updateFolderCmd.OldItemName = updateFolderCmd.Folder.Name;
                            logInfo("Server Send Error Response -- Code --> " + arc_code + " Sub Code--> " + codeAsString + " Error Message--> " + errorMessage);
                            // Only successful-shape responses reach here, so the report loop below
                            // can read their FolderPartial or Status.
                            lstResponse.Add(m_updateFolderResponse);
                        }
                        updateFolderCmd.EndDateTime = DateTime.Now;
                    }
                }

                // Builds one ServerReport per collected response, in the same order, using the
                // fullest data available: returned folder details, then status fields, then the
                // failureResponse status, then generic defaults.
                bool serverNotResponding = false;
                foreach (ARCResponse m_item1 in lstResponse)
                {
                    serverNotResponding = false;
                    ServerReport srvReport = new ServerReport();
                    if (m_item1 != null)
                    {
                        UpdateFolderResponse objUpdateFolderResponse = m_item1 as UpdateFolderResponse;
                        // A returned folder fills id, index, name, order, version and the raw
                        // response XML; Code and Message stay unset in this branch.
                        if (objUpdateFolderResponse != null && objUpdateFolderResponse.m_updateFolderResponse != null
                            && objUpdateFolderResponse.m_updateFolderResponse.FolderPartial != null
                            && objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0] != null)
                        {
                            srvReport.Id = objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0].id.ToString();
                            srvReport.IndexNumber = objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0].indexNumber;
                            srvReport.Name = objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0].name;
                            srvReport.OrderNumber = objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0].orderNumber.ToString();
                            srvReport.Version = objUpdateFolderResponse.m_updateFolderResponse.FolderPartial[0].version;
                            srvReport.ResponseString = objUpdateFolderResponse.ResponseXML;
                            srvReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode
                                (objUpdateFolderResponse.m_updateFolderResponse.Status.code,
                                 objUpdateFolderResponse.m_updateFolderResponse.Status.m_subcode,
                                 ErrorCodeDestination.Mobile);
                        }
                        else if (objUpdateFolderResponse != null && objUpdateFolderResponse.m_updateFolderResponse != null
                            && objUpdateFolderResponse.m_updateFolderResponse.Status != null)
                        {
                            srvReport.Code = objUpdateFolderResponse.m_updateFolderResponse.Status.code;
                            srvReport.Message = objUpdateFolderResponse.m_updateFolderResponse.Status.message;
                            srvReport.ErrorCode = objUpdateFolderResponse.m_updateFolderResponse.Status.m_errorId;
                            srvReport.SubCode = objUpdateFolderResponse.m_updateFolderResponse.Status.m_subcode;
                            srvReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode
                                (objUpdateFolderResponse.m_updateFolderResponse.Status.code,
                                 objUpdateFolderResponse.m_updateFolderResponse.Status.m_subcode,
                                 ErrorCodeDestination.Mobile);
                        }
                        else
                        {
                            // For a failure response the status fields are copied first and
                            // HandleARCError then processes the same response.
                            if (m_item1 != null && m_item1.failureResponse != null && m_item1.failureResponse.m_status != null)
                            {
                                srvReport.Code = m_item1.failureResponse.m_status.code;
                                srvReport.Message = m_item1.failureResponse.m_status.message;
                                srvReport.ErrorCode = m_item1.failureResponse.m_status.errorId;
                                srvReport.SubCode = m_item1.failureResponse.m_status.subcode;
                                srvReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode
                                    (m_item1.failureResponse.m_status.code,
                                     m_item1.failureResponse.m_status.subcode,
                                     ErrorCodeDestination.Mobile);
                                HandleARCError(m_item1);
                            }
                            else
                            {
                                // Neither a typed status nor a failure status: treated the same as
                                // no response at all.
                                serverNotResponding = true;
                            }
                        }
                    }
                    else
                    {
                        serverNotResponding = true;
                    }

                    if (serverNotResponding)
                    {
                        // Default values for a missing or empty response, with a fixed generic
                        // error code in the error, subcode and WSB fields.
                        srvReport.Code = "400";
                        srvReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        srvReport.ErrorCode = "IL_ARC_GEN_0000";
                        srvReport.SubCode = "IL_ARC_GEN_0000";
                        srvReport.ResponseString = "";
                        srvReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }

                    lstServerReport.Add(srvReport);
                }
                logInfo("Communication Update Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex)
            {
                // Application exceptions, including the session and communication errors rethrown
                // above, pass to the caller.
                throw ex;
            }
            catch (System.Threading.ThreadAbortException ex) { ILCException.HandleException(ex); }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                // Any other failure, such as a non-numeric status code, is logged and wrapped so
                // callers see a WSBCommunicationException.
                throw new WSBCommunicationException(ex.Message, ex);
            }
            // The list holds one entry per collected response: one per command in the per-folder
            // path, one per extracted response in the aggregator path.
            return lstServerReport;
        }

        /// <summary>
        /// Public entry point taking the caller's request properties along with the batch of
        /// commands.
        /// </summary>
        public List<ServerReport> updateFolder(List<SyncUpdateFolderCommand> syncFolderCmds
            , RequestProperty requestP, bool forceImmediateAlert)
        {
            // The caller's object replaces requestPro, so the per-folder builder reuses it instead
            // of creating a new one and writes WorkspaceId and Xml onto the caller's instance.
            this.requestPro = requestP;
            return updateFolder(syncFolderCmds, forceImmediateAlert);
        }
    }
}
