/*
 * Sends document updates from sync commands to the ARC server, turns the replies into ServerReport
 * entries, and reads document notes. updateDocument picks a path by the AGGREGATORENABLED setting.
 * With "T", commands that carry a file are uploaded one by one through createBatch and
 * createDocument, the rest go in one workspaceAggregator call, and the replies are merged back
 * into command order. Otherwise each command goes through the single-document updateDocument
 * overload. Both paths write status, progress and error details onto each command, then one loop
 * builds a report per collected reply and gathers successful documents for an optional alert.
 */
using ExcelHelper;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class implements all the functionalities required from PlatformArc to communicate with ARC Server.
    /// </summary> 
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region ICommunicator Members

        #region Update Document

        /// <summary>
        /// This method calls update document method of ARC API. This will be called from SyncManager.
        /// </summary>
        /// <param name="syncDocumentCmds">an object of type SyncUpdateDocumentCommand.</param>
        /// <returns>an object of type ServerReport.</returns>       
        public List<ServerReport> updateDocument(List<SyncUpdateDocumentCommand> syncDocumentCmds)
        {
            // The matching end entry at the bottom is logged only when no exception escapes the
            // try block.
            logInfo("Communication Update Document - Start - Time -> ");
            // Gets one ServerReport per reply collected below. If the outer handler catches a
            // ThreadAbortException, the list is still returned with whatever was added up to that
            // point.
            List<ServerReport> ret = new List<ServerReport>();
            try
            {
                //ValidateParameters
                CommonUtilities.ValidateParameter("Update Document Method", syncDocumentCmds);
                // Batch-wide settings are read from the first command only and apply to every
                // command in the list. With an empty list they keep these defaults and
                // arcWorkspace stays null.
                string aggWorkroomID = string.Empty;
                string aggWorkroomName = string.Empty;
                bool sendAlert = false;
                bool convertOfficeDocsToPdf = false;
                bool convertImagesToPdf = false;
                string aggWorkspaceID = string.Empty;
                Dictionary<string, IGroupPermission[]> docWsGroupPermissionDictionary = new Dictionary<string, IGroupPermission[]>();
                ArcWorkspace arcWorkspace = null;
                if (syncDocumentCmds.Count > 0)
                {
                    sendAlert = syncDocumentCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPdf = syncDocumentCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPdf = syncDocumentCmds[0].ConvertImagesToPDF;
                    // The permissioned workspace group is a key/value pair. The key becomes the
                    // group ID string and the value the group name, and both are later stamped on
                    // each document put into the alert list.
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        aggWorkroomID = syncDocumentCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }
                    if (syncDocumentCmds[0].PermissionedWorkspaceGroup.Value != null && aggWorkroomID != null)
                    {
                        aggWorkroomName = syncDocumentCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    // The cast expects the first document's workspace to be an ArcWorkspace. Any
                    // other type raises InvalidCastException, which the general catch at the
                    // bottom rethrows as WSBCommunicationException.
                    arcWorkspace = (ArcWorkspace)syncDocumentCmds[0].Document.Workspace;
                    aggWorkspaceID = arcWorkspace.getWorkSpaceID();

                }
                // Holds documents that succeeded and also appear in listOfPDFDocUpdOrCreated. It
                // is the document set handed to SendAlert.
                List<MnADocument> listOfDocuments = new List<MnADocument>();
                // Creates the class-level requestPro only if it does not exist yet, so an existing
                // instance is kept across calls.
                if (null == requestPro) { requestPro = new RequestProperty(); }
                UpdateDocumentResponse updateResponse = null;
                ARCResponse objResponse = null;
                List<ARCResponse> responseObjects = new List<ARCResponse>();
                // These result fields are declared once for all commands. Each result branch below
                // overwrites them before writing them onto a command.
                string code = String.Empty;
                string message = String.Empty;
                string errorId = string.Empty;
                string subCode = string.Empty;

                // The aggregator path is taken only when the configuration value is exactly "T".
                // Any other value, or no value, uses the per-command fallback in the else branch.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // UdocCmd holds commands whose document has a SysFilePath and are uploaded one
                    // at a time. UpdCmd holds the other commands, sent together to the aggregator.
                    // UnprocessedCmdLocations records each uploaded command's index in
                    // syncDocumentCmds, so its reply can be put back in place.
                    List<SyncCommand> UdocCmd = new List<SyncCommand>();
                    List<SyncCommand> UpdCmd = new List<SyncCommand>();
                    List<int> UnprocessedCmdLocations = new List<int>();
                    int k = 0;
                    if (syncDocumentCmds.Count > 0)
                    {
                        foreach (SyncUpdateDocumentCommand _sdc in syncDocumentCmds)
                        {
                            if (_sdc.Document.SysFilePath != null)
                            {
                                // Content-level group permissions are remembered by the document's
                                // CurrentID, and the first set seen for an ID is kept. The report
                                // loop looks them up by the ID the server returns.
                                IGroupPermission[] groupPermissions = _sdc.Document.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length > 0)
                                {
                                    if (!docWsGroupPermissionDictionary.ContainsKey(_sdc.Document.CurrentID))
                                        docWsGroupPermissionDictionary.Add(_sdc.Document.CurrentID, groupPermissions);
                                }
                                // The index k is recorded alongside the command, so UdocCmd[n] and
                                // UnprocessedCmdLocations[n] always refer to the same command.
                                UdocCmd.Add(_sdc);
                                UnprocessedCmdLocations.Add(k);
                            }
                            else
                            {
                                IGroupPermission[] groupPermissions = _sdc.Document.GetGroupPermissions();
                                if (groupPermissions != null && groupPermissions.Length > 0)
                                {
                                    if (!docWsGroupPermissionDictionary.ContainsKey(_sdc.Document.CurrentID))
                                        docWsGroupPermissionDictionary.Add(_sdc.Document.CurrentID, groupPermissions);
                                }
                                UpdCmd.Add(_sdc);
                            }
                            k++;
                        }
                    }
                    // The aggregator is called only when commands without a file exist, and its
                    // replies start responseObjects. Otherwise responseObjects starts empty and
                    // holds only the upload replies.
                    if (UpdCmd.Count != 0)
                    {
                        List<ServerReport> oResposeList = workspaceAggregator(UpdCmd);
                        // Only the first ServerReport's AggResponse is read, so all aggregator
                        // replies are expected in that one report, one per UpdCmd entry and in the
                        // same order.
                        responseObjects = ExtractResponse(oResposeList[0].AggResponse);
                        // Appends the PDF documents the aggregator request creator recorded as
                        // updated or created to this class's list.
                        ListOfPDFDocUpdOrCreated.AddRange(AggregatorReqestCreator.ListOfPDFDocUpdOrCreatedInAgg);
                    }
                    string batchId = string.Empty;
                    string sessionToken = "";
                    // The session refresh is started only when a current context with a user
                    // exists. The token it returns is what later allows StopRefreshSession to be
                    // called.
                    if (Context.currentContext != null && Context.currentContext.User != null)
                    {
                        sessionToken = Context.currentContext.User.StartRefreshSession();
                    }
                    // Each uploaded command is stamped with a start time and set to InProgress
                    // before its own batch and create call.
                    for (int count = 0; count <= UdocCmd.Count - 1; count++)
                    {
                        ((AbstractSyncCommand)UdocCmd[count]).StartDateTime = DateTime.Now;
                        ((AbstractBusinessObject)UdocCmd[count]).setStatus(SyncCommandStatus.InProgress);
                        // A batch is requested on each pass with the total upload count.
                        // Int32.Parse throws FormatException when aggWorkspaceID is empty or not
                        // numeric. If the reply has no batch XML, batchId keeps the previous
                        // pass's value, or stays empty on the first pass.
                        CreateBatchResponse tempResponse = createBatch(Int32.Parse(aggWorkspaceID), UdocCmd.Count) as Lanvivio.Platform.Arc.CommunicationManager.Response.CreateBatchResponse;

                        if (tempResponse != null && tempResponse.createBatchxmlResponse !=null)
                        {
                            batchId = tempResponse.createBatchxmlResponse.BatchID;
                        }
                        
                        // File-carrying commands are sent through createDocument with the batch ID
                        // and the batch-wide PDF conversion flags taken from the first command.
                        AbstractDocument document = (UdocCmd[count] as SyncUpdateDocumentCommand).Document;
                        objResponse = createDocument(document, ((AbstractSyncCommand)UdocCmd[count]).PermissionedWorkspaceGroup,
                                                                ((AbstractSyncCommand)UdocCmd[count]).Permissions, batchId, convertOfficeDocsToPdf, convertImagesToPdf);
                        // Inserting at the recorded index in ascending order rebuilds command
                        // order. Example: commands [A file, B no file, C file] give locations [0,
                        // 2] and aggregator replies [rB]. Inserting rA at 0 gives [rA, rB], and
                        // inserting rC at 2 gives [rA, rB, rC].
                        responseObjects.Insert(UnprocessedCmdLocations[count], objResponse);
                    }
                    // The refresh session is stopped only if one was started, that is, when a
                    // non-empty token was obtained.
                    if (!(string.IsNullOrEmpty(sessionToken)) && Context.currentContext != null && Context.currentContext.User != null)
                    {
                        Context.currentContext.User.StopRefreshSession(sessionToken);
                    }
                    // Walks responseObjects by index and writes each result onto syncDocumentCmds
                    // at the same index. The merged list must therefore match the command list in
                    // order, and it must not be longer, or the indexer throws
                    // ArgumentOutOfRangeException.
                    for (int count = 0; count <= responseObjects.Count - 1; count++)
                    {

                        objResponse = responseObjects[count];
                        updateResponse = responseObjects[count] as Response.UpdateDocumentResponse;
                        // A reply that is not an UpdateDocumentResponse, or has no update payload,
                        // is treated as a failure for the command at this index.
                        if (updateResponse == null || updateResponse.m_updateDocumentResponse == null)
                        {
                            if (objResponse != null && objResponse.failureResponse != null && objResponse.failureResponse.m_status != null)
                            {
                                message = objResponse.failureResponse.m_status.message;
                                code = objResponse.failureResponse.m_status.code;
                                subCode = objResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // The administrator-contact text is used only while message is
                                // still empty. Otherwise the existing message is kept.
                                if (message == string.Empty)
                                {
                                    message = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                // Without server failure details, the generic code 400 and subcode
                                // GEN_0000 feed the WorkSpaceBuilder error-code conversion.
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.Error);
                            ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).ErrorReason = message;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WorkSpaceBuilder);

                        }
                        else
                        {
                            // If the payload has no Status, the status and progress are left as
                            // they are. The message and codes written below are then whatever was
                            // last set.
                            if (updateResponse.m_updateDocumentResponse != null && updateResponse.m_updateDocumentResponse.Status != null)
                            {
                                // Both subCode and code take Status.code. That value is parsed as
                                // an integer, so a non-numeric code throws FormatException, which
                                // the general catch wraps.
                                subCode = updateResponse.m_updateDocumentResponse.Status.code;
                                code = updateResponse.m_updateDocumentResponse.Status.code;
                                message = updateResponse.m_updateDocumentResponse.Status.message;

                                // The numeric code is mapped through HttpStatusCodeParser. Only a
                                // result of 200 marks the command Complete, and any other result
                                // marks it Error. Progress is set to 100 either way.
                                if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == 200)
                                {
                                    ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.Complete);
                                    ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                                }
                                else
                                {
                                    ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.Error);
                                    ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                                }

                            }
                            ((AbstractSyncCommand)syncDocumentCmds[count]).ErrorReason = message;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WorkSpaceBuilder);
                            ((AbstractSyncCommand)syncDocumentCmds[count]).OldItemIndex = syncDocumentCmds[count].Document.Indexer.Index;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).OldItemName = syncDocumentCmds[count].Document.Name;
                        }

                        ((AbstractSyncCommand)syncDocumentCmds[count]).EndDateTime = DateTime.Now;

                    }
                }
                else // If the aggregator API is disabled in config file WCT, fall back to calling updateDocument ARC API
                {
                    // Loop though all commands one at a time, calling ARC API
                    foreach (SyncUpdateDocumentCommand syncDocumentCmd in syncDocumentCmds)
                    {
                        ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.InProgress);
                        // Per command: set InProgress, remember content permissions, call the
                        // single-document update, then record the outcome and keep the reply for
                        // the report loop.
                        AbstractDocument document = syncDocumentCmd.Document;
                        // Getq content level Permissions
                        IGroupPermission[] groupPermissions = document.GetGroupPermissions();
                        if (groupPermissions != null && groupPermissions.Length > 0)
                        {
                            if (!docWsGroupPermissionDictionary.ContainsKey(document.CurrentID))
                                docWsGroupPermissionDictionary.Add(document.CurrentID, groupPermissions);
                        }
                        logInfo("Update Document Start uploading");
                        // Call ARC API here 
                        try
                        {
                            // Clearing objResponse means a throwing call leaves it null, so the
                            // failure branch falls back to the exception message or the defaults
                            // instead of an earlier command's reply.
                            objResponse = null;
                            errorId = string.Empty;
                            objResponse = updateDocument(document, syncDocumentCmd.PermissionedWorkspaceGroup, syncDocumentCmd.Permissions);
                            updateResponse = objResponse as Response.UpdateDocumentResponse;
                        }
                        catch (ILCBaseApplicationException ilcException)
                        {
                            // Session expiry and web service communication failures abort the
                            // whole batch. They are rethrown and pass through the outer
                            // ILCBaseApplicationException handler. Other application errors fail
                            // only this command.
                            ILCException.HandleException(ilcException, LogMessageType.Error);
                            if (ilcException is SessionExpiredException || ilcException is WebServiceCommunicationException)
                                throw ilcException;
                            // errorId is reset for each command, so a later failure does not
                            // report this errorId.
                            errorId = ilcException.ErrorCode;
                            message = ilcException.Message;
                            updateResponse = null;
                        }
                        catch (ThreadAbortException e)
                        {
                            // A thread abort is only logged here. No error message or error ID is
                            // recorded for the command in this handler.
                            ILCException.HandleException(e);
                        }
                        catch (Exception generalException)
                        {
                            // Any other exception fails only this command, and its message becomes
                            // the command's error reason.
                            ILCException.HandleException(generalException, LogMessageType.Error);
                            message = generalException.Message;
                            updateResponse = null;
                        }
                        // A missing reply, or one without an update payload, marks this command as
                        // failed with Progress 100.
                        if (updateResponse == null || updateResponse.m_updateDocumentResponse == null)
                        {
                            // objResponse is null when the call throws. The failure details then
                            // come from the exception message or the defaults below.
                            if (objResponse != null && objResponse.failureResponse != null && objResponse.failureResponse.m_status != null)
                            {
                                message = objResponse.failureResponse.m_status.message;
                                code = objResponse.failureResponse.m_status.code;
                                subCode = objResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // A message captured from a caught exception is kept. The
                                // administrator-contact text fills in only when the message is
                                // still empty.
                                if (message == string.Empty)
                                {
                                    message = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                code = "400";
                                subCode = "GEN_0000";
                            }
                            ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.Error);
                            ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;
                            ((AbstractSyncCommand)syncDocumentCmd).ErrorReason = message;
                            // An error ID taken from a caught application exception wins over the
                            // code converted from code and subCode.
                            if (string.IsNullOrEmpty(errorId))
                            {
                                ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WorkSpaceBuilder);
                            }
                            else
                            {
                                ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = errorId;
                            }
                            // The reply is added even when null, so the report loop still builds a
                            // default error report for this command.
                            responseObjects.Add(objResponse);
                        }
                        else
                        {
                            // A payload without Status adds nothing to responseObjects and records
                            // no result, so this command gets no ServerReport.
                            if (updateResponse.m_updateDocumentResponse != null && updateResponse.m_updateDocumentResponse.Status != null)
                            {
                                subCode = updateResponse.m_updateDocumentResponse.Status.code;
                                code = updateResponse.m_updateDocumentResponse.Status.code;
                                message = updateResponse.m_updateDocumentResponse.Status.message;

                                // Success means the numeric Status.code maps to 200 through
                                // HttpStatusCodeParser. Any other result sets Error but still
                                // records the server's message and converted codes.
                                if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(subCode)) == 200)
                                {
                                    ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.Complete);
                                    ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;

                                    // The new index, name and order number come from the first
                                    // returned DocumentPartial and are written onto the command.
                                    if (updateResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                                    {
                                        ((AbstractSyncCommand)syncDocumentCmd).NewItemIndex = updateResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                                        ((AbstractSyncCommand)syncDocumentCmd).NewItemName = updateResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                                        ((AbstractSyncCommand)syncDocumentCmd).NewItemLocation = updateResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                                    }
                                }
                                else
                                {
                                    ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.Error);
                                    ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;

                                }

                                ((AbstractSyncCommand)syncDocumentCmd).ErrorReason = message;
                                ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WorkSpaceBuilder);
                                ((AbstractSyncCommand)syncDocumentCmd).OldItemIndex = syncDocumentCmd.Document.Indexer.Index;
                                ((AbstractSyncCommand)syncDocumentCmd).OldItemName = syncDocumentCmd.Document.Name;

                                // Only replies that carried a Status reach this point, so the
                                // report list holds one entry per such reply plus one per failed
                                // command.
                                responseObjects.Add(updateResponse);
                            }
                        }
                        ((AbstractSyncCommand)syncDocumentCmd).EndDateTime = DateTime.Now;


                    }
                }

                // Builds one ServerReport per collected reply, in list order. A null reply still
                // produces a report, filled with the generic error values.
                foreach (ARCResponse serverResponse in responseObjects)
                {
                    bool errorResponse = false;
                    ServerReport report = new ServerReport();
                    if (serverResponse != null)
                    {
                        UpdateDocumentResponse tempUpdateDocResponse = serverResponse as Response.UpdateDocumentResponse;
                        // A reply counts as a returned document only when it is an update reply
                        // whose DocumentPartial array has a non-null first entry. Status is then
                        // read without a null check.
                        if (tempUpdateDocResponse != null && tempUpdateDocResponse.m_updateDocumentResponse != null
                             && tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial != null
                             && tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial.Length > 0
                             && tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0] != null)
                        {


                            // The report's ID, index, name, order and version all come from the
                            // first DocumentPartial, and the raw response XML is kept as
                            // ResponseString.
                            report.Id = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                            report.IndexNumber = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].indexNumber;
                            report.Name = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].name;
                            report.OrderNumber = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].orderNumber.ToString();
                            report.Version = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].version;
                            report.ResponseString = tempUpdateDocResponse.ResponseXML;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(tempUpdateDocResponse.m_updateDocumentResponse.Status.code, tempUpdateDocResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.WorkSpaceBuilder);
                            // Only a code that maps to 200 makes the document a candidate for the
                            // alert. Its ID and name come from the server reply, not from the
                            // local command.
                            if ((int)HttpStatusCodeParser.ResponseStatus(int.Parse(tempUpdateDocResponse.m_updateDocumentResponse.Status.code)) == 200)
                            {
                                MnADocument mnaDocument = new MnADocument(arcWorkspace);
                                mnaDocument.CurrentID = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString();
                                mnaDocument.Name = tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].name.ToString();
                                if (sendAlert) { mnaDocument.Alert = true; }
                                // Every alert document gets the same group ID and name taken from
                                // the first command's permissioned workspace group.
                                mnaDocument.GroupId = aggWorkroomID;
                                mnaDocument.GroupName = aggWorkroomName;
                                // Content permissions are attached only if the ID the server
                                // returned matches a CurrentID recorded before the calls.
                                if (docWsGroupPermissionDictionary.ContainsKey(mnaDocument.CurrentID))
                                {
                                    mnaDocument.SetContentGroupPermissions(docWsGroupPermissionDictionary[mnaDocument.CurrentID]);
                                }
                                // Each entry in listOfPDFDocUpdOrCreated with the same name and ID
                                // adds mnaDocument once. Example: two matching entries add it
                                // twice, and none leave it out of the alert list.
                                if (listOfPDFDocUpdOrCreated != null && listOfPDFDocUpdOrCreated.Count > 0)
                                {
                                    foreach (MnADocument doc in listOfPDFDocUpdOrCreated)
                                    {
                                        if (doc.Name == tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].name && doc.CurrentID == tempUpdateDocResponse.m_updateDocumentResponse.DocumentPartial[0].id.ToString())
                                        {
                                            listOfDocuments.Add(mnaDocument);
                                        }
                                    }
                                }
                            }
                        }
                        else if (tempUpdateDocResponse != null && tempUpdateDocResponse.m_updateDocumentResponse != null
                                 && tempUpdateDocResponse.m_updateDocumentResponse.Status != null)
                        {
                            // An update reply with a Status but no usable DocumentPartial is
                            // reported with the server's code, message, error ID and subcode.
                            report.Code = tempUpdateDocResponse.m_updateDocumentResponse.Status.code;
                            report.Message = tempUpdateDocResponse.m_updateDocumentResponse.Status.message;
                            report.ErrorCode = tempUpdateDocResponse.m_updateDocumentResponse.Status.m_errorId;
                            report.SubCode = tempUpdateDocResponse.m_updateDocumentResponse.Status.m_subcode;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(tempUpdateDocResponse.m_updateDocumentResponse.Status.code, tempUpdateDocResponse.m_updateDocumentResponse.Status.m_subcode, ErrorCodeDestination.WorkSpaceBuilder);
                        }
                        else if (serverResponse != null && serverResponse.failureResponse != null && serverResponse.failureResponse.m_status != null)
                        {
                            // A reply carrying only failure details is reported from those
                            // details. It is then passed to HandleARCError.
                            report.Code = serverResponse.failureResponse.m_status.code;
                            report.Message = serverResponse.failureResponse.m_status.message;
                            report.ErrorCode = serverResponse.failureResponse.m_status.errorId;
                            report.SubCode = serverResponse.failureResponse.m_status.subcode;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverResponse.failureResponse.m_status.code, serverResponse.failureResponse.m_status.subcode, ErrorCodeDestination.WorkSpaceBuilder);
                            HandleARCError(serverResponse);
                        }
                        else
                        {
                            // Any other reply shape is reported with the generic error values
                            // below.
                            errorResponse = true;
                        }
                    }
                    else
                    {
                        errorResponse = true;
                    }
                    if (errorResponse)
                    {
                        // The generic error report uses code 400, the administrator-contact text
                        // and IL_ARC_GEN_0000 for every error field.
                        report.Code = "400";
                        report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        report.ErrorCode = "IL_ARC_GEN_0000";
                        report.SubCode = "IL_ARC_GEN_0000";
                        report.ResponseString = "";
                        report.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    ret.Add(report);
                }

                // The alert settings, like the other batch-wide values, come from the first
                // command. The alert is sent once for the whole batch with the update event type,
                // even when listOfDocuments is empty.
                if (sendAlert)
                {
                    IWorkspaceUserGroup[] groupsToSendAlert = null;
                    string customAlertSubject = string.Empty;
                    string customAlertNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceImmediateAlert = false;

                    if (syncDocumentCmds.Count > 0)
                    {
                        groupsToSendAlert = syncDocumentCmds[0].GroupsToSendAlert;
                        customAlertSubject = syncDocumentCmds[0].CustomAlertSubject;
                        customAlertNote = syncDocumentCmds[0].CustomAlertNote;
                        WSGroupAlerts = syncDocumentCmds[0].WSGroupAlerts;
                        forceImmediateAlert = syncDocumentCmds[0].ForceImmediateAlert;
                    }
                    SendAlert(listOfDocuments, groupsToSendAlert, UPDATE_ALERT_EVENT_TYPE, customAlertSubject, customAlertNote, WSGroupAlerts, forceImmediateAlert);
                }
                logInfo("Communication Update Document - End - Time -> ");
            }
            catch (ILCBaseApplicationException illEx)
            {
                // Application exceptions from either path are rethrown as they are, so callers see
                // the original exception type.
                throw illEx;
            }
            catch (ThreadAbortException e)
            {
                // A thread abort is logged, and the method falls through to return the reports
                // built so far.
                ILCException.HandleException(e);
            }
            catch (Exception gEx)
            {
                // Any other failure is logged and wrapped in WSBCommunicationException, keeping
                // the original as the inner exception.
                ILCException.HandleException(gEx, LogMessageType.Error);
                throw new WSBCommunicationException(gEx.Message, gEx);
            }
            return ret;
        }

        /// <summary>
        /// This method returns the note associated for a document.
        /// </summary>
        /// <param name="workspaceId">string type</param>
        /// <param name="documentId">string type</param>
        /// <returns>returns notes string for a document</returns>
        public string GetDocumentNote(string workspaceId, string documentId)
        {
            // Returns an empty string unless the reply has at least one content-notes entry whose
            // note list is non-empty.
            string note = string.Empty;
            List<string> documentids = new List<string>();
            documentids.Add(documentId);
            // Int64.Parse throws FormatException for a non-numeric workspaceId. That exception is
            // not caught here.
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetDocumentNotesResponse response = GetDocumentNotes(documentids, Int64.Parse(workspaceId)) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetDocumentNotesResponse;
            // Each link in the reply chain is checked for null or emptiness before
            // contentNotes[0].documentNote is read.
            if (response != null && response.m_getContentNotesResponse != null && response.m_getContentNotesResponse.m_status != null && response.m_getContentNotesResponse.contentNotes != null && response.m_getContentNotesResponse.contentNotes.Length != 0 && response.m_getContentNotesResponse.contentNotes[0].documentNote != null && response.m_getContentNotesResponse.contentNotes[0].documentNote.Length != 0)
            {
                // The loop exits after its first pass, so only documentNote[0].Note is returned.
                for (int j = 0; j <= response.m_getContentNotesResponse.contentNotes[0].documentNote.Length - 1; j++)
                {
                    note = response.m_getContentNotesResponse.contentNotes[0].documentNote[j].Note;
                    break;
                }
            }
            return note;
        }

        /// <summary>
        /// This method returns the Document Notes.
        /// </summary>
        /// <param name="documentNoteIds">This is of type List<string> type,here string is documentId</param>
        /// <param name="workspaceId">This is of type long type</param>
        /// <returns>returns the list of document note id and it's notes.</returns>
        private ARCResponse GetDocumentNotes(List<string> documentNoteIds, long workspaceId)
        {
            // Builds a fresh request property rather than reusing requestPro, marked Recoverable
            // and scoped to the given workspace.
            RequestProperty property = new RequestProperty();
            property.HttpStatus = HTTPSTATUS.Recoverable;
            property.WorkspaceId = workspaceId;
            GetDocumentNotesRequest requestContentNotes = new GetDocumentNotesRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentNotesRequest objGetContentNoteRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentNotesRequest();
            // One NoteEntityId is created per document ID, in list order, each typed as CONTENT.
            // An empty list yields an empty entityIds array.
            objGetContentNoteRequest.entityIds = new CommonSerializeClass.NoteEntityId[documentNoteIds.Count];
            for (int i = 0; i < documentNoteIds.Count; i++)
            {
                objGetContentNoteRequest.entityIds[i] = new CommonSerializeClass.NoteEntityId();
                objGetContentNoteRequest.entityIds[i].Id = documentNoteIds[i];
                objGetContentNoteRequest.entityIds[i].Type = EntityType.CONTENT;
            }
            // The request object is serialized to XML and put on property before the property is
            // handed to getDocumentNotesRequest.
            string XMLRequest = SerializeToXml(objGetContentNoteRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.ContentNotesRequest));
            property.Xml = XMLRequest;
            requestContentNotes.getDocumentNotesRequest(property);
            // Returns the communicator's reply as-is. GetDocumentNote casts it to
            // GetDocumentNotesResponse and treats any other type as no note.
            return m_communicator.Invoke(requestContentNotes);
        }

        #endregion Update Document

        #endregion ICommunicator Members
    }
}
