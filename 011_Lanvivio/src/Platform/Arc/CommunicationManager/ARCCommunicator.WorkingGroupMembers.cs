/*
 * Turns batches of working group member sync commands into create, update and delete requests for
 * a remote service, sends them, and writes the outcome back onto each command and its member item.
 * Each public method follows the same path: validate the list, stamp every command with a start
 * time and mark it InProgress, serialize a request object to XML into a RequestProperty tagged
 * with the current user's deal group id, and invoke it through m_communicator inside a refresh
 * session. The response status is then mapped onto the commands. A failureResponse becomes a
 * WSBCommunicationException with a converted error code. Most caught exceptions are logged and
 * reduced to a failure code and message, while session-expired, permission and
 * web-service-communication errors propagate. When no usable response arrives, the ErrorOut
 * helpers mark the commands Error in bulk, with IL_ARC_500_999 as the default code.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Communicator.ARC.SerializedClass;
    using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
    using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.Arc.CommunicationManager.Request;
    using Lanvivio.Platform.Arc.CommunicationManager.Response;
    using Lanvivio.Platform.SyncManager;

    /// <summary>
    ///     Communicator class is responsible for invoking web methods on communicator layer
    ///     and parsing the result of a web method call.
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>Create deal team members.</summary>
        /// <param name="deal">The createype.</param>
        /// <param name="syncCreateWorkingGroupMemberCommands">The sync createype workingtype member. command information</param>
        public void CreateWorkingGroupMembers(Deal deal, List<SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands)
        {
            
            // Builds one WorkingGroupMemberInfo per command, in list order, resolving each
            // member's user and organization ids, and sends them all in a single request. It then
            // pairs response item i with command i. ValidateParameter is called before the list is
            // read or any command is touched.
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncCreateWorkingGroupMemberCommands);

            // The exception codes hold the service's raw code and subcode from a failureResponse.
            // The failure codes hold what the catch blocks record, and they are written onto the
            // commands when no usable response arrives.
            string exceptionErrorCode = string.Empty;
            string exceptionSubCode = string.Empty;
            string failureErrorcode = string.Empty;
            string failuresubCode = string.Empty;

            // The deal group is read once and reused: its id tags the request, and its internal
            // organization name and CRM organizations drive the member id resolution below.
            var dealGroup = (Context.currentContext.User.GetDealGroup()) as DealGroup;
            long dealGroupId = dealGroup.DealGroupID;

            CreateWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();

            requestProperty.DealGroupId = dealGroupId.ToString();

            WorkingGroupMembersCreateRequest createRequest = new WorkingGroupMembersCreateRequest();

            // With an empty list no info array is set, and the request is still serialized and
            // sent with no members.
            if (syncCreateWorkingGroupMemberCommands.Count > 0)
            {
                List<WorkingGroupMemberInfo> workingGroupMembersInfo = new List<WorkingGroupMemberInfo>();

                foreach (SyncCreateWorkingGroupMemberCommand createWorkingGroupMemberCommand in syncCreateWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = createWorkingGroupMemberCommand.WorkingGroupMemberItem;
                    WorkingGroupMemberInfo workingGroupMemberInfo = new WorkingGroupMemberInfo();

                    // A member lacking an organization name or email address is still added below,
                    // as an info object with none of these fields set, so the request keeps one
                    // entry per command in command order.
                    if (workingGroupMember.OrganizationName != null && workingGroupMember.EmailAddress != null)
                    {
                        ICrmOrganization organizationName;
                        // A member of the deal group's own organization takes its user id straight
                        // from the item. This name comparison is case-sensitive, while the CRM
                        // lookup below ignores case.
                        if (workingGroupMember.OrganizationName == dealGroup.InternalOrgName)
                        {
                            workingGroupMemberInfo.MemberUserId = workingGroupMember.MemberUserId;
                        }
                        else
                        {
                            // For an external member, the user id is found by matching the
                            // organization name case-insensitively against the deal group's CRM
                            // organizations and then looking up a contact by email in the first
                            // match. If either lookup finds nothing, MemberUserId is left unset.
                            var orgs = dealGroup.GetCrmOrganizations();

                            if (orgs != null)
                            {
                                var firstOrDefault = orgs.Where(item => string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, workingGroupMember.OrganizationName, true) == 0).FirstOrDefault();

                                if (firstOrDefault != null)
                                {
                                    var userCrmContact = GetCrmContacts(workingGroupMember.EmailAddress, firstOrDefault);

                                    if (userCrmContact != null)
                                    {
                                        workingGroupMemberInfo.MemberUserId = userCrmContact.CrmContactDetails.UserId;
                                    }
                                }
                            }
                        }

                        // The organization id is fetched by name through GetCrmOrganization for
                        // both internal and external members, separately from the lookup above.
                        organizationName = GetCrmOrganization(workingGroupMember.OrganizationName);
                        workingGroupMemberInfo.MemberOrganizationId = organizationName.CrmOrganizationDetails.OrganizationId;
                        // The lead flag is sent as the string T or F.
                        workingGroupMemberInfo.IsLead = workingGroupMember.IsLead ? "T" : "F";

                    }
                    
                    workingGroupMembersInfo.Add(workingGroupMemberInfo);

                    // Every command is stamped and marked InProgress before the call. If one of
                    // the rethrown exceptions escapes later, the commands stay in this state.
                    createWorkingGroupMemberCommand.StartDateTime = DateTime.Now;
                    createWorkingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }

                // Array order matches command order, which the positional pairing of response
                // items relies on.
                createRequest.workingGroupMembersInfo = workingGroupMembersInfo.ToArray();
            }

            // Both serialization and the remote call sit in this try, so a serialization failure
            // is handled like a failed call: response stays null and the commands are errored out
            // below.
            try
            {
                //Serialize the createype group memberdeal request object into xml
                string requestXML = SerializeToXml(createRequest, typeof(WorkingGroupMembersCreateRequest));
                requestProperty.Xml = requestXML;
                
                // Initialized to empty so the finally block has a value to pass even if
                // StartRefreshSession throws.
                string sessionGuid = string.Empty;

                try
                {
                    //Start Refresh Session
                    sessionGuid = Context.currentContext.User.StartRefreshSession();

                    //Invoke the web method for CreateWorkingGroupMemberRequest
                    CreateWorkingGroupMemberRequest communicatorRequest = new CreateWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    // The as-cast gives null when the communicator returns another type, and that
                    // case takes the no-response path below.
                    response = m_communicator.Invoke(communicatorRequest) as CreateWorkingGroupMembersResponse;

                    // A failureResponse is turned into a WSBCommunicationException whose code
                    // comes from ConvertWSBErrorCode on the raw code and subcode. It is logged
                    // here and thrown into the catch blocks below, while response keeps its
                    // assigned value.
                    if (response != null && response.failureResponse != null)
                    {
                        string errorMessage = response.failureResponse.m_status.message;
                        WSBCommunicationException wsbException = new WSBCommunicationException(errorMessage);
                        exceptionErrorCode = response.failureResponse.m_status.code;
                        exceptionSubCode = response.failureResponse.m_status.subcode;
                        wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exceptionErrorCode, exceptionSubCode, ErrorCodeDestination.ApplicationError);
                        ILCException.HandleException(wsbException);
                        throw wsbException;
                    }
                }
                finally
                {
                    // Stops the refresh session on every exit from the inner try, including thrown
                    // failures, using the guid from StartRefreshSession.
                    Context.currentContext.User.StopRefreshSession(sessionGuid);
                }
            }
            catch (ILCBaseApplicationException ilcException)
            {
                // Application exceptions are logged first. Session-expired, permission and
                // web-service-communication errors are rethrown to the caller, leaving the
                // commands InProgress.
                ILCException.HandleException(ilcException, LogMessageType.Error);

                if (ilcException is SessionExpiredException || ilcException is PermissionException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }

                failureErrorcode = ilcException.ErrorCode;
                // For other application exceptions, ErrorCode and Message are kept, and the
                // message later becomes each command's ErrorReason in the error-out helper.
                failuresubCode = ilcException.Message;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                // A thread abort is only logged here; no failure code or message is recorded for
                // it.
                ILCException.HandleException(tae);
            }
            catch (Exception exMsg)
            {
                // Any other exception keeps only its message, so failureErrorcode stays empty and
                // the default code is applied in the no-response branch.
                ILCException.HandleException(exMsg, LogMessageType.Error);
                failuresubCode = exMsg.Message;
            }

            // Results are mapped only when the response body is present; otherwise every command
            // is errored out with the recorded or default code.
            if (response != null && response.createWorkingGroupMembersResponse != null)
            {
                // Per-command results are used only when the service returned exactly one item per
                // command. For example, 3 commands and 2 items go to the error-out branch instead.
                if (response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems != null && response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems.Length == syncCreateWorkingGroupMemberCommands.Count)
                {
                    // i walks the response items in step with the commands, so item i belongs to
                    // command i.
                    int i = 0;

                    foreach (SyncCreateWorkingGroupMemberCommand command in syncCreateWorkingGroupMemberCommands)
                    {
                        // A null item leaves its command untouched, still InProgress with no end
                        // time.
                        if (response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i] != null)
                        {
                            command.EndDateTime = DateTime.Now;
                            // The item copies the command's end time and ItemType so both records
                            // carry the same values.
                            command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                            command.WorkingGroupMemberItem.ItemType = command.ItemType;

                            // One overall Status applies to every command with a non-null item,
                            // and its message is copied into ErrorReason even on success. If
                            // Status is null, the command gets an end time and item type but stays
                            // InProgress.
                            if (response.createWorkingGroupMembersResponse.Status != null)
                            {
                                command.ErrorReason = response.createWorkingGroupMembersResponse.Status.message;
                                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;

                                // Codes 200, 201 and 202 count as success. Example: 3 commands,
                                // items [a, null, c], status 201: commands 0 and 2 become Complete
                                // and take WorkingGroupMemberId and Version from a and c, while
                                // command 1 is left as it was.
                                if (response.createWorkingGroupMembersResponse.Status.code == "200" || response.createWorkingGroupMembersResponse.Status.code == "201" || response.createWorkingGroupMembersResponse.Status.code == "202")
                                {
                                    command.setStatus(SyncCommandStatus.Complete);
                                    // On success the status code is passed to ConvertWSBErrorCode
                                    // as both code and subcode.
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createWorkingGroupMembersResponse.Status.code, response.createWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.ApplicationError);
                                    // The service-assigned id and version are written back onto
                                    // the item; the update and delete methods below send these
                                    // same fields.
                                    command.WorkingGroupMemberItem.WorkingGroupMemberId = response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i].WorkingGroupMemberId;
                                    command.WorkingGroupMemberItem.Version = response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i].Version;
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Complete;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                                else
                                {
                                    // Any other code marks the command and its item Error, with
                                    // the error code built from the status code and its m_subcode.
                                    command.setStatus(SyncCommandStatus.Error);
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createWorkingGroupMembersResponse.Status.code, response.createWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.ApplicationError);
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                            }
                        }

                        i = i + 1;
                    }
                }
                else
                {
                    // Item count mismatch: every command is errored out with whatever code and
                    // message the catch blocks recorded. These may be empty here, since the
                    // default code is applied only in the outer else.
                    SetCreateWorkingGroupMemberCommandsErrorOut(syncCreateWorkingGroupMemberCommands, failureErrorcode, failuresubCode);
                    return;
                }
            }
            else
            {
                // No usable response: an empty failure code falls back to IL_ARC_500_999, and the
                // commands are errored out only if there are any.
                if (string.IsNullOrEmpty(failureErrorcode))
                {
                    failureErrorcode = "IL_ARC_500_999";
                }

                if (syncCreateWorkingGroupMemberCommands.Count > 0)
                {
                    SetCreateWorkingGroupMemberCommandsErrorOut(syncCreateWorkingGroupMemberCommands, failureErrorcode, failuresubCode);
                }
            }
        }

        /// <summary>Update deal team members.</summary>
        /// <param name="deal">The updatetype.</param>
        /// <param name="syncUpdateWorkingGroupMemberCommands">The sync updatetype workingtype member. command information</param>
        public void UpdateWorkingGroupMembers(Deal deal, List<SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands)
        {
           
            // Sends each command's lead flag, member id and version in one update request, then
            // pairs response item i with command i in the same way as CreateWorkingGroupMembers.
            // ValidateParameter is called before the list is read.
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncUpdateWorkingGroupMemberCommands);

            string exceptionErrorCode = string.Empty;
            string exceptionSubCode = string.Empty;
            string failureErrorcode = string.Empty;
            string failuresubCode = string.Empty;

            // Only the deal group id is needed here, since no organization or contact lookup is
            // done for updates.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();

            requestProperty.DealGroupId = dealGroupId.ToString();
            WorkingGroupMembersUpdateRequest updateRequest = new WorkingGroupMembersUpdateRequest();

            if (syncUpdateWorkingGroupMemberCommands.Count > 0)
            {
                List<WorkingGroupMemberInfo> workingGroupMembersInfo = new List<WorkingGroupMemberInfo>();

                foreach (SyncUpdateWorkingGroupMemberCommand updateWorkingGroupMemberCommand in syncUpdateWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = updateWorkingGroupMemberCommand.WorkingGroupMemberItem;
                    WorkingGroupMemberInfo workingGroupMemberInfo = new WorkingGroupMemberInfo();
                    // Every command adds an entry with these three fields regardless of the item's
                    // other values, so request order matches command order.
                    workingGroupMemberInfo.IsLead = workingGroupMember.IsLead ? "T" : "F";
                    workingGroupMemberInfo.WorkingGroupMemberId = workingGroupMember.WorkingGroupMemberId;
                    // The item's current Version is sent with its id; on success the version from
                    // the response replaces it.
                    workingGroupMemberInfo.Version = workingGroupMember.Version;
                    workingGroupMembersInfo.Add(workingGroupMemberInfo);

                    updateWorkingGroupMemberCommand.StartDateTime = DateTime.Now;
                    updateWorkingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }

                updateRequest.workingGroupMembersInfo = workingGroupMembersInfo.ToArray();
            }

            // As in create, a serialization failure leaves response null, and the commands are
            // errored out in the no-response branch.
            try
            {
                //Serialize the updatetype group memberdeal request object into xml
                string requestXML = SerializeToXml(updateRequest, typeof(WorkingGroupMembersUpdateRequest));
                requestProperty.Xml = requestXML;

                string sessionGuid = string.Empty;

                try
                {
                    //Start Refresh Session
                    sessionGuid = Context.currentContext.User.StartRefreshSession();

                    //Invoke the web method for UpdateWorkingGroupMemberRequest
                    UpdateWorkingGroupMemberRequest communicatorRequest = new UpdateWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    // The as-cast yields null for an unexpected response type.
                    response = m_communicator.Invoke(communicatorRequest) as UpdateWorkingGroupMembersResponse;

                    // A failureResponse is logged and thrown as a WSBCommunicationException
                    // carrying the converted code and subcode.
                    if (response != null && response.failureResponse != null)
                    {
                        string errorMessage = response.failureResponse.m_status.message;
                        WSBCommunicationException wsbException = new WSBCommunicationException(errorMessage);
                        exceptionErrorCode = response.failureResponse.m_status.code;
                        exceptionSubCode = response.failureResponse.m_status.subcode;
                        wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exceptionErrorCode, exceptionSubCode, ErrorCodeDestination.ApplicationError);
                        ILCException.HandleException(wsbException);
                        throw wsbException;
                    }
                }
                finally
                {
                    // Stops the refresh session even when StartRefreshSession failed and
                    // sessionGuid is still empty.
                    Context.currentContext.User.StopRefreshSession(sessionGuid);
                }
            }
            catch (ILCBaseApplicationException ilcException)
            {
                ILCException.HandleException(ilcException, LogMessageType.Error);

                // Same rethrow rule as create: these three exception types reach the caller with
                // the commands left InProgress.
                if (ilcException is SessionExpiredException || ilcException is PermissionException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }

                failureErrorcode = ilcException.ErrorCode;
                failuresubCode = ilcException.Message;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                ILCException.HandleException(tae);
            }
            catch (Exception exMsg)
            {
                ILCException.HandleException(exMsg, LogMessageType.Error);
                failuresubCode = exMsg.Message;
            }

            if (response != null && response.updateWorkingGroupMembersResponse != null)
            {
                // Mapping needs exactly one response item per command; otherwise the branch below
                // errors out every command.
                if (response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems != null && response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems.Length == syncUpdateWorkingGroupMemberCommands.Count)
                {
                    int i = 0;

                    foreach (SyncUpdateWorkingGroupMemberCommand command in syncUpdateWorkingGroupMemberCommands)
                    {
                        // A null item skips its command, leaving it InProgress with no end time.
                        if (response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i] != null)
                        {
                            command.EndDateTime = DateTime.Now;
                            command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                            command.WorkingGroupMemberItem.ItemType = command.ItemType;

                            // With a null Status the command only gets an end time and item type
                            // and stays InProgress.
                            if (response.updateWorkingGroupMembersResponse.Status != null)
                            {
                                command.ErrorReason = response.updateWorkingGroupMembersResponse.Status.message;
                                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;

                                // A 200, 201 or 202 status means success for every command with a
                                // non-null item, since Status is shared by all items.
                                if (response.updateWorkingGroupMembersResponse.Status.code == "200" || response.updateWorkingGroupMembersResponse.Status.code == "201" || response.updateWorkingGroupMembersResponse.Status.code == "202")
                                {
                                    command.setStatus(SyncCommandStatus.Complete);
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateWorkingGroupMembersResponse.Status.code, response.updateWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.ApplicationError);
                                    // The response's id and version overwrite the item's, so a
                                    // later update sends the new version.
                                    command.WorkingGroupMemberItem.WorkingGroupMemberId = response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i].WorkingGroupMemberId;
                                    command.WorkingGroupMemberItem.Version = response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[i].Version;
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Complete;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                                else
                                {
                                    // Any other code marks the command and item Error, with the
                                    // code built from the status code and m_subcode.
                                    command.setStatus(SyncCommandStatus.Error);
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateWorkingGroupMembersResponse.Status.code, response.updateWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.ApplicationError);
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                            }
                        }

                        i = i + 1;
                    }
                }
                else
                {
                    // Count mismatch: every command is errored out with the codes the catch blocks
                    // recorded, without the default code.
                    SetUpdateWorkingGroupMemberCommandsErrorOut(syncUpdateWorkingGroupMemberCommands, failureErrorcode, failuresubCode);
                    return;
                }
            }
            else
            {
                // No response body: IL_ARC_500_999 is used when no code was recorded, and a
                // non-empty list is errored out.
                if (string.IsNullOrEmpty(failureErrorcode))
                {
                    failureErrorcode = "IL_ARC_500_999";
                }

                if (syncUpdateWorkingGroupMemberCommands.Count > 0)
                {
                    SetUpdateWorkingGroupMemberCommandsErrorOut(syncUpdateWorkingGroupMemberCommands, failureErrorcode, failuresubCode);
                }
            }
        }

        /// <summary>Delete deal team members.</summary>
        /// <param name="deal">The deletetype.</param>
        /// <param name="syncDeleteWorkingGroupMemberCommands">The sync deletetype workingtype member. command information</param>
        public void DeleteWorkingGroupMembers(Deal deal, List<SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands)
        {
           
            // Sends only the member ids and applies one overall response status to every command.
            // There is no per-item result and no item-count check, so all commands end with the
            // same outcome.
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncDeleteWorkingGroupMemberCommands);

            string exceptionErrorCode = string.Empty;
            string exceptionSubCode = string.Empty;
            string failureErrorcode = string.Empty;
            string failuresubCode = string.Empty;

            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            DeleteWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();

            requestProperty.DealGroupId = dealGroupId.ToString();
            WorkingGroupMembersDeleteRequest deleteRequest = new WorkingGroupMembersDeleteRequest();

            if (syncDeleteWorkingGroupMemberCommands.Count > 0)
            {
                // Ids are collected in command order from each item's WorkingGroupMemberId, the
                // field a successful create fills in.
                List<string> workingGroupMembersIds = new List<string>();

                foreach (SyncDeleteWorkingGroupMemberCommand deleteWorkingGroupMemberCommand in syncDeleteWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = deleteWorkingGroupMemberCommand.WorkingGroupMemberItem;
                    workingGroupMembersIds.Add(workingGroupMember.WorkingGroupMemberId);

                    deleteWorkingGroupMemberCommand.StartDateTime = DateTime.Now;
                    deleteWorkingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }

                deleteRequest.workingGroupMemberIds = workingGroupMembersIds.ToArray();
            }

            // As in the other methods, a serialization failure leaves response null and leads to
            // the error-out branch.
            try
            {
                //Serialize the deletetype group memberdeal request object into xml
                string requestXML = SerializeToXml(deleteRequest, typeof(WorkingGroupMembersDeleteRequest));
                requestProperty.Xml = requestXML;

                string sessionGuid = string.Empty;

                try
                {
                    //Start Refresh Session
                    sessionGuid = Context.currentContext.User.StartRefreshSession();

                    //Invoke the web method for deleteWorkingGroupMemberCommand
                    DeleteWorkingGroupMemberRequest communicatorRequest = new DeleteWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    response = m_communicator.Invoke(communicatorRequest) as DeleteWorkingGroupMembersResponse;

                    // A failureResponse is logged and thrown as a WSBCommunicationException with
                    // the converted code and subcode.
                    if (response != null && response.failureResponse != null)
                    {
                        string errorMessage = response.failureResponse.m_status.message;
                        WSBCommunicationException wsbException = new WSBCommunicationException(errorMessage);
                        exceptionErrorCode = response.failureResponse.m_status.code;
                        exceptionSubCode = response.failureResponse.m_status.subcode;
                        wsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(exceptionErrorCode, exceptionSubCode, ErrorCodeDestination.ApplicationError);
                        ILCException.HandleException(wsbException);
                        throw wsbException;
                    }
                }
                finally
                {
                    // Stops the refresh session on every exit from the inner try.
                    Context.currentContext.User.StopRefreshSession(sessionGuid);
                }
            }
            catch (ILCBaseApplicationException ilcException)
            {
                ILCException.HandleException(ilcException, LogMessageType.Error);

                // These three exception types propagate to the caller, leaving the delete commands
                // InProgress.
                if (ilcException is SessionExpiredException || ilcException is PermissionException || ilcException is WebServiceCommunicationException)
                {
                    throw;
                }

                failureErrorcode = ilcException.ErrorCode;
                failuresubCode = ilcException.Message;
            }
            catch (System.Threading.ThreadAbortException tae)
            {
                ILCException.HandleException(tae);
            }
            catch (Exception exMsg)
            {
                ILCException.HandleException(exMsg, LogMessageType.Error);
                failuresubCode = exMsg.Message;
            }

            // A present response body is applied to all commands, whatever items it holds.
            if (response != null && response.deleteWorkingGroupMembersResponse != null)
            {
                int i = 0;

                foreach (SyncDeleteWorkingGroupMemberCommand command in syncDeleteWorkingGroupMemberCommands)
                {
                    // Every command and its item get an end time and ItemType here, before the
                    // status is checked.
                    command.EndDateTime = DateTime.Now;
                    command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                    command.WorkingGroupMemberItem.ItemType = command.ItemType;

                    // If Status is null, the commands keep InProgress status after getting their
                    // end time.
                    if (response.deleteWorkingGroupMembersResponse.Status != null)
                    {
                        command.ErrorReason = response.deleteWorkingGroupMembersResponse.Status.message;
                        command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;

                        // A 200, 201 or 202 status marks every command and item Complete; the
                        // item's id and version are left as they were.
                        if (response.deleteWorkingGroupMembersResponse.Status.code == "200" || response.deleteWorkingGroupMembersResponse.Status.code == "201" || response.deleteWorkingGroupMembersResponse.Status.code == "202")
                        {
                            command.setStatus(SyncCommandStatus.Complete);
                            command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteWorkingGroupMembersResponse.Status.code, response.deleteWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.ApplicationError);
                            command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Complete;
                            command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                        }
                        else
                        {
                            // Any other code marks every command and item Error, with the code
                            // built from the status code and m_subcode.
                            command.setStatus(SyncCommandStatus.Error);
                            command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteWorkingGroupMembersResponse.Status.code, response.deleteWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.ApplicationError);
                            command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                            command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                        }
                    }

                    i = i + 1;
                }
            }
            else
            {
                // No response body: the delete error-out helper is called with the recorded code,
                // or IL_ARC_500_999 if none was recorded, when the list is not empty.
                if (string.IsNullOrEmpty(failureErrorcode))
                {
                    failureErrorcode = "IL_ARC_500_999";
                }

                if (syncDeleteWorkingGroupMemberCommands.Count > 0)
                {
                    SetDeleteWorkingGroupMemberCommandsErrorOut(syncDeleteWorkingGroupMemberCommands, failureErrorcode, failuresubCode);
                }
            }
        }

        /// <summary>Set Create DealMember Commands Error Out</summary>
        /// <param name="syncCreateWorkingGroupMemberCommands">The sync createype workingtype member. command information</param>
        /// <param name="errorcode">The errorcode.</param>
        /// <param name="message">The message.</param>
        private static void SetCreateWorkingGroupMemberCommandsErrorOut(List<SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands, string errorcode, string message)
        {
            // Marks each create command Error with its own end time, reason and code, and gives
            // its member item the same values plus the command's ItemType. An empty list changes
            // nothing.
            foreach (SyncCreateWorkingGroupMemberCommand command in syncCreateWorkingGroupMemberCommands)
            {
                command.setStatus(SyncCommandStatus.Error);
                command.EndDateTime = DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
                command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                command.WorkingGroupMemberItem.ItemType = command.ItemType;
            }
        }

        /// <summary>Set  Update DealMember Commands Error Out</summary>
        /// <param name="syncUpdateWorkingGroupMemberCommands">The sync updatetype workingtype member. command information</param>
        /// <param name="errorcode">The errorcode.</param>
        /// <param name="message">The message.</param>
        private static void SetUpdateWorkingGroupMemberCommandsErrorOut(List<SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands, string errorcode, string message)
        {
            // Marks each update command Error in the same way, copying its end time, reason, code
            // and ItemType onto its member item. An empty list changes nothing.
            foreach (SyncUpdateWorkingGroupMemberCommand command in syncUpdateWorkingGroupMemberCommands)
            {
                command.setStatus(SyncCommandStatus.Error);
                command.EndDateTime = DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
                command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Error;
                command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                command.WorkingGroupMemberItem.ItemType = command.ItemType;
            }
        }
    }
}
