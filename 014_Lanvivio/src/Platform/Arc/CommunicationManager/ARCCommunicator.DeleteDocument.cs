/*
 * Sends ARC server requests for documents and processes the results. It builds and sends a
 * single-document update request, runs a batch of delete sync commands with retries, and runs
 * workspace folder and document downloads inside a bound session context. In the delete path,
 * deleteDocumentCall drives each attempt: workspaceAggregator sends one aggregated request,
 * ExtractResponse turns the raw XML replies into typed responses, and processResponse matches each
 * one to its command by index. processDelete records each outcome in the static ResponseError
 * fields, which every caller shares. Only folder deletes that failed with one specific error code
 * are retried, after a 10-second pause.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq;
using System.Text;
using System.Xml;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.Common.Communication;
using Lanvivio.ILCache.BusinessLogic;
using Lanvivio.Platform.Common;
using System.Xml.Serialization;
using System.IO;
using Lanvivio.Platform.InternalPostProcessing.ExternalCommunication;
using Lanvivio.Platform.InternalPostProcessing;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.ILCache.BusinessLogic.Model;
using Lanvivio.Common.ILResources;

#region "ACR"

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	using Lanvivio.ILCache.BusinessLogic;
	using Lanvivio.Platform.Common.Communication;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {


        private partial class CreateDocument
        {            
            /// <summary>
            /// Builds an update request for one document, serializes it to XML, sends it through
            /// m_communicator and returns the server's response unchanged. If the permissioned
            /// workspace group's Value is non-blank, the request carries a workspace-group
            /// permission in place of the document's own permission, and the document is queued in
            /// ListOfPDFDocUpdOrCreated.
            /// </summary>
            public static ARCResponse UpdateDocumentAfterChunking(AbstractDocument absdocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions)
            {
                // p_groupId, drm and isPwsEnablePDF keep these defaults unless the
                // permissioned-group check inside the loop succeeds.
                string p_groupId = string.Empty;
                string drm = string.Empty;
                bool isPwsEnablePDF = false;
                CommonSerializeClass.permission documentPermission = new CommonSerializeClass.permission();
                CommonSerializeClass.GranteeInfo granteeInfo = new CommonSerializeClass.GranteeInfo();
                CommonSerializeClass.permissionInfo permissionInfo = new CommonSerializeClass.permissionInfo();
                // Runs before anything reads absdocument, so a rejected document stops here and no
                // request is sent.
                CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);
                
                RequestProperty requestProperty = new RequestProperty();
                UpdateDocumentRequest requestObj = new UpdateDocumentRequest();
                Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest documentUpdateRequest = new Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest();
                // The request always carries exactly one document, so the array and the loop are
                // both sized 1 and documentCount only ever indexes slot 0.
                Communicator.ARC.SerializedClass.CommonSerializeClass.document[] documentArray = new Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];
                for (int documentCount = 0; documentCount < 1; documentCount++)
                {
                    // The direct cast throws InvalidCastException when absdocument is not an
                    // MnADocument; the trailing "as" does not soften that.
                    MnADocument document = (MnADocument)absdocument as MnADocument;
                    Communicator.ARC.SerializedClass.CommonSerializeClass.document arcDocument = new Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                    arcDocument.m_id = document.CurrentID;

                    // Placeholders keep their full name; other documents lose the extension, e.g.
                    // "Report.pdf" is sent as "Report".
                    if (((AbstractContent)document).DisplayType.Trim() == Lanvivio.Common.TypeCollection.PLACEHOLDER_TYPE)
                    {
                        arcDocument.m_name = document.Name;
                    }
                    else
                    {
                        arcDocument.m_name = LongPaths.Path.GetFileNameWithoutExtension(document.Name);                        
                    }


                    arcDocument.m_mimeType = document.MimeType;
                    
                    arcDocument.m_orderNumber = document.ILorderNumber;                    
                    arcDocument.m_parentId = document.ParentID;
                    arcDocument.m_version = document.Version;    
                    arcDocument.m_indexNumber = document.Indexer.Index;
                    arcDocument.m_fileSize = document.Size.ToString();
                    requestProperty.FilePath = document.SysFilePath;
                    // CurrentID must be numeric, because long.Parse throws FormatException
                    // otherwise, before any request is built or sent.
                    requestProperty.DocumentId = long.Parse(document.CurrentID);

                    #region Effective date
                    // The effective date is only sent when the workspace enables it and the date
                    // has changed. With a value, it is converted to Java-style milliseconds. With
                    // no value, an effectiveDate object with no Milliseconds is attached instead.
                    // If the date is unchanged, m_effectiveDate stays unset.
                    CommonSerializeClass.effectiveDate effectivedate = null;
                    if (((ArcWorkspace)document.Workspace).EffectiveDateEnabled)
                    {
                        if (document.EffectiveDate.HasValue && document.EffectiveDateHasChanged)
                        {
                            effectivedate = new CommonSerializeClass.effectiveDate();                            
                            effectivedate.Milliseconds = Convert.ToString(effectivedate.ConvertDateTimeToJavaMiliSecond(document.EffectiveDate.Value));
                            arcDocument.m_effectiveDate = effectivedate;
                        }
                    }
                    if (((ArcWorkspace)document.Workspace).EffectiveDateEnabled)
                    {
                        if (!document.EffectiveDate.HasValue && document.EffectiveDateHasChanged)
                        {
                            effectivedate = new CommonSerializeClass.effectiveDate();
                            arcDocument.m_effectiveDate = effectivedate;
                        }
                    }
                    #endregion
                    
                    #region content level note

                    // The note and its required flag are sent only when the note changed, with the
                    // flag as "T" or "F". The private flag is sent on every update.
                    if (document.NoteHasChanged)
                    {
                        arcDocument.m_note = document.Note;
                        arcDocument.m_noteRequired = document.NoteRequired ? "T" : "F";
                    }
                    arcDocument.m_isPrivate = document.IsPrivate ? "T" : "F";

                    #endregion

                    #region CustomField
                    // Bug ID 45708 - Istanbul : Custom Fields added in BO was not getting reflected in 
                    // Workspace properties pg
                    Dictionary<string, string> customFieldValues = document.getUpdatedCustomFields();
                    // Only custom field that has value needs to be added
                    if (customFieldValues != null && customFieldValues.Count > 0)
                    {
                        // The array is sized to the dictionary's count and filled in enumeration
                        // order, with fieldCount as the next free slot. A null or empty dictionary
                        // leaves CustomFields unset.
                        arcDocument.CustomFields = new SerializedResponseObject.CustomFields();
                        arcDocument.CustomFields.fields = new SerializedResponseObject.Field[customFieldValues.Count];
                        int fieldCount = 0;
                        foreach (KeyValuePair<string, string> keyPairs in customFieldValues)
                        {
                            arcDocument.CustomFields.fields[fieldCount] = new SerializedResponseObject.Field();
                            arcDocument.CustomFields.fields[fieldCount].Id = keyPairs.Key;
                            arcDocument.CustomFields.fields[fieldCount].FieldValue = keyPairs.Value;
                            fieldCount++;

                        }
                    }
                    #endregion

                    #region Document (Owner, Group, User) Ownership
                    // Ownership is sent only when the workspace enables it, the type is not NONE
                    // and at least one owner is set. The type ends as "GROUP" for a group only,
                    // "USER" for a user only and "GROUPUSER" for both, because the user branch
                    // runs second and overwrites what the group branch wrote.
                    if (document.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && document.OwnershipType != DocumentOwnershipType.NONE)
                    {
                        if (document.OwningGroup != null || document.OwningUser != null)
                        {
                            arcDocument.Ownership = new SerializedResponseObject.Ownership();
                            if (document.OwningGroup != null)
                            {
                                arcDocument.Ownership.OwnershipType = "GROUP";
                                arcDocument.Ownership.OwnershipGroup = new SerializedResponseObject.OwnershipGroup();
                                arcDocument.Ownership.OwnershipGroup.GroupId = document.OwningGroup.CurrentID;                                
                                arcDocument.Ownership.OwnershipGroup.GroupName = document.OwningGroup.GroupDetails.GroupName; ;
                                arcDocument.Ownership.OwnershipGroup.GroupType = document.OwningGroup.GroupDetails.GroupType.ToString();                                
                            }
                            if (document.OwningUser != null)
                            {
                                arcDocument.Ownership.OwnershipType = "USER";
                                if (document.OwningGroup != null)
                                {
                                    arcDocument.Ownership.OwnershipType = "GROUPUSER";
                                }
                                arcDocument.Ownership.OwnershipUser = new SerializedResponseObject.OwnershipUser();
                                arcDocument.Ownership.OwnershipUser.Id = document.OwningUser.CurrentId;
                                arcDocument.Ownership.OwnershipUser.EmailId = document.OwningUser.UserDetails.EmailId;
                                arcDocument.Ownership.OwnershipUser.FirstName = document.OwningUser.UserDetails.FirstName;
                                arcDocument.Ownership.OwnershipUser.LastName = document.OwningUser.UserDetails.LastName;
                                arcDocument.Ownership.OwnershipUser.Organization = document.OwningUser.UserDetails.Organization;
                                (document.OwningUser as AbstractWorkspaceUser).getUserId();
                                // UserID is read right after getUserId() is called on the same
                                // object.
                                arcDocument.Ownership.OwnershipUser.UserId = (document.OwningUser as AbstractWorkspaceUser).UserID;
                            }
                            
                        }
                    }
                    #endregion

                    // Bug id - 43893 - Istanbul - The property sync have to update the pdf with the latest permission
                    documentUpdateRequest.Permission = CommunicatorUtility.CreateDocumentPermission(document);

                    // The workspace-group path is enabled only by a non-null, non-whitespace
                    // Value, and the pair's Key becomes the grantee id. A blank Value leaves
                    // isPwsEnablePDF false, and the request keeps the permission from
                    // CreateDocumentPermission.
                    if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                    {
                        p_groupId = permissionedWorkspaceGroup.Key;
                        isPwsEnablePDF = true;
                    }
                    if (isPwsEnablePDF)
                    {

                        // drm comes from GetPermission when the list is non-empty, DRM is enabled
                        // and the MIME type passes IsValidProtectionDocument. It is DRM_NONE when
                        // DRM is enabled but any other check fails, and it stays empty when DRM is
                        // disabled.
                        if (permissions != null && permissions.Count > 0 && (document as AbstractDocument).Workspace.IsDRMEnabled  && CommonUtilities.IsValidProtectionDocument(document.MimeType, document.Workspace.IsIRMEnabled))
                        {
                            drm = ARCCommunicator.GetPermission(permissions);
                        }
                        else if ((document as AbstractDocument).Workspace.IsDRMEnabled)
                        {
                            drm = DRM_NONE;
                        }
                        // The group Key must be numeric, because Convert.ToInt64 throws
                        // FormatException otherwise. The result is one permissionInfo that grants
                        // PERMISSION to the workspace grantee, with the chosen drm attached.
                        granteeInfo.GranteeId = Convert.ToInt64(p_groupId);
                        granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                        permissionInfo.GranteeInfo = granteeInfo;
                        permissionInfo.Permission = PERMISSION;

                        documentPermission.PermissionInfo = new CommonSerializeClass.permissionInfo[1];
                        documentPermission.PermissionInfo[0] = permissionInfo;
                        documentPermission.PermissionInfo[0].Drm = drm;
                        ARCCommunicator.ListOfPDFDocUpdOrCreated.Add(document);
                    }
                    else if (documentPermission != null && documentPermission.PermissionInfo != null && documentPermission.PermissionInfo.Length != 0)
                    {
                        ARCCommunicator.ListOfPDFDocUpdOrCreated.Add(document);
                    }

                    documentArray[documentCount] = arcDocument;
                                        
                    // The workspace id is parsed with long.Parse, so it has the same numeric
                    // requirement as the document id.
                    requestProperty.WorkspaceId = long.Parse(document.Workspace.getWorkSpaceID());
                }
                // When a workspace-group permission was built, it replaces the permission assigned
                // inside the loop.
                if (isPwsEnablePDF || documentPermission.PermissionInfo != null)
                {
                    documentUpdateRequest.Permission = documentPermission;
                }
                documentUpdateRequest.documents = documentArray;
                // The same XML is logged and then sent; m_communicator.Invoke performs the call
                // and its response is returned as is.
                string requestXML = SerializeToXml(documentUpdateRequest, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentUpdateRequest));
                requestProperty.Xml = requestXML;
                logInfo("Communication - Update Document Request XML-> " + requestXML);                
                requestObj.updateDocumentRequest(requestProperty);
                return m_communicator.Invoke(requestObj);

            }

        }

        /// <summary>
        /// Runs a batch of delete sync commands under a Context supplied by the caller. WorkspaceID
        /// and MaximumNumberOfRollbackRetry must be set before deleteDocumentCall runs. The outcome
        /// is reported through the commands' statuses, UnhandledException and Context.Evt.
        /// </summary>
        private class DeleteDocument
        {
            #region private member variables
            private Context context;
            /// <summary>
            /// Holds the exception that ended a run; it stays null when the run finishes without an
            /// unhandled error.
            /// </summary>
            private ILCBaseApplicationException unhandledException;
            /// <summary>
            /// Set to whichever thread executes deleteDocumentCall and exposed through
            /// DeleteDocumentThread.
            /// </summary>
            private System.Threading.Thread deleteDocumentThread;
            #endregion

            #region Public method
            public ILCBaseApplicationException UnhandledException
            {
                get { return unhandledException; }
                set { unhandledException = value; }
            }

            public Context Context
            {
                get { return context; }
            }

            public DeleteDocument(Context ctx)
            {
                context = ctx;
            }
            #endregion
            #region Public method
            public Thread DeleteDocumentThread
            {
                get { return deleteDocumentThread; }
            }

            /// <summary>
            /// objt must be a List&lt;SyncCommand&gt;. Each attempt sends every pending command in
            /// one aggregated request, updates the statuses from the replies and keeps only the
            /// retryable folder-delete failures for the next attempt. This method never throws:
            /// errors are stored in UnhandledException, and Evt is set on every exit path.
            /// </summary>
            public void deleteDocumentCall(Object objt)
            {
                deleteDocumentThread = System.Threading.Thread.CurrentThread;
                try
                {
                    // The context is bound before any server call; the finally block unbinds it
                    // and signals Evt, whether the run succeeds or fails.
                    context.bind();
                    try
                    {
                        // Any other argument type gives null here, which then reaches
                        // workspaceAggregator's parameter check.
                        List<SyncCommand> syncCmds = objt as List<SyncCommand>;

                        List<ARCResponse> response = new List<ARCResponse>();
                        // For example, with MaximumNumberOfRollbackRetry = 3 the server is called
                        // at most three times. The property defaults to 0, in which case no
                        // request is sent at all.
                        for (int iRetry = 0; iRetry < MaximumNumberOfRollbackRetry; iRetry++)
                        {
                            List<ServerReport> serverReports = workspaceAggregator(syncCmds);
                            // A report without AggResponse is the failure report. Every command in
                            // the batch is marked FAILURE at 100% with the server's message, and
                            // the list is replaced by an empty one so nothing is retried. If the
                            // list is empty instead, serverReports[0] below throws
                            // ArgumentOutOfRangeException, and the outer catch wraps it as
                            // WSBCommunicationException.
                            if (serverReports.Count > 0 && serverReports[0].AggResponse == null)
                            {
                                foreach (SyncCommand command in syncCmds)
                                {
                                    command.setStatus(SyncCommandStatus.FAILURE);
                                    command.Progress = 100;
                                    command.ErrorReason = serverReports[0].ErrorMessage;
                                    command.EndDateTime = DateTime.Now;
                                }
                                syncCmds = new List<SyncCommand>();
                                break;
                            }
                            // The parsed responses are matched to syncCmds by position in
                            // processResponse, so their order must follow the order of the
                            // commands.
                            response = ExtractResponse(serverReports[0].AggResponse);
                            processResponse(response, syncCmds);
                            //process the delete results - get those ones which failed during the folder delete
                            syncCmds = GetErroredSyncCommandsDuringFolderDelete(syncCmds);
                            // Only folder-delete commands that failed with the one error code are
                            // carried into the next attempt. Every other command keeps the status
                            // that processResponse gave it.
                            if (syncCmds != null && syncCmds.Count > 0)
                            {
                                // On every attempt except the last, FAILURE is removed from the
                                // commands about to be resent. On the last attempt it stays as
                                // their final status. With 3 attempts, attempts 0 and 1 clear it
                                // and attempt 2 keeps it.
                                if (iRetry < MaximumNumberOfRollbackRetry - 1)
                                {
                                    foreach (Lanvivio.Platform.SyncManager.SyncCommand command in syncCmds)
                                    {
                                        //iteration before the last one, clear the failure
                                        command.removeStatus(SyncCommandStatus.FAILURE);
                                    }
                                }
                                // Waits 10 seconds before the next attempt. The wait also happens
                                // after the last attempt when failures remain, just before the
                                // loop ends.
                                System.Threading.Thread.Sleep(10000);

                            }
                            else
                            {
                                break;
                            }

                        }

                        // If the loop body ran at least once, syncCmds now refers to a list
                        // created inside the loop, so the caller's list is untouched. With zero
                        // attempts it is still the caller's list, and this empties it.
                        syncCmds.Clear();

                    }
                    catch (ILCBaseApplicationException ilce)
                    {
                        // Bug# 19451 - Nauru > CP2 > FR_11.2_FT> FT.11.2.3.P 3  > After disconnecting from the network, when 
                        // clicked on Desktop Network Settings button, a wrong error was seen 
                        // So we are now checking for the Workspace Support and throw the error up only 
                        // if we have communication issues
                        ILCException.HandleException(ilce, LogMessageType.DEBUG);
                        // Only session expiry and web-service communication errors are rethrown,
                        // and the outer catch records them in UnhandledException. Other
                        // application exceptions are logged at DEBUG level and swallowed, so the
                        // run ends with no UnhandledException.
                        if (ilce is SessionExpiredException || ilce is WebServiceCommunicationException)
                        {
                            throw ilce;
                        }
                    }
			        catch (ThreadAbortException unwindException)
                    {
                        // The runtime re-raises ThreadAbortException at the end of this catch
                        // block, so the outer handlers and the finally block still run.
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(unwindException);
                    }

                    return;
                }
                catch (ILCBaseApplicationException ilcException)
                {
                    ILCException.HandleException(ilcException);
                    // The exception is recorded rather than rethrown; the caller reads it through
                    // UnhandledException once Evt is set.
                    UnhandledException = ilcException;
                    return;
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    // Any exception that is not an application exception ends up here, such as
                    // XmlException from LoadXml or FormatException from int.Parse in
                    // processDelete. It is wrapped so UnhandledException always holds an
                    // ILCBaseApplicationException.
                    WSBCommunicationException wsbCommunicationException = new WSBCommunicationException("Unexpected error occured.", ex);
                    UnhandledException = wsbCommunicationException;
                    return;
                }
                finally
                {
                    context.unbind();
                    // Evt is signalled only after unbind, so a waiting caller resumes with the
                    // context already released.
                    context.Evt.Set();
                }
            }
            #endregion
            #region private method
            /// <summary>
            /// Parses each raw XML reply and picks the matching ARCResponse subclass from the name
            /// of its root element. A root name not listed adds nothing, so the result can be
            /// shorter than the input. Malformed XML makes LoadXml throw XmlException, which ends
            /// the run through deleteDocumentCall's outer catch.
            /// </summary>
            private List<ARCResponse> ExtractResponse(string[] responses)
            {
                List<ARCResponse> aRCResponses = new List<ARCResponse>();

                foreach (string respone in responses)
                {
                    XmlDocument wsbResponseDoc = new XmlDocument();

                    wsbResponseDoc.LoadXml(respone);
                    string rootNodeName = wsbResponseDoc.DocumentElement.Name;
                    switch (rootNodeName)
                    {
                        case "folderUpdateResponse":
                            {
                                UpdateFolderResponse updateFolderResponse = new UpdateFolderResponse();
                                updateFolderResponse.processResponseXML(respone);
                                aRCResponses.Add(updateFolderResponse);
                                break;
                            }
                        case "folderCreateResponse":
                            {
                                CreateFolderResponse createFolderResponse = new CreateFolderResponse();
                                createFolderResponse.processResponseXML(respone);
                                aRCResponses.Add(createFolderResponse);
                                break;
                            }
                        case "xmlWorkspaceContainedResponse":
                            {
                                ContentDeleteResponse contentDeleteResponse = new ContentDeleteResponse();
                                contentDeleteResponse.processResponseXML(respone);
                                aRCResponses.Add(contentDeleteResponse);
                                break;
                            }
                        case "documentCreateResponse":
                            {
                                CreateDocumentResponse createDocumentResponse = new CreateDocumentResponse();
                                createDocumentResponse.processResponseXML(respone);
                                aRCResponses.Add(createDocumentResponse);
                                break;
                            }
                        case "documentUpdateResponse":
                            {
                                UpdateDocumentResponse updateDocumentResponse = new UpdateDocumentResponse();
                                updateDocumentResponse.processResponseXML(respone);
                                aRCResponses.Add(updateDocumentResponse);
                                break;
                            }
                        case "movedContentResponse":
                            {
                                MoveContentResponse moveContentResponse = new MoveContentResponse();
                                moveContentResponse.processResponseXML(respone);
                                aRCResponses.Add(moveContentResponse);
                                break;
                            }
                        // A generic "xmlResponse" root becomes an ErrorResponse, which also keeps
                        // the raw XML in ResponseXML.
                        case "xmlResponse":
                            {
                                ErrorResponse xmlResponse = new ErrorResponse();
                                xmlResponse.processResponseXML(respone);
                                xmlResponse.ResponseXML = respone;
                                aRCResponses.Add(xmlResponse);
                                break;
                            }
                    }
                }
                return aRCResponses;
            }

            /// <summary>
            /// In case of deleteFolder, returns the commands that failed because the folder was already deleted,
            /// so that they can be retried.
            /// </summary>
            /// <param name="syncCmds"></param>
            /// <returns></returns>
            private List<SyncCommand> GetErroredSyncCommandsDuringFolderDelete(List<SyncCommand> syncCmds)
            {
                List<SyncCommand> missingSyncCommands = new List<SyncCommand>();
                foreach (SyncCommand syncCommand in syncCmds)
                {
                    // Only SyncDeleteFolderCommand instances whose WSBErrorCode equals this exact
                    // string are collected. The input list is not modified.
                    if (syncCommand is SyncDeleteFolderCommand)
                        if (syncCommand.WSBErrorCode == "IL_ARC_401_1_1_3")
                     {
                        missingSyncCommands.Add(syncCommand);
                    }
                }

                return missingSyncCommands;
            }



            /// <summary>
            /// Processes  the delete response return which from rails call and updates the syncCommand status.
            /// </summary>
            /// <param name="p_response">ILWSResponse Data Type</param>
            /// <param name="p_command">syncCommand which has to updated</param>
            private void processDelete(ARCResponse p_response, SyncCommand p_command)
            {
                // Records one delete outcome on the command. Status, message and code pass through
                // the static ResponseError fields, so values written by an earlier call stay until
                // this call overwrites them.
                ARCResponse deleteResponse = p_response as ARCResponse;
                ContentDeleteResponse contentDelResponse = p_response as ContentDeleteResponse;
                // This is the failure path, taken when the response is not a ContentDeleteResponse
                // with a body. The server's failure status is used when present. Otherwise an
                // earlier non-empty Message is kept, an empty one falls back to the resource text,
                // and Code and SubCode become "400" and "GEN_0000".
                if (contentDelResponse == null || contentDelResponse.m_deleteResponse == null)
                {
                    if (deleteResponse != null && deleteResponse.failureResponse != null && deleteResponse.failureResponse.m_status != null)
                    {
                        ResponseError.Message = deleteResponse.failureResponse.m_status.message;
                        ResponseError.Code = deleteResponse.failureResponse.m_status.code;
                        ResponseError.SubCode = deleteResponse.failureResponse.m_status.subcode;
                    }
                    else
                    {
                        if (ResponseError.Message == String.Empty)
                        {
                            ResponseError.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        }
                        ResponseError.Code = "400";
                        ResponseError.SubCode = "GEN_0000";
                    }
                    p_command.setStatus(SyncCommandStatus.FAILURE);
                    p_command.Progress = 100;
                    p_command.ErrorReason = ResponseError.Message;
                    
                    #region fixing: Bug#46774 - Istanbul : Showing "Convert the document to your desired" instead error message
                    // A non-empty ResponseError.ErrorCode is used as is. Otherwise the code is
                    // derived from Code and SubCode through ConvertWSBErrorCode for HUMANACTION.
                    if (string.IsNullOrEmpty(ResponseError.ErrorCode))
                    {
                        p_command.WSBErrorCode = ResponseError.Code.ConvertWSBErrorCode(ResponseError.SubCode, ErrorCodeDestination.HUMANACTION);
                    }
                    else
                    {
                        p_command.WSBErrorCode = ResponseError.ErrorCode;
                    }
                    #endregion fixing: Bug#46774 - Istanbul : Showing "Convert the document to your desired" instead error message
                }
                else
                {
                    //process the ContentDelete response and update the syncCommand
                    if (contentDelResponse.m_deleteResponse != null && contentDelResponse.m_deleteResponse.Status != null)
                    {
                        // Code and SubCode both take the same status code. If Status is null, both
                        // keep the values from an earlier call.
                        ResponseError.SubCode = contentDelResponse.m_deleteResponse.Status.code;
                        ResponseError.Code = contentDelResponse.m_deleteResponse.Status.code;
                        ResponseError.Message = contentDelResponse.m_deleteResponse.Status.message;
                    }

                    // SubCode must parse as an integer, or int.Parse throws FormatException. The
                    // command succeeds only when ResponseStatus maps it to 200. On both outcomes
                    // Progress reaches 100 and the message and code are stored, so a successful
                    // command also carries the server's message.
                    if (((int)HttpStatusCodeParser.ResponseStatus(int.Parse(ResponseError.SubCode))) == 200)
                    {
                        p_command.setStatus(SyncCommandStatus.SUCCESS);
                        p_command.Progress = 100;
                    }
                    else
                    {
                        p_command.setStatus(SyncCommandStatus.FAILURE);
                        p_command.Progress = 100;
                    }
                    p_command.ErrorReason = ResponseError.Message;
                    p_command.WSBErrorCode = ResponseError.Code.ConvertWSBErrorCode(ResponseError.SubCode, ErrorCodeDestination.HUMANACTION);
                }
                // The end time is stamped on both the failure and the content-delete paths.
                p_command.EndDateTime = DateTime.Now;
            }

            /// <summary>
            /// Processes  the  the error response return which from rails call and updates the syncCommand status.
            /// </summary>
            /// <param name="p_response">ILWSResponse Data Type</param>
            /// <param name="p_command">syncCommand which has to updated</param>
            private void processErrorResponse(ARCResponse p_response, SyncCommand p_command)
            {
                // Dispatches on the simple name of the command's runtime type. Only
                // SyncDeleteDocumentCommand is handled; for any other command the error response
                // is ignored, and it keeps the PROGRESS status set by ChangeTaskToProgress.
                string commandType = p_command.GetType().Name.ToString();

                switch (commandType)
                {
                    case "SyncDeleteDocumentCommand":
                        processDelete(p_response, p_command);
                        break;

                    default:
                        break;
                }
            }

            /// <summary>
            /// Processes the response by checking the response type.
            /// </summary>
            /// <param name="p_response">ILWSResponse Datatype</param>
            /// <param name="p_syncCommand">syncCommand which has to updated</param>
            private void processResponse(List<ARCResponse> p_response, List<SyncCommand> p_syncCommand)
            {
                // Pairs p_response[i] with p_syncCommand[i], so responses must arrive in command
                // order. More responses than commands throws ArgumentOutOfRangeException. A null
                // entry, or a create, update or move response, is skipped and leaves its paired
                // command unchanged.
                int count = 0;
                for (count = 0; count <= p_response.Count - 1; count++)
                {
                    //check the response type - only delete process in this method
                    //for it is sync command
                    if ((p_response[count] != null))
                    {
                        ARCResponse aRCResponse = p_response[count];
                        switch (p_response[count].GetType().Name.ToString())
                        {

                            case "ContentDeleteResponse":
                                processDelete(aRCResponse, p_syncCommand[count]);
                                break;

                            case "ErrorResponse":
                                processErrorResponse(aRCResponse, p_syncCommand[count]);
                                break;
                        }

                    }
                }
            }

           
            #endregion

            /// <summary>
            /// Set the IL-Client Task status as 1 (Progress)
            /// </summary>
            /// <param name="SyncCommands">List of Task to change the status</param>
            private void ChangeTaskToProgress(List<SyncCommand> SyncCommands)
            {

                // Runs before every aggregated request, so on a retry StartDateTime is reset and
                // each resent command is marked PROGRESS again.
                foreach (SyncCommand task in SyncCommands)
                {
                    task.StartDateTime = DateTime.Now;
                    task.setStatus(SyncCommandStatus.PROGRESS);
                }
            }


            #region Members
            /// <summary>
            /// Defaults to 0; deleteDocumentCall makes no server call until a positive value is
            /// set.
            /// </summary>
            public int MaximumNumberOfRollbackRetry { get; set; }
            /// <summary>
            /// Builds one aggregated request that covers every command and sends it. It returns at
            /// most one report: with AggResponse on success, or with Code and ErrorMessage when a
            /// failure status is present. The list is empty when the reply is null, is not an
            /// AggregatorResponse, or has a failure without a status.
            /// </summary>
            private List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands)
            {

                List<ServerReport> serverReports = new List<ServerReport>();

                AggregatorRequest requestObj = new AggregatorRequest();

                CommonUtilities.ValidateParameter("aggregator Method", SyncCommands);

                RequestProperty p_requestProperty = new RequestProperty();

                #region database AbstractSyncCommand
                AggregatorReqestCreator agg = new AggregatorReqestCreator();
                ChangeTaskToProgress(SyncCommands);

                
                p_requestProperty = agg.aggRequest(SyncCommands);

                // WorkspaceID is not set in this class, so it must be assigned before
                // deleteDocumentCall runs.
                requestObj.WorkSpaceId = WorkspaceID;
                requestObj.aggregatorRequest(p_requestProperty);

                // Remove the Request XML Doc from memory
                p_requestProperty = null;

                AggregatorResponse aggregatorResponse = null;
                // "as" yields null when Invoke returns another response type, which leads to the
                // empty-list result.
                aggregatorResponse = m_communicator.Invoke(requestObj) as AggregatorResponse;

                ServerReport srvReport = new ServerReport();
                if ((aggregatorResponse != null) && (aggregatorResponse.m_aggregatorResponse != null))
                {
                    srvReport.AggResponse = aggregatorResponse.m_aggregatorResponse.Responses;

                    serverReports.Add(srvReport);
                    
                }
                else if ((aggregatorResponse != null) && aggregatorResponse.failureResponse != null && aggregatorResponse.failureResponse.m_status != null)
                {
                    srvReport.Code = aggregatorResponse.failureResponse.m_status.code;
                    srvReport.ErrorMessage = aggregatorResponse.failureResponse.m_status.message;
                    serverReports.Add(srvReport);
                    

                }

                return serverReports;
                #endregion
            }
            #endregion
            public  String WorkspaceID { get; set; }
        }

        /// <summary>
        /// The static fields hold one set of values shared by all callers and threads in the
        /// process. processDelete writes them and reads them back, so a value from a previous
        /// command remains until it is overwritten.
        /// </summary>
        private struct ResponseError
        {
            public static string Message = string.Empty;
            public static string Code = string.Empty;
            public static string SubCode = string.Empty;
            public static string ErrorCode = string.Empty;
        }

        /// <summary>
        /// Keeps the user, session and proxy so each download method can build its own Context and
        /// bind it on the calling thread. Download errors are returned through an out parameter
        /// instead of being thrown.
        /// </summary>
        public class DownloadWorkspace
        {
            private Lanvivio.Platform.ObjectImpl.User m_user;
            private ISession m_clientSession;
            private WProxy m_proxy;
            public bool stopRefresh = false;
            ARCCommunicator m_arcCommunicator;

            /// <summary>
            /// Constructor for DownloadWorkspace
            /// </summary>
            /// <param name="user">Service Base User</param>
            /// <param name="clientSession">Client Session</param>
            /// <param name="proxy">WProxy</param>
            /// <param name="arcCommunicator">ARC communicator</param>
            public DownloadWorkspace(Lanvivio.Platform.ObjectImpl.User user, ISession clientSession, WProxy proxy, ARCCommunicator arcCommunicator)
            {
                m_user = user;
                m_clientSession = clientSession;
                m_proxy = proxy;
                m_arcCommunicator = arcCommunicator;
            }

            /// <summary>
            /// Download Workspace folder structure
            /// </summary>
            /// <param name="p_Workspace">Workspace</param>
            /// <param name="exception">Exception</param>
            public void DownloadWorkspaceFolder(Object p_Workspace, out Exception exception)
            {
                // p_Workspace must be an ArcWorkspace. A wrong type throws InvalidCastException
                // inside the try, so it is reported through exception like any download error, and
                // unbind still runs because the catch takes every Exception.
                exception = null;
                Context ctx = new Context(m_clientSession, m_user, m_proxy);
                ctx.bind();
                try
                {
                    ArcWorkspace workspace = (ArcWorkspace)p_Workspace;
                    m_arcCommunicator.downloadFolders(workspace);
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    exception = ex;
                }
                ctx.unbind();
            }

            /// <summary>
            /// Download Workspace documents structure
            /// </summary>
            /// <param name="p_Workspace">Workspace</param>
            /// <param name="exception">Exception</param>
            public void DownloadWorkspaceDocument(Object p_Workspace, out Exception exception)
            {
                // Follows the same bind, cast, download and unbind pattern as
                // DownloadWorkspaceFolder, but calls downloadDocuments.
                exception = null;
                Context ctx = new Context(m_clientSession, m_user, m_proxy);
                ctx.bind();
                try
                {
                    ArcWorkspace workspace = (ArcWorkspace)p_Workspace;
                    m_arcCommunicator.downloadDocuments(workspace);
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    exception = ex;
                }
                ctx.unbind();
            }

            /// <summary>
            /// Download Workspace documents structure with notes
            /// </summary>
            /// <param name="p_Workspace">ArcWorkspace</param>
            /// <param name="exception">Exception</param>
            public void DownloadWorkspaceDocumentsWithNotes(Object p_Workspace, out Exception exception)
            {
                // Follows the same pattern for downloadDocumentsWithNotes; a failure is logged,
                // returned in exception, and the context is still unbound.
                exception = null;
                Context ctx = new Context(m_clientSession, m_user, m_proxy);
                ctx.bind();
                try
                {
                    Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace workspace = (ArcWorkspace)p_Workspace;
                    m_arcCommunicator.downloadDocumentsWithNotes(workspace);
                }
                catch (Exception ex)
                {
                    Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                    exception = ex;
                }
                ctx.unbind();
            }
        }


    }
}


#endregion
