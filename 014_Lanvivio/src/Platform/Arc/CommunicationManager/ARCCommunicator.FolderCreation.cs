/*
 * Creates folders on the ARC server for a batch of sync commands, records the outcome on each
 * command, and returns one server report per collected response. When the configuration value
 * AGGREGATORENABLED is "T", the public createFolder hands the whole batch to workspaceAggregator
 * and parses the combined reply. Otherwise it calls the private createFolder overload once per
 * command. That overload builds a FolderCreateRequest from the folder's name, parent, order,
 * index, note, group permissions and changed custom fields, serializes it to XML and sends it
 * through m_communicator. Both paths collect ARCResponse objects into one list, which is then
 * turned into ServerReport entries in the same order. The shared requestPro field is created on
 * first use, and its WorkspaceId and Xml are overwritten before each request is built from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Common.ExceptionHandler;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.ServiceManager;
using Lanvivio.Communicator.ARC.CommonSerializerObject;
using HighSpeedFileTransfer;
using Lanvivio.FASPManager;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region createFolder
        /// <summary>
        /// Updates every command in place: status, Progress 100, error reason, WSB error code,
        /// EndDateTime and, on success, the server-assigned id, index, name and location.
        /// Session-expired and web-service communication exceptions raised by a single create stop
        /// the whole batch and reach the caller unchanged. Any other failure of a single create is
        /// recorded on that command only. Exceptions outside the per-command handling are logged
        /// and wrapped in a WSBCommunicationException. A ThreadAbortException is only passed to the
        /// handler, and the reports collected so far are returned.
        /// </summary>
        public List<ServerReport> createFolder(List<SyncCreateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            logInfo("Communication Create Folder - Start - Time -> ");
            List<ServerReport> serverReports = new List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Create folder Method", syncFolderCmds);
                // requestPro is created here as well as in the private overload, so either entry
                // point can fill it in.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                CreateFolderResponse response = null;
                ARCResponse aRCResponse = null;
                List<ARCResponse> responseFolderCreateList = new List<ARCResponse>();

                // These four strings are declared once for the whole batch and are assigned as
                // each response is examined. They feed ConvertWSBErrorCode and the log lines.
                string errorCode = string.Empty;
                string statusCode = string.Empty;
                string failReason = string.Empty;
                string wsbErrorCode = string.Empty;

                // Only the exact string "T" selects aggregator mode. Any other value, including an
                // empty one, uses the one-request-per-command path below.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    // workspaceAggregator takes a list of the base SyncCommand type, so the folder
                    // commands are copied into one.
                    List<SyncCommand> fCmds = new List<SyncCommand>();
                    List<ServerReport> reports = null;
                    foreach (SyncCreateFolderCommand fCmd in syncFolderCmds)
                    {
                        fCmds.Add(fCmd);
                    }
                    reports = workspaceAggregator(fCmds);
                    // Only the first report's AggResponse is parsed. The loop below pairs
                    // responses with commands by position, so response i must belong to
                    // syncFolderCmds[i].
                    responseFolderCreateList = ExtractResponse(reports[0].AggResponse);

                    for (int i = 0; i <= responseFolderCreateList.Count - 1; i++)
                    {
                        aRCResponse = responseFolderCreateList[i];
                        response = responseFolderCreateList[i] as CreateFolderResponse;
                        // This is the failure case: the entry is not a CreateFolderResponse, or it
                        // has no folder payload.
                        if (response == null || response.m_FolderCreateResponse == null)
                        {
                            // The server's failure status supplies message, code and subcode when
                            // one exists. Otherwise a generic "400" / "GEN_0000" pair is used,
                            // together with the contact-admin text if no reason is set yet.
                            if (aRCResponse != null && aRCResponse.failureResponse != null && aRCResponse.failureResponse.m_status != null)
                            {
                                failReason = aRCResponse.failureResponse.m_status.message;
                                statusCode = aRCResponse.failureResponse.m_status.code;
                                errorCode = aRCResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (failReason == string.Empty)
                                {
                                    failReason = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                statusCode = "400";
                                errorCode = "GEN_0000";
                            }
                            // A failed command is still marked as finished, with Progress 100, so
                            // it counts as complete and not as pending.
                            syncFolderCmds[i].setStatus(SyncCommandStatus.ERROR);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = failReason;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, errorCode, ErrorCodeDestination.ARC);
                        }
                        else
                        {
                            // In the payload case the one status code fills both errorCode and
                            // statusCode. int.Parse throws on a non-numeric code, and the outer
                            // catch then wraps that error in a WSBCommunicationException.
                            if (response.m_FolderCreateResponse != null && response.m_FolderCreateResponse.Status != null)
                            {
                                errorCode = response.m_FolderCreateResponse.Status.code;
                                statusCode = response.m_FolderCreateResponse.Status.code;
                                failReason = response.m_FolderCreateResponse.Status.message;
                                // The command succeeds only when HttpStatusCodeParser maps the
                                // parsed code to 200. Any other mapping marks it ERROR, but the
                                // server message is still kept as ErrorReason.
                                if (((int)HttpStatusCodeParser.ResponseStatus(int.Parse(errorCode)) == 200))
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.SUCCESS);
                                    syncFolderCmds[i].Progress = 100;
                                    // The server-assigned id replaces the folder's CurrentID, so
                                    // later operations on this folder address the server copy.
                                    // Index, name and order number are kept as the command's new
                                    // item values.
                                    syncFolderCmds[i].Folder.CurrentID = response.m_FolderCreateResponse.FolderPartial.id.ToString();
                                    syncFolderCmds[i].NewItemIndex = response.m_FolderCreateResponse.FolderPartial.indexNumber;
                                    syncFolderCmds[i].NewItemName = response.m_FolderCreateResponse.FolderPartial.name;
                                    syncFolderCmds[i].NewItemLocation = response.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();
                                }
                                else
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.ERROR);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }
                            syncFolderCmds[i].ErrorReason = failReason;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, errorCode, ErrorCodeDestination.ARC);
                            // The old index and name come from the local folder. They are recorded
                            // only for responses that carry a folder payload.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                        }
                        // In the aggregator path only EndDateTime is stamped. StartDateTime is set
                        // only in the per-command path.
                        syncFolderCmds[i].EndDateTime = DateTime.Now;
                    }
                }
                else
                {
                    // Each command is sent on its own, and the loop stops early only when a
                    // rethrown exception leaves the method.
                    foreach (SyncCreateFolderCommand syncCmd in syncFolderCmds)
                    {
                        // The start time and INPROGRESS status are set before the call, so they
                        // show up even if the request throws.
                        syncCmd.StartDateTime = DateTime.Now;
                        syncCmd.setStatus(SyncCommandStatus.INPROGRESS);
                        AbstractFolder newFolder = syncCmd.Folder;
                        // The response is reset, so a command whose call throws cannot reuse the
                        // previous command's response.
                        aRCResponse = null;

                        try
                        {
                            aRCResponse = createFolder(newFolder);
                            response = aRCResponse as CreateFolderResponse;
                        }
                        catch (ILCBaseApplicationException ilcBaseException)
                        {
                            ILCException.HandleException(ilcBaseException, LogMessageType.ERROR);
                            // Session-expired and web-service communication errors are rethrown,
                            // and the outer catch passes them on unchanged. Every other
                            // application exception keeps its ErrorCode and message for this
                            // command, and the loop continues.
                            if (ilcBaseException is SessionExpiredException || ilcBaseException is WebServiceCommunicationException)
                                throw ilcBaseException;
                            wsbErrorCode = ilcBaseException.ErrorCode;
                            failReason = ilcBaseException.Message;
                            response = null;
                        }
                        catch (System.Threading.ThreadAbortException ex)
                        {
                            ILCException.HandleException(ex);
                        }
                        catch (Exception ex)
                        {
                            ILCException.HandleException(ex, LogMessageType.ERROR);
                            failReason = ex.Message;
                            response = null;
                        }

                        // The failure branch covers a thrown call, a non-folder response, and a
                        // response without a folder payload.
                        if (response == null || response.m_FolderCreateResponse == null)
                        {
                            if (aRCResponse != null && aRCResponse.failureResponse != null)
                            {
                                failReason = aRCResponse.failureResponse.m_status.message;
                                statusCode = aRCResponse.failureResponse.m_status.code;
                                errorCode = aRCResponse.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // A message from a caught exception is kept as the reason. The
                                // contact-admin text is used only when no reason is set yet.
                                if (failReason == string.Empty)
                                {
                                    failReason = ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                statusCode = "400";
                                errorCode = "GEN_0000";
                            }
                            syncCmd.setStatus(SyncCommandStatus.ERROR);
                            syncCmd.Progress = 100;
                            syncCmd.ErrorReason = failReason;
                            // An error code taken from a caught application exception wins over
                            // one converted from status and subcode.
                            if (string.IsNullOrEmpty(wsbErrorCode))
                            {
                                syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, errorCode, ErrorCodeDestination.ARC);
                            }
                            else
                            {
                                syncCmd.WSBErrorCode = wsbErrorCode;
                            }
                            logInfo("Server Send Error Response -- Code --> " + statusCode + " Sub Code--> " + errorCode + " Error Message--> " + failReason);
                            // The response is added even when it is null, so each command yields
                            // one entry. A null entry becomes a default report further down.
                            responseFolderCreateList.Add(aRCResponse);
                        }
                        else
                        {
                            errorCode = response.m_FolderCreateResponse.Status.code;
                            statusCode = response.m_FolderCreateResponse.Status.code;
                            failReason = response.m_FolderCreateResponse.Status.message;
                            // As in the aggregator path, the parsed status code must map to 200
                            // for success. A non-numeric code throws, and the outer catch wraps
                            // that error.
                            if (((int)HttpStatusCodeParser.ResponseStatus(int.Parse(errorCode)) == 200))
                            {
                                syncCmd.setStatus(SyncCommandStatus.SUCCESS);
                                syncCmd.Progress = 100;
                                syncCmd.Folder.CurrentID = response.m_FolderCreateResponse.FolderPartial.id.ToString();
                                syncCmd.NewItemIndex = response.m_FolderCreateResponse.FolderPartial.indexNumber;
                                syncCmd.NewItemName = response.m_FolderCreateResponse.FolderPartial.name;
                                syncCmd.NewItemLocation = response.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();

                                // Children marked CREATED that have no ParentID yet receive the
                                // new server id as their parent. Children that already have a
                                // ParentID are left as they are.
                                if (syncCmd.Folder.Children != null && syncCmd.Folder.Children.Length > 0)
                                {
                                    foreach (IContent child in syncCmd.Folder.Children)
                                    {
                                        if (child != null && child.hasStatus(ChangeStatus.CREATED))
                                        {
                                            AbstractContent abstractChild = child as AbstractContent;
                                            if (abstractChild != null && string.IsNullOrEmpty(abstractChild.ParentID))
                                            {
                                                abstractChild.ParentID = syncCmd.Folder.CurrentID;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                syncCmd.setStatus(SyncCommandStatus.ERROR);
                                syncCmd.Progress = 100;
                            }
                            // Reason and WSB code are set on success too, so a successful command
                            // carries the server's status message.
                            syncCmd.ErrorReason = failReason;
                            syncCmd.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(statusCode, errorCode, ErrorCodeDestination.ARC);
                            logInfo("Server Error Response -- Code --> " + statusCode + " Sub Code--> " + errorCode + " Error Message--> " + failReason);
                            responseFolderCreateList.Add(response);
                        }
                        syncCmd.EndDateTime = DateTime.Now;
                    }
                }

                // One ServerReport is built per collected response, in list order, whatever the
                // response type or outcome.
                bool isServerReportDefault = false;
                foreach (ARCResponse arcResponse in responseFolderCreateList)
                {
                    ServerReport svrReport = new ServerReport();
                    isServerReportDefault = false;

                    if (arcResponse != null)
                    {
                        CreateFolderResponse createFolderRes = arcResponse as CreateFolderResponse;
                        // A full folder payload fills the report with the folder's id, name,
                        // index, order number, version and the raw response XML, plus the status
                        // fields.
                        if (createFolderRes != null && createFolderRes.m_FolderCreateResponse != null && createFolderRes.m_FolderCreateResponse.FolderPartial != null)
                        {
                            svrReport.Id = createFolderRes.m_FolderCreateResponse.FolderPartial.id.ToString();
                            svrReport.Name = createFolderRes.m_FolderCreateResponse.FolderPartial.name;
                            svrReport.IndexNumber = createFolderRes.m_FolderCreateResponse.FolderPartial.indexNumber;
                            svrReport.OrderNumber = createFolderRes.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();
                            svrReport.Version = createFolderRes.m_FolderCreateResponse.FolderPartial.version;
                            svrReport.ResponseString = createFolderRes.ResponseXML;
                            svrReport.Code = createFolderRes.m_FolderCreateResponse.Status.code;
                            svrReport.Message = createFolderRes.m_FolderCreateResponse.Status.message;
                            svrReport.SubCode = createFolderRes.m_FolderCreateResponse.Status.m_subcode;
                            svrReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createFolderRes.m_FolderCreateResponse.Status.code, createFolderRes.m_FolderCreateResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                        }
                        else if (createFolderRes != null && createFolderRes.m_FolderCreateResponse != null)
                        {
                            svrReport.ResponseString = createFolderRes.ResponseXML;
                            svrReport.Code = createFolderRes.m_FolderCreateResponse.Status.code;
                            svrReport.Message = createFolderRes.m_FolderCreateResponse.Status.message;
                            svrReport.SubCode = createFolderRes.m_FolderCreateResponse.Status.m_subcode;
                            svrReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(createFolderRes.m_FolderCreateResponse.Status.code, createFolderRes.m_FolderCreateResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                        }
                        else if (arcResponse != null && arcResponse.failureResponse != null)
                        {
                            svrReport.Code = arcResponse.failureResponse.m_status.code;
                            svrReport.Message = arcResponse.failureResponse.m_status.message;
                            svrReport.ErrorCode = arcResponse.failureResponse.m_status.errorId;
                            svrReport.SubCode = arcResponse.failureResponse.m_status.subcode;
                            svrReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResponse.failureResponse.m_status.code, arcResponse.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                            HandleARCError(arcResponse);
                        }
                        else
                        {
                            // A response with neither a payload nor a failure status falls back to
                            // the default report.
                            isServerReportDefault = true;
                        }
                    }
                    else
                    {
                        // A null entry, as added in the per-command failure branch, also falls
                        // back to the default report.
                        isServerReportDefault = true;
                    }

                    if (isServerReportDefault)
                    {
                        // Default reports all carry code "400", the contact-admin message, the
                        // fixed error code "IL_ARC_GEN_0000" in ErrorCode, SubCode and
                        // WsbErrorCode, and an empty response string.
                        svrReport.Code = "400";
                        svrReport.Message = ILResources.GetString("SyncRpt_ContactAdmin");
                        svrReport.ErrorCode = "IL_ARC_GEN_0000";
                        svrReport.SubCode = "IL_ARC_GEN_0000";
                        svrReport.ResponseString = "";
                        svrReport.WsbErrorCode = "IL_ARC_GEN_0000";
                    }
                    serverReports.Add(svrReport);
                }
                logInfo("Communication Create Folder - End - Time -> ");
            }
            catch (ILCBaseApplicationException ilcBaseException)
            {
                throw ilcBaseException;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR);
                throw new WSBCommunicationException(ex.Message, ex);
            }
            return serverReports;
        }

        /// <summary>
        /// Builds and sends the create request for one folder and returns the server's reply as-is.
        /// The folder must be an MnAFolder: the result of the as-cast is used below without a null
        /// check. It sets WorkspaceId and Xml on the shared requestPro.
        /// </summary>
        private ARCResponse createFolder(AbstractFolder aFolders)
        {
            CommonUtilities.ValidateParameter("Create folder Method - Abstract", aFolders);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            CreateFolderRequest request = new CreateFolderRequest();

            FolderCreateRequest folderCreate = new FolderCreateRequest();
            // The folder payload goes into subfolder, and subfolder goes into folderCreate, which
            // also carries the optional group permissions. Only folderCreate is serialized.
            Lanvivio.Communicator.ARC.Response.SerializedRequestObject.folderCreate subfolder = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.folderCreate();

            MnAFolder mnaFolder = aFolders as MnAFolder;

            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination objDestination = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
            Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder objFolder = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder();

            objFolder.Name = mnaFolder.Name;
            // IndexingDisabled is copied only when it is set, so the request carries it only when
            // the folder has a value for it.
            if (mnaFolder.Indexer.IndexingDisabled != null)
            {
                objFolder.IndexingDisabled = mnaFolder.Indexer.IndexingDisabled;
            }
            // The parent id is sent only when one is present. A folder without a ParentID is
            // created without one in the request.
            if (!string.IsNullOrEmpty(aFolders.ParentID))
            {
                Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId objEntityId = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                objEntityId.Type = global::Lanvivio.Common.Utilities.EntityType.FOLDER;
                objEntityId.Id = mnaFolder.ParentID;
                objDestination.m_entityId = objEntityId;
                objFolder.ParentID = mnaFolder.ParentID;
            }
            // The order number is always sent, converted to a string.
            objFolder.OrderNumber = mnaFolder.getOrderNumber().ToString();
            // An index is sent only when it is non-empty.
            if (!string.IsNullOrEmpty(aFolders.Indexer.Index))
            {
                objFolder.IndexNumber = aFolders.Indexer.Index;
            }

            if (!string.IsNullOrEmpty(mnaFolder.Note))
            {
                objFolder.Note = mnaFolder.Note;
            }

            #region "Folder Permission "
            // Permissions are attached only when at least one of the four workspace settings is
            // on. Otherwise FolderNodePermissions stays unset.
            if (mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled || mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled || mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled || mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                IGroupPermission[] grpPermissions = mnaFolder.GetGroupPermissions();
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo> folderPermissionInfoList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo>();
                if (grpPermissions != null && grpPermissions.Length > 0)
                {
                    // Without folder permissioning, only limited-publishing rights are sent. Each
                    // remaining group gets a workspace grantee entry with just the flags whose
                    // setting is on, and no Permission, Drm or inheritance values.
                    if (!mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        folderCreate.FolderNodePermissions = new FolderNodePermissions();
                        folderCreate.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                        foreach (IGroupPermission groupPermission in grpPermissions)
                        {
                            // Groups marked as removed from the workspace are skipped, so they are
                            // not granted anything on the new folder.
                            if (!groupPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.REMOVED_FROM_WORKSPACE))
                            {
                                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo objFolderPermissionInfo = new Response.CommonSerializeClass.FolderPermissionInfo();
                                objFolderPermissionInfo.GranteeInfo = new Response.CommonSerializeClass.GranteeInfo();

                                // Convert.ToInt64 throws on a non-numeric group id. In the
                                // per-command path, the public method records that error as the
                                // command's failure reason.
                                objFolderPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPermission.WorkspaceUserGroup.CurrentID);
                                objFolderPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                {
                                    // PermissionApplied.YES becomes "T". Any other value becomes
                                    // "F".
                                    objFolderPermissionInfo.GranteeInfo.CreateAllowed = groupPermission.CreateAllowed == PermissionApplied.YES ? "T" : "F";
                                }

                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                {
                                    objFolderPermissionInfo.GranteeInfo.FolderCreateAllowed = groupPermission.FolderCreateAllowed == PermissionApplied.YES ? "T" : "F";
                                }

                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                {
                                    objFolderPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = groupPermission.FolderCFUpdateAllowed == PermissionApplied.YES ? "T" : "F";
                                }
                                folderPermissionInfoList.Add(objFolderPermissionInfo);
                            }
                        }
                        // The list is never null here. When every group was skipped,
                        // PermissionInfo stays unset even though the permission wrapper objects
                        // exist.
                        if (folderPermissionInfoList != null && folderPermissionInfoList.Count > 0)
                        {
                            folderCreate.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderPermissionInfoList.ToArray<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo>();
                        }
                    }

                    else if (mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        if (grpPermissions != null && grpPermissions.Length > 0)
                        {
                            folderCreate.FolderNodePermissions = new FolderNodePermissions();
                            folderCreate.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                            foreach (IGroupPermission groupPermission in grpPermissions)
                            {
                                if (!groupPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.REMOVED_FROM_WORKSPACE))
                                {
                                    // For a folder with no parent, groups whose permission
                                    // IsInheritedContentPermission reports as inherited are left
                                    // out. Folders with a parent send every remaining group.
                                    if (!(string.IsNullOrEmpty(mnaFolder.ParentID) && (mnaFolder.Workspace as ArcWorkspace).IsInheritedContentPermission(mnaFolder, groupPermission as GroupPermission)))
                                    {
                                        Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo objFolderPermissionInfo = new Response.CommonSerializeClass.FolderPermissionInfo();
                                        objFolderPermissionInfo.GranteeInfo = new Response.CommonSerializeClass.GranteeInfo();

                                        objFolderPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPermission.WorkspaceUserGroup.CurrentID);
                                        objFolderPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                        if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                        {
                                            objFolderPermissionInfo.GranteeInfo.CreateAllowed = groupPermission.CreateAllowed == PermissionApplied.YES ? "T" : "F";
                                        }
                                        if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                        {
                                            objFolderPermissionInfo.GranteeInfo.FolderCreateAllowed = groupPermission.FolderCreateAllowed == PermissionApplied.YES ? "T" : "F";
                                        }
                                        if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                        {
                                            objFolderPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = groupPermission.FolderCFUpdateAllowed == PermissionApplied.YES ? "T" : "F";
                                        }
                                        // If seeing is not allowed, the entry is "REVOKED" and
                                        // carries no DRM or inheritance fields. Otherwise it is
                                        // "CONTROL" when control is allowed, else the PERMISSION
                                        // constant. For example, see YES and control NO gives
                                        // PERMISSION.
                                        if (groupPermission.Permission.IsSeeAllowed == PermissionApplied.NO)
                                        {
                                            objFolderPermissionInfo.Permission = "REVOKED";
                                        }
                                        else
                                        {
                                            objFolderPermissionInfo.Permission = groupPermission.Permission.IsControlAllowed == PermissionApplied.YES ? "CONTROL" : PERMISSION;
                                            // DRM is sent only for DRM-enabled workspaces. NONE
                                            // maps to DRM_NONE, NOSAVENOPRINT to
                                            // DRM_NOSAVENOPRINT, and any other protection type to
                                            // DRM_NOSAVE.
                                            if (mnaFolder.Workspace.IsDRMEnabled)
                                            {
                                                if (groupPermission.Permission.ProtectionType == ProtectionType.NONE)
                                                {
                                                    objFolderPermissionInfo.Drm = DRM_NONE;
                                                }
                                                else
                                                {
                                                    objFolderPermissionInfo.Drm = groupPermission.Permission.ProtectionType == ProtectionType.NOSAVENOPRINT ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                                }
                                            }
                                            // Every non-revoked entry sends KeepExistingProtection
                                            // "F". IsInherited is "T" or "F" according to
                                            // IsInheritedContentPermission for this folder and
                                            // group.
                                            objFolderPermissionInfo.KeepExistingProtection = "F";
                                            if ((mnaFolder.Workspace as ArcWorkspace).IsInheritedContentPermission(mnaFolder, groupPermission as GroupPermission))
                                            {
                                                objFolderPermissionInfo.IsInherited = "T";
                                            }
                                            else
                                            {
                                                objFolderPermissionInfo.IsInherited = "F";
                                            }
                                        }
                                        folderPermissionInfoList.Add(objFolderPermissionInfo);
                                    }
                                }
                            }
                            if (folderPermissionInfoList != null && folderPermissionInfoList.Count > 0)
                            {
                                folderCreate.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderPermissionInfoList.ToArray<Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo>();
                            }
                        }
                    }
                }
            }
            #endregion
            // Only the custom fields returned by getUpdatedCustomFields are sent. With none,
            // CustomFields stays unset.
            Dictionary<string, string> updatedCustomAttributes = mnaFolder.getUpdatedCustomFields();

            if (updatedCustomAttributes != null && updatedCustomAttributes.Count > 0)
            {
                objFolder.CustomFields = new Response.SerializedResponseObject.CustomFields();
                // The array is sized to the dictionary and filled in enumeration order. For
                // example, two updated fields fill fields[0] and fields[1] with their ids and
                // values.
                objFolder.CustomFields.fields = new Response.SerializedResponseObject.Field[updatedCustomAttributes.Count];
                int index = 0;
                foreach (KeyValuePair<string, string> keyValuepair in updatedCustomAttributes)
                {
                    objFolder.CustomFields.fields[index] = new Response.SerializedResponseObject.Field();
                    objFolder.CustomFields.fields[index].Id = keyValuepair.Key;
                    objFolder.CustomFields.fields[index].FieldValue = keyValuepair.Value;
                    index++;
                }
            }

            subfolder.m_folder = objFolder;
            // long.Parse throws if the workspace id is not numeric, so the request is never sent
            // in that case.
            requestPro.WorkspaceId = long.Parse(mnaFolder.Workspace.getWorkSpaceID());
            folderCreate.folderCreates = subfolder;
            // The serialized XML is both stored on requestPro and written to the log before the
            // request is built.
            string Xml = SerializeToXml(folderCreate, typeof(FolderCreateRequest));
            requestPro.Xml = Xml;
            logInfo("Communication - Create Folder Request XML-> " + Xml);
            // The request is configured from the shared requestPro, so WorkspaceId and Xml must be
            // set before this call.
            request.createFolderRequest(requestPro);
            // Returning response to caller
            return m_communicator.Invoke(request);
        }
        #endregion
    }
}
