/*
 * Sends a batch of folder-creation commands to the ARC server and records the outcome both on each
 * command and in a list of ServerReport objects. The public createFolder takes one of two paths.
 * When aggregation is configured, it hands the whole batch to workspaceAggregator and matches the
 * extracted responses to the commands by position. Otherwise it calls the private createFolder
 * once per folder, and that method builds the request XML with the name, parent, order, index,
 * note, permissions and custom fields, then sends it through the static m_communicator. Both paths
 * fill one list of ARCResponse, which the final loop turns into one report per entry. The instance
 * field requestPro is created lazily and is rewritten with the workspace id and XML on every
 * per-folder request.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;

using System.Xml.XPath;
using System.Threading;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using CreateFolderResponse = Lanvivio.Platform.Arc.CommunicationManager.Response.CreateFolderResponse;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using FolderPermissionInfo = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderPermissionInfo;
using FolderNodePermissions = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissions;
using FolderNodePermissioned = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.FolderNodePermissioned;
using GranteeInfo = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.GranteeInfo;
using CustomFields = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields;
using Field = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Folder operations

        /// <summary>
        /// Returns one ServerReport for each collected response. Each command gets its status,
        /// Progress 100, ErrorReason and WSBErrorCode, plus its new id, index, name and location
        /// when the server reports success. Application exceptions reach the caller unchanged.
        /// Other exceptions are logged and wrapped in WSBCommunicationException, so the caller
        /// never receives a partial report list from that case.
        /// </summary>
        public System.Collections.Generic.List<ServerReport> createFolder(System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCreateFolderCommand> syncFolderCmds, bool forceImmediateAlert)
        {
            logInfo("Communication Create Folder - Start - Time -> ");
            System.Collections.Generic.List<ServerReport> serverReports = new System.Collections.Generic.List<ServerReport>();
            try
            {
                CommonUtilities.ValidateParameter("Create folder Method", syncFolderCmds);
                // Created on first use because the private createFolder writes WorkspaceId and Xml
                // into this same instance for every folder.
                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                CreateFolderResponse serverResponse = default(CreateFolderResponse);
                ARCResponse arc = null;

                System.Collections.Generic.List<ARCResponse> list;
                list = new System.Collections.Generic.List<ARCResponse>();
                // These are declared outside both loops and are not reset per command, so a value
                // set for one command is still visible to the next. The generic fallback message
                // is filled in only while errorMsg_server is still empty.
                string wsbcode = string.Empty;
                string errorSubCode_server = string.Empty;
                string errorMsg_server = string.Empty;
                string strErrorCode = String.Empty;

                // Only the exact string "T" selects the aggregated path. Any other value,
                // including a different case or a missing setting, sends the folders one by one.
                if (BusinessConfiguration.GetConfigurationValue(AGGREGATORENABLED) == "T")
                {
                    System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCommand> syncCmds = new System.Collections.Generic.List<Lanvivio.Platform.SyncManager.SyncCommand>();

                    // The commands are copied into a List<SyncCommand> because List<T> is not
                    // covariant, so a List<SyncCreateFolderCommand> cannot be passed where
                    // workspaceAggregator expects a List<SyncCommand>.
                    foreach (var item in syncFolderCmds)
                    {
                        syncCmds.Add(item);
                    }
                    System.Collections.Generic.List<ServerReport> aggregates = this.workspaceAggregator(syncCmds);
                    // Only the first aggregate's AggResponse is read. The loop below indexes
                    // syncFolderCmds with the same i, so the i-th extracted response is taken to
                    // belong to the i-th command.
                    list = this.ExtractResponse(aggregates[0].AggResponse);

                    for (int i = 0; i <= list.Count - 1; i++)
                    {
                        arc = list[i];
                        serverResponse = list[i] as CreateFolderResponse;

                        // A response that is not a CreateFolderResponse, or that has no
                        // folder-create payload, counts as a failure for this command.
                        if (serverResponse == null || serverResponse.m_FolderCreateResponse == null)
                        {
                            if (arc != null && arc.failureResponse != null && arc.failureResponse.m_status != null)
                            {
                                errorMsg_server = arc.failureResponse.m_status.message;
                                wsbcode = arc.failureResponse.m_status.code;
                                errorSubCode_server = arc.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                if (errorMsg_server == string.Empty)
                                {
                                    errorMsg_server = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                // Used when the server sent no failure status. The fixed pair
                                // "400" and "GEN_0000" is turned into a WSB error code by
                                // ConvertWSBErrorCode below.
                                wsbcode = "400";
                                errorSubCode_server = "GEN_0000";

                            }

                            // Progress 100 together with Error marks the command as finished
                            // without success.
                            syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                            syncFolderCmds[i].Progress = 100;
                            syncFolderCmds[i].ErrorReason = errorMsg_server;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbcode, errorSubCode_server, ErrorCodeDestination.ARC);
                        }
                        else
                        {
                            if (serverResponse.m_FolderCreateResponse != null && serverResponse.m_FolderCreateResponse.Status != null)
                            {
                                // Both the sub-code and the WSB code come from Status.code here,
                                // not from a subcode field.
                                errorSubCode_server = serverResponse.m_FolderCreateResponse.Status.code;
                                wsbcode = serverResponse.m_FolderCreateResponse.Status.code;
                                errorMsg_server = serverResponse.m_FolderCreateResponse.Status.message;
                                // The status code must be numeric. For example, "200" is parsed to
                                // 200 and classified by HttpStatusCodeParser, and only an Ok
                                // result counts as success. A non-numeric code makes int.Parse
                                // throw, which the outer catch wraps in a
                                // WSBCommunicationException and which ends the whole batch.
                                if (HttpStatusCodeParser.ResponseStatus(int.Parse(errorSubCode_server)) == ILHttpStatusCode.Ok)
                                {
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Complete);
                                    syncFolderCmds[i].Progress = 100;
                                    // The folder takes the server-assigned id as its CurrentID,
                                    // and the command records the server's index, name and order
                                    // number.
                                    syncFolderCmds[i].Folder.CurrentID = serverResponse.m_FolderCreateResponse.FolderPartial.id.ToString();
                                    syncFolderCmds[i].NewItemIndex = serverResponse.m_FolderCreateResponse.FolderPartial.indexNumber;
                                    syncFolderCmds[i].NewItemName = serverResponse.m_FolderCreateResponse.FolderPartial.name;
                                    syncFolderCmds[i].NewItemLocation = serverResponse.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();
                                }
                                else
                                {
                                    // A non-Ok status still lets the server's message and code be
                                    // written to the command below.
                                    syncFolderCmds[i].setStatus(SyncCommandStatus.Error);
                                    syncFolderCmds[i].Progress = 100;
                                }
                            }

                            // This is written for both outcomes of the status check, so a failed
                            // status still carries the server's message and converted code.
                            syncFolderCmds[i].ErrorReason = errorMsg_server;
                            syncFolderCmds[i].WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbcode, errorSubCode_server, ErrorCodeDestination.ARC);

                            // The local index and name are kept next to the New* values from the
                            // server. This is done only when a folder-create payload was present.
                            syncFolderCmds[i].OldItemIndex = syncFolderCmds[i].Folder.Indexer.Index;
                            syncFolderCmds[i].OldItemName = syncFolderCmds[i].Folder.Name;
                        }
                        // Only the per-folder path sets StartDateTime; this path sets only the end
                        // time.
                        syncFolderCmds[i].EndDateTime = System.DateTime.Now;
                    }
                }
                else
                {
                    // Folders are sent one at a time in list order, and each one waits for its
                    // server reply before the next is sent.
                    foreach (Lanvivio.Platform.SyncManager.SyncCreateFolderCommand createFolderCommand in syncFolderCmds)
                    {
                        // The start time and InProgress status are set before the request, so a
                        // command that fails still shows when it was attempted.
                        createFolderCommand.StartDateTime = System.DateTime.Now;
                        createFolderCommand.setStatus(SyncCommandStatus.InProgress);

                        Lanvivio.Platform.ObjectImpl.AbstractFolder folder = createFolderCommand.Folder;
                        arc = null;
                        // Cleared per folder so that an application error code caught for an
                        // earlier folder is not applied to this one.
                        strErrorCode = String.Empty;
                        try
                        {
                            arc = this.createFolder(folder);
                            serverResponse = arc as CreateFolderResponse;
                        }
                        catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException iLCBaseApplicationException)
                        {
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(iLCBaseApplicationException, LogMessageType.Error);
                            // Session-expired and web-service communication errors stop the whole
                            // batch. The outer catch passes them on, so later commands are not
                            // sent and no reports are returned. Any other application exception
                            // becomes an error on this command alone, keeping its ErrorCode.
                            if (iLCBaseApplicationException is SessionExpiredException || iLCBaseApplicationException is WebServiceCommunicationException)
                                throw iLCBaseApplicationException;
                            else
                            {
                                strErrorCode = iLCBaseApplicationException.ErrorCode;
                                errorMsg_server = iLCBaseApplicationException.Message;
                                serverResponse = null;
                            }
                        }
                        catch (System.Threading.ThreadAbortException threadAbortException)
                        {
                            // Only logged here; none of the error fields are set in this handler.
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(threadAbortException);
                        }
                        catch (Exception ex)
                        {
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                            // The exception text becomes the command's error reason. strErrorCode
                            // stays empty, so the WSB code comes from the generic fallback codes.
                            errorMsg_server = ex.Message;
                            serverResponse = null;
                        }

                        // arc is cleared before each call, so when this folder's call threw no
                        // earlier folder's response is read below.
                        if (serverResponse == null || serverResponse.m_FolderCreateResponse == null)
                        {
                            // A failure response from the server supplies its own message, code
                            // and subcode. Without one, the generic codes are used together with
                            // any exception message already captured.
                            if (arc != null && arc.failureResponse != null)
                            {
                                errorMsg_server = arc.failureResponse.m_status.message;
                                wsbcode = arc.failureResponse.m_status.code;
                                errorSubCode_server = arc.failureResponse.m_status.subcode;
                            }
                            else
                            {
                                // An exception message caught above is kept. The localized
                                // contact-admin text is used only when no message has been set.
                                if (errorMsg_server == string.Empty)
                                {
                                    errorMsg_server = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                                }
                                wsbcode = "400";
                                errorSubCode_server = "GEN_0000";
                            }

                            createFolderCommand.setStatus(SyncCommandStatus.Error);
                            createFolderCommand.Progress = 100;
                            createFolderCommand.ErrorReason = errorMsg_server;

                            // An application exception's own ErrorCode wins. For example, an
                            // exception carrying code X leaves WSBErrorCode as X. Without one, the
                            // fallback case gives ConvertWSBErrorCode("400", "GEN_0000", ARC).
                            if (string.IsNullOrEmpty(strErrorCode))
                            {
                                createFolderCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbcode, errorSubCode_server, ErrorCodeDestination.ARC);
                            }
                            else
                            {
                                createFolderCommand.WSBErrorCode = strErrorCode;
                            }
                            logInfo("Server Send Error Response -- Code --> " + wsbcode + " Sub Code--> " + errorSubCode_server + " Error Message--> " + errorMsg_server);
                            // arc is added even when it is null, so this path adds exactly one
                            // entry per command. A null entry becomes a generic error report in
                            // the loop below.
                            list.Add((ARCResponse)arc);
                        }
                        else
                        {
                            // As in the aggregated path, both the sub-code and the WSB code are
                            // taken from Status.code.
                            errorSubCode_server = serverResponse.m_FolderCreateResponse.Status.code;
                            wsbcode = serverResponse.m_FolderCreateResponse.Status.code;
                            errorMsg_server = serverResponse.m_FolderCreateResponse.Status.message;

                            // Same numeric check as in the aggregated path; a non-numeric code
                            // throws and ends the batch through the outer handler.
                            if (HttpStatusCodeParser.ResponseStatus(int.Parse(errorSubCode_server)) == ILHttpStatusCode.Ok)
                            {
                                createFolderCommand.setStatus(SyncCommandStatus.Complete);
                                createFolderCommand.Progress = 100;
                                createFolderCommand.Folder.CurrentID = serverResponse.m_FolderCreateResponse.FolderPartial.id.ToString();
                                createFolderCommand.NewItemIndex = serverResponse.m_FolderCreateResponse.FolderPartial.indexNumber;
                                createFolderCommand.NewItemName = serverResponse.m_FolderCreateResponse.FolderPartial.name;
                                createFolderCommand.NewItemLocation = serverResponse.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();

                                // update childrens parent folder id
                                if (createFolderCommand.Folder.Children != null && createFolderCommand.Folder.Children.Length > 0)
                                {
                                    // Only children flagged Created, of type AbstractContent, and
                                    // still without a ParentID get the server id just assigned;
                                    // children that already have a parent id are left alone. The
                                    // aggregated path does not do this step.
                                    foreach (Lanvivio.Common.BusinessObject.Interface.IContent content in createFolderCommand.Folder.Children)
                                    {
                                        if (content != null && content.hasStatus(ChangeStatus.Created))
                                        {
                                            Lanvivio.Platform.ObjectImpl.AbstractContent childContent = content as Lanvivio.Platform.ObjectImpl.AbstractContent;
                                            if (childContent != null && string.IsNullOrEmpty(childContent.ParentID))
                                            {
                                                childContent.ParentID = createFolderCommand.Folder.CurrentID;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The server's message and converted code are still recorded below
                                // for this failed status.
                                createFolderCommand.setStatus(SyncCommandStatus.Error);
                                createFolderCommand.Progress = 100;
                            }

                            createFolderCommand.ErrorReason = errorMsg_server;
                            createFolderCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbcode, errorSubCode_server, ErrorCodeDestination.ARC);
                            logInfo("Server Error Response -- Code --> " + wsbcode + " Sub Code--> " + errorSubCode_server + " Error Message--> " + errorMsg_server);
                            // Each successful or failed server response adds one entry, so the
                            // report list stays aligned with the commands in this path.
                            list.Add(serverResponse);
                        }
                        createFolderCommand.EndDateTime = System.DateTime.Now;
                    }
                }

                // Builds exactly one report per collected response, whichever path filled the
                // list.
                foreach (ARCResponse arcResp in list)
                {
                    ServerReport serverReport = new ServerReport();
                    bool isNull = false;

                    if (arcResp != null)
                    {
                        // Check if folder is created properly or not
                        CreateFolderResponse serverResp = arcResp as CreateFolderResponse;
                        // Reports are built in order of preference: a full folder result first,
                        // then a status without folder data, then a server failure response, and
                        // finally a generic error.
                        if (serverResp != null && serverResp.m_FolderCreateResponse != null && serverResp.m_FolderCreateResponse.FolderPartial != null)
                        {
                            serverReport.Id = serverResp.m_FolderCreateResponse.FolderPartial.id.ToString();
                            serverReport.Name = serverResp.m_FolderCreateResponse.FolderPartial.name;
                            serverReport.IndexNumber = serverResp.m_FolderCreateResponse.FolderPartial.indexNumber;
                            serverReport.OrderNumber = serverResp.m_FolderCreateResponse.FolderPartial.orderNumber.ToString();
                            serverReport.Version = serverResp.m_FolderCreateResponse.FolderPartial.version;
                            serverReport.ResponseString = serverResp.ResponseXML;
                            serverReport.Code = serverResp.m_FolderCreateResponse.Status.code;
                            serverReport.Message = serverResp.m_FolderCreateResponse.Status.message;
                            // Here SubCode comes from Status.m_subcode, while the command loops
                            // above used Status.code as the sub-code.
                            serverReport.SubCode = serverResp.m_FolderCreateResponse.Status.m_subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverResp.m_FolderCreateResponse.Status.code, serverResp.m_FolderCreateResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                        }
                        else if (serverResp != null && serverResp.m_FolderCreateResponse != null)
                        {
                            serverReport.ResponseString = serverResp.ResponseXML;
                            serverReport.Code = serverResp.m_FolderCreateResponse.Status.code;
                            serverReport.Message = serverResp.m_FolderCreateResponse.Status.message;
                            serverReport.SubCode = serverResp.m_FolderCreateResponse.Status.m_subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(serverResp.m_FolderCreateResponse.Status.code, serverResp.m_FolderCreateResponse.Status.m_subcode, ErrorCodeDestination.ARC);
                        }
                        // Error in folder creation
                        else if (arcResp != null && arcResp.failureResponse != null)
                        {
                            serverReport.Code = arcResp.failureResponse.m_status.code;
                            serverReport.Message = arcResp.failureResponse.m_status.message;
                            serverReport.ErrorCode = arcResp.failureResponse.m_status.errorId;
                            serverReport.SubCode = arcResp.failureResponse.m_status.subcode;
                            serverReport.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(arcResp.failureResponse.m_status.code, arcResp.failureResponse.m_status.subcode, ErrorCodeDestination.ARC);
                            // HandleARCError is called only for failure responses, after the
                            // report fields have been copied from them.
                            HandleARCError(arcResp);
                        }
                        else
                        {
                            isNull = true;
                        }
                    }
                    else
                    {
                        isNull = true;
                    }

                    // For example, a null entry added after an exception gives a report with Code
                    // "400", IL_ARC_GEN_0000 in all three error-code fields, and an empty
                    // ResponseString.
                    if (isNull)
                    {
                        serverReport.Code = "400";
                        serverReport.Message = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
                        serverReport.ErrorCode = "IL_ARC_GEN_0000";
                        serverReport.SubCode = "IL_ARC_GEN_0000";
                        serverReport.ResponseString = "";
                        serverReport.WsbErrorCode = "IL_ARC_GEN_0000";

                    }

                    serverReports.Add(serverReport);
                }
                logInfo("Communication Create Folder - End - Time -> ");
            }
            catch (Lanvivio.Common.Utilities.Exceptions.ILCBaseApplicationException iLCBaseApplicationException)
            {
                // Application exceptions, including the session and communication errors passed on
                // from the loop, reach the caller with their original type.
                throw iLCBaseApplicationException;
            }
            catch (ThreadAbortException threadAbortException)
            {
                // If control leaves this handler normally, the reports collected so far are
                // returned.
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(threadAbortException);
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                // Any other failure, such as a FormatException from parsing a non-numeric status
                // code, is wrapped with the original exception as its inner exception.
                throw new WSBCommunicationException(ex.Message, ex);

            }

            return serverReports;
        }

        /// <summary>
        /// Builds one folder-create request and sends it synchronously, returning the raw
        /// ARCResponse for the caller to cast. aFolders must be an MnAFolder: the as-cast yields
        /// null for any other type, the first member access then throws, and the caller records
        /// that as an error on the command.
        /// </summary>
        private ARCResponse createFolder(Lanvivio.Platform.ObjectImpl.AbstractFolder aFolders)
        {
            CommonUtilities.ValidateParameter("Create folder Method - Abstract", aFolders);
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            Lanvivio.Platform.Arc.CommunicationManager.Request.CreateFolderRequest createfolderreq = new Lanvivio.Platform.Arc.CommunicationManager.Request.CreateFolderRequest();
            FolderCreateRequest folderCreateRequest = new FolderCreateRequest();
            folderCreate createFolders = new folderCreate();
            MnAFolder mnaFolder = aFolders as MnAFolder;
            CommonSerializeClass.destination folderdest = new CommonSerializeClass.destination();
            CommonSerializeClass.folder folderToCreateSrzlzFltr = new CommonSerializeClass.folder();
            folderToCreateSrzlzFltr.Name = mnaFolder.Name;

            // IndexingDisabled is copied only when it has a value, so a folder without one sends
            // no setting.
            if (mnaFolder.Indexer.IndexingDisabled != null)
            {
                folderToCreateSrzlzFltr.IndexingDisabled = mnaFolder.Indexer.IndexingDisabled;
            }

            // Only a folder with a non-empty parent id sends a ParentID; a top-level folder
            // carries none.
            if (!string.IsNullOrEmpty(aFolders.ParentID))
            {
                CommonSerializeClass.entityId.entityId entityId = new CommonSerializeClass.entityId.entityId();
                entityId.Type = EntityType.FOLDER;
                entityId.Id = mnaFolder.ParentID;
                folderdest.m_entityId = entityId;
                folderToCreateSrzlzFltr.ParentID = mnaFolder.ParentID;
            }

            // The order number is always sent, converted to a string.
            folderToCreateSrzlzFltr.OrderNumber = mnaFolder.getOrderNumber().ToString();

            // The index number is sent only when the local folder has one.
            if (!string.IsNullOrEmpty(aFolders.Indexer.Index))
            {
                folderToCreateSrzlzFltr.IndexNumber = aFolders.Indexer.Index;
            }

            if (!string.IsNullOrEmpty(mnaFolder.Note))
            {
                folderToCreateSrzlzFltr.Note = mnaFolder.Note;
            }

            #region Update Folder permissions
            // Permission data is added when any one of the four settings is on. Without
            // FolderPermissioningEnabled, only the create, folder-create and custom-field-update
            // flags are sent per group. With it, the content permission, DRM and inheritance
            // fields are sent as well.
            if (mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled ||
                mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled ||
                mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled ||
                mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
            {
                IGroupPermission[] groupPermissions = mnaFolder.GetGroupPermissions();
                System.Collections.Generic.List<FolderPermissionInfo> folderPermissionInfos = new System.Collections.Generic.List<FolderPermissionInfo>();

                // With no group permissions, no FolderNodePermissions element is added to the
                // request at all.
                if (groupPermissions != null && groupPermissions.Length > 0)
                {
                    // Create folder without content permission
                    if (!mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        folderCreateRequest.FolderNodePermissions = new FolderNodePermissions();
                        folderCreateRequest.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                        foreach (IGroupPermission groupPermission in groupPermissions)
                        {
                            // Groups marked Deleted are left out of the request.
                            if (!groupPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                            {
                                FolderPermissionInfo folderPermissionInfo = new FolderPermissionInfo();
                                folderPermissionInfo.GranteeInfo = new GranteeInfo();
                                // The group's CurrentID must be numeric. Convert.ToInt64 throws
                                // otherwise, and the caller turns that into an error on this
                                // folder's command.
                                folderPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPermission.WorkspaceUserGroup.CurrentID);
                                folderPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                // Each flag is set only when its setting is on. "T" is sent only
                                // for PermissionApplied.Full, and any other value gives "F".
                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                {
                                    folderPermissionInfo.GranteeInfo.CreateAllowed = groupPermission.CreateAllowed == PermissionApplied.Full ? "T" : "F";
                                }
                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                {
                                    folderPermissionInfo.GranteeInfo.FolderCreateAllowed = groupPermission.FolderCreateAllowed == PermissionApplied.Full ? "T" : "F";
                                }
                                if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                {
                                    folderPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full ? "T" : "F";
                                }
                                folderPermissionInfos.Add(folderPermissionInfo);
                            }
                        }
                        // If every group is deleted, the two permission objects still exist but
                        // PermissionInfo stays unset.
                        if (folderPermissionInfos != null && folderPermissionInfos.Count > 0)
                        {
                            folderCreateRequest.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderPermissionInfos.ToArray();
                        }
                    }
                    // Create Folder with content permission
                    else if (mnaFolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        if (groupPermissions != null && groupPermissions.Length > 0)
                        {
                            folderCreateRequest.FolderNodePermissions = new FolderNodePermissions();
                            folderCreateRequest.FolderNodePermissions.FolderNodePermissioned = new FolderNodePermissioned();
                            foreach (IGroupPermission groupPermission in groupPermissions)
                            {
                                if (!groupPermission.WorkspaceUserGroup.hasStatus(ChangeStatus.Deleted))
                                {
                                    // For a folder without a parent, permissions that the
                                    // ArcWorkspace reports as inherited are skipped entirely. This
                                    // needs Workspace to be an ArcWorkspace, because the as-cast
                                    // gives null otherwise.
                                    if (string.IsNullOrEmpty(mnaFolder.ParentID) && ((mnaFolder.Workspace as ArcWorkspace).IsInheritedContentPermission(mnaFolder, groupPermission as Lanvivio.Platform.ObjectImpl.GroupPermission)))
                                    {
                                        continue;
                                    }
                                    FolderPermissionInfo folderPermissionInfo = new FolderPermissionInfo();
                                    folderPermissionInfo.GranteeInfo = new GranteeInfo();
                                    folderPermissionInfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPermission.WorkspaceUserGroup.CurrentID);
                                    folderPermissionInfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                    if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                    {
                                        folderPermissionInfo.GranteeInfo.CreateAllowed = groupPermission.CreateAllowed == PermissionApplied.Full ? "T" : "F";
                                    }
                                    if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                    {
                                        folderPermissionInfo.GranteeInfo.FolderCreateAllowed = groupPermission.FolderCreateAllowed == PermissionApplied.Full ? "T" : "F";
                                    }
                                    if (mnaFolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                    {
                                        folderPermissionInfo.GranteeInfo.FolderCFUpdateAllowed = groupPermission.FolderCFUpdateAllowed == PermissionApplied.Full ? "T" : "F";
                                    }
                                    // A group that may not see the folder is sent as "REVOKED",
                                    // and no DRM, protection or inheritance fields are set for it.
                                    if (groupPermission.Permission.IsSeeAllowed == PermissionApplied.None)
                                    {
                                        folderPermissionInfo.Permission = "REVOKED";
                                    }
                                    else
                                    {
                                        // Full control is sent as "CONTROL"; any other level is
                                        // sent as the PERMISSION constant.
                                        folderPermissionInfo.Permission = groupPermission.Permission.IsControlAllowed == PermissionApplied.Full ? "CONTROL" : PERMISSION;
                                        // DRM is sent only for DRM-enabled workspaces.
                                        // Do_Not_Protect maps to DRM_NONE, Protect to
                                        // DRM_NOSAVENOPRINT, and any other protection type to
                                        // DRM_NOSAVE.
                                        if (mnaFolder.Workspace.IsDRMEnabled)
                                        {
                                            if (groupPermission.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                            {
                                                folderPermissionInfo.Drm = DRM_NONE;
                                            }
                                            else
                                            {
                                                folderPermissionInfo.Drm = groupPermission.Permission.ProtectionType == ProtectionType.Protect ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                            }
                                        }
                                        folderPermissionInfo.KeepExistingProtection = "F";
                                        // For a folder without a parent this gives "F", because
                                        // the same call already caused inherited entries to be
                                        // skipped above.
                                        folderPermissionInfo.IsInherited = (mnaFolder.Workspace as ArcWorkspace).IsInheritedContentPermission(mnaFolder, groupPermission as Lanvivio.Platform.ObjectImpl.GroupPermission) ? "T" : "F";
                                    }
                                    folderPermissionInfos.Add(folderPermissionInfo);
                                }
                            }

                            if (folderPermissionInfos != null && folderPermissionInfos.Count > 0)
                            {
                                folderCreateRequest.FolderNodePermissions.FolderNodePermissioned.PermissionInfo = folderPermissionInfos.ToArray();
                            }
                        }
                    }
                }
            }
            #endregion

            // Only the updated custom fields are sent. They are copied in dictionary enumeration
            // order, so two entries fill fields[0] and fields[1].
            System.Collections.Generic.Dictionary<string, string> customFields = mnaFolder.getUpdatedCustomFields();
            if (customFields != null && customFields.Count > 0)
            {
                folderToCreateSrzlzFltr.CustomFields = new CustomFields();
                folderToCreateSrzlzFltr.CustomFields.fields = new Field[customFields.Count];
                int fieldID = 0;
                foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in customFields)
                {
                    folderToCreateSrzlzFltr.CustomFields.fields[fieldID] = new Field();
                    folderToCreateSrzlzFltr.CustomFields.fields[fieldID].Id = kvp.Key;
                    folderToCreateSrzlzFltr.CustomFields.fields[fieldID].FieldValue = kvp.Value;
                    fieldID++;
                }
            }

            createFolders.m_folder = folderToCreateSrzlzFltr;
            // The workspace id must parse as a long. Because requestPro is an instance field, each
            // call overwrites the workspace id and XML left by the previous one.
            requestPro.WorkspaceId = long.Parse(mnaFolder.Workspace.getWorkSpaceID());
            folderCreateRequest.folderCreates = createFolders;
            // The whole FolderCreateRequest, with permissions and custom fields attached above, is
            // serialized once and stored as the request body.
            string reqXml = SerializeToXml(folderCreateRequest, typeof(FolderCreateRequest));
            requestPro.Xml = reqXml;
            logInfo("Communication - Create Folder Request XML-> " + reqXml);
            // The request object receives requestPro with the workspace id and XML set just above,
            // so both must be set before this call.
            createfolderreq.createFolderRequest(requestPro);

            // m_communicator is static, reached through the class name, so every instance sends
            // through it. The response is returned unchanged, and the caller decides between
            // success and failure.
            return ARCCommunicator.m_communicator.Invoke(createfolderreq);
        }
        #endregion
    }
}
