/*
 * Copies business processes into target workspaces through the ARC web service, reads workspace
 * group roles and folder-permissioned groups, fetches a document's access report, and fills in
 * document notes. Each public method builds a request object, sends it through
 * m_communicator.Invoke, and maps the typed response onto platform objects or report entries.
 * CopyBusinessProcesses runs one private CopyBusinessProcess call per command, updates each
 * command's status, and then turns the collected responses into ServerReport entries. The copy
 * path and the access report write into the shared requestPro field, creating it on first use, so
 * its contents reflect whichever of those calls ran last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Framework.Logger;
using Lanvivio.Common.ILResources;
using HighSpeedFileTransfer;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// Provides methods to access the ARC web services with request and response serialization and deserialization.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        #region ICommunicator BR14.4.0 Methods
        /// <summary>
        /// copy business processes from source workspace to multiple target workspaces
        /// </summary>
        public List<ServerReport> CopyBusinessProcesses(List<Lanvivio.Platform.SyncManager.SyncCopyBusinessProcessCommand> syncCopyBusinessProcessCommands)
        {
            // Added for Communication trace Logs.
            logInfo("Communication CopyBusinessProcesses-> ");

            // Filled only after every command has been tried; an exception that escapes the outer
            // try leaves it unreturned.
            List<ServerReport> serverReports = new List<ServerReport>();

            try
            {
                // Checks only the list argument; the individual commands and their workspaces are
                // dereferenced without a check further down.
                CommonUtilities.ValidateParameter("CopyBusinessProcesses", syncCopyBusinessProcessCommands);

                if (this.requestPro == null)
                {
                    this.requestPro = new RequestProperty();
                }

                GetCopyBPResponse copyBPResponse = null;
                ARCResponse arcResponse = null;

                // Gets exactly one entry per command, in command order, because both result
                // branches below add one. It can hold null when the call threw, and the report
                // loop turns that into a generic error report.
                List<ARCResponse> arcResponsesList = new List<ARCResponse>();

                string resCode = string.Empty;
                string resSubCode = string.Empty;
                string responseMsg = string.Empty;
                string wsbErrorCode = string.Empty;

                // loop through target workspaces
                foreach(SyncManager.SyncCopyBusinessProcessCommand syncCopyBusinessProcessCommand in syncCopyBusinessProcessCommands)
                {
                    // Status starts as Queued and is overwritten with Completed or Failed below,
                    // unless a session or communication exception aborts the whole batch first.
                    syncCopyBusinessProcessCommand.StartDateTime = DateTime.Now;
                    syncCopyBusinessProcessCommand.setStatus(SyncCommandStatus.Queued);

                    BusinessProcess businessProcessToCopy = syncCopyBusinessProcessCommand.CopyBusinessProcess;
                    // These per-command results are reset so nothing carries over from the
                    // previous target. resCode and resSubCode are not reset here because every
                    // branch below assigns them.
                    arcResponse = null;
                    copyBPResponse = null;
                    responseMsg = string.Empty;
                    wsbErrorCode = string.Empty;
                    try
                    {
                        arcResponse = this.CopyBusinessProcess(businessProcessToCopy, syncCopyBusinessProcessCommand.Workspace.getWorkSpaceID());
                        copyBPResponse = arcResponse as GetCopyBPResponse;
                    }
                    catch (ILCBaseApplicationException ec)
                    {
                        ILCException.HandleException(ec, LogMessageType.EXCEPTION);
                        //StatusException shares a common baseclass - ARCBaseApplicationException with InvalidParameterException.
                        //So if the catch block catches the InvalidParmaeterException, status code will be wrongly set to 400, which is incorrect.
                        //Hence the below check is required to ensure that only statuscode exceptions are captured at this level.
                        if (ec is SessionExpiredException || ec is WebServiceCommunicationException)
                        {
                            // Rethrowing here reaches the outer catch, which rethrows again, so
                            // the remaining commands are never attempted and this one stays
                            // Queued.
                            throw ec;
                        }

                        // Kept so the exception's own code is used in place of one converted from
                        // resCode and resSubCode.
                        wsbErrorCode = ec.ErrorCode;

                        responseMsg = ec.Message;
                        copyBPResponse = null;
                    }
                    catch (System.Threading.ThreadAbortException threadAbort)
                    {
                        // When this catch is taken, arcResponse is still null, so the failure
                        // branch below reports the generic 400 / GEN_0000 error for this command.
                        ILCException.HandleException(threadAbort);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.EXCEPTION);
                        responseMsg = ex.Message;
                        copyBPResponse = null;
                    }
                    // A missing typed copy payload counts as failure, whether the call threw,
                    // returned a different response type, or returned a failure response.
                    if (copyBPResponse == null || copyBPResponse.copyBPResponse == null)
                    {
                        // A server failure response supplies its own message and codes. Otherwise
                        // the command gets code 400, subcode GEN_0000 and, if no exception message
                        // was captured, the localized contact-administrator text.
                        if (arcResponse != null && arcResponse.failureResponse != null)
                        {
                            responseMsg = arcResponse.failureResponse.m_status.message;
                            resCode = arcResponse.failureResponse.m_status.code;
                            resSubCode = arcResponse.failureResponse.m_status.subcode;
                        }
                        else
                        {
                            if (responseMsg == string.Empty)
                            {
                                responseMsg = ILResources.GetString("SyncRpt_ContactAdmin");
                            }

                            resCode = "400";
                            resSubCode = "GEN_0000";
                        }

                        syncCopyBusinessProcessCommand.setStatus(SyncCommandStatus.Failed);
                        syncCopyBusinessProcessCommand.Progress = 100;
                        syncCopyBusinessProcessCommand.ErrorReason = responseMsg;
                        // An error code carried by an application exception takes precedence.
                        // Otherwise it is derived from the code pair, for example "400" and
                        // "GEN_0000" in the generic case.
                        if (string.IsNullOrEmpty(wsbErrorCode))
                        {
                            syncCopyBusinessProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resCode, resSubCode, ErrorCodeDestination.WSB);
                        }
                        else
                        {
                            syncCopyBusinessProcessCommand.WSBErrorCode = wsbErrorCode;
                        }

                        this.logInfo("Server Send Error Response -- Code --> " + resCode + " Sub Code--> " + resSubCode + " Error Message--> " + responseMsg);
                        arcResponsesList.Add(arcResponse);
                    }
                    else
                    {
                        // Both the code and the subcode are taken from Status.code, so the
                        // conversion below receives the same value twice.
                        resSubCode = copyBPResponse.copyBPResponse.Status.code;
                        resCode    = copyBPResponse.copyBPResponse.Status.code;
                        responseMsg = copyBPResponse.copyBPResponse.Status.message;

                        // int.Parse throws on a non-numeric status code. That happens outside the
                        // inner try, so it goes to the outer catch and ends the batch as a
                        // WSBCommunicationException. Only a status that HttpStatusCodeParser
                        // classifies as SUCCESS_RETRY marks the command Completed.
                        if (HttpStatusCodeParser.ResponseStatus(int.Parse(resSubCode)) == ResponseStatus.SUCCESS_RETRY)
                        {
                            syncCopyBusinessProcessCommand.setStatus(SyncCommandStatus.Completed);
                            syncCopyBusinessProcessCommand.Progress = 100;
                        }
                        else
                        {
                            syncCopyBusinessProcessCommand.setStatus(SyncCommandStatus.Failed);
                            syncCopyBusinessProcessCommand.Progress = 100;
                        }

                        syncCopyBusinessProcessCommand.ErrorReason = responseMsg;
                        syncCopyBusinessProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(resCode, resSubCode, ErrorCodeDestination.WSB);
                        this.logInfo("Server Error Response -- Code --> " + resCode + " Sub Code--> " + resSubCode + " Error Message--> " + responseMsg);
                        // Progress is 100 on both outcomes, so a finished command shows full
                        // progress whether it succeeded or failed.
                        arcResponsesList.Add(copyBPResponse);

                    }
                    // Set for every command that reached this point, so StartDateTime and
                    // EndDateTime bracket one web service call and its handling.
                    syncCopyBusinessProcessCommand.EndDateTime = DateTime.Now;
                }

                bool isMalForm = false;

                // Builds one ServerReport per collected response, so report N matches command N.
                foreach (ARCResponse aResp in arcResponsesList)
                {
                    isMalForm = false;
                    ServerReport report = new ServerReport();
                    // A successful payload fills the report from its status and raw XML. A failure
                    // response fills the code, subcode, errorId and converted WSB code. Anything
                    // else, including null, is treated as malformed.
                    if (aResp != null)
                    {
                        GetCopyBPResponse copyBPRes = aResp as GetCopyBPResponse;
                        if (copyBPRes != null && copyBPRes.copyBPResponse != null)
                        {
                            report.ResponseString = copyBPRes.ResponseXML;
                            report.Code = copyBPRes.copyBPResponse.Status.code;
                            report.Message = copyBPRes.copyBPResponse.Status.message;
                            report.SubCode = copyBPRes.copyBPResponse.Status.m_subcode;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(copyBPRes.copyBPResponse.Status.code, copyBPRes.copyBPResponse.Status.m_subcode, ErrorCodeDestination.WSB);
                        }
                        else if(aResp != null && aResp.failureResponse != null)
                        {
                            report.Code = aResp.failureResponse.m_status.code;
                            report.Message = aResp.failureResponse.m_status.message;
                            report.ErrorCode = aResp.failureResponse.m_status.errorId;
                            report.SubCode = aResp.failureResponse.m_status.subcode;
                            report.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(aResp.failureResponse.m_status.code, aResp.failureResponse.m_status.subcode, ErrorCodeDestination.WSB);
                            // Called only for failure responses, after the report fields have been
                            // copied from that response.
                            HandleARCError(aResp);
                        }
                        else
                        {
                            isMalForm = true;
                        }
                    }
                    else
                    {
                        isMalForm = true;
                    }
                    // A malformed response gets the fixed code 400 and IL_ARC_GEN_0000 in every
                    // error field, with an empty response string.
                    if (isMalForm)
                    {
                        report.Code = "400";
                        report.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        report.ErrorCode = "IL_ARC_GEN_0000";
                        report.SubCode = "IL_ARC_GEN_0000";
                        report.ResponseString = "";
                        report.WsbErrorCode = "IL_ARC_GEN_0000";
                    }

                    serverReports.Add(report);
                }

                logInfo("Communication Copy Business Process - End - Time -> ");
            }
            catch (ILCBaseApplicationException ce)
            {
                // Includes session-expired and communication exceptions rethrown from the
                // per-command loop; these reach the caller unchanged.
                throw ce; //If it is an WSB exception
            }
            catch (System.Threading.ThreadAbortException threadAbort)
            {
                // No reports are returned from this path; execution falls through to return
                // whatever serverReports held.
                ILCException.HandleException(threadAbort);
            }
            catch (Exception e)
            {

                ILCException.HandleException(e, LogMessageType.EXCEPTION);
                // Any other failure, such as a FormatException from int.Parse, is logged and
                // wrapped, so callers see only WSB exception types.
                throw new WSBCommunicationException(e.Message, e);
            }

            return serverReports;
        }

        /// <summary>
        /// Sends a copy of one business process to a single workspace. It returns the raw
        /// ARCResponse, which the caller inspects for either a copy payload or a failure response.
        /// </summary>
        private ARCResponse CopyBusinessProcess(BusinessProcess businessProcess, string targetWorkspaceId)
        {
            CommonUtilities.ValidateParameter("CopyBusinessProcess", businessProcess);

            if (this.requestPro == null)
            {
                this.requestPro = new RequestProperty();
            }

            CopyBusinessProcessRequestCreator copyBPRequest = new CopyBusinessProcessRequestCreator();
            var cbpRequestObj = new Communicator.ARC.SerializedClass.SerializedRequestObject.CopyBusinessProcessRequest();

            // The request format takes an array, but exactly one target is sent per call;
            // CopyBusinessProcesses loops to cover several workspaces.
            cbpRequestObj.WorkspaceIds = new string[] { targetWorkspaceId };

            string cbpRequestXml = this.SerializeToXml(cbpRequestObj, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.CopyBusinessProcessRequest));
            // The XML must be stored on requestPro before the request creator reads it in the next
            // step. Because requestPro is a shared field, this overwrites XML left by any earlier
            // call.
            this.requestPro.Xml = cbpRequestXml;

            logInfo("Communication - CopyBusinessProcess XML-> " + cbpRequestXml);

            // The process id travels separately from the XML body, which carries only the target
            // workspace id.
            copyBPRequest.CreateCopyBusinessProcessRequest(this.requestPro, businessProcess.ProcessId);
            return m_communicator.Invoke(copyBPRequest);
        }

        #endregion ICommunicator BR14.4.0 Methods


        #region ICommunicator Methods

        /// <summary>
        /// Fetches the roles defined for a workspace's groups and appends them to the workspace's
        /// WorkspaceGroupMemberRoles list, creating the list if needed.
        /// </summary>
        public void GetWorkspaceGroupMemberRoles(AbstractWorkspace workspace)
        {
            CommonUtilities.ValidateParameter("GetWorkspaceGroupUserRoles", workspace);
            List<Common.BusinessObject.PM.WorkspaceGroupMemberRole> groupMemberRoles = null;

            RequestProperty reqPro = new RequestProperty();
            // Int64.Parse throws if the workspace id is not numeric; it uses a local
            // RequestProperty, not the shared requestPro.
            reqPro.WorkspaceId = Int64.Parse(workspace.getWorkSpaceID());

            GetWorkspaceGroupRoleRequest getWorkspaceGroupRoleRequest = new GetWorkspaceGroupRoleRequest();
            getWorkspaceGroupRoleRequest.getWorkspaceGroupUserRole(reqPro);

            WorkspaceGroupRoleResponse response = m_communicator.Invoke(getWorkspaceGroupRoleRequest) as WorkspaceGroupRoleResponse;
            // A null, mistyped or empty response leaves the workspace untouched. Roles are
            // appended with no duplicate check, so a second call adds the same roles again.
            if (response != null && response.getWorkspaceGroupResponse != null && response.getWorkspaceGroupResponse.workspaceGroupRole != null && response.getWorkspaceGroupResponse.workspaceGroupRole.Length > 0)
            {
                groupMemberRoles = new List<Common.BusinessObject.PM.WorkspaceGroupMemberRole>();
                foreach (Response.CommonSerializeClass.WorkspaceGroupRole wsGroupRole in response.getWorkspaceGroupResponse.workspaceGroupRole)
                {
                    Common.BusinessObject.PM.WorkspaceGroupMemberRole wsGroupMemberRole = new Common.BusinessObject.PM.WorkspaceGroupMemberRole();
                    wsGroupMemberRole.CurrentId = wsGroupRole.Id;
                    wsGroupMemberRole.Name = wsGroupRole.Name;
                    wsGroupMemberRole.ParentRoleId = wsGroupRole.ParentRoleId;
                    groupMemberRoles.Add(wsGroupMemberRole);
                }
                if (groupMemberRoles.Count > 0)
                {
                    if (workspace.WorkspaceGroupMemberRoles == null)
                    {
                        workspace.WorkspaceGroupMemberRoles = new List<Common.BusinessObject.PM.WorkspaceGroupMemberRole>();
                    }
                    workspace.WorkspaceGroupMemberRoles.AddRange(groupMemberRoles);
                }
            }
        }


        /// <summary>
        /// Returns the groups that hold permissions on the given folders, reusing matching objects
        /// from existingGroups. It also prunes existingGroups in place down to the groups still
        /// found permissioned.
        /// </summary>
        public List<WorkspaceUserGroup> GetPermissionedContentGroups(AbstractWorkspace workspace, List<AbstractFolder> folderList, List<WorkspaceUserGroup> existingGroups)
        {
            List<WorkspaceUserGroup> permissionedArcGroups = new List<WorkspaceUserGroup>();
            CommonUtilities.ValidateParameter("GetPermissionedContentGroups", workspace);
            // The permission pool is cleared before anything else, even when folderList is empty
            // and no request is sent.
            GroupPermissionGenerator.Instance.ClearPermissionPool();
            try
            {
                // With no folders, no request is made, the result is empty, and the pruning step
                // below is skipped.
                if (folderList != null && folderList.Count > 0)
                {
                    GetContentPermissionedGroupsRequest request = new GetContentPermissionedGroupsRequest();

                    Communicator.ARC.SerializedClass.SerializedRequestObject.ContentPermissionedGroupsRequest folClass = new Communicator.ARC.SerializedClass.SerializedRequestObject.ContentPermissionedGroupsRequest();
                    folClass.Folders = new Communicator.ARC.SerializedClass.SerializedRequestObject.PermissionedFolders();
                    folClass.Folders.Id = new string[folderList.Count];

                    for (int i = 0; i < folderList.Count; i++)
                    {
                        folClass.Folders.Id[i] = folderList[i].CurrentID;
                    }
                    string xml = SerializeToXml(folClass, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.ContentPermissionedGroupsRequest));

                    request.GetContentPermissionedGroups(workspace.getWorkSpaceID(), xml);
                    GetFolderPermissionedGroupResponse response = m_communicator.Invoke(request) as GetFolderPermissionedGroupResponse;

                    if (response != null && response.permissionedGroupsResponse != null && response.permissionedGroupsResponse.Permissioned != null && response.permissionedGroupsResponse.Permissioned.PermissionInfo != null && response.permissionedGroupsResponse.Permissioned.PermissionInfo.Length > 0)
                    {

                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.FolderGroupPermissionInfo[] groupinfoList = response.permissionedGroupsResponse.Permissioned.PermissionInfo;
                        if (groupinfoList != null && groupinfoList.Length > 0)
                        {
                            foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.FolderGroupPermissionInfo folgroupinfo in groupinfoList)
                            {
                                // Only grantees with a non-empty id whose IsWorkspaceUser flag is
                                // exactly "F" count as groups; user grantees and entries with
                                // other flag values are ignored.
                                if (folgroupinfo != null && !string.IsNullOrEmpty(folgroupinfo.GranteeId) && folgroupinfo.IsWorkspaceUser == "F")
                                {
                                    // Identity is the server id: an existing group with the same
                                    // CurrentID is returned as is, and none of its fields are
                                    // refreshed.
                                    WorkspaceUserGroup wsGroup = GetWSGroupFromExistingList(existingGroups, folgroupinfo.GranteeId);
                                    if (wsGroup == null)
                                    {
                                        // A group not yet known locally keeps the server-assigned
                                        // id (UseServerId), is brought online, and is registered
                                        // against the workspace id before being added.
                                        wsGroup = new ArcWorkspaceUserGroup(workspace);
                                        (wsGroup as ArcWorkspaceUserGroup).CreateStatus = WSGroupCreateStatus.UseServerId;
                                        wsGroup.Name = folgroupinfo.GranteeInfo.GroupName;
                                        wsGroup.CurrentID = folgroupinfo.GranteeId;
                                        wsGroup.GroupType = folgroupinfo.GranteeInfo.GroupType;

                                        wsGroup.GroupDetails.GroupName = folgroupinfo.GranteeInfo.GroupName;
                                        wsGroup.GroupDetails.GroupType = GetUserGroupType(folgroupinfo.GranteeInfo.GroupType);
                                        wsGroup.GroupDetails.GroupNote = string.Empty;
                                        wsGroup.online();
                                        wsGroup.register(workspace.Id.WorkspaceId);
                                    }
                                    permissionedArcGroups.Add(wsGroup);
                                }
                            }
                        }

                    }
                }

                // Pruning runs only when both lists are non-empty. If no permissioned groups were
                // found, existingGroups is left as it was.
                if (existingGroups != null && existingGroups.Count > 0 && permissionedArcGroups != null && permissionedArcGroups.Count > 0)
                {
                    int iCnt;
                    // Removing from a list during foreach would invalidate the enumerator, so each
                    // pass removes at most one group and restarts. The loop ends when a full pass
                    // keeps every element. For example, with existing [A,B,C] and permissioned
                    // [A,C], pass one counts A, removes B, and ends with iCnt 1 against Count 2;
                    // pass two counts A and C, giving 2 against 2, and the loop stops.
                    do
                    {
                        iCnt = 0;
                        if (existingGroups != null && existingGroups.Count > 0)
                        {
                            foreach (WorkspaceUserGroup existingGrp in existingGroups)
                            {
                                WorkspaceUserGroup permissionGrp = permissionedArcGroups.Find(delegate (WorkspaceUserGroup wsGrp) { return wsGrp.CurrentID == existingGrp.CurrentID; });
                                if (permissionGrp == null)
                                {
                                    // If every group is removed, the next pass counts 0 against
                                    // Count 0 and the loop stops.
                                    existingGroups.Remove(existingGrp);
                                    break;
                                }
                                else
                                {
                                    iCnt++;
                                }
                            }
                        }
                    } while (iCnt != existingGroups.Count);
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so the caller receives whatever groups
                // were gathered before the failure.
                ILCException.HandleException(e);
            }


            return permissionedArcGroups;
        }

        /// <summary>
        /// Matches on CurrentID and returns the first match, or null when the list is null, empty
        /// or has no match.
        /// </summary>
        private WorkspaceUserGroup GetWSGroupFromExistingList(List<Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup> existingGroups, string wsGroupId)
        {
            WorkspaceUserGroup wGrp = null;

            if (existingGroups != null && existingGroups.Count > 0)
            {
                wGrp = existingGroups.Find(delegate (WorkspaceUserGroup existingGrp) { return existingGrp.CurrentID == wsGroupId; });
            }

            return wGrp;
        }

        #endregion //ICommunicator Methods.

        #region report
        /// <summary>
        /// Returns the raw access rows for one document. It returns null when the document or its
        /// workspace is missing, or when the response has no rows.
        /// </summary>
        public List<Lanvivio.Common.BusinessObject.DocumentAccessReportRawEntry> GetDocumentAccessReport(AbstractDocument document)
        {

            List<Lanvivio.Common.BusinessObject.DocumentAccessReportRawEntry> dArlist = null;

            // Without a document and workspace, no request is sent and the method returns null.
            if ((document != null)
                && (document.Workspace != null))
            {


                if (this.requestPro == null)
                {
                    this.requestPro = new RequestProperty();
                }
                // Writes the ids onto the shared requestPro, replacing values left by earlier
                // calls; Int64.Parse throws on non-numeric ids.
                requestPro.WorkspaceId = Int64.Parse(document.Workspace.getWorkSpaceID());
                requestPro.DocumentId = Int64.Parse(document.CurrentID);

                GetDocumentAccessReportRequest request = new GetDocumentAccessReportRequest();
                request.documentAccessReportRequest(requestPro);

                GetDocumentAccessReportResponse response = m_communicator.Invoke(request) as GetDocumentAccessReportResponse;

                if (response != null && response.documentAccessReportResponse != null && response.documentAccessReportResponse.DocumentAccessReport != null && response.documentAccessReportResponse.DocumentAccessReport.Length > 0)
                {

                    foreach (Response.SerializedResponseObject.DocumentAccessReport docReport in response.documentAccessReportResponse.DocumentAccessReport)
                    {

                        // Only report sections whose Id is "docAccessInfo" contribute rows; other
                        // sections are skipped.
                        if (docReport.Id != null && docReport.Id == "docAccessInfo")
                        {

                            if (docReport.DocumentAccessReportRow != null)
                            {
                                foreach (Response.SerializedResponseObject.DocumentAccessReportRow docReportRow in docReport.DocumentAccessReportRow)
                                {
                                    if (dArlist == null)
                                    {
                                        dArlist = new List<Common.BusinessObject.DocumentAccessReportRawEntry>();
                                    }
                                    Common.BusinessObject.DocumentAccessReportRawEntry dar = new Common.BusinessObject.DocumentAccessReportRawEntry();

                                    dar.Access = docReportRow.Access;
                                    dar.AlertFailure = docReportRow.AlertFailure;
                                    dar.Descriptor = docReportRow.Descriptor;
                                    dar.ErrorCode = docReportRow.ErrorCode;
                                    // Each date is converted only when the server sent it, so
                                    // absent dates keep the entry's default value.
                                    if (docReportRow.FirstAlert != null)
                                    {
                                        dar.FirstAlert = docReportRow.FirstAlert.GetAsDateTime();
                                    }
                                    if (docReportRow.FirstViewedOn != null)
                                    {
                                        dar.FirstViewedOn = docReportRow.FirstViewedOn.GetAsDateTime();
                                    }
                                    dar.GroupId = docReportRow.GroupId;
                                    dar.GroupType = docReportRow.GroupType;
                                    if (docReportRow.LastAlert != null)
                                    {
                                        dar.LastAlert = docReportRow.LastAlert.GetAsDateTime();
                                    }
                                    if (docReportRow.LastViewedOn != null)
                                    {
                                        dar.LastViewedOn = docReportRow.LastViewedOn.GetAsDateTime();
                                    }
                                    dar.Printed = docReportRow.Printed;
                                    dar.UserId = docReportRow.UserId;
                                    dar.Viewed = docReportRow.Viewed;
                                    if (docReportRow.ViewedOn != null)
                                    {
                                        dar.ViewedOn = docReportRow.ViewedOn.GetAsDateTime();
                                    }
                                    dar.ViewedVersion = docReportRow.ViewedVersion;



                                    dArlist.Add(dar);
                                }
                            }

                        }


                    }
                }
                else if (response != null && response.failureResponse != null)
                {
                    //error
                    WSBCommunicationException error = new WSBCommunicationException(response.failureResponse.m_status.message);
                    // The server's code and subcode are converted to a WSB error code and set on
                    // the exception before it is logged and thrown.
                    string code = response.failureResponse.m_status.code;
                    string subcode = response.failureResponse.m_status.subcode;

                    error.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subcode, ErrorCodeDestination.WSB);
                    ILCException.HandleException(error);
                    // A response with neither rows nor a failure payload does not throw and ends
                    // in the null return below.
                    throw error;
                }



            }

            // Stays null unless at least one row was read; callers must treat null as "no
            // entries".
            return dArlist;

        }
        #endregion//report

        #region document note
        /// <summary>
        /// Fills the Note property of documents flagged as having a note, using one batched request
        /// for all of them.
        /// </summary>
        public void PopulateDocumentNotes(List<AbstractDocument> documents)
        {


            if ((documents != null)
                && (documents.Count > 0))
            {
                List<string> docids = new List<string>();
                List<AbstractDocument> Filteredocs = new List<AbstractDocument>();

                foreach (AbstractDocument doc in documents)
                {
                    // Only documents with HasNote set and a non-empty id are requested; all others
                    // keep their current Note.
                    if ((doc.HasNote)
                        && (!string.IsNullOrEmpty(doc.CurrentID)))
                    {
                        docids.Add(doc.CurrentID);
                        Filteredocs.Add(doc);

                    }
                }
                if ((docids.Count > 0)
                    && (Filteredocs[0].Workspace != null))
                {
                    // The first filtered document's workspace is used for the whole batch, so the
                    // documents are expected to share one workspace. If that first document has no
                    // workspace, nothing is requested.
                    long wsid = Int64.Parse(Filteredocs[0].Workspace.getWorkSpaceID());

                    GetDocumentNotesResponse response = GetDocumentNotes(docids, wsid) as GetDocumentNotesResponse;
                    if ((response != null)
                        && (response.m_getContentNotesResponse != null)
                        && (response.m_getContentNotesResponse.m_status != null)
                        && (response.m_getContentNotesResponse.contentNotes != null)
                        && (response.m_getContentNotesResponse.contentNotes.Length > 0)
                        && (response.m_getContentNotesResponse.contentNotes[0].documentNote != null)
                        && (response.m_getContentNotesResponse.contentNotes[0].documentNote.Length > 0))
                    {
                        // Only the first contentNotes entry is read. Each returned note goes to
                        // the first filtered document with the same id, and documents with no
                        // matching note are left unchanged.
                        for (int j = 0; j <= response.m_getContentNotesResponse.contentNotes[0].documentNote.Length - 1; j++)
                        {
                            foreach (AbstractDocument doc in Filteredocs)
                            {
                                if (doc.CurrentID == response.m_getContentNotesResponse.contentNotes[0].documentNote[j].Id)
                                {
                                    doc.Note = response.m_getContentNotesResponse.contentNotes[0].documentNote[j].Note;
                                    break;
                                }
                            }
                        }
                    }
                }


            }
        }
        #endregion//document note

    }
}
