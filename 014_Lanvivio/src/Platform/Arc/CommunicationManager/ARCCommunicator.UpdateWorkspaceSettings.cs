/*
 * Sends a workspace's changed settings and folders' changed child sort orders to the server as XML
 * payloads, and reads the users of a deal group. The two single-object senders follow the same
 * steps. They fill the shared requestPro field, which is created on first use, with a workspace id
 * and serialized XML, call m_communicator.Invoke, and turn a failureResponse into a
 * WSBCommunicationException. The sync-command overloads wrap those senders. They stamp start and
 * end times, mark commands InProgress and then Fail or Rescheduled, and record an error code and
 * reason. They rethrow session-expired, permission and web-service communication exceptions, and
 * log and absorb all others. Settings commands are sent one request per command, while sort-order
 * commands are merged into a single request. GetDealGroupUsers maps the server's user list into a
 * dictionary keyed by email.
 */
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System.Collections.Generic;
using System;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Returns the server's settings list for the workspace's modified settings. When nothing
        /// is modified, no request is sent and a locally built response with status code "200" is
        /// returned instead.
        /// </summary>
        public Communicator.ARC.SerializedClass.SerializedResponseObject.workspaceSettingsListResponse UpdateWSSettingsData(ObjectImpl.AbstractWorkspace workspace)
        {
            // requestPro is an instance field reused across calls, and its WorkspaceId and Xml are
            // overwritten each time. Both must therefore be set before the request is invoked.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // long.Parse throws if the workspace id is null, is not a decimal integer, or is
            // outside the long range. This happens even when no settings were modified.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            FreezUnFreezWorkspaceRequest updateWSSettingsDataRequest = new FreezUnFreezWorkspaceRequest();
            List<ObjectImpl.WorkspaceSetting> wsSettings = workspace.GetModifiedWorkspaceSettings();
            if (wsSettings != null && wsSettings.Count > 0)
            {
                Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceSettingsUpdateRequest workSettingReq = new Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceSettingsUpdateRequest();
                // The array has one slot per modified setting, filled in list order. For example,
                // three modified settings fill wss[0], wss[1] and wss[2].
                Response.CommonSerializeClass.workspaceSetting[] wss = new Response.CommonSerializeClass.workspaceSetting[wsSettings.Count];
                int index = 0;
                foreach (ObjectImpl.WorkspaceSetting setting in wsSettings)
                {
                    wss[index] = new Response.CommonSerializeClass.workspaceSetting();
                    wss[index].TypeName = setting.WorkspaceSettingData.SettingName;
                    // The value sent is the result of GetWorkspaceSettingValue for this setting's
                    // name and raw value, not SettingValue passed through directly.
                    wss[index].Value = GetWorkspaceSettingValue(setting.WorkspaceSettingData.SettingName, setting.WorkspaceSettingData.SettingValue);
                    index++;
                }
                workSettingReq.m_workspaceSetting = wss;
                // The XML is produced with the concrete request type and stored in requestPro.Xml
                // before requestPro is handed to the request object.
                string xmlString = SerializeToXml(workSettingReq, typeof(Communicator.ARC.SerializedClass.SerializedRequestObject.WorkspaceSettingsUpdateRequest));
                requestPro.Xml = xmlString;
                ServerReport sr = new ServerReport();
                sr.StartTime = System.DateTime.Now;
                updateWSSettingsDataRequest.FreezUnFreezIndexRequest(requestPro);
                // The result is cast with "as", so a response of any other type becomes null here.
                Response.FreezUnFreezWorkspaceResponse freezUnfreezResponse = m_communicator.Invoke(updateWSSettingsDataRequest) as Response.FreezUnFreezWorkspaceResponse;
                if (freezUnfreezResponse != null && freezUnfreezResponse.failureResponse != null)
                {
                    // A server failure is raised as an exception carrying the server's status
                    // message. Its ErrorCode comes from ConvertWSBErrorCode using the status code
                    // and subcode.
                    WSBCommunicationException wsbEx = new WSBCommunicationException(freezUnfreezResponse.failureResponse.m_status.message);
                    wsbEx.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(freezUnfreezResponse.failureResponse.m_status.code, freezUnfreezResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Platform_Exception);
                    throw wsbEx;
                }
                else
                {
                    return freezUnfreezResponse.m_workspaceSettingsListResponse;
                }
            }
            else
            {
                // No modified settings: the synthetic response carries only a status whose code is
                // "200", with no settings list filled in.
                Communicator.ARC.SerializedClass.SerializedResponseObject.workspaceSettingsListResponse wssReponse = new Communicator.ARC.SerializedClass.SerializedResponseObject.workspaceSettingsListResponse();
                wssReponse.Status = new Communicator.ARC.SerializedClass.CommonSerializeClass.status();
                wssReponse.Status.code = "200";
                return wssReponse;
            }
        }

        /// <summary>
        /// Ignores a null workspace and discards the returned settings list. Exceptions thrown by
        /// UpdateWSSettingsData reach the caller unchanged.
        /// </summary>
        public void UpdateWorkspaceSettingsData(Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (workspace == null)
            {
                return;
            }
            UpdateWSSettingsData(workspace);

        }

        /// <summary>
        /// Sends one request per command, in list order. Each command records its own timestamps,
        /// status and error details, so one failed command does not stop the rest, unless the
        /// exception is one of the rethrown kinds.
        /// </summary>
        public void UpdateWorkspaceSettingsData(List<Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWSSettingsDataCommands)
        {
            string tmpClientErrorCode = string.Empty;
            string tmpClientErrorReason = string.Empty;
            bool isSuccessful = true;
            Communicator.ARC.SerializedClass.SerializedResponseObject.workspaceSettingsListResponse wsbUpdateWSSettingsDataResponse = null;

            if (syncUpdateWSSettingsDataCommands != null)
            {
                foreach (Lanvivio.Platform.SyncManager.SyncUpdateWorkspaceSettingsDataCommand syncUpdateWSSettingsDataCommand in syncUpdateWSSettingsDataCommands)
                {
                    // The start time is stamped and the status set to InProgress before any server
                    // call for this command.
                    syncUpdateWSSettingsDataCommand.StartDateTime = System.DateTime.Now;
                    isSuccessful = true;
                    // The flag and the response are reset on each pass so that one command's
                    // result cannot be read for the next command.
                    wsbUpdateWSSettingsDataResponse = null;
                    syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.InProgress);

                    try
                    {
                        // A command without a workspace sends nothing.
                        if (syncUpdateWSSettingsDataCommand.Workspace != null)
                        {
                            wsbUpdateWSSettingsDataResponse = UpdateWSSettingsData(syncUpdateWSSettingsDataCommand.Workspace);
                        }
                        isSuccessful = false;
                    }
                    catch (ILCBaseApplicationException ilce)
                    {
                        // Every application exception is logged first. Session-expired, permission
                        // and web-service communication exceptions are then rethrown, which ends
                        // the loop. The current command is left InProgress with no end time, and
                        // later commands are left untouched.
                        ILCException.HandleException(ilce, LogMessageType.ApplicationError);

                        if (ilce is SessionExpiredException || ilce is PermissionException || ilce is WebServiceCommunicationException)
                        {
                            throw ilce;
                        }

                        // Any other application exception keeps its error code and message for the
                        // Rescheduled record below.
                        tmpClientErrorCode = ilce.ErrorCode;
                        tmpClientErrorReason = ilce.Message;
                    }
                    catch (System.Threading.ThreadAbortException te)
                    {
                        // The abort is only logged. In .NET Framework the runtime re-raises
                        // ThreadAbortException at the end of this catch block, so the rest of the
                        // loop does not run.
                        ILCException.HandleException(te);
                    }
                    catch (Exception e)
                    {
                        // A general exception supplies only a reason. The error code keeps
                        // whatever value it already held.
                        ILCException.HandleException(e, LogMessageType.ApplicationError);
                        tmpClientErrorReason = e.Message;
                    }

                    // The end time is stamped after the attempt, whatever its outcome.
                    syncUpdateWSSettingsDataCommand.EndDateTime = System.DateTime.Now;
                    if (isSuccessful == false)
                    {
                        syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.Fail);
                        // When a response with a status exists, the command's reason is the status
                        // message. Its code is converted from the status code and m_subcode.
                        if (wsbUpdateWSSettingsDataResponse != null && wsbUpdateWSSettingsDataResponse.Status != null)
                        {
                            syncUpdateWSSettingsDataCommand.ErrorReason = wsbUpdateWSSettingsDataResponse.Status.message;
                            syncUpdateWSSettingsDataCommand.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(wsbUpdateWSSettingsDataResponse.Status.code, wsbUpdateWSSettingsDataResponse.Status.m_subcode, ErrorCodeDestination.Platform_Exception);
                        }
                    }
                    else
                    {
                        // The Rescheduled branch copies the client-side code and reason gathered
                        // in the catch blocks, which may be empty strings.
                        syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.Rescheduled);
                        syncUpdateWSSettingsDataCommand.WSBErrorCode = tmpClientErrorCode;
                        syncUpdateWSSettingsDataCommand.ErrorReason = tmpClientErrorReason;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a single request covering every folder, but only the first folder's workspace id
        /// is sent. A null or empty list sends nothing and returns null.
        /// </summary>
        public Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SortOrderCreateResponse UpdateSortOrder(List<ObjectImpl.AbstractFolder> folders)
        {
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            if (folders != null && folders.Count > 0)
            {
                requestPro.WorkspaceId = long.Parse(folders[0].Workspace.getWorkSpaceID());
            }
            GetSortOrderCreateRequest sortOrderReq = new GetSortOrderCreateRequest();
            if (folders != null && folders.Count > 0)
            {
                SortOrderCreateRequest request = new SortOrderCreateRequest();
                // The array has one slot per input folder, and index advances for every folder. A
                // folder with no changed children therefore leaves a null slot at its position.
                // For example, folders A (2 changed), B (0) and C (1) give [A, null, C].
                SortFolder[] sortFolders = new SortFolder[folders.Count];
                int index = 0;
                foreach (ObjectImpl.AbstractFolder folder in folders)
                {
                    // Each child returned by GeContentsSortOrderChanged becomes one Item under its
                    // parent folder's id.
                    List<ObjectImpl.AbstractContent> sortOrderChangedChildren = folder.GeContentsSortOrderChanged();
                    if (sortOrderChangedChildren != null && sortOrderChangedChildren.Count > 0)
                    {
                        sortFolders[index] = new SortFolder();
                        sortFolders[index].FolderId = folder.CurrentID;
                        sortFolders[index].Items = new Item[sortOrderChangedChildren.Count];
                        int itemIndex = 0;
                        foreach (ObjectImpl.AbstractContent content in sortOrderChangedChildren)
                        {
                            sortFolders[index].Items[itemIndex] = new Item();
                            // The child is identified by its current id together with its version.
                            sortFolders[index].Items[itemIndex].EntityId = new Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                            sortFolders[index].Items[itemIndex].EntityId.Id = content.CurrentID;
                            sortFolders[index].Items[itemIndex].EntityId.Version = content.Version;
                            // Only folders and documents get an explicit Type. Any other content
                            // keeps the default value of the Type field.
                            if (content is ObjectImpl.AbstractFolder)
                            {
                                sortFolders[index].Items[itemIndex].EntityId.Type = EntityType.FOLDER;
                            }
                            else if (content is ObjectImpl.AbstractDocument)
                            {
                                sortFolders[index].Items[itemIndex].EntityId.Type = EntityType.DOCUMENT;
                            }
                            // The order number is the child's position relative to its collection,
                            // sent as a string.
                            sortFolders[index].Items[itemIndex].OrderNumber = content.getOrderNumberRelativeToCollection().ToString();
                            itemIndex++;
                        }
                    }
                    index++;
                }
                request.SortFolders = sortFolders;
                string xmlString = SerializeToXml(request, typeof(Communicator.ARC.Response.SerializedRequestObject.SortOrderCreateRequest));
                requestPro.Xml = xmlString;
                sortOrderReq.getSortOrderCreateRequest(requestPro);
                GetSortOrderCreateResponse createGroupResponse = m_communicator.Invoke(sortOrderReq) as GetSortOrderCreateResponse;
                // A failureResponse is raised the same way as in UpdateWSSettingsData, with the
                // message and a converted code and subcode.
                if (createGroupResponse != null && createGroupResponse.failureResponse != null)
                {
                    WSBCommunicationException wsbEx = new WSBCommunicationException(createGroupResponse.failureResponse.m_status.message);
                    wsbEx.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(createGroupResponse.failureResponse.m_status.code,
                        createGroupResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Platform_Exception);
                    throw wsbEx;
                }
                else
                {
                    return createGroupResponse.getSortOrderCreateResponse;
                }
            }
            return null;
        }

        /// <summary>
        /// Marks every command InProgress and collects the folders that have changed children. It
        /// sends them in one UpdateSortOrder call, then gives every command in the list the same
        /// final status.
        /// </summary>
        public void UpdateSortOrder(List<Lanvivio.Platform.SyncManager.SyncUpdateSortOrderCommand> syncUpdateSortOrderCommands)
        {
            string tmpClientErrorCode = string.Empty;
            string tmpClientErrorReason = string.Empty;
            bool isSuccessful = true;
            Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SortOrderCreateResponse updateSortOrderResponse = null;

            if (syncUpdateSortOrderCommands != null)
            {
                try
                {
                    List<ObjectImpl.AbstractFolder> folders = new List<ObjectImpl.AbstractFolder>();
                    foreach (Lanvivio.Platform.SyncManager.SyncUpdateSortOrderCommand syncUpdateSortOrderCommand in syncUpdateSortOrderCommands)
                    {
                        syncUpdateSortOrderCommand.StartDateTime = System.DateTime.Now;
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.InProgress);

                        // Commands with no folder, or with no changed children, are still marked
                        // InProgress but contribute nothing to the request.
                        if (syncUpdateSortOrderCommand.Folder != null)
                        {
                            List<ObjectImpl.AbstractContent> tmpContents = syncUpdateSortOrderCommand.Folder.GeContentsSortOrderChanged();
                            if (tmpContents != null && tmpContents.Count > 0)
                            {
                                folders.Add(syncUpdateSortOrderCommand.Folder);
                            }

                        }
                    }
                    // When no folder has changes, no request is made. isSuccessful stays true, so
                    // every command below becomes Rescheduled with the code
                    // "IL_Update_SortOrder_No_Content_To_Reorder" and an empty reason.
                    if (folders.Count > 0)
                    {
                        updateSortOrderResponse = UpdateSortOrder(folders);
                        isSuccessful = false;
                    }
                    else
                    {
                        isSuccessful = true;
                        tmpClientErrorCode = "IL_Update_SortOrder_No_Content_To_Reorder";
                    }
                }
                catch (ILCBaseApplicationException ilce)
                {
                    // As in the settings overload, the three listed exception kinds are rethrown
                    // after logging. Because the outcome loop below never runs, every command
                    // stays InProgress with no end time.
                    ILCException.HandleException(ilce, LogMessageType.ApplicationError);

                    if (ilce is SessionExpiredException || ilce is PermissionException || ilce is WebServiceCommunicationException)
                    {
                        throw ilce;
                    }

                    // Other application exceptions supply the shared code and reason applied to
                    // every command below.
                    tmpClientErrorCode = ilce.ErrorCode;
                    tmpClientErrorReason = ilce.Message;
                }
                catch (System.Threading.ThreadAbortException te)
                {
                    ILCException.HandleException(te);
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.ApplicationError);
                    tmpClientErrorReason = e.Message;
                }

                // One request covered the whole batch, so each command, including any that
                // contributed no folder, receives the same end time and outcome.
                foreach (Lanvivio.Platform.SyncManager.SyncUpdateSortOrderCommand syncUpdateSortOrderCommand in syncUpdateSortOrderCommands)
                {
                    syncUpdateSortOrderCommand.EndDateTime = System.DateTime.Now;
                    if (isSuccessful == false)
                    {
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.Fail);
                        if (updateSortOrderResponse != null && updateSortOrderResponse.Status != null)
                        {
                            syncUpdateSortOrderCommand.ErrorReason = updateSortOrderResponse.Status.message;
                            if (updateSortOrderResponse.Status.code == "200" || updateSortOrderResponse.Status.code == "201" || updateSortOrderResponse.Status.code == "202")
                            {
                                syncUpdateSortOrderCommand.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(updateSortOrderResponse.Status.code, updateSortOrderResponse.Status.code, ErrorCodeDestination.Platform_Exception);
                            }
                            else
                            {
                                syncUpdateSortOrderCommand.WSBErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(updateSortOrderResponse.Status.code, updateSortOrderResponse.Status.subCode, ErrorCodeDestination.Platform_Exception);
                            }
                        }
                    }
                    else
                    {
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.Rescheduled);
                        syncUpdateSortOrderCommand.WSBErrorCode = tmpClientErrorCode;
                        syncUpdateSortOrderCommand.ErrorReason = tmpClientErrorReason;
                    }
                }
            }
        }

        /// <summary>
        /// Requests the users of a deal group for a role. It returns null when the response has
        /// another type or lacks a user body. It returns an empty dictionary when the list is
        /// empty, and otherwise users keyed by email.
        /// </summary>
        public Dictionary<string, Lanvivio.Common.BusinessObject.DMS.DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            Dictionary<string, Lanvivio.Common.BusinessObject.DMS.DmsUser> dmsUsers = new Dictionary<string, Lanvivio.Common.BusinessObject.DMS.DmsUser>(StringComparer.OrdinalIgnoreCase);
            try
            {
                Platform.Arc.CommunicationManager.Response.GetDMSUserResponse response = m_communicator.Invoke(new Platform.Arc.CommunicationManager.Request.GetDMSUserRequest(dealGroupId, role)) as Platform.Arc.CommunicationManager.Response.GetDMSUserResponse;
                if (response == null)
                {
                    return null;
                }
                else if (response.SerializedDMSUserResponse == null)
                {
                    // A failure status is turned into an exception with a descriptive Source and
                    // passed to HandleException rather than thrown. The method still returns null.
                    if (response.failureResponse != null && response.failureResponse.m_status != null)
                    {
                        Platform.Arc.CommunicationManager.Response.errorStatus errorsBody = response.failureResponse.m_status;
                        WSBCommunicationException wsbEx = new WSBCommunicationException(errorsBody.message);
                        wsbEx.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorsBody.code, errorsBody.subcode, ErrorCodeDestination.Platform_Exception);
                        wsbEx.Source = string.Format("Lanvivio.PlatformArc.CommunicationManager.ARCCommunicator  GetDealGroupUsers({0},{1})", dealGroupId, role);
                        ILCException.HandleException(wsbEx);
                    }
                    return null;
                }

                // Joins first and last name with a space and trims the result. For example, "Ann"
                // with a null last name formats to "Ann " and trims to "Ann". A null CreatedBy
                // gives null.
                Func<Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CreatedBy, string> getCreatedByName = (crBy) =>
                {
                    return crBy != null ? (String.Format("{0} {1}", crBy.FirstName, crBy.LastName)).Trim() : null;
                };
                // Passes the Milliseconds string through unchanged, or gives null when the
                // timestamp object is absent.
                Func<Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CreatedOn, string> getCreatedOn = (crOn) =>
                {
                    return crOn != null ? crOn.Milliseconds : null;
                };

                var usersList = response.SerializedDMSUserResponse.DmsUsers;
                // A missing or empty user list yields the empty dictionary, not null.
                if (usersList == null || usersList.DmsUser == null || usersList.DmsUser.Length == 0)
                    return dmsUsers;
                foreach (var dmsuser in usersList.DmsUser)
                {
                    // Dictionary.Add throws ArgumentException on a repeated email, compared
                    // case-insensitively, and ArgumentNullException on a null email. The outer
                    // catch then returns only the users added so far.
                    dmsUsers.Add(dmsuser.Email, new DmsUser()
                    {
                        AddressLine1 = dmsuser.AddressLine1,
                        AddressLine2 = dmsuser.AddressLine2,
                        City = dmsuser.City,
                        Country = dmsuser.Country,
                        CreatedBy = getCreatedByName(dmsuser.CreatedBy),
                        CreatedOn = getCreatedOn(dmsuser.CreatedOn),
                        DMSUserId = dmsuser.DMSUserId,
                        Email = dmsuser.Email,
                        FirstName = dmsuser.FirstName,
                        FunctionalArea = dmsuser.FunctionalArea,
                        Industry = dmsuser.Industry,
                        LastName = dmsuser.LastName,
                        LastModifiedBy = getCreatedByName(dmsuser.LastModifiedBy),
                        LastModifiedOn = getCreatedOn(dmsuser.LastModifiedOn),
                        OfficePhone = dmsuser.OfficePhone,
                        OrganizationName = dmsuser.OrganizationName,
                        PostalCode = dmsuser.PostalCode,
                        Role = dmsuser.Role,
                        State = dmsuser.State,
                        Status = dmsuser.Status,
                        Title = dmsuser.Title,
                        UserId = dmsuser.UserId,
                        Version = dmsuser.Version
                    });
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from Invoke, is logged instead of propagated. The
                // caller receives whatever the dictionary holds at that point, which is empty if
                // the failure came before the loop.
                ILCException.HandleException(e);
            }
            return dmsUsers;
        }
    }
}
