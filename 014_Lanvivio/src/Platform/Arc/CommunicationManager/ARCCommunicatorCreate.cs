/*
 * Builds ARC server requests that create and move documents, and reads the results back, as one
 * part of the ARCCommunicator class. The private createDocument turns an MnADocument into
 * serialized documentCreate XML and sends it with or without a file attachment. If the call fails
 * with a DocumentCreateSlownessException, it polls the parent folder until the new document
 * appears and then builds a 201 response itself. The public moveDocument either sends its sync
 * commands through workspaceAggregator or calls the private moveDocument once per command, records
 * each command's outcome, and then builds one ServerReport per response. All requests share the
 * requestPro field, which is created when first needed and whose path, batch, workspace and XML
 * values are overwritten by every request.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.DataInterfaceAPI;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.AGGREGATOR;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.AGGREGATOR;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Threading;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator
    {
        /// <summary>
        /// Returns the server's response, a synthesized CreateDocumentResponse when polling finds
        /// the new document, or null when the call fails with any exception other than
        /// SessionExpiredException and no document is found.
        /// </summary>
        private ARCResponse createDocument(AbstractDocument aDocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions, string batchID, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
        {
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Create Document Method - Abstract", aDocument);      
            // L_Flag becomes true only when permissionedWorkspaceGroup has a non-blank Value; the
            // group id and value are then copied from the pair's Key and Value.
            bool L_Flag = false;
            string L_WorkspaceGroupId = string.Empty;
            string L_WorkspaceGroupPSValue = string.Empty;
            // Records whether the document has a system file path; this later selects the
            // attachment form of the create request.
            bool docFileAtt = false;
            // requestPro is shared across calls, so the FilePath, BatchID, WorkspaceId and Xml set
            // below replace whatever the previous request left there.
            if (requestPro == null)
                requestPro = new Common.Utilities.RequestProperty();
            //// Preparing request parameter for document creation  

            CreateDocumentRequest l_CreateDocumentRequest = new CreateDocumentRequest();
            // The request is nested: document goes inside documentCreate, which goes inside
            // DocumentCreateRequest for XML serialization, while CreateDocumentRequest carries
            // requestPro to the communicator.
            DocumentCreateRequest l_DocumentCreateRequest = new DocumentCreateRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate documentCreate = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
            Communicator.ARC.SerializedClass.CommonSerializeClass.document document = new Communicator.ARC.SerializedClass.CommonSerializeClass.document();
            // The single "|" evaluates both flags, but the outcome matches "||". When a conversion
            // is requested, aDocument is replaced by the document ConvertDocumentToPDF returns, so
            // the name, path and MIME type below come from that result.
            if (convertOfficeDocsToPDF | convertImagesToPDF)
                aDocument = ((AbstractBusinessObject)aDocument).Workspace.ConvertDocumentToPDF(aDocument, convertImagesToPDF: convertImagesToPDF, convertOfficeDocsToPDF: convertOfficeDocsToPDF);
            
            // The caller must pass an MnADocument; any other type leaves cDocument null, and the
            // next dereference throws.
            MnADocument cDocument = aDocument as MnADocument;

            document.m_indexNumber = ((AbstractContent)cDocument).Indexer.Index;

            // Placeholders keep their full name, and other documents lose their extension, so
            // "Report.pdf" is sent as "Report". The polling below also uses this m_name as the
            // prefix to match.
            if (cDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
                document.m_name = ((AbstractContent)cDocument).Name;
            else
                document.m_name = Path.GetFileNameWithoutExtension(((AbstractContent)cDocument).Name);

            // An effective date is sent only when the workspace, cast to ArcWorkspace, has the
            // feature enabled and the document has a value; otherwise m_effectiveDate stays unset.
            if (((ArcWorkspace)(cDocument).Workspace).EffectiveDateEnabled)
            {
                if (((AbstractContent)cDocument).EffectiveDate != null)
                {
                    Response.CommonSerializeClass.effectiveDate EffectiveDate = new Response.CommonSerializeClass.effectiveDate();
                    // The DateTime is turned into a millisecond count by
                    // ConvertDateTimeToJavaMiliSecond and stored as a string.
                    EffectiveDate.Milliseconds = Convert.ToString(EffectiveDate.
                        ConvertDateTimeToJavaMiliSecond(((AbstractContent)cDocument).EffectiveDate.Value));
                    document.m_effectiveDate = EffectiveDate;
                }
            }

            document.m_note = cDocument.Note;
            document.m_updateReason = ((AbstractContent)cDocument).UpdateReason;

            // The file path and batch id go to the shared request properties rather than into the
            // XML document.
            requestPro.FilePath = cDocument.SysFilePath;
            requestPro.BatchID = batchID;
            // A path that is neither null nor empty marks the request as carrying an attachment.
            if (cDocument.SysFilePath != string.Empty && cDocument.SysFilePath != null)
            {
                docFileAtt = true;
            }
            // isCreateWF is false whenever BatchID is null or empty, and it is passed to whichever
            // request builder runs below.
            bool isCreateWF = true;
            if (string.IsNullOrEmpty(requestPro.BatchID))
            {
                isCreateWF = false;
            }

            //// Set workspace id            
            requestPro.WorkspaceId = long.Parse(((AbstractBusinessObject)cDocument).Workspace.getWorkSpaceID());
            // The parent folder id tells the server where to create the document.
            document.m_parentId = ((AbstractContent)cDocument).ParentID;

            //// Set document create permission

            documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(cDocument);
            //when toggle is on

            if (permissionedWorkspaceGroup.Value != null && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
            {
                // The Key must be numeric, because it is converted to an Int64 grantee id below.
                L_WorkspaceGroupId = permissionedWorkspaceGroup.Key;
                L_WorkspaceGroupPSValue = permissionedWorkspaceGroup.Value;
                L_Flag = true;
            }


            //When toggle is on
            if (L_Flag)
            {
                // drm takes one of three values. GetPermission is used when permissions exist, DRM
                // is enabled, and the MIME type counts as protectable under the IRM flag. DRM_NONE
                // is used when DRM is enabled but those other checks fail. When DRM is off, drm
                // stays an empty string.
                string drm = string.Empty;
                if (permissions != null && permissions.Count > 0 && ((AbstractBusinessObject)cDocument).Workspace.IsDRMEnabled == true && Lanvivio.Common.Utilities.CommonUtilities.IsValidProtectionDocument(cDocument.MimeType, ((AbstractBusinessObject)cDocument).Workspace.IsIRMEnabled))
                    drm = GetPermission(permissions);
                else if (((AbstractBusinessObject)cDocument).Workspace.IsDRMEnabled == true)
                    drm = DRM_NONE;

                // The grantee is the workspace group itself; a non-numeric Key makes
                // Convert.ToInt64 throw a FormatException.
                Response.CommonSerializeClass.GranteeInfo granteeInfo = new Response.CommonSerializeClass.GranteeInfo();
                granteeInfo.GranteeId = Convert.ToInt64(L_WorkspaceGroupId);
                granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                // A single permissionInfo carrying the fixed PERMISSION and the chosen drm value
                // replaces the default permission computed earlier; that default is discarded.
                Response.CommonSerializeClass.permissionInfo permissionInfo = new Response.CommonSerializeClass.permissionInfo();
                permissionInfo.GranteeInfo = granteeInfo;
                permissionInfo.Permission = PERMISSION;
                permissionInfo.Drm = drm;
                Response.CommonSerializeClass.permission permission = new Response.CommonSerializeClass.permission();
                permission.PermissionInfo = new Response.CommonSerializeClass.permissionInfo[1];
                permission.PermissionInfo[0] = permissionInfo;
                documentCreate.Permission = permission;
                // A document that receives a workspace group permission is always added to
                // ListOfPDFDocUpdOrCreated.
                ListOfPDFDocUpdOrCreated.Add(cDocument);

            }//When toggle is off
            else
            {
                // Without a group permission, the document is added only if the default permission
                // has at least one entry, or if the user is a limited publisher.
                if (documentCreate.Permission != null && documentCreate.Permission.PermissionInfo != null && documentCreate.Permission.PermissionInfo.Length > 0)
                {
                    ListOfPDFDocUpdOrCreated.Add(cDocument);
                }//OKWF permission
                else if (((AbstractBusinessObject)cDocument).Workspace.IsUserLimitedPublisher())
                    ListOfPDFDocUpdOrCreated.Add(cDocument);
            }

            //// Send the internal order number          
            document.m_orderNumber = ((AbstractContent)cDocument).getOrderNumber().ToString();
            // document is attached by reference before m_mimeType is set, and serialization
            // happens later, so the MIME type still appears in the XML.
            documentCreate.document = document;

            //// Set the Source MIME Type            
            document.m_mimeType = cDocument.MimeType;

            // This outer wrapper is the object that gets serialized.
            l_DocumentCreateRequest.m_documentCreate = documentCreate;

            //// Request out to a xml format
            string L_Xml = SerializeToXml(l_DocumentCreateRequest, typeof(DocumentCreateRequest));

            // The XML is trimmed before it is stored; the log line below writes the untrimmed
            // text.
            requestPro.Xml = L_Xml.Trim();

            // The full request XML is logged at info level.
            logInfo("Communication - Create Document Request XML-> " + L_Xml);

            ////Preparing request parameter for document creation ends

            //// Creating document...............
            ARCResponse l_returnResponse = null;
            // The attachment builder is used only when a system file path exists; both builders
            // receive the same requestPro and isCreateWF.
            if (docFileAtt)
                l_CreateDocumentRequest.createDocumentWithAttRequest(requestPro, isCreateWF);
            else
                l_CreateDocumentRequest.createDocumentRequest(requestPro, isCreateWF); // set RequestData of CreateDocumentRequest
                                                                                       
            // This stays null unless the slowness polling below finds the new document.
            documentDW l_docItem = null;
            try
            {
                // A normal reply is returned as is; the catch blocks below handle only a failed
                // call.
                l_returnResponse = m_communicator.Invoke(l_CreateDocumentRequest); // Execute the SRs and Storing the response returned // Send request to the server
            }
            catch (DocumentCreateSlownessException dce)
            {
                // After logging, the code checks whether the document was in fact created, by
                // polling the parent folder.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(dce);
                // hack down to reduce busy waiting
                string CreateDocAPIFailCheckMaxCount = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_MaxCheckCount"];
                // The poll count comes from the CreateDocAPIFailCheck_MaxCheckCount app setting. A
                // missing, unparsable, zero or negative value becomes 10. For example, "3" gives
                // at most three polls, about three minutes of waiting.
                int MaxCheckCount = 0;
                if (!string.IsNullOrEmpty(CreateDocAPIFailCheckMaxCount))
                    int.TryParse(CreateDocAPIFailCheckMaxCount, out MaxCheckCount);
                if (MaxCheckCount <= 0)
                    MaxCheckCount = 10; //// Set the default max count retry 10
                for (int i = 0; i < MaxCheckCount; i++)
                {
                    // Each poll, including the first, waits one minute (60000 ms) and blocks the
                    // calling thread.
                    Thread.Sleep(60000); //// Wait before checking the folder again
                    try
                    {
                        // Asks for the parent folder's entities, using the workspace id and
                        // ParentID parsed as long, with all three flags set to "F".
                        GetFolderEntityRequest l_GetFolderEntityRequest = new GetFolderEntityRequest();
                        //// Set RequestData of CreateDocumentRequest with the actual data
                        l_GetFolderEntityRequest.getFolderEntityData(
                            WorkspaceId: long.Parse(cDocument.Workspace.getWorkSpaceID()),
                            FolderSyncId: long.Parse(cDocument.ParentID),
                            FromVersion:  "F", ShowBackrev:  "F", ShowExactParentData:  "F", GetFolderEntityClientID:  ConnectionParameters.GetClientId());
                        // The "as" cast gives null for any other response type, and null is
                        // treated as no match.
                        GetFolderEntityResponce l_GetFolderEntityResponce = m_communicator.Invoke(l_GetFolderEntityRequest) as
                            GetFolderEntityResponce; // Execute the SR                      
                        // Every level from the response down to documentList must be present and
                        // the list non-empty before any item is checked.
                        if (l_GetFolderEntityResponce != null && l_GetFolderEntityResponce.m_getFolderEntityResponse != null &&
                            l_GetFolderEntityResponce.m_getFolderEntityResponse.contentList != null &&
                            l_GetFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList != null
                            && l_GetFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList.Length > 0)// Command was sucessful
                        {
                            // Items are checked in server order, and the first qualifying item is
                            // taken.
                            documentDW[] l_docItemList = l_GetFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList;
                            for (int index = 0; index < l_docItemList.Length; index++)
                            {
                                documentDW docItem = l_docItemList[index];
                                // A candidate must have an id that none of the parent's local
                                // children has as CurrentID, and a name starting with the sent
                                // name. For example, "Report" matches "Report" and "Report (1)".
                                // If Parent.Children is null, nothing qualifies.
                                if (docItem != null && !string.IsNullOrEmpty(docItem.Id) && cDocument.Parent.Children != null && Array.Find(cDocument.Parent.Children, x => string.Compare(x.CurrentID, docItem.Id) == 0) == null
                                    && docItem.Name.StartsWith(document.m_name))
                                {
                                    // Ownership counts as matching unless both the creator's and
                                    // the current user's first names are available and differ.
                                    bool doesOwnerNameMatch = true;
                                    if (docItem.CreatedBy != null && Context.currentContext != null && Context.currentContext.User != null && !string.IsNullOrEmpty(docItem.CreatedBy.Firstname) && !string.IsNullOrEmpty(Context.currentContext.User.FirstName))
                                    {
                                        // The third argument makes the first-name comparison
                                        // ignore case.
                                        if (string.Compare(docItem.CreatedBy.Firstname, Context.currentContext.User.FirstName, true) == 0)
                                            doesOwnerNameMatch = true;
                                        else
                                            doesOwnerNameMatch = false;
                                        if (doesOwnerNameMatch)
                                        {
                                            // Last names are compared only after the first names
                                            // match, and only when both last names are non-empty.
                                            if (!string.IsNullOrEmpty(docItem.CreatedBy.Secondname) && !string.IsNullOrEmpty(Context.currentContext.User.LastName))
                                            {
                                                if (string.Compare(docItem.CreatedBy.Secondname, Context.currentContext.User.LastName, true) == 0)
                                                    doesOwnerNameMatch = true;
                                                else
                                                    doesOwnerNameMatch = false;
                                            }
                                        }
                                    }
                                    // The first item passing both checks is kept, and the scan of
                                    // this listing stops.
                                    if (doesOwnerNameMatch)
                                    {
                                        l_docItem = docItem;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    catch { }
                    // Polling ends once a document is found. Any exception during a poll is
                    // swallowed by the empty catch above, so the next poll still runs until
                    // MaxCheckCount is reached.
                    if (l_docItem != null)
                        break;
                }//// End for loop
            }
            catch (Exception ex)
            {
                // Other failures are logged and swallowed, except SessionExpiredException, which
                // is rethrown; l_returnResponse then stays null.
                ILCException.HandleException(ex);
                if (ex is SessionExpiredException)
                    throw ex;
            } //// Catch exception
            // A found document is reported as a successful create: status OK, code "201", and the
            // server item's id, index, name, order number and version. Id and OrderNumber must
            // parse as long.
            if (l_docItem != null)
            {
                l_returnResponse = new CreateDocumentResponse()
                {
                    StatusCode = ILHttpStatusCode.OK,
                    documentCreateResponse = new DocumentCreateResponse()
                    {
                        DocumentPartial = new DocumentPartial()
                        {
                            id = long.Parse(l_docItem.Id),
                            indexNumber = l_docItem.IndexNumber,
                            name = l_docItem.Name,
                            orderNumber = long.Parse(l_docItem.OrderNumber),
                            version = l_docItem.Version
                        },
                        Status = new status()
                        {
                            code = "201",
                            message = "The entities have been created",
                            m_errorId = string.Empty,
                            m_subcode = string.Empty
                        }
                    }
                };
            }
            // Callers must allow for null here, as described for the method.
            return l_returnResponse;
        } //// End method CreateDocument

        /// <summary>
        /// Stores the caller's request properties in the shared requestPro, then delegates to the
        /// overload that takes only the command list, so that call uses these properties.
        /// </summary>
        public List<ServerReport> createDocument(List<SyncCreateDocumentCommand> syncDocumentCmds, Lanvivio.Common.Utilities.RequestProperty requestP)
        {
            requestPro = requestP;
            return this.createDocument(syncDocumentCmds);
        }

        /// <summary>
        /// Moves each command's document. It sets the command's status, progress, error reason, WSB
        /// error code and old/new item details, and returns one ServerReport per collected
        /// response.
        /// </summary>
        public List<ServerReport> moveDocument(List<SyncMoveDocumentCommand> syncDocumentCmds)
        {
            logInfo("Communication Move Document - Start - Time -> ");

            // Report order follows moveDocResponseList, which is filled in command order.
            List<ServerReport> serverReports = new List<ServerReport>();
            try
            {
                Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Update folder Method", syncDocumentCmds);

                if (requestPro == null)
                    requestPro = new Common.Utilities.RequestProperty();
                // moveDocResponseList receives the unpacked aggregator responses, or one entry per
                // command in the direct path, including null entries for failures.
                MoveContentResponse moveContentResponse = null;
                ARCResponse moveDocResponse = null;
                List<ARCResponse> moveDocResponseList = new List<ARCResponse>();

                // These values are declared once and are not cleared between commands. The direct
                // path resets only L_ErrCode per command, so a previous command's message can
                // remain.
                string L_StatusSubCode = string.Empty,
                    L_StatusCode = string.Empty,
                    L_StatusMessage = string.Empty,
                    L_ErrCode = string.Empty;

                // Only the exact configuration value "T" selects the aggregator path.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // The commands are copied into a List<SyncCommand> for workspaceAggregator; an
                    // empty input leaves moveDocResponseList empty.
                    List<SyncCommand> objSyncCommand = new List<SyncCommand>();
                    if (syncDocumentCmds.Count > 0)
                    {
                        foreach (SyncMoveDocumentCommand d in syncDocumentCmds)
                        {
                            objSyncCommand.Add(d);
                        }
                    }
                    if (objSyncCommand.Count > 0)
                    {
                        // Only the first report's AggResponse is unpacked.
                        List<ServerReport> serverReports1 = this.workspaceAggregator(objSyncCommand);
                        moveDocResponseList = this.ExtractResponse(serverReports1[0].AggResponse);
                    }

                    // The response at each position is paired with the command at the same
                    // position, so the aggregator must return responses in command order.
                    for (int count = 0; count <= moveDocResponseList.Count - 1; count++)
                    {
                        moveDocResponse = moveDocResponseList[count];
                        moveContentResponse = moveDocResponseList[count] as MoveContentResponse;
                        // A response that is not a MoveContentResponse, or has no moved content,
                        // counts as a failure.
                        if (moveContentResponse == null || moveContentResponse.m_movedContentResponse == null)
                        {
                            if (moveDocResponse != null && moveDocResponse.failureResponse != null &&
                                moveDocResponse.failureResponse.m_status != null)
                            {
                                // The server's failure status supplies the message, code and
                                // subcode.
                                L_StatusMessage = moveDocResponse.failureResponse.m_status.message;
                                L_StatusCode = moveDocResponse.failureResponse.m_status.code;
                                L_StatusSubCode = moveDocResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // With no server status, the code falls back to the
                                // "SyncRpt_ContactAdmin" resource text, code "400" and subcode
                                // "GEN_0000", which are then converted into the WSB error code.
                                if (L_StatusMessage == string.Empty)
                                    L_StatusMessage = ILResources.GetString("SyncRpt_ContactAdmin");

                                L_StatusCode = "400";
                                L_StatusSubCode = "GEN_0000";
                            }
                            ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.FAILED);
                            ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).ErrorReason = L_StatusMessage;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                ILProcHTTPStatus: L_StatusCode, ILProcInternalCode: L_StatusSubCode, errorCodeDest: ErrorCodeDestination.SYNC);
                        }
                        else
                        {
                            // Here code and subcode both take the same status code. If m_status is
                            // missing, the command's status is left unchanged, and the reason and
                            // code reuse earlier values.
                            if (moveContentResponse.m_movedContentResponse != null && moveContentResponse.m_movedContentResponse.m_status != null)
                            {
                                L_StatusSubCode = moveContentResponse.m_movedContentResponse.m_status.code;
                                L_StatusCode = moveContentResponse.m_movedContentResponse.m_status.code; ;
                                L_StatusMessage = moveContentResponse.m_movedContentResponse.m_status.message;
                                // int.Parse throws on a non-numeric code, and the outer catch
                                // turns that into a WSBCommunicationException. Otherwise the
                                // mapped status decides SUCCESS or FAILED, and progress becomes
                                // 100 either way.
                                if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(int.Parse(L_StatusSubCode)) == ILHttpStatusCode.OK)// Command was sucessful
                                {
                                    ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.SUCCESS);
                                    ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                                }
                                else
                                {
                                    ((AbstractBusinessObject)syncDocumentCmds[count]).setStatus(SyncCommandStatus.FAILED);
                                    ((AbstractSyncCommand)syncDocumentCmds[count]).Progress = 100;
                                }
                            }
                            ((AbstractSyncCommand)syncDocumentCmds[count]).ErrorReason = L_StatusMessage;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                ILProcHTTPStatus: L_StatusCode, ILProcInternalCode: L_StatusSubCode, errorCodeDest: ErrorCodeDestination.SYNC);
                            ((AbstractSyncCommand)syncDocumentCmds[count]).OldItemIndex = syncDocumentCmds[count].Document.Indexer.Index;
                            ((AbstractSyncCommand)syncDocumentCmds[count]).OldItemName = syncDocumentCmds[count].Document.Name;
                        }
                        ((AbstractSyncCommand)syncDocumentCmds[count]).EndDateTime = DateTime.Now;
                    }

                }
                else
                {
                    // Direct path: each command is marked ACTIVE and moved with its own request,
                    // one at a time.
                    foreach (SyncMoveDocumentCommand syncDocumentCmd in syncDocumentCmds)
                    {
                        ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.ACTIVE);

                        //// call Move Document which has type of AbstractDocument
                        AbstractDocument cDocument = syncDocumentCmd.Document;
                        // Per-command values are reset so an earlier response or error code cannot
                        // carry over.
                        moveDocResponse = null;
                        L_ErrCode = string.Empty;
                        try
                        {
                            // The private overload builds the move request from the document's
                            // current ParentID and order number.
                            moveDocResponse = moveDocument(cDocument); // Execute the SRs and Storing the response returned
                            moveContentResponse = moveDocResponse as MoveContentResponse;
                        }
                        catch (ILCBaseApplicationException ile)
                        {
                            // Session expiry and web service communication errors abort the whole
                            // batch through the outer catch. Other application errors keep their
                            // ErrorCode and message for this command.
                            ILCException.HandleException(ile, LogMessageType.ERROR_LOG);
                            if (ile is SessionExpiredException || ile is WebServiceCommunicationException)
                                throw ile;
                            L_ErrCode = ile.ErrorCode;
                            L_StatusMessage = ile.Message;
                            moveContentResponse = null;
                        }
                        catch (ThreadAbortException te)
                        {
                            // The abort is logged here. The runtime raises a ThreadAbortException
                            // again at the end of the catch block unless the abort is reset.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(te);
                        }
                        catch (Exception ex)
                        {
                            // Any other exception marks only this command as failed, using the
                            // exception's message.
                            ILCException.HandleException(ex, LogMessageType.ERROR_LOG);
                            L_StatusMessage = ex.Message;
                            moveContentResponse = null;
                        } //// Catch exception

                        //// Moved Document completed Successfully update the paths, status and WsbErrorCode
                        if (moveContentResponse == null || moveContentResponse.m_movedContentResponse == null)
                        {
                            // A failure status from the server takes precedence over the exception
                            // message and the generic fallback.
                            if (moveDocResponse != null && moveDocResponse.failureResponse != null &&
                                moveDocResponse.failureResponse.m_status != null)
                            {
                                L_StatusMessage = moveDocResponse.failureResponse.m_status.message;
                                L_StatusCode = moveDocResponse.failureResponse.m_status.code;
                                L_StatusSubCode = moveDocResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (L_StatusMessage == string.Empty)
                                    L_StatusMessage = ILResources.GetString("SyncRpt_ContactAdmin");

                                L_StatusCode = "400";
                                L_StatusSubCode = "GEN_0000";
                            }
                            ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.FAILED);
                            ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;
                            ((AbstractSyncCommand)syncDocumentCmd).ErrorReason = L_StatusMessage;
                            // An application exception's ErrorCode is used directly as the WSB
                            // error code; otherwise the code is converted from the HTTP status and
                            // subcode.
                            if (string.IsNullOrEmpty(L_ErrCode))
                            {
                                ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                    ILProcHTTPStatus: L_StatusCode, ILProcInternalCode: L_StatusSubCode, errorCodeDest: ErrorCodeDestination.SYNC);
                            }
                            else
                            {
                                ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = L_ErrCode;
                            }
                            // The failed response, which may be null, is still added so the report
                            // list keeps one entry per command.
                            moveDocResponseList.Add(moveDocResponse);
                        }
                        else
                        {
                            // The default of 400 makes a command with no status count as failed.
                            int statusCode = 400;
                            if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null && moveContentResponse.m_movedContentResponse.m_status != null)
                            {
                                // The status code must be numeric; int.Parse throws otherwise, and
                                // the outer catch wraps that.
                                statusCode = int.Parse(moveContentResponse.m_movedContentResponse.m_status.code);
                                L_StatusSubCode = moveContentResponse.m_movedContentResponse.m_status.code;
                                L_StatusCode = moveContentResponse.m_movedContentResponse.m_status.code;
                                L_StatusMessage = moveContentResponse.m_movedContentResponse.m_status.message;
                            }

                            if (Lanvivio.Common.Utilities.HttpStatusCodeParser.ResponseStatus(statusCode) == ILHttpStatusCode.OK)// Command was sucessful
                            {
                                ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.SUCCESS);
                                ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;
                                // The new index and name come from the first moved-content entry,
                                // which must exist in a non-empty array.
                                if (moveContentResponse != null && moveContentResponse.m_movedContentResponse != null && moveContentResponse.m_movedContentResponse.m_moveDetail != null &&
                                    moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null && moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                                {

                                    ((AbstractSyncCommand)syncDocumentCmd).NewItemIndex = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                                    ((AbstractSyncCommand)syncDocumentCmd).NewItemName = moveContentResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                                }
                            }
                            else
                            {
                                ((AbstractBusinessObject)syncDocumentCmd).setStatus(SyncCommandStatus.FAILED);
                                ((AbstractSyncCommand)syncDocumentCmd).Progress = 100;
                            }
                            ((AbstractSyncCommand)syncDocumentCmd).ErrorReason = L_StatusMessage;
                            ((AbstractSyncCommand)syncDocumentCmd).WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                ILProcHTTPStatus: L_StatusCode, ILProcInternalCode: L_StatusSubCode, errorCodeDest: ErrorCodeDestination.SYNC);

                            ((AbstractSyncCommand)syncDocumentCmd).OldItemIndex = syncDocumentCmd.Document.Indexer.Index;
                            ((AbstractSyncCommand)syncDocumentCmd).OldItemName = syncDocumentCmd.Document.Name;
                            // Only success-shaped responses are added here; failures were added in
                            // the branch above.
                            moveDocResponseList.Add(moveContentResponse);
                        }
                        ((AbstractSyncCommand)syncDocumentCmd).EndDateTime = DateTime.Now;
                    } //// Move res process for loop
                }
                ////Folder/Document back to root fix..................
                bool isbackToRootScenReq = false;
                // Builds one report per response, checking three response shapes in turn and
                // falling back to a generic error.
                foreach (ARCResponse mdResponse in moveDocResponseList)
                {
                    // Reset for each response so one report's fallback decision does not affect
                    // the next.
                    isbackToRootScenReq = false;
                    ServerReport serverReport = new ServerReport();
                    if (mdResponse != null)
                    {                        
                        MoveContentResponse MdResponse = mdResponse as MoveContentResponse;
                   
                        // Full move detail gives the code, message, source folder, the first moved
                        // entity's id, type and version, its sort order at the source, its name
                        // and index, and the raw response XML.
                        if (MdResponse != null && MdResponse.m_movedContentResponse != null && MdResponse.m_movedContentResponse.m_moveDetail != null &&
                            MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList != null && MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0] != null)
                        {

                            serverReport.Code = MdResponse.m_movedContentResponse.m_status.code;
                            serverReport.Message = MdResponse.m_movedContentResponse.m_status.message;
                            serverReport.SourceFolderId = MdResponse.m_movedContentResponse.m_moveDetail.m_sourceFolderId;
                            serverReport.Id = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Id;
                            serverReport.Type = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Type;
                            serverReport.Version = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].m_entityId.Version;
                            serverReport.SortOrderAtSource = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].sortOrderAtSource;
                            serverReport.Name = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].name;
                            serverReport.IndexNumber = MdResponse.m_movedContentResponse.m_moveDetail.m_movedContentList.m_movedContent[0].indexNumber;
                            serverReport.ResponseString = MdResponse.ResponseXML;
                        }
                        else if (MdResponse != null && MdResponse.m_movedContentResponse != null &&
                            MdResponse.m_movedContentResponse.m_status != null)
                        {
                            // A status without move detail supplies only the code and message.
                            serverReport.Code = MdResponse.m_movedContentResponse.m_status.code;
                            serverReport.Message = MdResponse.m_movedContentResponse.m_status.message;
                        }
                        else if (mdResponse != null && mdResponse.failureResponse != null &&
                            mdResponse.failureResponse.m_status != null)
                        {
                            // A server failure supplies the code, message, errorId and subcode,
                            // plus a converted WSB code, and is also passed to HandleARCError.
                            serverReport.Code = mdResponse.failureResponse.m_status.code;
                            serverReport.Message = mdResponse.failureResponse.m_status.message;
                            serverReport.ErrorCode = mdResponse.failureResponse.m_status.errorId;
                            serverReport.SubCode = mdResponse.failureResponse.m_status.subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(
                                ILProcHTTPStatus: mdResponse.failureResponse.m_status.code,
                                ILProcInternalCode: mdResponse.failureResponse.m_status.subcode,
                                errorCodeDest: Common.Utilities.ErrorCodeDestination.SYNC);
                            HandleARCError(mdResponse);
                        }
                        else
                            isbackToRootScenReq = true;
                    }
                    else
                        isbackToRootScenReq = true;

                    // A null response, or one matching none of the shapes above, gets a generic
                    // 400 report with "IL_ARC_GEN_0000" as its error, sub and WSB codes.
                    if (isbackToRootScenReq)
                    {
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
            catch (ILCBaseApplicationException ilcException)
            {
                // Application exceptions, including the session and communication errors rethrown
                // above, reach the caller unchanged.
                throw ilcException;
            }
            catch (ThreadAbortException te)
            {
                // Logged only; the runtime raises the abort again after this block unless it is
                // reset.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(te);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and wrapped in a WSBCommunicationException, with
                // the original as the inner exception.
                ILCException.HandleException(ex, LogMessageType.ERROR_LOG);
                throw new WSBCommunicationException(ex.Message, ex);
            }

            logInfo("Communication Move Document - End - Time -> ");
            // Contains one report per response collected, in the order the responses were
            // collected.
            return serverReports;
        } //// End method moveDocument

        /// <summary>
        /// Sends one move request that places the document, by CurrentID and Version, into the
        /// folder now given by its ParentID, at the position of its order number.
        /// </summary>
        private ARCResponse moveDocument(AbstractDocument absDocument)
        {
            Lanvivio.Common.Utilities.CommonUtilities.ValidateParameter("Move Document - Abstract as i/p", absDocument);

            // requestPro is created here too when this method runs before any other request.
            if (requestPro == null)
                requestPro = new RequestProperty();
            //// Set parameters
            MoveContentRequest l_MoveContentRequest = new MoveContentRequest();
            MoveContent l_MoveContent = new MoveContent();
            // The document must be an MnADocument; any other type leaves nDocument null, and the
            // next dereference throws.
            MnADocument nDocument = absDocument as MnADocument;

            //Set the destination
            destination l_destination = new destination();
            // The destination is always a FOLDER entity whose id is the document's current
            // ParentID.
            l_destination.m_entityId.Id = ((AbstractContent)nDocument).ParentID;
            l_destination.m_entityId.Type = Common.Utilities.EntityType.FOLDER;

            l_MoveContent.m_destination = l_destination;

            //// Set the position = orderNumber
            l_MoveContent.m_position = nDocument.getOrderNumber().ToString();

            //// Set the ContentIdList = sourceId(folderId/documentId), type(document/folder), version
            entityId.entityId[] l_Array = new entityId.entityId[1];
            // The loop runs exactly once and fills the single-element array with the DOCUMENT
            // entity.
            for (int i = 0; i < 1; i++)
            {
                entityId.entityId l_entityId = new entityId.entityId();
                l_entityId.Id = ((AbstractContent)nDocument).CurrentID;
                l_entityId.Type = EntityType.DOCUMENT;
                l_entityId.Version = ((AbstractContent)nDocument).Version;
                l_Array[i] = l_entityId;
            }
            l_MoveContent.m_contentIdList.m_entityId = l_Array;
            // Set workspace id            
            requestPro.WorkspaceId = long.Parse(((AbstractBusinessObject)nDocument).Workspace.getWorkSpaceID());

            //// Request out to a xml format
            string L_Xml = SerializeToXml(l_MoveContent, typeof(MoveContent));
            // Unlike the create path, this XML is stored untrimmed.
            requestPro.Xml = L_Xml;

            // The move request XML is logged before the request is sent.
            logInfo("Communication - Move Document Request XML-> " + L_Xml);

            ////Move Document is completed with parameter setting
            //// Set RequestData of MoveContentRequest : L_Request it's a object of RequestData
            l_MoveContentRequest.moveContentRequest(requestPro);

            //// Execute the SRs and Storing the response returned 
           return m_communicator.Invoke(l_MoveContentRequest);
        } //// End method moveDocument
    }
}
