/*
 * Replaces one document on the ARC server as part of a sync run. The method takes a sync update
 * command, may convert the document to PDF, and copies its changed metadata (effective date, note,
 * custom fields, privacy, ownership) and any workspace-group permission into a
 * DocumentUpdateRequest. It serializes that request to XML and sends the file either as a single
 * replace call through m_communicator or as a chunked upload. The response goes to
 * processdocumentUpdate with the command, and the command's outcome is then saved to the
 * synchronization report. A slowness exception starts polling of the parent folder for a newer
 * version, from which a success response is built; any other exception marks the command failed.
 */
using Lanvivio.BusinessObject.ContentManagement.Interface;
using Lanvivio.BusinessObject.ContentTypes.Interface;
using Lanvivio.BusinessObject.DM;
using Lanvivio.BusinessObject.DRM.Interface;
using Lanvivio.BusinessObject.Security.Interface;
using Lanvivio.BusinessObject.Worksets.Interface;
using Lanvivio.BusinessObject.Workspaces.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.DM.Interface;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Worksets.Interface;
using Lanvivio.Common.BusinessObject.Workspaces.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.ExternalAccess.BusinessObject.Workspaces;
using Lanvivio.ExternalAccess.ObjectImpl;
using Lanvivio.Integration.CreateFolderFileSystem.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.LCM;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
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
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Replace a Document in a Workspace. Accepts a sync document command object
        /// as an argument and replaces the document in the server depending upon the
        /// sync commandId
        /// </summary>
        private void ReplaceSingDocument(SyncUpdateDocumentCommand syncDocCmd, Context context, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Permissions> permissions, bool convertOfficeDocsToPDF, bool convertImagesToPDF, bool isChunkingRequest, bool measurePerformance = false, bool blnUtilizeNetworkBandwidth = false, NetworkBandwidthRate bandwidthRate = NetworkBandwidthRate.NotAssigned)
        {
            // A null command is ignored, with no status change and no report entry.
            if (null != syncDocCmd)
            {
                AbstractDocument doc = syncDocCmd.Document;
                // The context is bound before the PDF conversion and any server call, so those
                // steps run after it.
                if (null != context)
                {
                    context.bind();
                }
                //If its Office Doc and PdfOption is enabled or its ImageOption is enabled then convert to Pdf and upload
                if (((convertOfficeDocsToPDF == true) || (convertImagesToPDF == true)))
                {
                    // The converted document replaces doc, so the metadata copied below and the
                    // chunked upload both use the converted file rather than the original.
                    doc = doc.Workspace.ConvertDocumentToPDF(doc, convertOfficeDocsToPDF, true);
                }
                // replaceDocCmd carries rq to the server only on the non-chunked path; the chunked
                // path builds its own call from the document.
                ReplaceDocumentWithAttachment replaceDocCmd = new ReplaceDocumentWithAttachment();                
                DocumentUpdateRequest docUpdateRequest = new DocumentUpdateRequest();
                
                RequestProperty rq = new RequestProperty();
                string granteeId = string.Empty;
                string drmPermission = string.Empty;
                bool isPermissionedGrpSelected = false; // Is Permissioned Group Selected
                bool requiresFileTransfer = false;
                permission _permission = new permission();
                GranteeInfo _granteeInfo = new GranteeInfo();
                permissionInfo _permissionInfo = new permissionInfo();
                // The update request takes an array, but this method always sends exactly one
                // document in it.
                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[] documents = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document[1];
                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document document = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
                // All metadata below is read through this MnADocument view of the document.
                MnADocument doc1 = doc as MnADocument;
                if (null != doc1 && this.sendAlert)
                {
                    doc1.Alert = true;
                }
                // These identity fields tell the server which document and version the replacement
                // applies to.
                document.m_id = doc1.CurrentID;
                document.m_name = doc1.Name;
                document.m_mimeType = doc1.MimeType;
                document.m_parentId = doc1.ParentID;
                document.m_version = doc1.Version;
                rq.FilePath = doc1.SysFilePath;
                // The id must be numeric, because long.Parse throws here, before the try block, on
                // any other value.
                rq.DocumentId = long.Parse(doc1.CurrentID);
                effectiveDate effDate = null;
                #region update To Legacy Effective Date deprecation New changes
                
                    // An effective date is sent only when the workspace has the feature enabled
                    // and the document marks it as changed. A set date goes as Java-style
                    // milliseconds, and a cleared date goes as an effectiveDate object with no
                    // milliseconds set.
                    if (((ArcWorkspace)doc1.Workspace).EffectiveDateEnabled && doc1.EffectiveDate != null && doc1.EffectiveDateHasChanged)
                    {
                        effDate = new effectiveDate();
                        //Setting effective date time in milliseconds
                        effDate.Milliseconds = Convert.ToString(effDate.ConvertDateTimeToJavaMiliSecond((DateTime)doc1.EffectiveDate));
                        document.m_effectiveDate = effDate;
                    }
                    else if (((ArcWorkspace)doc1.Workspace).EffectiveDateEnabled && doc1.EffectiveDate == null && doc1.EffectiveDateHasChanged)
                    {
                        effDate = new effectiveDate();
                        document.m_effectiveDate = effDate;
                    }
                
               
                #endregion
                #region custom fields & notes
                // The note and its required flag are sent only when the note changed. The flag
                // becomes the string "T" or "F" that the request format uses.
                if (doc1.NoteHasChanged)
                {
                    document.m_note = doc1.Note;
                    document.m_noteRequired = doc1.NoteRequired ? "T" : "F";
                }
                // Only custom fields reported as updated are sent. Each key becomes a field Id and
                // each value its FieldValue, in dictionary order, so {"12":"A","15":"B"} yields
                // two fields. An empty or null dictionary leaves CustomFields unset.
                Dictionary<string, string> customFields = doc1.getUpdatedCustomFields();
                if ((null != customFields) && (customFields.Count > 0))
                {
                    document.CustomFields = new Response.SerializedResponseObject.CustomFields();
                    document.CustomFields.fields = new Response.SerializedResponseObject.Field[customFields.Count];
                    // i indexes the array sized to the dictionary count, so it ends equal to that
                    // count after the loop.
                    int i = 0;
                    foreach (KeyValuePair<string, string> kvp in customFields)
                    {
                        document.CustomFields.fields[i] = new Response.SerializedResponseObject.Field();
                        document.CustomFields.fields[i].Id = kvp.Key;
                        document.CustomFields.fields[i].FieldValue = kvp.Value;
                        i++;
                    }
                }
                #endregion
                // Privacy is always sent, as "T" or "F", whether or not it changed.
                document.m_isPrivate = doc1.IsPrivate ? "T" : "F";
                #region Set Document Ownership
                //Contributor, User Permissions - If sync document workflow level tab is considered, then ownership needs to be updated.
                //This is only considered in case of Group Contributor, User Auth Model, and for all other cases
                //updating ownership would not affect the execution
                if (doc1.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && doc1.OwnershipType != DocumentOwnershipType.NotSpecified)
                {
                    // The ownership type follows from which owners are present: a group alone
                    // gives "GROUP", a user alone gives "USER", and both give "GROUPUSER". The
                    // group block runs first, so the user block must decide the final type.
                    if (doc1.OwningGroup != null || doc1.OwningUser != null)
                    {
                        document.Ownership = new Response.SerializedResponseObject.Ownership();
                        if (doc1.OwningGroup != null)
                        {
                            document.Ownership.OwnershipType = "GROUP";
                            document.Ownership.OwnershipGroup = new Response.SerializedResponseObject.OwnershipGroup();
                            document.Ownership.OwnershipGroup.GroupId = doc1.OwningGroup.CurrentID;
                            document.Ownership.OwnershipGroup.GroupName = doc1.OwningGroup.GroupDetails.GroupName;
                            document.Ownership.OwnershipGroup.GroupType = doc1.OwningGroup.GroupDetails.GroupType.ToString();
                        }
                        if (doc1.OwningUser != null)
                        {
                            document.Ownership.OwnershipType = "USER";
                            if (doc1.OwningGroup != null)
                            {
                                document.Ownership.OwnershipType = "GROUPUSER";
                            }
                            
                            document.Ownership.OwnershipUser = new Response.SerializedResponseObject.OwnershipUser();
                            document.Ownership.OwnershipUser.Id = doc1.OwningUser.CurrentId;
                            document.Ownership.OwnershipUser.EmailId = doc1.OwningUser.UserDetails.EmailId;
                            document.Ownership.OwnershipUser.FirstName = doc1.OwningUser.UserDetails.FirstName;
                            document.Ownership.OwnershipUser.LastName = doc1.OwningUser.UserDetails.LastName;
                            document.Ownership.OwnershipUser.Organization = doc1.OwningUser.UserDetails.Organization;
                            long temp = (doc1.OwningUser as AbstractWorkspaceUser).getUserId();
                            document.Ownership.OwnershipUser.UserId = (doc1.OwningUser as AbstractWorkspaceUser).UserID;
                        }
                    }
                }
                #endregion
                // Only a document with a local file path is sent in this method. When the path is
                // empty or null, the request is still built but no call is made and the command is
                // not updated here.
                if (doc1.SysFilePath != "" && doc1.SysFilePath != null)
                {
                    requiresFileTransfer = true;
                }
                //Check if the workspace has permissioned group.
                if (null != permissionedWorkspaceGroup.Value && permissionedWorkspaceGroup.Value.Trim() != string.Empty)
                {
                    //Setting permission object.
                    granteeId = permissionedWorkspaceGroup.Key;
                    //Getting the DL group name...
                    string permissionedGroupName = permissionedWorkspaceGroup.Value;

                    isPermissionedGrpSelected = true;
                }

                if (isPermissionedGrpSelected)
                {
                    string drmPermissions = string.Empty;
                    // DRM choice: GetPermission builds the string when permissions exist, DRM is
                    // enabled and the MIME type can be protected. Otherwise DRM_NONE is used when
                    // DRM is enabled, and the string stays empty when DRM is disabled.
                    if (permissions != null && permissions.Count > 0 && doc1.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(doc1.MimeType, doc1.Workspace.IsIRMEnabled))
                    {
                        drmPermissions = GetPermission(permissions);
                    }
                    else if (doc1.Workspace.IsDRMEnabled)
                    {
                        drmPermissions = DRM_NONE;
                    }

                    // The group key must be numeric, because Convert.ToInt64 throws otherwise.
                    // This runs outside the try block below.
                    _granteeInfo.GranteeId = Convert.ToInt64(granteeId);
                    _granteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                    _permissionInfo.GranteeInfo = _granteeInfo;
                    _permissionInfo.Permission = PERMISSION;
                    // The permission holds a single entry that grants PERMISSION to the workspace
                    // group and carries the DRM string chosen above.
                    _permission.PermissionInfo = new permissionInfo[1];
                    _permission.PermissionInfo[0] = _permissionInfo;
                    _permission.PermissionInfo[0].Drm = drmPermissions;

                    // A document sent with a group permission is also added to the class-wide list
                    // shared with later PDF processing.
                    ListOfPDFDocUpdOrCreated.Add(doc1);
                }
                //If permission is set or an alert goes to permissioned groups then queue the document for PDF generation
                else if ((_permission != null && _permission.PermissionInfo != null && _permission.PermissionInfo.Length > 0)
                    || (this.sendAlert && !doc1.hasStatus(ChangeStatus.PERMISSION) && doc1.GetContentGroupPermissions() != null && doc1.GetContentGroupPermissions().Length > 0))
                {
                    ListOfPDFDocUpdOrCreated.Add(doc1);
                }
                documents[0] = document;
                // The workspace id is parsed from the document's workspace and must be numeric.
                rq.WorkspaceId = long.Parse(doc1.Workspace.getWorkSpaceID());

                // The permission element is attached only when one was filled in above. Otherwise
                // the request carries documents only.
                if (isPermissionedGrpSelected || _permission.PermissionInfo != null)
                {
                    docUpdateRequest.Permission = _permission;
                }

                docUpdateRequest.documents = documents;
                // Serialization takes a snapshot of the request as a string. Every field must be
                // set before this line, because later changes to docUpdateRequest would not reach
                // the server.
                string xml = this.SerializeToXml(docUpdateRequest, typeof(DocumentUpdateRequest));
                rq.Xml = xml;
                // generatedFolderEntity stays null unless the slowness recovery finds the new
                // version on the server.
                documentDW generatedFolderEntity = null;
                ARCResponse response = null;
                try
                {
                    if (requiresFileTransfer)
                    {
                        if (isChunkingRequest)
                        {
                            // The chunked path takes the document, its id and version and the
                            // bandwidth options. rq and its XML are used only by the single
                            // replace call below.
                            response = UploadChunkedDocCall(doc, doc1.CurrentID, doc1.Version, blnUtilizeNetworkBandwidth, bandwidthRate);
                        }
                        else
                        {
                            replaceDocCmd.replaceDocumentRequest(rq);
                            replaceDocCmd.MeasurePerformance = measurePerformance;
                            // measurePerformance is set on the command before Invoke so that
                            // TimeElapsed is available afterwards.
                            response = m_communicator.Invoke(replaceDocCmd);
                            if (measurePerformance)
                            {
                                // Timing is copied back only when it was requested; otherwise the
                                // command's TimeElapsed is left as it was.
                                syncDocCmd.TimeElapsed = replaceDocCmd.TimeElapsed;
                            }
                        }
                        // The response is handed to processdocumentUpdate together with the
                        // command before the report fields are read from that command.
                        processdocumentUpdate(response, syncDocCmd);
                        // The report entry is written only when a current context exists, but it
                        // takes the user name from the context parameter.
                        if (null != Context.currentContext)
                        {
                            var objCreateDocumentField = new CreateDocumentField
                            {
                                StartDateTime = syncDocCmd.StartDateTime,
                                Status = (Lanvivio.Common.SyncCommandStatus)syncDocCmd.AggregateStatus,
                                Progress = syncDocCmd.Progress,
                                ErrorReason = syncDocCmd.ErrorReason,
                                WSBErrorCode = syncDocCmd.WSBErrorCode,
                                NewItemIndex = syncDocCmd.NewItemIndex,
                                NewItemName = syncDocCmd.NewItemName,
                                OldItemIndex = syncDocCmd.OldItemIndex,
                                OldItemName = syncDocCmd.OldItemName,
                                EndDateTime = syncDocCmd.EndDateTime,
                            };
                            var objSyncManager = SynchronizationManager.Instance;
                            var rptField = objCreateDocumentField;
                            var strWorkspaceId = syncDocCmd.Document.Workspace.getWorkSpaceID();
                            var strUserName = context.User.Name;
                            var intTransId = syncDocCmd.DocumentID;
                            // The entry is keyed by workspace id, user name and the command's
                            // document id as a string.
                            objSyncManager.SaveReplaceDocumentCommand(rptField, strWorkspaceId, strUserName, intTransId.ToString());
                        }
                    }
                }
                catch (DocumentCreateSlownessException se)
                {
                    // The exception is logged first. Recovery then assumes the server may have
                    // stored the new version even though the call failed.
                    ILCException.HandleException(se);
                    // Document is created in WSB but the response is failed due to WSB slowness. Need to Check and get the generated document.
                    string maxCheckCount = ConfigurationManager.AppSettings["CreateDocAPIFailCheck_MaxCheckCount"];
                    // The check count comes from app settings. A missing, non-numeric, zero or
                    // negative value falls back to 10. For example, "3" gives three checks, and
                    // "abc" leaves mxC at 0, which becomes 10.
                    int mxC = 0;
                    if (!string.IsNullOrEmpty(maxCheckCount))
                        int.TryParse(maxCheckCount, out mxC);
                    if (mxC <= 0)
                        mxC = 10;

                    for (int iCheck = 0; iCheck < mxC; iCheck++)
                    {
                        // Each check waits one minute before querying, so the default ten checks
                        // can block this thread for about ten minutes.
                        Thread.Sleep(1000 * 60); // Wait for 1 min
                        try
                        {
                            
                            GetFolderEntityRequest folderRequest = new GetFolderEntityRequest();
                            // The listing of the document's parent folder is requested with the
                            // workspace id, the parent id and the client id. Both ids must be
                            // numeric.
                            folderRequest.getFolderEntityData(long.Parse(doc1.Workspace.getWorkSpaceID()), long.Parse(doc1.ParentID), "F", "F", "F", Lanvivio.Common.BusinessObject.ConnectionParameters.GetClientId());
                            GetFolderEntityResponce getFolderEntityResponce = m_communicator.Invoke(folderRequest) as GetFolderEntityResponce;
                            if (getFolderEntityResponce != null)
                            {
                                if (getFolderEntityResponce.m_getFolderEntityResponse != null
                                    && getFolderEntityResponce.m_getFolderEntityResponse.contentList != null
                                    && getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList != null
                                    && getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList.Length > 0)
                                {
                                    foreach (documentDW document2 in getFolderEntityResponce.m_getFolderEntityResponse.contentList.documentList)
                                    {
                                        // A listed document matches when its id equals the local
                                        // id, ignoring case, and its version string differs from
                                        // the local one. For example, local "2" against listed "3"
                                        // is accepted as the stored replacement, while an
                                        // unchanged "2" keeps the polling going.
                                        if (document2 != null && !string.IsNullOrEmpty(document2.Id) && string.Compare(document2.Id, doc1.CurrentID, true) == 0 && doc1.Parent.Children != null && string.Compare(document2.Version, doc1.Version) != 0)
                                        {
                                            generatedFolderEntity = document2;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                        // The loop ends at the first match, so only a found version stops polling
                        // before mxC checks.
                        if (generatedFolderEntity != null)
                        {
                            break;
                        }
                    }

                    // When no match is found after all checks, no response is processed here and
                    // the command is not updated by this method.
                    if (generatedFolderEntity != null)
                    {
                        // Set Document Details Manually.
                        response = new UpdateDocumentResponse()
                        {
                            StatusCode = ILHttpStatusCode.OK,
                            m_updateDocumentResponse = new Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentUpdateResponse()
                            {
                                DocumentPartial = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial[1],
                                Status = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status()
                                {
                                    code = "201",
                                    message = "The entities have been created",
                                    m_errorId = string.Empty,
                                    m_subcode = string.Empty
                                },
                            },
                        };

                        if (((response as UpdateDocumentResponse)).m_updateDocumentResponse != null && ((response as UpdateDocumentResponse)).m_updateDocumentResponse.DocumentPartial != null)
                        {
                            ((response as UpdateDocumentResponse)).m_updateDocumentResponse.DocumentPartial[0] = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.DocumentPartial()
                            {
                                id = long.Parse(generatedFolderEntity.Id),
                                indexNumber = generatedFolderEntity.IndexNumber,
                                name = generatedFolderEntity.Name,
                                orderNumber = long.Parse(generatedFolderEntity.OrderNumber),
                                version = generatedFolderEntity.Version
                            };
                        }
                        // From here on the recovered case follows the same processing and report
                        // steps as a normal upload.
                        processdocumentUpdate(response, syncDocCmd);
                        if (null != Context.currentContext)
                        {
                            var objCreateDocumentField = new CreateDocumentField
                            {
                                StartDateTime = syncDocCmd.StartDateTime,
                                Status = (Lanvivio.Common.SyncCommandStatus)syncDocCmd.AggregateStatus,
                                Progress = syncDocCmd.Progress,
                                ErrorReason = syncDocCmd.ErrorReason,
                                WSBErrorCode = syncDocCmd.WSBErrorCode,
                                NewItemIndex = syncDocCmd.NewItemIndex,
                                NewItemName = syncDocCmd.NewItemName,
                                OldItemIndex = syncDocCmd.OldItemIndex,
                                OldItemName = syncDocCmd.OldItemName,
                                EndDateTime = syncDocCmd.EndDateTime,
                            };
                            var objSyncManager = SynchronizationManager.Instance;
                            var rptField = objCreateDocumentField;
                            var strWorkspaceId = syncDocCmd.Document.Workspace.getWorkSpaceID();
                            var strUserName = context.User.Name;
                            var intTransId = syncDocCmd.DocumentID;
                            objSyncManager.SaveReplaceDocumentCommand(rptField, strWorkspaceId, strUserName, intTransId.ToString());
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any other failure marks the command as finished and failed, with progress
                    // 100 and the current time as its end time.
                    syncDocCmd.setStatus(SyncCommandStatus.FAILED);
                    syncDocCmd.Progress = 100;
                    syncDocCmd.EndDateTime = DateTime.Now;
                    // The error reason and the message both use the SyncRpt_ContactAdmin resource
                    // text.
                    syncDocCmd.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    syncDocCmd.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                    // A fixed generic code built from "400" and "GEN_0000" is converted for the
                    // sync report, whatever the actual exception was.
                    syncDocCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.SyncReport);
                    // The exception is logged only after the command's failure state is set.
                    ILCException.HandleException(e);                    
                }
            }
        }        
    }
}
