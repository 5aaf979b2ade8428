/*
 * Pushes locally changed workspace settings and folder sort orders to the server, and reads
 * deal-group users back. UpdateWSSettingsData and UpdateSortOrder(List<AbstractFolder>) fill the
 * shared requestPro field with a workspace id and an XML body serialized from a request object.
 * They send it through m_communicator.Invoke and turn a failureResponse into a
 * WSBCommunicationException. Their sync-command overloads wrap those calls, stamp start and end
 * times on each command and record Complete or Error with an error code and reason. Settings go
 * one workspace per command, while sort-order commands are batched into one call whose outcome is
 * copied to every command.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.DMS;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using DmsUser = Lanvivio.Common.BusinessObject.DMS.DmsUser;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator :  ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback

    {
        /// <summary>
        /// Sends the workspace's modified settings in one request and returns the server's settings
        /// list. With nothing modified it makes no server call and returns a response with status
        /// code "200".
        /// </summary>
        public workspaceSettingsListResponse UpdateWSSettingsData(AbstractWorkspace workspace)
        {
            // requestPro is a field shared by the methods of this class, created on first use;
            // WorkspaceId and Xml are overwritten on every call, so a value left from an earlier
            // request never reaches this one.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            // The workspace id is parsed as a long, so a non-numeric id throws FormatException
            // here. The id is set even when there is nothing to send.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            var request = new FreezUnFreezWorkspaceRequest();
            var wsSettings = workspace.GetModifiedWorkspaceSettings();

            if (wsSettings != null && wsSettings.Count > 0)
            {
                var queryObj = new WorkspaceSettingsUpdateRequest();
                // One array slot per modified setting: two modified settings give a length-2 array
                // filled at index 0 and 1 by the loop below.
                var listOfSettings = new Response.CommonSerializeClass.workspaceSetting[wsSettings.Count];

                var index = 0;
                foreach (var wsSetting in wsSettings)
                {
                    listOfSettings[index] = new Response.CommonSerializeClass.workspaceSetting();
                    listOfSettings[index].TypeName = wsSetting.WorkspaceSettingData.SettingName;
                    // The raw stored value is passed through GetWorkspaceSettingValue together
                    // with the setting name, so each setting's value is converted according to
                    // which setting it is.
                    listOfSettings[index].Value = GetWorkspaceSettingValue(wsSetting.WorkspaceSettingData.SettingName, wsSetting.WorkspaceSettingData.SettingValue);

                    index++;
                }

                queryObj.m_workspaceSetting = listOfSettings;

                // The settings array is serialized to XML and carried in requestPro.Xml; the
                // request object itself only receives requestPro.
                var requestObj = SerializeToXml(queryObj, typeof(WorkspaceSettingsUpdateRequest));

                requestPro.Xml = requestObj;
                var report = new ServerReport { StartTime = DateTime.Now };
                // The request must be loaded with requestPro before Invoke, since Invoke takes
                // only the request.
                request.FreezUnFreezIndexRequest(requestPro);

                var response = m_communicator.Invoke(request) as FreezUnFreezWorkspaceResponse;

                // A server-side failure arrives as failureResponse rather than an exception; its
                // status code and subcode are converted into the data-center error code carried by
                // the thrown exception.
                if (response != null && response.failureResponse != null)
                {
                    throw new WSBCommunicationException(response.failureResponse.m_status.message)
                    {
                        ErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code,
                            response.failureResponse.m_status.subcode, ErrorCodeDestination.DataCenter)
                    };
                }

                return response.m_workspaceSettingsListResponse;
            }

            // No modified settings: a local success response is built so that callers read the
            // same Status fields as after a real update.
            var unModifiedResponse = new workspaceSettingsListResponse
            {
                Status = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.status {code = "200"}
            };

            return unModifiedResponse;
        }

        /// <summary>
        /// Null-tolerant entry point: a null workspace is ignored, and the returned response is
        /// discarded.
        /// </summary>
        public void UpdateWorkspaceSettingsData(AbstractWorkspace workspace)
        {
            if (workspace == null)
            {
                return;
            }

            UpdateWSSettingsData(workspace);
        }

        /// <summary>
        /// Processes each settings command on its own, so one failing command does not stop the
        /// rest unless the error is rethrown.
        /// </summary>
        public void UpdateWorkspaceSettingsData(List<SyncUpdateWorkspaceSettingsDataCommand> syncUpdateWSSettingsDataCommands)
        {
            var errorCode = string.Empty;
            var errorReason = string.Empty;

            // isError starts true and is cleared only after the update returns, so any exception
            // leaves the command marked as failed.
            var isError = true;

            workspaceSettingsListResponse updateWorkspaceSettingsResponse = null;
            if (syncUpdateWSSettingsDataCommands != null)
                foreach (var syncUpdateWSSettingsDataCommand in syncUpdateWSSettingsDataCommands)
                {
                    isError = true;
                    syncUpdateWSSettingsDataCommand.StartDateTime = DateTime.Now;
                    // Status moves to InProgress before the call; if an exception is rethrown
                    // below, the command is left in this state.
                    syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.InProgress);

                    try
                    {
                        if (syncUpdateWSSettingsDataCommand.Workspace != null)
                        {
                            // A command without a workspace skips the call but still counts as
                            // success below.
                            updateWorkspaceSettingsResponse = UpdateWSSettingsData(syncUpdateWSSettingsDataCommand.Workspace);
                        }
                        isError = false;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Warning);
                        // Session-expired, permission and web-service communication errors are
                        // logged and then rethrown, ending the whole loop; later commands keep
                        // their earlier state.
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                            throw;

                        // Other application errors keep both their mapped error code and message
                        // for the command.
                        errorCode = ex.ErrorCode;
                        errorReason = ex.Message;
                    }
                    catch (System.Threading.ThreadAbortException ex)
                    {
                        ILCException.HandleException(ex);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.Warning);

                        // Non-application exceptions provide only a message; errorCode is not
                        // assigned here.
                        errorReason = ex.Message;
                    }

                    syncUpdateWSSettingsDataCommand.EndDateTime = DateTime.Now;

                    if (!isError)
                    {
                        syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.Complete);
                        // On success the server's status message and converted code are still
                        // recorded, so the command carries the server's status even when it
                        // completed.
                        if (updateWorkspaceSettingsResponse != null && updateWorkspaceSettingsResponse.Status != null)
                        {
                            syncUpdateWSSettingsDataCommand.ErrorReason = updateWorkspaceSettingsResponse.Status.message;
                            syncUpdateWSSettingsDataCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(updateWorkspaceSettingsResponse.Status.code,
                                updateWorkspaceSettingsResponse.Status.m_subcode, ErrorCodeDestination.DataCenter);
                        }
                    }
                    else
                    {
                        syncUpdateWSSettingsDataCommand.setStatus(SyncCommandStatus.Error);
                        syncUpdateWSSettingsDataCommand.WSBErrorCode = errorCode;
                        syncUpdateWSSettingsDataCommand.ErrorReason = errorReason;
                    }
                }
        }

        /// <summary>
        /// Sends one sort-order request covering every given folder that has reordered contents,
        /// and returns the server's response. With a null or empty list it makes no call and
        /// returns null.
        /// </summary>
        public SortOrderCreateResponse UpdateSortOrder(List<AbstractFolder> folders)
        {
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }

            if (folders != null && folders.Count > 0)
            {
                // The workspace id is taken only from the first folder, so every folder in the
                // list is sent under that workspace.
                requestPro.WorkspaceId = long.Parse(folders[0].Workspace.getWorkSpaceID());
            }

            var request = new GetSortOrderCreateRequest();

            if (folders != null && folders.Count > 0)
            {
                var queryObj = new SortOrderCreateRequest();
                // The array has one slot per input folder; index advances for every folder, so
                // slot positions match positions in the folders list.
                var listOfFolders = new SortFolder[folders.Count];

                var index = 0;
                foreach (var folder in folders)
                {
                    //Retrieve only those contents whose sort order is changed
                    var contents = folder.GeContentsSortOrderChanged();
                    // Only folders whose contents report a changed sort order get a SortFolder
                    // entry with items.
                    if (contents != null && contents.Count > 0)
                    {
                        listOfFolders[index] = new SortFolder();
                        listOfFolders[index].FolderId = folder.CurrentID;

                        // Each item identifies one changed entity by id, version and type, plus
                        // its new position.
                        listOfFolders[index].Items = new Item[contents.Count];
                        int i = 0;
                        foreach (var content in contents)
                        {
                            listOfFolders[index].Items[i] = new Item();
                            listOfFolders[index].Items[i].EntityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
                            listOfFolders[index].Items[i].EntityId.Id = content.CurrentID;
                            listOfFolders[index].Items[i].EntityId.Version = content.Version;
                            // Folder and document contents get the matching EntityType; any other
                            // content leaves Type at its default value.
                            if (content is AbstractFolder)
                            {
                                listOfFolders[index].Items[i].EntityId.Type = EntityType.Folder;
                            }
                            else if (content is AbstractDocument)
                            {
                                listOfFolders[index].Items[i].EntityId.Type = EntityType.Document;
                            }

                            // The position is sent as a string, taken from the order number
                            // relative to the containing collection; an order number of 3 is sent
                            // as "3".
                            listOfFolders[index].Items[i].OrderNumber = content.getOrderNumberRelativeToCollection().ToString();
                            i++;
                        }
                    }
                    index++;
                }

                queryObj.SortFolders = listOfFolders;
                // As with settings, the XML body travels in requestPro.Xml and the request is
                // loaded with requestPro before Invoke.
                var requestObj = SerializeToXml(queryObj, typeof(SortOrderCreateRequest));

                requestPro.Xml = requestObj;
                request.getSortOrderCreateRequest(requestPro);

                var response = m_communicator.Invoke(request) as GetSortOrderCreateResponse;

                // Failures are raised as WSBCommunicationException with the converted data-center
                // error code, the same way as for settings.
                if (response != null && response.failureResponse != null)
                {
                    throw new WSBCommunicationException(response.failureResponse.m_status.message)
                    {
                        ErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code,
                            response.failureResponse.m_status.subcode, ErrorCodeDestination.DataCenter)
                    };
                }

                return response.getSortOrderCreateResponse;
            }

            return null;
        }

        /// <summary>
        /// Batches all sort-order commands into a single server call, then gives every command the
        /// same outcome, start-to-end time and error details.
        /// </summary>
        public void UpdateSortOrder(List<SyncUpdateSortOrderCommand> syncUpdateSortOrderCommands)
        {
            var errorCode = string.Empty;
            var errorReason = string.Empty;

            var isError = true;

            SortOrderCreateResponse getSortOrderCreateResponse = null;
            if (syncUpdateSortOrderCommands != null)
            {
                try
                {
                    var folders = new List<AbstractFolder>();
                    // Every command is first marked InProgress with a start time; only commands
                    // whose folder has reordered contents add that folder to the batch.
                    foreach (var syncUpdateSortOrderCommand in syncUpdateSortOrderCommands)
                    {

                        syncUpdateSortOrderCommand.StartDateTime = DateTime.Now;
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.InProgress);
                        if (syncUpdateSortOrderCommand.Folder != null)
                        {
                            var contents = syncUpdateSortOrderCommand.Folder.GeContentsSortOrderChanged();
                            if (contents != null && contents.Count > 0)
                            {
                                folders.Add(syncUpdateSortOrderCommand.Folder);
                            }
                        }
                    }

                    // With at least one folder the batch is sent. With none, every command is
                    // marked Error with code IL_Update_SortOrder_No_Content_To_Reorder and an
                    // empty reason.
                    if (folders.Count > 0)
                    {
                        getSortOrderCreateResponse = UpdateSortOrder(folders);
                        isError = false;
                    }
                    else
                    {
                        isError = true;
                        errorCode = "IL_Update_SortOrder_No_Content_To_Reorder";
                    }
                }
                catch (ILCBaseApplicationException ilce)
                {
                    ILCException.HandleException(ilce, LogMessageType.Warning);
                    // These three exception types are logged and rethrown before the final loop
                    // runs, so every command stays InProgress without an end time.
                    if (ilce is SessionExpiredException || ilce is PermissionException || ilce is WebServiceCommunicationException)
                        throw;

                    errorCode = ilce.ErrorCode;
                    errorReason = ilce.Message;
                }
                catch (System.Threading.ThreadAbortException ex)
                {
                    ILCException.HandleException(ex);
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Warning);

                    errorReason = ex.Message;
                }

                // Outcome is applied to all commands in the input list, including those whose
                // folders were not part of the batch.
                foreach (var syncUpdateSortOrderCommand in syncUpdateSortOrderCommands)
                {
                    syncUpdateSortOrderCommand.EndDateTime = DateTime.Now;
                    if (!isError)
                    {
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.Complete);
                        if (getSortOrderCreateResponse != null && getSortOrderCreateResponse.Status != null)
                        {
                            syncUpdateSortOrderCommand.ErrorReason = getSortOrderCreateResponse.Status.message;
                            // For status codes 200, 201 and 202 the code itself is passed as the
                            // subcode argument; any other code is converted with the response's
                            // subCode.
                            if (getSortOrderCreateResponse.Status.code == "200" ||
                                getSortOrderCreateResponse.Status.code == "201" ||
                                getSortOrderCreateResponse.Status.code == "202")
                            {
                                syncUpdateSortOrderCommand.WSBErrorCode =
                                    CommonUtilities.ConvertWSBErrorCode(getSortOrderCreateResponse.Status.code,
                                        getSortOrderCreateResponse.Status.code, ErrorCodeDestination.DataCenter);
                            }
                            else
                            {
                                syncUpdateSortOrderCommand.WSBErrorCode =
                                    CommonUtilities.ConvertWSBErrorCode(getSortOrderCreateResponse.Status.code,
                                        getSortOrderCreateResponse.Status.subCode, ErrorCodeDestination.DataCenter);
                            }
                        }
                    }
                    else
                    {
                        syncUpdateSortOrderCommand.setStatus(SyncCommandStatus.Error);
                        syncUpdateSortOrderCommand.WSBErrorCode = errorCode;
                        syncUpdateSortOrderCommand.ErrorReason = errorReason;
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the users for a deal group and role and returns them keyed by email, with case
        /// ignored. It returns null when there is no response or no user payload. It returns an
        /// empty dictionary when the payload lists no users, and on any exception it returns
        /// whatever was collected.
        /// </summary>
        public Dictionary<string, DmsUser> GetDealGroupUsers(string dealGroupId, string role)
        {
            // OrdinalIgnoreCase makes emails differing only in letter case map to the same key.
            var dmsUsers = new Dictionary<string, DmsUser>(StringComparer.OrdinalIgnoreCase);
            try
            {
                var request = new GetDMSUserRequest(dealGroupId, role);
                var responseObject = m_communicator.Invoke(request) as GetDMSUserResponse;
                if (responseObject == null)
                {
                    return null;
                }

                if (responseObject.SerializedDMSUserResponse == null)
                {
                    // A missing payload with a failure status is logged as a
                    // WSBCommunicationException, not thrown; the caller only sees null.
                    if (responseObject.failureResponse != null && responseObject.failureResponse.m_status != null)
                    {
                        var error = responseObject.failureResponse.m_status;
                        var ilce = new WSBCommunicationException(error.message)
                        {
                            ErrorCode = CommonUtilities.ConvertWSBErrorCode(error.code, error.subcode, ErrorCodeDestination.DataCenter),
                            Source = $"Lanvivio.PlatformArc.CommunicationManager.ARCCommunicator  GetDealGroupUsers({dealGroupId},{role})"
                        };
                        ILCException.HandleException(ilce);
                    }

                    return null;
                }

                // Joins first and last name with a space and trims: first name "A" with a null
                // last name gives "A", and both names null give an empty string. A null CreatedBy
                // gives null.
                Func<CreatedBy, string> createdByName = crBy =>
                {
                    if (crBy != null)
                    {
                        return (crBy.FirstName + " " + crBy.LastName).Trim();
                    }
                    return null;
                };

                // Returns the Milliseconds string as sent by the server, or null when no timestamp
                // is present.
                Func<CreatedOn, string> createdOnDateTime = crOn =>
                {
                    if (crOn != null)
                    {
                        return crOn.Milliseconds;
                    }
                    return null;
                };

                var dmsUsersSerialized = responseObject.SerializedDMSUserResponse.DmsUsers;

                // A null or empty user list skips the loop, leaving the dictionary empty.
                if (dmsUsersSerialized != null && dmsUsersSerialized.DmsUser != null && dmsUsersSerialized.DmsUser.Length > 0)
                {
                    foreach (var user in dmsUsersSerialized.DmsUser)
                    {
                        // Add throws on a repeated email, under the case-insensitive comparer, or
                        // on a null email. The catch below then logs it, and the users added
                        // before it are returned.
                        dmsUsers.Add(user.Email, new DmsUser()
                        {
                            AddressLine1 = user.AddressLine1,
                            AddressLine2 = user.AddressLine2,
                            City = user.City,
                            Country = user.Country,
                            CreatedBy = createdByName(user.CreatedBy),
                            CreatedOn = createdOnDateTime(user.CreatedOn),
                            DMSUserId = user.DMSUserId,
                            Email = user.Email,
                            FirstName = user.FirstName,
                            FunctionalArea = user.FunctionalArea,
                            Industry = user.Industry,
                            LastName = user.LastName,
                            LastModifiedBy = createdByName(user.LastModifiedBy),
                            LastModifiedOn = createdOnDateTime(user.LastModifiedOn),
                            OfficePhone = user.OfficePhone,
                            OrganizationName = user.OrganizationName,
                            PostalCode = user.PostalCode,
                            Role = user.Role,
                            State = user.State,
                            Status = user.Status,
                            Title = user.Title,
                            UserId = user.UserId,
                            Version = user.Version
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // All exceptions, including those from building the request and mapping users, are
                // logged here and not rethrown.
                ILCException.HandleException(ex);
            }

            return dmsUsers;
        }
    }
}
