/*
 * Runs the business-process copy, workspace role, permissioned content group, document access
 * report and document note operations of the ARC communicator. Each method builds a request, sends
 * it through the static m_communicator's Invoke and casts the reply to the expected response type,
 * treating a failed cast or missing fields as no data. Several methods lazily create the shared
 * requestPro field and overwrite its properties, so its contents always reflect the most recent
 * call. CopyBusinessProcesses drives CopyBusinessProcess once per command, records status and
 * error fields on each command, then builds one ServerReport per command in input order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using Lanvivio.Arc.BusinessObject.PM;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Communicator class for ARC to communicate with Service
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region "Copy Business Process"

        /// <summary>
        /// Copies the service pointed by the Copy Business Process Commands to the target workspace ids
        /// </summary>
        /// <param name="syncCopyBusinessProcessCommands">Copy Business Process Commands</param>
        /// <returns>List of Server Reports</returns>
        public List<ServerReport> CopyBusinessProcesses(List<SyncCopyBusinessProcessCommand> syncCopyBusinessProcessCommands)
        {
            logInfo("Communication CopyBusinessProcesses-> ");

            List<ServerReport> listServerReport = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("CopyBusinessProcesses", syncCopyBusinessProcessCommands);

                // requestPro is a field shared with CopyBusinessProcess and the document access
                // report, created here only if no earlier call has created it.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                GetCopyBPResponse response = null;
                ARCResponse arcResponse = null;
                List<ARCResponse> lstResults = new List<ARCResponse>();

                // Declared outside the loop, but both branches below assign codeStr and
                // messageCode before they are read, so a previous command's values are never
                // reported for the current one.
                var messageCode = string.Empty;
                var codeStr = string.Empty;
                var errorMessage = string.Empty;
                var errorCode = string.Empty;

                foreach (SyncCopyBusinessProcessCommand syncCommand in syncCopyBusinessProcessCommands)
                {
                    // Start time and InProgress are set before the service call; if a session or
                    // communication exception escapes below, this command keeps the InProgress
                    // status and gets no EndDateTime.
                    syncCommand.StartDateTime = DateTime.Now;
                    syncCommand.setStatus(SyncCommandStatus.InProgress);

                    BusinessProcess businessProcess = syncCommand.CopyBusinessProcess;
                    // Cleared for each command so that the failure checks below see only this
                    // command's outcome.
                    arcResponse = null;
                    response = null;
                    errorMessage = string.Empty;
                    errorCode = string.Empty;

                    // Service Call
                    try
                    {
                        // The raw response is kept in arcResponse because a failed call comes back
                        // as a base ARCResponse carrying failureResponse, and the cast to
                        // GetCopyBPResponse then yields null.
                        arcResponse = CopyBusinessProcess(businessProcess, syncCommand.Workspace.getWorkSpaceID());
                        response = arcResponse as GetCopyBPResponse;
                    }
                    catch (ILCBaseApplicationException be)
                    {
                        ILCException.HandleException(be, LogMessageType.ERROR);
                        // These two types leave this loop and are rethrown by the outer catch, so
                        // later commands are not attempted and no reports are returned.
                        if (be is SessionExpiredException || be is WebServiceCommunicationException)
                        {
                            throw be;
                        }
                        // These values are reset per command. While errorCode holds a value, it
                        // takes precedence over the code built from the response.
                        errorCode = be.ErrorCode;
                        errorMessage = be.Message;
                        
                        response =  null;
                    }
                    catch (System.Threading.ThreadAbortException te)
                    {
                        ILCException.HandleException(te);
                    }
                    catch (Exception e)
                    {
                        ILCException.HandleException(e, LogMessageType.ERROR);
                        // No errorCode is taken from general exceptions, so the command's WSB code
                        // is later derived from codeStr and messageCode.
                        errorMessage = e.Message;
                        response =  null;
                    }

                    // arcResponse is null when the call throws, so the failure branch reads
                    // only this command's failureResponse.
                    if (response == null || response.copyBPResponse == null)
                    {
                        // A server-side failure supplies its own message, code and subcode, which
                        // replace any exception message captured above.
                        if (arcResponse != null && arcResponse.failureResponse != null)
                        {
                            errorMessage = arcResponse.failureResponse.m_status.message;
                            codeStr = arcResponse.failureResponse.m_status.code;
                            messageCode = arcResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            // No usable server status: an exception message is kept if present,
                            // otherwise the localized contact-admin text is used, paired with code
                            // "400" and GEN_0000 as the subcode.
                            if (errorMessage == string.Empty)
                                errorMessage = ILResources.GetString("SyncRpt_ContactAdmin");

                            codeStr = "400";
                            messageCode = ErrorCode.GEN_0000.ToString();
                        }

                        syncCommand.setStatus(SyncCommandStatus.Error);
                        syncCommand.Progress = 100;

                        syncCommand.ErrorReason = errorMessage;
                        if (string.IsNullOrEmpty(errorCode))
                        {
                            syncCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(codeStr, messageCode);
                        }
                        else
                        {
                            syncCommand.WSBErrorCode = errorCode;
                        }

                        logInfo("Server Send Error Response -- Code --> " + codeStr + " Sub Code--> " + messageCode + " Error Message--> " + errorMessage);

                        // arcResponse may be null here; it is still added so that lstResults holds
                        // exactly one entry per command in the same order, and the second loop
                        // maps a null entry to a generic report.
                        lstResults.Add(arcResponse);
                    }
                    else
                    {
                        // Both codeStr and messageCode take Status.code, so ConvertWSBErrorCode
                        // receives the same value twice for a returned copy response.
                        messageCode = response.copyBPResponse.Status.code;
                        codeStr = response.copyBPResponse.Status.code;
                        errorMessage = response.copyBPResponse.Status.message;

                        // int.Parse throws FormatException on a non-numeric code; the outer catch
                        // wraps that in WSBCommunicationException and the whole batch returns no
                        // reports. Only a code that HttpStatusCodeParser maps to Ok marks the
                        // command Complete; for example "200" would be expected to do so.
                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(messageCode)) == ILHttpStatusCode.Ok)
                        {
                            syncCommand.setStatus(SyncCommandStatus.Complete);
                            syncCommand.Progress = 100;
                        }
                        else
                        {
                            syncCommand.setStatus(SyncCommandStatus.Error);
                            syncCommand.Progress = 100;
                        }
                        // ErrorReason is set from the status message even when the command
                        // completed, so it is not a reliable failure flag on its own.
                        syncCommand.ErrorReason = errorMessage;
                        syncCommand.WSBErrorCode =
                            CommonUtilities.ConvertWSBErrorCode(codeStr, messageCode);
                        logInfo("Server Error Response -- Code --> " + codeStr + " Sub Code--> " + messageCode + " Error Message--> " + errorMessage);

                        lstResults.Add(response);
                    }

                    syncCommand.EndDateTime = DateTime.Now;
                }

                // Second pass turns each collected response into a ServerReport; listServerReport
                // therefore has one report per command, in the same order as the input.
                bool genericError = false;
                foreach (ARCResponse arcResp in lstResults)
                {
                    // Reset for each response so a generic result from one entry does not carry
                    // over to the next.
                    genericError = false;
                    ServerReport serverReport = new ServerReport();
                    if (arcResp != null)
                    {
                        var copyResponse = arcResp as GetCopyBPResponse;

                        // A successful copy response fills the report from copyBPResponse.Status,
                        // using m_subcode as the subcode; ErrorCode is left unset on this path.
                        if (copyResponse != null && copyResponse.copyBPResponse != null)
                        {
                            serverReport.ResponseString = copyResponse.ResponseXML;
                            serverReport.Code = copyResponse.copyBPResponse.Status.code;
                            serverReport.Message = copyResponse.copyBPResponse.Status.message;
                            serverReport.SubCode = copyResponse.copyBPResponse.Status.m_subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(copyResponse.copyBPResponse.Status.code, copyResponse.copyBPResponse.Status.m_subcode);
                        }
                        else if (arcResp != null && arcResp.failureResponse != null)
                        {
                            // Failure responses fill the report from failureResponse.m_status,
                            // including errorId as ErrorCode, before HandleARCError receives the
                            // response.
                            serverReport.Code = arcResp.failureResponse.m_status.code;
                            serverReport.Message = arcResp.failureResponse.m_status.message;
                            serverReport.ErrorCode = arcResp.failureResponse.m_status.errorId;
                            serverReport.SubCode = arcResp.failureResponse.m_status.subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResp.failureResponse.m_status.code, arcResp.failureResponse.m_status.subcode);
                            HandleARCError(arcResp);
                        }
                        else
                        {
                            // A response that is neither a copy response with content nor a
                            // failure response is reported the same way as a null entry.
                            genericError = true;
                        }
                    }
                    else
                    {
                        genericError = true;
                    }

                    if (genericError)
                    {
                        // Generic report: code "400", the localized contact-admin message,
                        // IL_ARC_GEN_0000 for ErrorCode, SubCode and WsbErrorCode, and an empty
                        // response string.
                        serverReport.Code = "400";
                        serverReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = ErrorCode.IL_ARC_GEN_0000.ToString();
                        serverReport.SubCode = ErrorCode.IL_ARC_GEN_0000.ToString();
                        serverReport.ResponseString = "";
                        serverReport.WsbErrorCode = ErrorCode.IL_ARC_GEN_0000.ToString();
                    }

                    listServerReport.Add(serverReport);
                }
                logInfo("Communication Copy Business Process - End - Time -> ");
            }
            catch (ILCBaseApplicationException iCommEx)
            {
                // Application exceptions, including the session and communication exceptions
                // rethrown from the loop, reach the caller as they are.
                throw iCommEx;
            }
            catch (System.Threading.ThreadAbortException te)
            {
                ILCException.HandleException(te);
            }
            catch (System.Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Any other exception, such as the FormatException from int.Parse above, is logged
                // and rethrown wrapped as WSBCommunicationException with the original as inner
                // exception.
                throw new WSBCommunicationException(e.Message, e);
            }

            return listServerReport;
        }
        
        /// <summary>
        /// Place call to communicator module to copy a Business Process
        /// </summary>
        /// <param name="businessProcess">Business Process</param>
        /// <param name="targetWorkspaceId">Target Workspace Id</param>
        /// <returns>ARC response</returns>
        private ARCResponse CopyBusinessProcess(BusinessProcess businessProcess, string targetWorkspaceId)
        {
            CommonUtilities.ValidateParameter("CopyBusinessProcess", businessProcess);
            
            // Same lazy creation as in CopyBusinessProcesses, so this method also works when it is
            // reached without that setup.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // The serialized body carries only the target workspace; the process to copy is passed
            // to the request creator separately as businessProcess.ProcessId.
            CopyBusinessProcessRequestCreator copyBPRequestCreator = new CopyBusinessProcessRequestCreator();
            CopyBusinessProcessRequest copyBPSearchRequest = new CopyBusinessProcessRequest();
            
            // Workspace Ids
            copyBPSearchRequest.WorkspaceIds = new[] { targetWorkspaceId };

            // Serialize the Request
            string xml = SerializeToXml(copyBPSearchRequest, typeof(CopyBusinessProcessRequest));
            // Xml is assigned before requestPro is handed to the creator; because requestPro is
            // shared, this overwrites the body left by any earlier call.
            requestPro.Xml = xml;

            logInfo("Communication - CopyBusinessProcess XML-> " + xml);
            copyBPRequestCreator.CreateCopyBusinessProcessRequest(requestPro, businessProcess.ProcessId);

            // The returned response is either a GetCopyBPResponse or a base response with
            // failureResponse, which CopyBusinessProcesses distinguishes by casting.
            return ARCCommunicator.m_communicator.Invoke(copyBPRequestCreator);
        }

        #endregion
       
        /// <summary>
        /// Gets the workspace group role from the arc
        /// </summary>
        /// <param name="workspace"></param>
        public void GetWorkspaceGroupMemberRoles(AbstractWorkspace workspace)
        {

            // The name passed for validation differs from the method name, which matters only
            // where that string appears in messages.
            CommonUtilities.ValidateParameter("GetWorkspaceGroupUserRoles", workspace);

            List<WorkspaceGroupMemberRole> workspaceGroupMemberRoleList = null;

            RequestProperty requestProperty = new RequestProperty();
            // A fresh RequestProperty is used here rather than the shared requestPro; Int64.Parse
            // throws FormatException if the workspace id is not numeric.
            requestProperty.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());
            GetWorkspaceGroupRoleRequest request = new GetWorkspaceGroupRoleRequest();
            request.getWorkspaceGroupUserRole(requestProperty);
            WorkspaceGroupRoleResponse wsgrpRes = ARCCommunicator.m_communicator.Invoke(request) as WorkspaceGroupRoleResponse;

            // Roles are only applied when the response carries at least one role; otherwise the
            // workspace is left untouched.
            if (wsgrpRes != null && wsgrpRes.getWorkspaceGroupResponse != null && wsgrpRes.getWorkspaceGroupResponse.workspaceGroupRole != null && wsgrpRes.getWorkspaceGroupResponse.workspaceGroupRole.Length > 0)
            {
                workspaceGroupMemberRoleList = new List<WorkspaceGroupMemberRole>();

                // Each server role becomes a WorkspaceGroupMemberRole with its id, name and parent
                // role id copied directly.
                foreach (var grpRole in wsgrpRes.getWorkspaceGroupResponse.workspaceGroupRole)
                {
                    WorkspaceGroupMemberRole workspaceGroupMemberRole = new WorkspaceGroupMemberRole();
                    workspaceGroupMemberRole.CurrentId = grpRole.Id;
                    workspaceGroupMemberRole.Name = grpRole.Name;
                    workspaceGroupMemberRole.ParentRoleId = grpRole.ParentRoleId;

                    workspaceGroupMemberRoleList.Add(workspaceGroupMemberRole);
                }

                if (workspaceGroupMemberRoleList.Count > 0)
                {
                    if (workspace.WorkspaceGroupMemberRoles == null)
                    {
                        workspace.WorkspaceGroupMemberRoles = new List<WorkspaceGroupMemberRole>();
                    }

                    // Roles are appended to any list already on the workspace, so calling this
                    // twice for the same workspace leaves both sets in the list.
                    workspace.WorkspaceGroupMemberRoles.AddRange(workspaceGroupMemberRoleList);
                }                 
            }
        }
        /// <summary>
        /// Get the Permissioned contentgroups for Workspace and sync it in local db
        /// </summary>
        /// <param name="workspace"></param>
        /// <returns></returns>
        public List<WorkspaceUserGroup> GetPermissionedContentGroups(AbstractWorkspace workspace, List<AbstractFolder> folderList, List<WorkspaceUserGroup> existingGroups)
        {
            // The result list is created before validation and the try block, so even when an
            // exception is caught below the caller receives a list, possibly partial.
            var userGroupPermissioners = new List<WorkspaceUserGroup>();
            CommonUtilities.ValidateParameter("GetPermissionedContentGroups", workspace);
            // The permission pool of the GroupPermissionGenerator singleton is cleared on every
            // call, before any request is made.
            GroupPermissionGenerator.Instance.ClearPermissionPool();
            try
            {
                // With no folders, no request is sent and the result stays empty, which also skips
                // the pruning of existingGroups below.
                if (folderList != null && folderList.Count > 0)
                {
                    GetContentPermissionedGroupsRequest request = new GetContentPermissionedGroupsRequest();
                    ContentPermissionedGroupsRequest pgRequest = new ContentPermissionedGroupsRequest();
                    pgRequest.Folders = new PermissionedFolders();
                    // Folder ids are sent in the same order as folderList; an id array sized to
                    // the folder count keeps one slot per folder.
                    pgRequest.Folders.Id = new string[folderList.Count];

                    for (int i = 0; i < folderList.Count; i++)
                    {
                        pgRequest.Folders.Id[i] = folderList[i].CurrentID;
                    }

                    var reqXml = SerializeToXml(pgRequest, typeof(ContentPermissionedGroupsRequest));
                    // The serialized folder list and the workspace id are both passed to the
                    // request before it is invoked.
                    request.GetContentPermissionedGroups(workspace.getWorkSpaceID(), reqXml);

                    GetFolderPermissionedGroupResponse folderGroupsResponse =
                        ARCCommunicator.m_communicator.Invoke(request) as GetFolderPermissionedGroupResponse;

                    if (folderGroupsResponse != null &&
                        folderGroupsResponse.permissionedGroupsResponse != null &&
                        folderGroupsResponse.permissionedGroupsResponse.Permissioned != null &&  
                        folderGroupsResponse.permissionedGroupsResponse.Permissioned.PermissionInfo != null &&
                        folderGroupsResponse.permissionedGroupsResponse.Permissioned.PermissionInfo.Length > 0)
                    {
                        var folderPermissionInfo = folderGroupsResponse.permissionedGroupsResponse.Permissioned.PermissionInfo;
                        if (folderPermissionInfo != null && folderPermissionInfo.Length > 0)
                        {
                            foreach (FolderGroupPermissionInfo groupPermissionInfo in folderPermissionInfo)
                            {
                                // Only grantees with a non-empty GranteeId and IsWorkspaceUser
                                // equal to "F" are taken as groups; any other flag value,
                                // including a missing one, is skipped.
                                if (groupPermissionInfo != null &&
                                    !string.IsNullOrEmpty(groupPermissionInfo.GranteeId) &&
                                    groupPermissionInfo.IsWorkspaceUser == "F")
                                {
                                    // An existing group with the same id is reused as the same
                                    // instance. Lookup is against existingGroups only, not against
                                    // groups added earlier in this loop, so a grantee listed for
                                    // several folders is added once per listing.
                                    var wsGroup = GetWSGroupFromExistingList(existingGroups, groupPermissionInfo.GranteeId);
                                    if(wsGroup == null)
                                    {
                                        // New groups are built from GranteeInfo, marked with a
                                        // Success create status, given an empty note, then brought
                                        // online and registered under the workspace id.
                                        wsGroup = new ArcWorkspaceUserGroup(workspace);
                                        (wsGroup as ArcWorkspaceUserGroup).CreateStatus = global::Lanvivio.Common.Response.Success;
                                        wsGroup.Name = groupPermissionInfo.GranteeInfo.GroupName;
                                        wsGroup.CurrentID = groupPermissionInfo.GranteeId;
                                        wsGroup.GroupType = groupPermissionInfo.GranteeInfo.GroupType;
                                        wsGroup.GroupDetails.GroupName = groupPermissionInfo.GranteeInfo.GroupName;
                                        wsGroup.GroupDetails.GroupType = GetUserGroupType(groupPermissionInfo.GranteeInfo.GroupType);

                                        wsGroup.GroupDetails.GroupNote = string.Empty;
                                        wsGroup.online();
                                        wsGroup.register(workspace.Id.WorkspaceId);
                                    }
                                    // Reused and newly created groups both go into the result in
                                    // the order the server listed them.
                                    userGroupPermissioners.Add(wsGroup);
                                }
                            }
                        }
                    }
                }

                // existingGroups is pruned in place only when the server returned at least one
                // permissioned group; with none, the caller's list is left unchanged.
                if (existingGroups != null && existingGroups.Count > 0 && userGroupPermissioners != null
                    && userGroupPermissioners.Count > 0)
                {
                    int deleted_groups = 0;
                    // Each pass counts existing groups that are also in the result until it meets
                    // one that is not, removes it and breaks, since the list changed during
                    // enumeration. The loop ends when a pass counts every remaining group.
                    // Example: existing A, B, C and result A, C: pass one counts A, removes B,
                    // counter 1 against count 2; pass two counts A and C, counter 2 equals count
                    // 2, done.
                    do
                    {
                        deleted_groups = 0;
                        if (existingGroups != null && existingGroups.Count > 0)
                        {
                            foreach (WorkspaceUserGroup existingGrp in existingGroups)
                            {
                                // Groups are matched by CurrentID, not by object identity.
                                if (userGroupPermissioners.Find(wsGrp => wsGrp.CurrentID == existingGrp.CurrentID) == null)
                                {
                                    existingGroups.Remove(existingGrp);
                                    break;
                                }
                                else
                                {
                                    deleted_groups = deleted_groups + 1;
                                    continue;
                                }
                            }
                        }
                    }
                    while (deleted_groups != existingGroups.Count);
                }
            }
            catch (Exception be)
            {
                // Exceptions are logged and not rethrown; the method returns whatever groups were
                // collected before the failure.
                ILCException.HandleException(be);
            }
            return userGroupPermissioners;
        }

        private WorkspaceUserGroup GetWSGroupFromExistingList(List<WorkspaceUserGroup> existingGroups, string wsGroupId)
        {
            WorkspaceUserGroup workspaceUserGroup = null;
            if (existingGroups != null && existingGroups.Count > 0)
            {
                // Returns the first group whose CurrentID matches, or null when the list is null,
                // empty or has no match.
                workspaceUserGroup = existingGroups.Find(existingGrp => existingGrp.CurrentID == wsGroupId);
            }
            return workspaceUserGroup;
        }
        #region Content_DocumentAccessReport

        /// <summary>
        /// Gets entire document access report.
        /// </summary>
        /// <param name="document">A document</param>
        /// <returns>List of Document access repport entry objects</returns>
        public List<DocumentAccessReportRawEntry> GetDocumentAccessReport(AbstractDocument document)
        {
            // Stays null, not empty, when the document or its workspace is missing or when the
            // response has no rows, so callers must check for null.
            List<DocumentAccessReportRawEntry> documentAccessReportRawEntries = null;
            if (null != document && null != document.Workspace)
            {
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }

                // The shared requestPro is overwritten with this document's workspace and document
                // ids; Int64.Parse throws FormatException on non-numeric ids.
                requestPro.WorkspaceId = Int64.Parse(document.Workspace.getWorkSpaceID());
                requestPro.DocumentId = Int64.Parse(document.CurrentID);
                GetDocumentAccessReportRequest request = new GetDocumentAccessReportRequest();

                request.documentAccessReportRequest(requestPro);

                GetDocumentAccessReportResponse resp =
                                ARCCommunicator.m_communicator.Invoke(request) as GetDocumentAccessReportResponse;

                if (resp != null && resp.documentAccessReportResponse != null && resp.documentAccessReportResponse.DocumentAccessReport != null &&
                 resp.documentAccessReportResponse.DocumentAccessReport.Length > 0)
                {
                    foreach (DocumentAccessReport documentAccessReport in
                        resp.documentAccessReportResponse.DocumentAccessReport)
                    {
                        // Only report sections whose Id is "docAccessInfo" and that have rows are
                        // read; every other section is ignored.
                        if (documentAccessReport.Id != null && documentAccessReport.Id == "docAccessInfo" &&
                         documentAccessReport.DocumentAccessReportRow != null)
                        {
                            foreach (DocumentAccessReportRow documentAccessReportRow in documentAccessReport.DocumentAccessReportRow)
                            {
                                // The list is created on the first row found, which keeps the null
                                // result when no section contributes rows.
                                if (null == documentAccessReportRawEntries)
                                {
                                    documentAccessReportRawEntries = new List<DocumentAccessReportRawEntry>();
                                }
                                DocumentAccessReportRawEntry documentAccessReportRawEntry = new DocumentAccessReportRawEntry();
                                documentAccessReportRawEntry.Access = documentAccessReportRow.Access;
                                documentAccessReportRawEntry.AlertFailure = documentAccessReportRow.AlertFailure;
                                documentAccessReportRawEntry.Descriptor = documentAccessReportRow.Descriptor;
                                documentAccessReportRawEntry.ErrorCode = documentAccessReportRow.ErrorCode;

                                // Each date is converted only when the server sent it; a missing
                                // date leaves the entry's property at its default value.
                                if (null != documentAccessReportRow.FirstAlert)
                                {
                                    documentAccessReportRawEntry.FirstAlert = documentAccessReportRow.FirstAlert.GetAsDateTime();
                                }
                                if (null != documentAccessReportRow.FirstViewedOn)
                                {
                                    documentAccessReportRawEntry.FirstViewedOn = documentAccessReportRow.FirstViewedOn.GetAsDateTime();
                                }

                                documentAccessReportRawEntry.GroupId = documentAccessReportRow.GroupId;
                                documentAccessReportRawEntry.GroupType = documentAccessReportRow.GroupType;
                                if (null != documentAccessReportRow.LastAlert)
                                {
                                    documentAccessReportRawEntry.LastAlert = documentAccessReportRow.LastAlert.GetAsDateTime();
                                }
                                if (null != documentAccessReportRow.LastViewedOn)
                                {
                                    documentAccessReportRawEntry.LastViewedOn = documentAccessReportRow.LastViewedOn.GetAsDateTime();
                                }
                                documentAccessReportRawEntry.Printed = documentAccessReportRow.Printed;
                                documentAccessReportRawEntry.UserId = documentAccessReportRow.UserId;
                                documentAccessReportRawEntry.Viewed = documentAccessReportRow.Viewed;

                                if (null != documentAccessReportRow.ViewedOn)
                                {
                                    documentAccessReportRawEntry.ViewedOn = documentAccessReportRow.ViewedOn.GetAsDateTime();
                                }
                                documentAccessReportRawEntry.ViewedVersion = documentAccessReportRow.ViewedVersion;

                                documentAccessReportRawEntries.Add(documentAccessReportRawEntry);
                            }
                        }
                    }
                }
            }
            return documentAccessReportRawEntries;
        }
        #endregion

        #region DocumentImpl_GetDocumentNotes

        /// <summary>
        /// A function to retrieve notes for multiple documents along with all the security checks.
        /// </summary>
        /// <param name="documents">Document Objects.</param>
        public void PopulateDocumentNotes(List<AbstractDocument> documents)
        {
            // A null or empty list returns without any request, and documents are only ever
            // changed by setting Note.
            if (documents != null && documents.Count > 0)
            {
                List<string> currentIDs = new List<string>();
                List<AbstractDocument> permissionedDocuments = new List<AbstractDocument>();
                foreach (AbstractDocument document in documents)
                {
                    // Only documents flagged HasNote with a non-empty CurrentID are requested; for
                    // example d1 with a note, d2 without and d3 with a note give the ids d1 and
                    // d3.
                    if (document.HasNote && !string.IsNullOrEmpty(document.CurrentID))
                    {
                        currentIDs.Add(document.CurrentID);
                        permissionedDocuments.Add(document);
                    }
                }

                // The workspace of the first selected document is used for the whole request, so
                // every selected document is expected to belong to that workspace.
                if (currentIDs.Count > 0 && permissionedDocuments[0].Workspace != null)
                {
                    long workspaceId = Int64.Parse(permissionedDocuments[0].Workspace.getWorkSpaceID());
                    GetDocumentNotesResponse response = GetDocumentNotes(currentIDs, workspaceId) as GetDocumentNotesResponse;

                    // m_status must be present but its value is not inspected; only the first
                    // contentNotes entry is read below.
                    if (null != response && null != response.m_getContentNotesResponse && null != response.m_getContentNotesResponse.m_status &&
                        response.m_getContentNotesResponse.contentNotes != null && response.m_getContentNotesResponse.contentNotes.Length > 0)
                    {
                        if (null != response.m_getContentNotesResponse.contentNotes[0].documentNote &&
                                            response.m_getContentNotesResponse.contentNotes[0].documentNote.Length > 0)
                        {
                            var items = response.m_getContentNotesResponse.contentNotes[0].documentNote;
                            // For each returned note, the first selected document with the same id
                            // receives it; selected documents with no matching note keep their
                            // previous Note value.
                            for (int i = 0; i <= items.Length - 1; i++)
                            {
                                foreach (AbstractDocument document in permissionedDocuments)
                                {
                                    if (document.CurrentID == response.m_getContentNotesResponse.contentNotes[0].documentNote[i].Id)
                                    {
                                        document.Note = response.m_getContentNotesResponse.contentNotes[0].documentNote[i].Note;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion


    }
}
