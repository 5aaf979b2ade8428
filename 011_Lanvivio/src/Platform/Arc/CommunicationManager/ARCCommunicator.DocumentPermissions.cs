/*
 * Sends document permission changes to the ARC service and turns each reply into a status report,
 * for one document or for a batch of sync commands, and clones workspaces from templates. Both
 * UpdateDocumentPermissions overloads use the same translation. Each group permission on a group
 * that is not read-only becomes a grantee entry: revoked, control or the default permission, plus
 * optional DRM and inheritance flags. The entries are serialized to XML with SerializeToXml and
 * sent through m_communicator. Both overloads depend on instance state such as requestPro,
 * sendAlert, groupId and groupName and the permission constants. The batch overload writes results
 * onto each command and then makes one SendAlert call for the documents whose update the server
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Data;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Linq;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using System.Xml;



using HighSpeedFileTransfer;

using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Permission

        /// <param name="documentObject">Document Object</param>
        public ServerReport UpdateDocumentPermissions(AbstractDocument documentObject)
        {
            // Builds one permission update for documentObject and returns a ServerReport. The
            // report is Complete with no server call when there is nothing to send; otherwise its
            // status and codes come from the response. Session-expired and communication errors
            // are rethrown. Other application errors are logged and the report built so far is
            // returned. Any other exception is wrapped in WSBCommunicationException.
            logInfo("Communication Update Document Permission - Start - Time -> ");
           
            // This report is returned as it stands when an application error other than a session
            // or communication error is caught, so its fields may never have been filled in.
            ServerReport serverReport = new ServerReport();
            try
            {
                //ARC-6628
                CommonUtilities.ValidateParameter("Update Document Permission Method", documentObject);

                // requestPro is shared instance state; it is created here only when no earlier
                // call has set it.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                //Here we are creating the request for ARC to Update the Permission.
                UpdateDocumentPermissionRequest ArcRequest = new UpdateDocumentPermissionRequest();
                // The XML body names the entity by the document's CurrentID with entity type
                // DOCUMENT and carries one permissionInfo per grantee.
                PermissionUpdateRequest serializedObj = new PermissionUpdateRequest();
                serializedObj.PermissionUpdate = new PermissionUpdate();
                serializedObj.PermissionUpdate.Entity = new PermissionEntity();
                serializedObj.PermissionUpdate.Entity.Id = documentObject.CurrentID;
                serializedObj.PermissionUpdate.Entity.EntityType = "DOCUMENT";
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo> permissionInfoList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo>();
                // Current permissions are sent when any exist. The original list is read only when
                // this array is null or empty, so the two loops never both add entries.
                IGroupPermission[] currentPermList = documentObject.GetGroupPermissions();
                if (currentPermList != null && currentPermList.Length > 0)
                {
                    foreach (IGroupPermission groupPerm in currentPermList)
                    {
                        // Groups with READONLY change status produce no entry at all, neither a
                        // grant nor a revoke.
                        if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.READONLY))
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo permissionInfoObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo();
                            permissionInfoObj.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                            // Convert.ToInt64 throws FormatException for a non-numeric group ID;
                            // that exception reaches the general catch and is wrapped as
                            // WSBCommunicationException.
                            permissionInfoObj.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                            permissionInfoObj.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                            // A group that may not see the document is sent as REVOKED with no DRM
                            // or inheritance data; every other level becomes either CONTROL or the
                            // PERMISSION constant.
                            if (groupPerm.Permission.IsSeeAllowed == PermissionApplied.None)
                            {
                                permissionInfoObj.Permission = "REVOKED";
                            }
                            else
                            {
                                // Only full control maps to CONTROL; partial or no control falls
                                // back to PERMISSION, so control rights are all-or-nothing in the
                                // request.
                                permissionInfoObj.Permission = (groupPerm.Permission.IsControlAllowed == PermissionApplied.Full) ? "CONTROL" : PERMISSION;
                                // Drm stays unset when DRM is disabled for the workspace. When it
                                // is enabled, Do_Not_Protect gives DRM_NONE. A MIME type that
                                // IsValidProtectionDocument accepts (given the IRM flag) gives
                                // DRM_NOSAVENOPRINT for Prevent_Print and DRM_NOSAVE for any other
                                // protection. Any other MIME type gives DRM_NONE. Example:
                                // Prevent_Print on a type that fails the check is sent as
                                // DRM_NONE.
                                if (documentObject.Workspace.IsDRMEnabled)
                                {
                                    if (groupPerm.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                    {
                                        permissionInfoObj.Drm = DRM_NONE;
                                    }
                                    else if (documentObject.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(documentObject.MimeType, documentObject.Workspace.IsIRMEnabled))
                                    {
                                        permissionInfoObj.Drm = (groupPerm.Permission.ProtectionType == ProtectionType.Prevent_Print) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                    }
                                    else
                                    {
                                        permissionInfoObj.Drm = DRM_NONE;
                                    }
                                }

                                // IsInherited is sent as T or F, and only when folder
                                // permissioning is on. The workspace must be an ArcWorkspace,
                                // because the as cast yields null otherwise and the method call
                                // then throws.
                                if (documentObject.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {
                                    permissionInfoObj.IsInherited = (documentObject.Workspace
                                        as ArcWorkspace).IsInheritedContentPermission(documentObject, groupPerm as GroupPermission) ? "T" : "F";
                                }
                            }
                            permissionInfoList.Add(permissionInfoObj);
                        }
                    }
                }
               // With no current permissions, every non-read-only group in OriginalPermissionList
               // is revoked. Example: original groups A and B, both editable, with an empty
               // current list yield two REVOKED entries and nothing else.
               if (currentPermList == null || currentPermList.Length == 0)
               {
                   if (documentObject.OriginalPermissionList != null && documentObject.OriginalPermissionList.Count > 0)
                   {
                       foreach (GroupPermission groupPerm in documentObject.OriginalPermissionList)
                       {
                           if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.READONLY))
                           {
                               Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo permissionInfoObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo();
                               permissionInfoObj.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                               permissionInfoObj.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                               permissionInfoObj.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                               permissionInfoObj.Permission = "REVOKED";
                               permissionInfoList.Add(permissionInfoObj);
                           }
                       }
                   }
               }
               // permissionInfoList is never null here, so the count alone decides whether a
               // request is sent.
               if (permissionInfoList != null && permissionInfoList.Count > 0)
               {
                   serializedObj.PermissionUpdate.PermissionInfo = permissionInfoList.ToArray();

                   // The serialized XML travels in requestProperty.Xml and reaches ArcRequest
                   // through UpdateDocumentPermission, which must be called before Invoke.
                   string Xml = SerializeToXml(serializedObj, typeof(PermissionUpdateRequest));
                   RequestProperty requestProperty = new RequestProperty();
                   // long.Parse throws FormatException for a non-numeric document or workspace ID,
                   // which ends up wrapped as WSBCommunicationException.
                   requestProperty.DocumentId = long.Parse(documentObject.CurrentID);
                   requestProperty.WorkspaceId = long.Parse(documentObject.Workspace.getWorkSpaceID());
                   requestProperty.Xml = Xml;
                   // Providecontext and Httpstatus are sent as the string flags T and F, the same
                   // values the batch overload uses.
                   requestProperty.Providecontext = "T";
                   requestProperty.Httpstatus = "F";
                   ArcRequest.UpdateDocumentPermission(requestProperty);
                   // Invoke's result is cast with as, so a response of another type becomes null
                   // and falls through to the generic error branch below.
                   ContentPermissionUpdateResponse arcResponse = m_communicator.Invoke(ArcRequest) as ContentPermissionUpdateResponse;
                   // There are three outcomes: a Status block, a failureResponse with at least one
                   // error, or neither. The last is reported as a fixed 400 error.
                   if (arcResponse != null && arcResponse.m_permissionUpdateResponse != null && arcResponse.m_permissionUpdateResponse.Status != null)
                   {
                       // ErrorCode and SubCode both take Status.code. That code must parse as an
                       // int, because int.Parse throws FormatException otherwise and the exception
                       // is wrapped as WSBCommunicationException.
                       serverReport.ErrorCode = arcResponse.m_permissionUpdateResponse.Status.code;
                       serverReport.SubCode = arcResponse.m_permissionUpdateResponse.Status.code;
                       serverReport.Message = arcResponse.m_permissionUpdateResponse.Status.message;
                       // The report is Complete only when HttpStatusCodeParser maps the parsed
                       // code to ILHttpStatusCode.Ok; any other mapping makes it Error. Message
                       // and codes are kept either way.
                       if (HttpStatusCodeParser.ResponseStatus(int.Parse(serverReport.SubCode)) == ILHttpStatusCode.Ok)
                       {
                           serverReport.CommandStatus = SyncCommandStatus.Complete;
                       }
                       else
                       {
                           serverReport.CommandStatus = SyncCommandStatus.Error;
                       }
                       //ARC-16701 START
                       serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.WSB);
                       //ARC-16701 END
                   }
                   else if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.errors != null && arcResponse.failureResponse.errors.Length > 0)
                   {
                       // Only the first error of the failure response is reported; later entries
                       // are ignored.
                       serverReport.ErrorCode = (arcResponse.failureResponse.errors[0]).code;
                       serverReport.SubCode = (arcResponse.failureResponse.errors[0]).subcode; //Get sub code if required in the command
                       serverReport.Message = (arcResponse.failureResponse.errors[0]).message;
                       // Success here is a plain string comparison against the numeric value of
                       // ILHttpStatusCode.Ok. A code with leading zeros or spaces therefore counts
                       // as Error.
                       if (serverReport.ErrorCode == ((int)(ILHttpStatusCode.Ok)).ToString())
                       {
                           serverReport.CommandStatus = SyncCommandStatus.Complete;
                       }
                       else
                       {
                           serverReport.CommandStatus = SyncCommandStatus.Error;
                       }
                       //ARC-16701 START
                       serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.WSB);
                       //ARC-16701 END
                       
                   }
                   else
                   {
                       // Neither a status nor an error list came back, which includes a null or
                       // wrongly typed response. A fixed 400 / GEN_0000 error with the localized
                       // contact-admin message is reported.
                       serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                       serverReport.ErrorCode= "400";
                       serverReport.SubCode = "GEN_0000";
                       serverReport.CommandStatus = SyncCommandStatus.Error;
                       if (string.IsNullOrEmpty(serverReport.ErrorCode))
                       {
                           serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.WSB);
                       }
                       else
                       {
                           serverReport.WsbErrorCode = serverReport.ErrorCode;
                       }
                   }
               }
               else
               {
                   // Nothing to send counts as success without contacting the server. This covers
                   // a document whose groups are all read-only, or one that has neither current
                   // nor original permissions.
                   serverReport.CommandStatus = SyncCommandStatus.Complete;
               }
               logInfo("Communication Update Document Permission - End - Time -> ");
              
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                // The error is logged first. Session-expired and communication errors are then
                // rethrown to the caller; other application errors are swallowed and the partly
                // filled report is returned.
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException) throw ilcEx;//ARC-23880               
            }
            catch (System.Threading.ThreadAbortException Tx)
            {
                // A thread abort is passed to HandleException without a log type and is not
                // rethrown in this block.
                ILCException.HandleException(Tx);
            }
            catch (Exception ex)
            {
                // Anything not derived from ILCBaseApplicationException, such as a parse failure,
                // is logged and rethrown as WSBCommunicationException with the original as its
                // inner exception.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return serverReport;
        }

        /// <summary>
        /// Operation to update the Document/Folder Permission
        /// </summary>
        /// <param name="syncDocPermCmds">SyncUpdateDocumentPermissionCommand</param>
        public List<ServerReport> UpdateDocumentPermissions(List<SyncUpdateDocumentPermissionCommand> syncDocPermCmds)
        {
            // Batch form. Each command's document is translated and sent in its own request, and
            // results are written onto the command: status, Progress, ErrorReason, WSBErrorCode
            // and EndDateTime. After the loop, an alert covering the confirmed documents may be
            // sent.
            logInfo("Communication Update Document Permission - Start - Time -> ");
            List<ServerReport> serverReport = new List<ServerReport>();
            try
            {
                //ARC-6628
                CommonUtilities.ValidateParameter("Update Document Permission Method", syncDocPermCmds);

                // These locals are declared once for the whole batch and are overwritten by each
                // command that reaches a branch assigning them.
                string errorCode = string.Empty;
                string subCode = string.Empty;
                string errorMessage = string.Empty;
                string wsbErrorCode = string.Empty;
                if (syncDocPermCmds != null && syncDocPermCmds.Count > 0)
                {
                    // Alert, PDF-conversion and group settings are read only from the first
                    // command and stored in instance fields, so they apply to the whole batch;
                    // differences on later commands are ignored.
                    sendAlert = syncDocPermCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF = syncDocPermCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF = syncDocPermCmds[0].ConvertImagesToPDF;
                    // groupId changes only when the first command's group key is non-null.
                    // groupName is taken only when a value is present and groupId is non-null.
                    if (syncDocPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        groupId = syncDocPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }
                    if (syncDocPermCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncDocPermCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    ArcWorkspace workspaceObject = (ArcWorkspace)syncDocPermCmds[0].Document.Workspace;
                }
                // Collects the documents whose update the server confirmed through the Status
                // branch; only these are passed to SendAlert.
                List<MnADocument> docs = new List<MnADocument>();
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                // The foreach body is the single try/catch statement that follows, with no braces.
                // The alert block after the catch therefore runs once, after every command has
                // been processed.
                foreach (SyncUpdateDocumentPermissionCommand item in syncDocPermCmds)
                try
                {

                    // Commands are marked InProgress before any work, so one that a session,
                    // communication or non-application error stops part way keeps that status.
                    item.setStatus(Lanvivio.Common.SyncCommandStatus.InProgress);
                    // On the success path below this document is cast with as to MnADocument,
                    // added to docs and flagged for alert, so batch documents are expected to be
                    // MnADocument.
                    AbstractDocument document = item.Document;

                    //Here we are creating the request for ARC to Update the Permission.
                    UpdateDocumentPermissionRequest ArcRequest = new UpdateDocumentPermissionRequest();
                    PermissionUpdateRequest serializedObj = new PermissionUpdateRequest();
                    serializedObj.PermissionUpdate = new PermissionUpdate();
                    serializedObj.PermissionUpdate.Entity = new PermissionEntity();
                    serializedObj.PermissionUpdate.Entity.Id = document.CurrentID;
                    serializedObj.PermissionUpdate.Entity.EntityType = "DOCUMENT";
                    List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo> permissionInfoList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo>();
                    // The translation matches the single-document overload: current permissions
                    // are sent first, and original permissions are revoked only when there are no
                    // current ones.
                    IGroupPermission[] currentPermList = document.GetGroupPermissions();
                    if (currentPermList != null && currentPermList.Length > 0)
                    {
                        foreach (IGroupPermission groupPerm in currentPermList)
                        {
                            // Frozen groups are left out, as in the single-document overload.
                            if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.READONLY))
                            {
                                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo permissionInfoObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo();
                                permissionInfoObj.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                                permissionInfoObj.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                permissionInfoObj.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                if (groupPerm.Permission.IsSeeAllowed == PermissionApplied.None)
                                {
                                    permissionInfoObj.Permission = "REVOKED";
                                }
                                else
                                {
                                    permissionInfoObj.Permission = (groupPerm.Permission.IsControlAllowed == PermissionApplied.Full) ? "CONTROL" : PERMISSION;
                                    if (document.Workspace.IsDRMEnabled)
                                    {
                                        if (groupPerm.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                        {
                                            permissionInfoObj.Drm = DRM_NONE;
                                        }
                                        else if (document.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(document.MimeType, document.Workspace.IsIRMEnabled))
                                        {
                                            permissionInfoObj.Drm = (groupPerm.Permission.ProtectionType == ProtectionType.Prevent_Print) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                        }
                                        else
                                        {
                                            permissionInfoObj.Drm = DRM_NONE;
                                        }
                                    }
                                    // With folder permissioning on, IsInherited is T or F from the
                                    // ArcWorkspace check, so the workspace must be an ArcWorkspace
                                    // here too.
                                    if (document.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                    {
                                        permissionInfoObj.IsInherited = (document.Workspace
                                            as ArcWorkspace).IsInheritedContentPermission(document, groupPerm as GroupPermission) ? "T" : "F";
                                    }
                                }
                                permissionInfoList.Add(permissionInfoObj);
                            }
                        }
                    }
                    

                    // An empty current list with editable original groups becomes a revoke for
                    // each of them, so clearing every permission on a document still reaches the
                    // server.
                    if (currentPermList == null || currentPermList.Length == 0)
                    {
                        if (document.OriginalPermissionList != null && document.OriginalPermissionList.Count > 0)
                        {
                            foreach (GroupPermission groupPerm in document.OriginalPermissionList)
                            {
                                if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.READONLY))
                                {
                                    Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo permissionInfoObj = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.permissionInfo();
                                    permissionInfoObj.GranteeInfo = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo();
                                    permissionInfoObj.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                    permissionInfoObj.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                    permissionInfoObj.Permission = "REVOKED";
                                    permissionInfoList.Add(permissionInfoObj);
                                }
                            }
                        }
                    }
                    // No entries means no request; the command is set Complete with Progress 100
                    // in the else branch.
                    if (permissionInfoList.Count > 0)
                    {
                        serializedObj.PermissionUpdate.PermissionInfo = permissionInfoList.ToArray();
                        string Xml = SerializeToXml(serializedObj, typeof(PermissionUpdateRequest));
                        RequestProperty requestProperty = new RequestProperty();
                        requestProperty.DocumentId = long.Parse(document.CurrentID);
                        requestProperty.WorkspaceId = long.Parse(document.Workspace.getWorkSpaceID());
                        requestProperty.Xml = Xml;
                        requestProperty.Providecontext = "T";
                        requestProperty.Httpstatus = "F";
                        ArcRequest.UpdateDocumentPermission(requestProperty);
                        // Each command makes its own round trip. A SessionExpiredException or
                        // WebServiceCommunicationException thrown here stops the remaining
                        // commands; other application errors go to the inner catch.
                        ContentPermissionUpdateResponse arcResponse = m_communicator.Invoke(ArcRequest) as ContentPermissionUpdateResponse;
                        if (arcResponse != null && arcResponse.m_permissionUpdateResponse != null && arcResponse.m_permissionUpdateResponse.Status != null)
                        {
                            errorCode = arcResponse.m_permissionUpdateResponse.Status.code;
                            subCode = arcResponse.m_permissionUpdateResponse.Status.code;
                            errorMessage = arcResponse.m_permissionUpdateResponse.Status.message;
                            // int.Parse throws FormatException for a non-numeric status code. That
                            // is not an application exception, so it escapes the inner catch, ends
                            // the batch and is wrapped as WSBCommunicationException.
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(errorCode)) == ILHttpStatusCode.Ok)
                            {
                                // Progress is set to 100 on both Complete and Error, marking the
                                // command finished either way.
                                item.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                item.Progress = 100;
                                // Contains keeps a document from being added twice when several
                                // commands target it; Alert is set only when the document is first
                                // added.
                                if (!docs.Contains(document as MnADocument))
                                {
                                    docs.Add((document as MnADocument));
                                    (document as MnADocument).Alert = true;
                                }

                            }
                            else
                            {
                                item.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                                item.Progress = 100;
                            }
                            // ErrorReason receives the status message on success as well as on
                            // failure.
                            item.ErrorReason = errorMessage;
                            //ARC-16701 START
                            item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.WSB);
                            //ARC-16701 END
                        }
                        else if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.errors != null && arcResponse.failureResponse.errors.Length > 0)
                        {
                            // This branch writes ErrorCode, SubCode and Message on the command
                            // rather than ErrorReason. Even when it results in Complete, the
                            // document is not added to docs, so it is not alerted.
                            item.ErrorCode = (arcResponse.failureResponse.errors[0]).code;
                            item.SubCode = (arcResponse.failureResponse.errors[0]).subcode; //Get sub code if required in the command
                            item.Message = (arcResponse.failureResponse.errors[0]).message;
                            // Success is a string comparison with the numeric value of
                            // ILHttpStatusCode.Ok, as in the single-document overload.
                            if (item.ErrorCode == ((int)(ILHttpStatusCode.Ok)).ToString())
                            {
                                item.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                            }
                            else
                            {
                                item.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                            }
                            //ARC-16701 START
                            item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(item.ErrorCode, item.SubCode, ErrorCodeDestination.WSB);
                            //ARC-16701 END
                            
                        }
                        else
                        {
                            // Reached when the response is null, of another type, or carries
                            // neither a status nor errors. The command fails with the localized
                            // contact-admin message and 400 / GEN_0000.
                            errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");
                            errorCode = "400";
                            subCode = "GEN_0000";
                            item.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                            item.Progress = 100;
                            item.ErrorReason = errorMessage;
                            if (string.IsNullOrEmpty(wsbErrorCode))
                            {
                                item.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.WSB);
                            }
                            else
                            {
                                item.WSBErrorCode = wsbErrorCode;
                            }

                        }
                    }
                    else
                    {
                        // Nothing to send counts as success with no server call, for example when
                        // every group is read-only.
                        item.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                        item.Progress = 100;
                    }
                    // EndDateTime is stamped on every path that finishes the try block, whether
                    // the command succeeded or failed.
                    item.EndDateTime = DateTime.Now;
                }
                catch (ILCBaseApplicationException ilcEx)
                {
                    // Session and communication errors still stop the batch; any other
                    // application error fails only this command and the next one is sent.
                    if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException) throw ilcEx;
                    // The command is marked Error with the exception message, Progress 100 and its
                    // own EndDateTime, since the try block never reached its stamp; the loop then
                    // continues.
                    ILCException.HandleException(ilcEx, LogMessageType.Error);
                    item.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                    item.Progress = 100;
                    item.ErrorReason = ilcEx.Message;
                    item.EndDateTime = DateTime.Now;
                }
                // One alert covers the whole batch. It is built from docs, the first command's
                // recipients, custom subject and note, per-group alerts and immediate flag, with
                // UPDATE_ALERT_EVENT_TYPE. SendAlert is called even when docs is empty.
                if (sendAlert)
                {
                    IWorkspaceUserGroup[] groupsToAlert = null;
                    string customSubj = string.Empty;
                    string customNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> wsGrAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceAlert = false;
                    // With an empty command list the defaults apply: no groups, empty subject and
                    // note, an empty dictionary and no forced alert.
                    if (syncDocPermCmds.Count > 0)
                    {
                        groupsToAlert = syncDocPermCmds[0].GroupsToSendAlert;
                        customSubj = syncDocPermCmds[0].CustomAlertSubject;
                        customNote = syncDocPermCmds[0].CustomAlertNote;
                        wsGrAlerts = syncDocPermCmds[0].WSGroupAlerts;
                        forceAlert = syncDocPermCmds[0].ForceImmediateAlert;
                    }
                    SendAlert(docs, groupsToAlert, UPDATE_ALERT_EVENT_TYPE, customSubj, customNote, wsGrAlerts, forceAlert);
                }
                logInfo("Communication Update Document Permission - End - Time -> ");
              
            }
            catch (ILCBaseApplicationException ilcEx)
            {
                // A session or communication error stops the batch and leaves later commands
                // without a final status; other application errors reaching here are only logged.
                ILCException.HandleException(ilcEx, LogMessageType.Error);
                if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException) throw ilcEx;//ARC-23880

            }
            catch (System.Threading.ThreadAbortException Tx)
            {
                ILCException.HandleException(Tx);
            }
            catch (Exception ex)
            {
                // Non-application exceptions, such as a FormatException from parsing an ID or
                // status code, are logged and rethrown wrapped in WSBCommunicationException.
                ILCException.HandleException(ex, LogMessageType.Error);
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return serverReport;
        }

        /// <summary>
        ///Currently the ARC didnt have support for the Pull's permission operation.This is just a stub which will always return success
        /// </summary>
        /// <param name="folderObject">Folder Object</param>
        public Lanvivio.Common.Response GetFolderDetails(Lanvivio.Common.BusinessObject.Interface.IFolder folderObject)
        {
            // Returns Success for every folder without contacting the server, whatever
            // folderObject holds.
            return Lanvivio.Common.Response.Success;
        }

      

        #endregion
        #region Template methods
        /// <summary>
        /// Creates one workspace per command from the workspace's CloneWorkspaceTemplateId, name
        /// and host, and records status, times and WSB error code on each command. A null or empty
        /// list does nothing. Session and communication errors stop the remaining commands; other
        /// failures mark only the current command as Error, and the loop continues.
        /// </summary>
        public void CloneExchange(List<SyncCreateWorkspaceCommand> createWorksapceCommands)
        {
            if(createWorksapceCommands != null && createWorksapceCommands.Count > 0)
            {
                foreach(SyncCreateWorkspaceCommand createWorkspace in createWorksapceCommands)
                {
                    try {
                        ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - Start Create Exchange", LogMessageType.Information, LogMessagePriority.Low);
                        createWorkspace.StartDateTime = DateTime.Now;
                        // StartDateTime and InProgress are set before the server call, so a
                        // command stopped by a rethrown session or communication error is left
                        // InProgress.
                        createWorkspace.setStatus(SyncCommandStatus.InProgress);
                        string workspaceId = this.CreateWorkspace(createWorkspace.Workspace.CloneWorkspaceTemplateId, createWorkspace.Workspace.ILname, createWorkspace.Workspace.ILhost);
                        // The new workspace ID returned by CreateWorkspace is stored in ILuri as
                        // urn:Lanvivio:WORKSPACE.<id>. ClonedWorkspaceId is read through
                        // getWorkSpaceID only after that assignment.
                        createWorkspace.Workspace.ILuri = "urn:Lanvivio:WORKSPACE." + workspaceId;
                        createWorkspace.Workspace.ClonedWorkspaceId = createWorkspace.Workspace.getWorkSpaceID();
                        createWorkspace.EndDateTime = DateTime.Now;
                        createWorkspace.setStatus(SyncCommandStatus.Complete);
                        // Success is reported with the WSB code converted from 201, used for both
                        // the code and the sub-code.
                        createWorkspace.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("201", "201", ErrorCodeDestination.WSB); //ARC-16701
                        ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - End Create Exchange", LogMessageType.Information, LogMessagePriority.Low);
                    }
                    catch(ILCBaseApplicationException ilcEx)
                    {
                        //ARC-23880 
                        if (ilcEx is SessionExpiredException || ilcEx is WebServiceCommunicationException) throw ilcEx;
                        createWorkspace.EndDateTime = DateTime.Now;
                        createWorkspace.setStatus(SyncCommandStatus.Error);
                        // Application errors keep their own ErrorCode as the WSB code, without
                        // conversion, and their message becomes ErrorReason.
                        createWorkspace.WSBErrorCode = ilcEx.ErrorCode;
                        createWorkspace.ErrorReason = ilcEx.Message;
                    }
                    catch (System.Threading.ThreadAbortException Tx)
                    {
                        // A thread abort is only logged; the command keeps the status it had
                        // before the failure.
                        ILCException.HandleException(Tx);
                    }
                    catch(Exception ex)
                    {
                        // Other exceptions mark the command Error with the exception message but
                        // set no WSBErrorCode, and a failure line is logged at information level.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        createWorkspace.EndDateTime = DateTime.Now;
                        createWorkspace.setStatus(SyncCommandStatus.Error);
                        createWorkspace.ErrorReason = ex.Message;
                        ILCLogging.HandleLogging("ArcCommunicator.CloneExchange - Failed Create Exchange", LogMessageType.Information, LogMessagePriority.Low);
                    }
                }
            }

        }
        #endregion


    }
}
