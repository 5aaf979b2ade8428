/*
 * Sends a document's workspace-group permissions to the server and turns the reply into a sync
 * result. Each document becomes one PermissionUpdateRequest with a single DOCUMENT entity and one
 * permissionInfo per non-deleted group. That request is serialized to XML, carried in a
 * RequestProperty, sent through m_communicator, and read back as a
 * ContentPermissionUpdateResponse. The single-document overload reports through a ServerReport.
 * The batch overload writes the outcome onto each command, copies alert and conversion settings
 * from the first command into shared instance fields, and sends one alert after the loop for the
 * documents whose update succeeded.
 */
#region Using Directives

using HighSpeedFileTransfer;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using ILResources = Lanvivio.Common.ILResources.ILResources;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass;
using ContentPermissionUpdateResponse = Lanvivio.Platform.Arc.CommunicationManager.Response.ContentPermissionUpdateResponse;


#endregion Using Directives

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region Update documents

        /// <summary>
        /// Builds and sends the permission update for one document and returns the outcome as a
        /// ServerReport. If there are no current group permissions, every non-deleted group in
        /// OriginalPermissionList is sent as REVOKED. If nothing at all remains to send, it reports
        /// success without calling the server. Session expiry is the only exception that leaves the
        /// method; every other failure becomes a FAILED report with code 400 and subcode GEN_0000.
        /// </summary>
        public ServerReport UpdateDocumentPermissions(AbstractDocument documentObject)
        {
            logInfo("Communication Update Document Permission - Start - Time -> ");
            var serverReport = new ServerReport();

            try
            {
                // A failed validation is expected to throw, which lands in one of the catch blocks
                // below rather than producing a report here.
                CommonUtilities.ValidateParameter("Update Document Permission Method", documentObject); 

                // Lazily creates the shared requestPro field if no earlier call has done so. The
                // request built below uses its own RequestProperty instead.
                if (null == requestPro)
                {
                    requestPro = new RequestProperty();
                }

                // The wire shape nests as follows: PermissionUpdateRequest holds an array of
                // PermissionUpdate, and the one PermissionUpdate built here holds the document
                // entity plus its permissionInfo array.
                UpdateDocumentPermissionRequest updateDocumentPermissionRequest = new UpdateDocumentPermissionRequest();
                SerializedRequestObject.PermissionUpdateRequest updPermissionUpdateRequest = new SerializedRequestObject.PermissionUpdateRequest();
                List<SerializedRequestObject.PermissionUpdate> updPermissionUpdate = new List<SerializedRequestObject.PermissionUpdate>();
                SerializedRequestObject.PermissionUpdate permissionUpdate = new SerializedRequestObject.PermissionUpdate()
                {
                    Entity = new SerializedRequestObject.PermissionEntity()
                    {
                        Id = documentObject.CurrentID,
                        EntityType = "DOCUMENT"
                    }
                };
                List<permissionInfo> arrayOfPermissionInfo = new List<permissionInfo>();
                // Current group permissions on the document. A null or empty result switches to
                // the revoke-all path further down.
                var permissionedWSGroup = documentObject.GetGroupPermissions();
                if ((permissionedWSGroup != null) && (permissionedWSGroup.Length > 0))
                {
                    foreach (var groupPermission in permissionedWSGroup)
                    {
                        // Groups marked DELETED are left out entirely, so the server receives
                        // neither a grant nor a revoke for them.
                        if (!groupPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.DELETED))
                        {
                            permissionInfo arrayOfPermInfo = new permissionInfo();
                            arrayOfPermInfo.GranteeInfo = new GranteeInfo();
                            arrayOfPermInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPermission.WorkspaceUserGroup.CurrentID);
                            arrayOfPermInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                            // When the see permission is not applied, the group is sent as
                            // REVOKED. In that case no DRM or inheritance flag is set.
                            if (groupPermission.Permission.IsSeeAllowed == PermissionApplied.NOTAPPLIED)
                            {
                                arrayOfPermInfo.Permission = "REVOKED";
                            }
                            else
                            {
                                // Control access is sent as CONTROL. Anything else that can still
                                // see the document is sent with the PERMISSION constant.
                                arrayOfPermInfo.Permission = groupPermission.Permission.IsControlAllowed == PermissionApplied.APPLIED ? "CONTROL" : PERMISSION;

                                // Drm is only filled in when the workspace has DRM enabled.
                                // Otherwise the field is left at its default.
                                if (documentObject.Workspace.IsDRMEnabled)
                                {
                                    // Worked example: ProtectionType NONE gives DRM_NONE.
                                    // DOWNLOADNOPRINT on a MIME type that
                                    // IsValidProtectionDocument accepts gives DRM_NOSAVENOPRINT.
                                    // Any other protection type on an accepted MIME type gives
                                    // DRM_NOSAVE. A MIME type that is not accepted falls back to
                                    // DRM_NONE.
                                    if (groupPermission.Permission.ProtectionType == ProtectionType.NONE)
                                    {
                                        arrayOfPermInfo.Drm = DRM_NONE;
                                    }
                                    else if (documentObject.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(documentObject.MimeType, documentObject.Workspace.IsIRMEnabled))
                                    {
                                        arrayOfPermInfo.Drm = (groupPermission.Permission.ProtectionType == ProtectionType.DOWNLOADNOPRINT) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                    }
                                    else
                                    {
                                        arrayOfPermInfo.Drm = DRM_NONE;
                                    }
                                }

                                // The inheritance flag is only sent when folder permissioning is
                                // on, and it is encoded as the string "T" or "F".
                                if (documentObject.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {
                                    // The cast through object with as passes null when the
                                    // permission is not a concrete GroupPermission, so
                                    // IsInheritedContentPermission receives null in that case.
                                    arrayOfPermInfo.IsInherited = ((ArcWorkspace)documentObject.Workspace).IsInheritedContentPermission(documentObject, (object)groupPermission as GroupPermission) ? "T" : "F";
                                }
                            }

                            arrayOfPermissionInfo.Add(arrayOfPermInfo);
                        }
                    }
                }

                // Revoke-all path. For example, if the document originally granted groups 7 and 9
                // and now has no group permissions, two REVOKED entries are sent, one for each
                // group that is not deleted.
                if ((permissionedWSGroup == null) || (permissionedWSGroup.Length == 0))
                {
                    if (documentObject.OriginalPermissionList != null && documentObject.OriginalPermissionList.Count > 0)
                    {
                        foreach (var groupPerm in documentObject.OriginalPermissionList)
                        {
                            if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.DELETED))
                            {
                                permissionInfo arrayOfPermInfo = new permissionInfo();
                                arrayOfPermInfo.GranteeInfo = new GranteeInfo();
                                arrayOfPermInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                arrayOfPermInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                arrayOfPermInfo.Permission = "REVOKED";
                                arrayOfPermissionInfo.Add(arrayOfPermInfo);
                            }
                        }
                    }
                }

                // An empty list means there is nothing to change. The method skips the server call
                // and reports SUCCESSFUL.
                if (arrayOfPermissionInfo != null && arrayOfPermissionInfo.Count > 0)
                {
                    permissionUpdate.PermissionInfo = arrayOfPermissionInfo.ToArray();
                    updPermissionUpdate.Add(permissionUpdate);
                    updPermissionUpdateRequest.PermissionUpdate = updPermissionUpdate.ToArray();
                    // The XML string is what actually travels: it goes into RequestProperty.Xml,
                    // alongside the numeric document and workspace IDs.
                    string updPermissionUpdateRequestXML = SerializeToXml(updPermissionUpdateRequest, typeof(SerializedRequestObject.PermissionUpdateRequest));
                    RequestProperty requestProperty = new RequestProperty();
                    // long.Parse throws on an ID that is not numeric. The general catch below
                    // turns that into the generic 400/GEN_0000 failure report.
                    requestProperty.DocumentId = long.Parse(documentObject.CurrentID);
                    requestProperty.WorkspaceId = long.Parse(documentObject.Workspace.getWorkSpaceID());
                    requestProperty.Xml = updPermissionUpdateRequestXML;
                    requestProperty.Providecontext = "T";
                    requestProperty.Httpstatus = "F";
                    updateDocumentPermissionRequest.UpdateDocumentPermission(requestProperty);
                    // The as cast yields null when Invoke returns nothing or a different response
                    // type. Both cases fall through to the final else branch.
                    ContentPermissionUpdateResponse contentPermissionUpdateResponse = m_communicator.Invoke(updateDocumentPermissionRequest) as ContentPermissionUpdateResponse;
                    // The server reply takes one of three shapes: a status block, a failure block
                    // carrying an error array, or neither. Each shape fills the report
                    // differently.
                    if (contentPermissionUpdateResponse != null && contentPermissionUpdateResponse.m_permissionUpdateResponse != null && contentPermissionUpdateResponse.m_permissionUpdateResponse.Status != null)
                    {
                        serverReport.ErrorCode = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.code;
                        // SubCode is given the same status code as ErrorCode. int.Parse on it
                        // throws if the code is not numeric, and that exception ends up in the
                        // general catch.
                        serverReport.SubCode = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.code;
                        serverReport.Message = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.message;
                        // The command counts as SUCCESSFUL only when HttpStatusCodeParser maps the
                        // numeric status to 200. Any other mapped value marks it FAILED.
                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(serverReport.SubCode)) == 200)
                        {
                            serverReport.CommandStatus = SyncCommandStatus.SUCCESSFUL;
                        }
                        else
                        {
                            serverReport.CommandStatus = SyncCommandStatus.FAILED;
                        }
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.PLATFORM);
                    }
                    else if (contentPermissionUpdateResponse != null && contentPermissionUpdateResponse.failureResponse != null && contentPermissionUpdateResponse.failureResponse.errors != null && contentPermissionUpdateResponse.failureResponse.errors.Length > 0)
                    {
                        // Only the first entry of the errors array is reported. Any further errors
                        // are ignored.
                        serverReport.ErrorCode = contentPermissionUpdateResponse.failureResponse.errors[0].code;
                        serverReport.SubCode = contentPermissionUpdateResponse.failureResponse.errors[0].subcode;
                        serverReport.Message = contentPermissionUpdateResponse.failureResponse.errors[0].message;
                        // Here the error code string is compared directly with "200" instead of
                        // going through HttpStatusCodeParser.
                        if (serverReport.ErrorCode == "200")
                        {
                            serverReport.CommandStatus = SyncCommandStatus.SUCCESSFUL;
                        }
                        else
                        {
                            serverReport.CommandStatus = SyncCommandStatus.FAILED;
                        }
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.PLATFORM);
                    }
                    else
                    {
                        // Fallback used when the reply carries neither block: a generic
                        // contact-admin message with code 400 and subcode GEN_0000.
                        serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = "400";
                        serverReport.SubCode = "GEN_0000";
                        serverReport.CommandStatus = SyncCommandStatus.FAILED;
                        // ErrorCode was just set to "400", so the else branch runs and
                        // WsbErrorCode becomes "400" without any conversion.
                        if(string.IsNullOrEmpty(serverReport.ErrorCode))
                        {
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.PLATFORM);
                        }
                        else {
                            serverReport.WsbErrorCode = serverReport.ErrorCode;
                        }
                    }

                }
                else
                {
                    serverReport.CommandStatus = SyncCommandStatus.SUCCESSFUL;
                }

                logInfo("Communication Update Document Permission - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);

                // Session expiry is rethrown to the caller. Every other application exception is
                // folded into the generic failure report.
                if (ex is SessionExpiredException)
                {
                    throw ex;
                }
                else
                {
                    serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                    serverReport.ErrorCode = "400";
                    serverReport.SubCode = "GEN_0000";
                    serverReport.CommandStatus = SyncCommandStatus.FAILED;
                    // ErrorCode was just set to "400", so this takes the else branch and
                    // WsbErrorCode is "400".
                    if (string.IsNullOrEmpty(serverReport.ErrorCode))
                    {
                        serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.PLATFORM);
                    }
                    else
                    {
                        serverReport.WsbErrorCode = serverReport.ErrorCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any other exception, such as a FormatException from long.Parse or int.Parse, is
                // logged and becomes a FAILED report. Unlike the branches above, WsbErrorCode here
                // comes from ConvertWSBErrorCode.
                ILCException.HandleException(ex, LogMessageType.ERROR);
                serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                serverReport.ErrorCode = "400";
                serverReport.SubCode = "GEN_0000";
                serverReport.CommandStatus = SyncCommandStatus.FAILED;
                serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverReport.ErrorCode, serverReport.SubCode, ErrorCodeDestination.PLATFORM);
            }

            return serverReport;
        }

        /// <summary>
        /// Batch form. Each command is sent separately, and its status, progress, error fields and
        /// end time are written onto the command itself. The returned serverReports list is never
        /// added to, so callers read outcomes from the commands. SessionExpiredException and
        /// WebServiceCommunicationException propagate, other application exceptions are swallowed,
        /// and unexpected exceptions are wrapped in WSBCommunicationException.
        /// </summary>
        public List<ServerReport> UpdateDocumentPermissions(List<SyncUpdateDocumentPermissionCommand> syncDocPermCmds)
        {
            logInfo("Communication Update Document Permission - Start - Time -> ");
            var serverReports = new List<ServerReport>();

            try
            {
                CommonUtilities.ValidateParameter("Update Document Permission Method", syncDocPermCmds); 

                // These locals are shared across loop iterations. A later command can therefore
                // see values left over from an earlier one until they are reassigned. wsbErrorCode
                // is never assigned and stays empty.
                string statusCode = string.Empty;
                string errorCode = string.Empty;
                string errorReason = string.Empty;
                string wsbErrorCode = string.Empty;

                if (syncDocPermCmds != null && syncDocPermCmds.Count > 0)
                {
                    // Alert, PDF-conversion and group settings are read only from the first
                    // command and stored in shared instance fields. Values on later commands are
                    // not consulted.
                    sendAlert = syncDocPermCmds[0].SendAlertForPermissioning;
                    convertOfficeDocsToPDF = syncDocPermCmds[0].ConvertOfficeDocsToPDF;
                    convertImagesToPDF = syncDocPermCmds[0].ConvertImagesToPDF;
                    // groupId keeps whatever value it already held when Key is null. groupName is
                    // only overwritten when both Value and groupId are non-null.
                    if (syncDocPermCmds[0].PermissionedWorkspaceGroup.Key != null)
                    {
                        groupId = syncDocPermCmds[0].PermissionedWorkspaceGroup.Key.ToString();
                    }
                    if (syncDocPermCmds[0].PermissionedWorkspaceGroup.Value != null && groupId != null)
                    {
                        groupName = syncDocPermCmds[0].PermissionedWorkspaceGroup.Value;
                    }
                    ArcWorkspace workspaceObject = (ArcWorkspace)(syncDocPermCmds[0].Document.Workspace);
                }

                SplitDocPermCommandList(syncDocPermCmds, 50);
               
                // Collects the documents whose update succeeded through the status path, so that
                // one alert covers the whole batch after the loop.
                ThreadSafeList<MnADocument> permUpdatedDocsForAlert = new ThreadSafeList<MnADocument>();
                if (null == requestPro)
                {
                    requestPro = new RequestProperty();
                }
                foreach (SyncUpdateDocumentPermissionCommand updateDocumentPermCmd in syncDocPermCmds)
                {
                    // Each command has its own try block, so one failing document is marked FAILED
                    // and the loop moves on to the rest.
                    try
                    {
                        // The command is marked EXECUTING before any work starts. Every path below
                        // moves it to SUCCESSFUL or FAILED.
                        updateDocumentPermCmd.setStatus(SyncCommandStatus.EXECUTING);
                        AbstractDocument documentObject = updateDocumentPermCmd.Document;
                        UpdateDocumentPermissionRequest updateDocumentPermissionRequest = new UpdateDocumentPermissionRequest();
                        SerializedRequestObject.PermissionUpdateRequest updPermissionUpdateRequest = new SerializedRequestObject.PermissionUpdateRequest();
                        List<SerializedRequestObject.PermissionUpdate> updPermissionUpdate = new List<SerializedRequestObject.PermissionUpdate>();
                        SerializedRequestObject.PermissionUpdate permissionUpdate = new SerializedRequestObject.PermissionUpdate()
                        {
                            Entity = new SerializedRequestObject.PermissionEntity()
                            {
                                Id = documentObject.CurrentID,
                                EntityType = "DOCUMENT"
                            }
                        };
                        List<permissionInfo> arrayOfPermissionInfo = new List<permissionInfo>();
                        var permissionedWSGroup = documentObject.GetGroupPermissions();
                        // Unlike the single-document overload, this path has no fallback to
                        // OriginalPermissionList. An empty current list sends an empty
                        // permissionInfo array rather than revokes.
                        if ((permissionedWSGroup != null) && (permissionedWSGroup.Length > 0))
                        {
                            foreach (IGroupPermission groupPerm in permissionedWSGroup)
                            {

                                if (!groupPerm.WorkspaceUserGroup.hasStatus(ChangeStatus.DELETED))
                                {

                                    permissionInfo arrayOfPermInfo = new permissionInfo();
                                    arrayOfPermInfo.GranteeInfo = new GranteeInfo();
                                    arrayOfPermInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPerm.WorkspaceUserGroup.CurrentID);
                                    arrayOfPermInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                    // The mapping matches the single-document overload: no see
                                    // access gives REVOKED, control access gives CONTROL, and all
                                    // other access gives PERMISSION.
                                    if (groupPerm.Permission.IsSeeAllowed == PermissionApplied.NOTAPPLIED)
                                    {
                                        arrayOfPermInfo.Permission = "REVOKED";
                                    }
                                    else
                                    {
                                        arrayOfPermInfo.Permission = groupPerm.Permission.IsControlAllowed == PermissionApplied.APPLIED ? "CONTROL" : PERMISSION;

                                        // DRM selection is the same as in the single-document
                                        // overload: NONE gives DRM_NONE, DOWNLOADNOPRINT on an
                                        // accepted MIME type gives DRM_NOSAVENOPRINT, other
                                        // protection types on an accepted MIME type give
                                        // DRM_NOSAVE, and otherwise DRM_NONE.
                                        if (documentObject.Workspace.IsDRMEnabled)
                                        {
                                            if (groupPerm.Permission.ProtectionType == ProtectionType.NONE)
                                            {
                                                arrayOfPermInfo.Drm = DRM_NONE;
                                            }
                                            else if (documentObject.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(documentObject.MimeType, documentObject.Workspace.IsIRMEnabled))
                                            {
                                                arrayOfPermInfo.Drm = (groupPerm.Permission.ProtectionType == ProtectionType.DOWNLOADNOPRINT) ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                            }
                                            else
                                            {
                                                arrayOfPermInfo.Drm = DRM_NONE;
                                            }
                                        }

                                        if (documentObject.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                        {
                                            arrayOfPermInfo.IsInherited = ((ArcWorkspace)documentObject.Workspace).IsInheritedContentPermission(documentObject, (object)groupPerm as GroupPermission) ? "T" : "F";
                                        }
                                    }

                                    arrayOfPermissionInfo.Add(arrayOfPermInfo);
                                }
                            }
                        }

                        // There is no emptiness check here, so the request is sent even when every
                        // group was skipped as deleted.
                        permissionUpdate.PermissionInfo = arrayOfPermissionInfo.ToArray();
                        updPermissionUpdate.Add(permissionUpdate);
                        updPermissionUpdateRequest.PermissionUpdate = updPermissionUpdate.ToArray();
                        string updPermissionUpdateRequestXML = SerializeToXml(updPermissionUpdateRequest, typeof(SerializedRequestObject.PermissionUpdateRequest));
                        RequestProperty requestProperty = new RequestProperty();
                        requestProperty.DocumentId = long.Parse(documentObject.CurrentID);
                        requestProperty.WorkspaceId = long.Parse(documentObject.Workspace.getWorkSpaceID());
                        requestProperty.Xml = updPermissionUpdateRequestXML;
                        requestProperty.Providecontext = "T";
                        requestProperty.Httpstatus = "F";
                        updateDocumentPermissionRequest.UpdateDocumentPermission(requestProperty);
                        // As in the single-document overload, a null or wrongly typed response
                        // lands in the final else branch and marks the command FAILED.
                        ContentPermissionUpdateResponse contentPermissionUpdateResponse = m_communicator.Invoke(updateDocumentPermissionRequest) as ContentPermissionUpdateResponse;
                        if (contentPermissionUpdateResponse != null && contentPermissionUpdateResponse.m_permissionUpdateResponse != null && contentPermissionUpdateResponse.m_permissionUpdateResponse.Status != null)
                        {
                            statusCode = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.code;
                            errorCode = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.code;
                            errorReason = contentPermissionUpdateResponse.m_permissionUpdateResponse.Status.message;
                            // On a mapped 200 status the command is set to SUCCESSFUL with
                            // progress 100, and the document is queued for the alert.
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(statusCode)) == 200)
                            {
                                updateDocumentPermCmd.setStatus(SyncCommandStatus.SUCCESSFUL);
                                updateDocumentPermCmd.Progress = 100;
                                // The Contains check stops a document from being queued twice when
                                // two commands in the batch refer to it. Alert is only set on the
                                // first addition.
                                if (!permUpdatedDocsForAlert.Contains(documentObject as MnADocument))
                                {
                                    permUpdatedDocsForAlert.Add(documentObject as MnADocument);
                                    (documentObject as MnADocument).Alert = true;
                                }
                            }
                            else
                            {
                                updateDocumentPermCmd.setStatus(SyncCommandStatus.FAILED);
                                updateDocumentPermCmd.Progress = 100;
                            }
                            // ErrorReason and WSBErrorCode are set on both the success and the
                            // failure outcome of the status branch.
                            updateDocumentPermCmd.ErrorReason = errorReason;
                            updateDocumentPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, statusCode, ErrorCodeDestination.PLATFORM);
                        }
                        else if (contentPermissionUpdateResponse != null && contentPermissionUpdateResponse.failureResponse != null && contentPermissionUpdateResponse.failureResponse.errors != null && contentPermissionUpdateResponse.failureResponse.errors.Length > 0)
                        {
                            // This branch fills ErrorCode, SubCode and Message instead of
                            // ErrorReason. It leaves Progress unchanged and does not queue the
                            // document for the alert, even when the code is "200".
                            updateDocumentPermCmd.ErrorCode = contentPermissionUpdateResponse.failureResponse.errors[0].code;
                            updateDocumentPermCmd.SubCode = contentPermissionUpdateResponse.failureResponse.errors[0].subcode;
                            updateDocumentPermCmd.Message = contentPermissionUpdateResponse.failureResponse.errors[0].message;
                            if (updateDocumentPermCmd.ErrorCode == "200")
                            {
                                updateDocumentPermCmd.setStatus(SyncCommandStatus.SUCCESSFUL);
                            }
                            else 
                            {
                                updateDocumentPermCmd.setStatus(SyncCommandStatus.FAILED);
                            }
                            updateDocumentPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateDocumentPermCmd.ErrorCode, updateDocumentPermCmd.SubCode, ErrorCodeDestination.PLATFORM);
                        }
                        else
                        {

                            // Generic failure for a reply with neither block. The error fields are
                            // written into the shared locals before being copied onto the command.
                            errorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                            errorCode = "400";
                            statusCode = "GEN_0000";
                            updateDocumentPermCmd.setStatus(SyncCommandStatus.FAILED);
                            updateDocumentPermCmd.Progress = 100;
                            updateDocumentPermCmd.ErrorReason = errorReason;
                            // wsbErrorCode is always empty at this point, so the code is always
                            // converted from 400 and GEN_0000.
                            if(string.IsNullOrEmpty(wsbErrorCode))
                            {
                                updateDocumentPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, statusCode, ErrorCodeDestination.PLATFORM);
                            }
                            else
                            {
                                updateDocumentPermCmd.WSBErrorCode = wsbErrorCode;
                            }
                        }
                        // The end time is stamped on every path that completes without an
                        // exception. The catch below stamps it separately.
                        updateDocumentPermCmd.EndDateTime = DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        // Any exception for this one command, including parse and invoke failures,
                        // marks only that command FAILED with the generic codes. ErrorReason is
                        // not copied onto the command here.
                        ILCException.HandleException(ex);
                        errorReason = ILResources.GetString("SyncRpt_ContactAdmin");
                        errorCode = "400";
                        statusCode = "GEN_0000";
                        updateDocumentPermCmd.setStatus(SyncCommandStatus.FAILED);
                        updateDocumentPermCmd.Progress = 100;
                        updateDocumentPermCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, statusCode, ErrorCodeDestination.PLATFORM);
                        updateDocumentPermCmd.EndDateTime = DateTime.Now;
                    }
                }

                // sendAlert was copied from the first command before the loop. When it is false,
                // no alert is sent for any document in the batch.
                if (sendAlert)
                {
                    IWorkspaceUserGroup[] groupsToAlert = null;
                    string customerAlertSubject = string.Empty;
                    string customerAlertNote = string.Empty;
                    Dictionary<IBusinessObject, CustomAlertBody> WSGroupAlerts = new Dictionary<IBusinessObject, CustomAlertBody>();
                    bool forceImmediateAlert = false;

                    // Alert recipients, custom subject and note, per-group bodies and the
                    // immediate flag also come only from the first command.
                    if (syncDocPermCmds.Count > 0)
                    {
                        groupsToAlert = syncDocPermCmds[0].GroupsToSendAlert;
                        customerAlertSubject = syncDocPermCmds[0].CustomAlertSubject;
                        customerAlertNote = syncDocPermCmds[0].CustomAlertNote;
                        WSGroupAlerts = syncDocPermCmds[0].WSGroupAlerts;
                        forceImmediateAlert = syncDocPermCmds[0].ForceImmediateAlert;
                    }

                    // The list passed here holds only documents whose status-branch update
                    // succeeded. It may be empty if every command failed.
                    SendAlert(permUpdatedDocsForAlert, groupsToAlert, UPDATE_ALERT_EVENT_TYPE, customerAlertSubject, customerAlertNote, WSGroupAlerts, forceImmediateAlert);
                }

                logInfo("Communication Update Document Permission - End - Time -> ");
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);

                // These two exception types leave the method. Any other application exception is
                // logged and the empty serverReports list is returned.
                if (ex is SessionExpiredException || ex is WebServiceCommunicationException)
                {
                    throw ex;
                }
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // A thread abort is logged without LogMessageType.ERROR and is not wrapped.
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                // Unexpected exceptions outside the per-command loop are logged and rethrown
                // wrapped in WSBCommunicationException, keeping the original as the inner
                // exception.
                throw new WSBCommunicationException(ex.Message, ex);
            }

            return serverReports;
        }

        /// <summary>
        /// Returns Response.FAILURE for every input without reading folderObject.
        /// </summary>
        public Lanvivio.Common.Response GetFolderDetails(IFolder folderObject)
        {
            return Lanvivio.Common.Response.FAILURE;
        }

        #endregion Update documents

    }
}
