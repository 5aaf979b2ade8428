/*
 * Sends batched create, update and delete requests for a deal's working group members to a remote
 * service through m_communicator, then writes the outcome back onto the sync commands that asked
 * for them. Each public method builds a request from the commands' WorkingGroupMemberItem values
 * and marks every command InProgress with a start time. It serializes the request to XML inside a
 * RequestProperty that carries the current user's deal group id, and invokes the service. A
 * failure response is turned into an exception; session, permission and web service communication
 * exceptions escape to the caller, while other errors are logged and kept as an error code and
 * message. The batch status from the response is then copied onto each command and its item, or
 * every command is marked Failed through an ErrorOut helper. Results are reported only by changing
 * the passed commands in place.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Caching;
using Lanvivio.Common.Common;
using Lanvivio.Common.Constant;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.LOA.SerializedClass;
using Lanvivio.IL.BaseTaskManager.TaskBuilder;
using Lanvivio.IL.BaseTaskManager.Tasks;
using Lanvivio.Platform.ApplicationManager.Unity;
using Lanvivio.Platform.Arc.Application;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Search.Document;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Proxy.Client;
using Lanvivio.Security.Interfaces;
using Lanvivio.CommonManager;
using Lanvivio.Communicator.CommonManagement;
using Lanvivio.Platform.Arc.Serializable;
using Communicator = Lanvivio.Communicator.CommonManagement.Communicator;
using Lanvivio.Platform.Arc.CommunicationManager.Request.DocumentManagement;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {

        /// <summary>
        /// This method will create WorkingGroupMembers
        /// </summary>
        /// <param name="deal">deal</param>
        /// <param name="syncCreateWorkingGroupMemberCommands">syncCreateWorkingGroupMemberCommands</param>
        public void CreateWorkingGroupMembers(Deal deal, List<SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands)
        {
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncCreateWorkingGroupMemberCommands);
            string Errorcode = string.Empty;
            string Message = string.Empty;
            string wsbErrorCode = string.Empty;
            string responseSubCode = string.Empty;
            // The deal group is kept in a local because the member loop below reads its
            // InternalOrgName and CRM organizations as well as its id.
            DealGroup dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            long dealGroupId = dealGroup.DealGroupID;
            CreateWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            WorkingGroupMembersCreateRequest createRequest = new WorkingGroupMembersCreateRequest();
            // With an empty list the request is still serialized and sent, just without a member
            // array; the result handling then has nothing to update.
            if (syncCreateWorkingGroupMemberCommands.Count > 0)
            {
                List<WorkingGroupMemberInfo> workingGroupMembersInfo = new List<WorkingGroupMemberInfo>();
                foreach (SyncCreateWorkingGroupMemberCommand syncCreateWorkingGroupMemberCommand in syncCreateWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = syncCreateWorkingGroupMemberCommand.WorkingGroupMemberItem;
                    WorkingGroupMemberInfo workingGroupMemberInfo = new WorkingGroupMemberInfo();
                    // When the organization name or email is null, the info object is still added
                    // with no fields set. This keeps position i of the request matched to command
                    // i, which the response handling relies on.
                    if (workingGroupMember.OrganizationName != null && workingGroupMember.EmailAddress != null)
                    {
                        // Members of the deal group's own organization keep the user id already on
                        // the item. Any other organization needs its user id resolved through the
                        // CRM data.
                        if (workingGroupMember.OrganizationName == dealGroup.InternalOrgName)
                        {
                            workingGroupMemberInfo.MemberUserId = workingGroupMember.MemberUserId;
                        }
                        else
                        {
                            ICrmOrganization[] crmOrganizations = dealGroup.GetCrmOrganizations();
                            if (crmOrganizations != null)
                            {
                                // Organization names are matched case-insensitively. If several
                                // organizations differ only by case, the first one in the array
                                // wins.
                                ICrmOrganization crmOrganization = crmOrganizations.Where(item => (string.Compare(item.CrmOrganizationDetails.CrmOrganizationName, workingGroupMember.OrganizationName, true) == 0)).FirstOrDefault();
                                if (crmOrganization != null)
                                {
                                    // If the organization or the contact for this email is not
                                    // found, MemberUserId is left unset and the member is sent
                                    // without it.
                                    ICrmContact crmContact = GetCrmContacts(workingGroupMember.EmailAddress, crmOrganization);
                                    if (crmContact != null)
                                    {
                                        workingGroupMemberInfo.MemberUserId = crmContact.CrmContactDetails.UserId;
                                    }
                                }
                            }
                        }
                        // The organization id is looked up separately by name for internal and
                        // external members alike. The result is dereferenced directly.
                        ICrmOrganization newMemberConfig = GetCrmOrganization(workingGroupMember.OrganizationName);
                        workingGroupMemberInfo.MemberOrganizationId = newMemberConfig.CrmOrganizationDetails.OrganizationId;
                        // The lead flag goes on the wire as the string "T" or "F".
                        workingGroupMemberInfo.IsLead = (workingGroupMember.IsLead ? "T" : "F");
                    }
                    workingGroupMembersInfo.Add(workingGroupMemberInfo);
                    // Commands are marked InProgress before anything is sent. A command keeps this
                    // status if the call throws out of the method, or if no result is later
                    // written to it.
                    syncCreateWorkingGroupMemberCommand.StartDateTime = DateTime.Now;
                    syncCreateWorkingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }
                createRequest.workingGroupMembersInfo = workingGroupMembersInfo.ToArray();
            }
            try
            {
                // Serialization happens inside the try, so a serialization error is caught and
                // handled like a failed service call.
                string xmlPayload = SerializeToXml(createRequest, typeof(WorkingGroupMembersCreateRequest));
                requestProperty.Xml = xmlPayload;
                try
                {
                    // The request is keyed by the deal id, while the deal group id travels in
                    // requestProperty.
                    CreateWorkingGroupMemberRequest m_Request = new CreateWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    // The as-cast yields null when Invoke returns some other type. That case
                    // reaches the error-out branch with the default error code.
                    response = m_communicator.Invoke(m_Request) as CreateWorkingGroupMembersResponse;
                    // A failure response is logged and thrown as a WSBCommunicationException
                    // carrying the converted code and subcode. The outer catches then handle it.
                    // response stays assigned, so the result check after the catches still
                    // examines it.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wsbe = new WSBCommunicationException(response.failureResponse.m_status.message);
                        wsbErrorCode = response.failureResponse.m_status.code;
                        responseSubCode = response.failureResponse.m_status.subcode;
                        wsbe.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, responseSubCode, ErrorCodeDestination.Client);
                        ILCException.HandleException(wsbe);
                        throw wsbe;
                    }
                }
                catch
                {
                    // This catch rethrows unchanged, so all handling happens in the outer catches.
                    throw;
                }
            }
            catch (ILCBaseApplicationException ilce)
            {
                // Session expiry, permission and web service communication errors go to the caller
                // after logging. In that case the commands stay InProgress.
                ILCException.HandleException(ilce, LogMessageType.Error);

                if ((ilce is SessionExpiredException) || (ilce is PermissionException) ||
                    ilce is WebServiceCommunicationException)
                {
                    throw ilce;
                }
                // For any other application exception, its code and message are kept so the
                // commands can be failed with them below.
                Errorcode = ilce.ErrorCode;
                Message = ilce.Message;
            }
            catch (System.Threading.ThreadAbortException abortex)
            {
                // The runtime raises a ThreadAbortException again when this catch block ends
                // unless the abort is reset, so the result handling normally does not run after
                // it.
                ILCException.HandleException(abortex);
            }
            catch (Exception e)
            {
                // Only the message is kept here. Errorcode stays empty and is replaced by the
                // default code only in the no-response branch below.
                ILCException.HandleException(e, LogMessageType.Error);
                Message = e.Message;
            }
            // The commands are updated from the response only when both the envelope and its
            // create payload are present. Otherwise every command is failed.
            if (response != null && response.createWorkingGroupMembersResponse != null)
            {
                // Response items are matched to commands by position, so the counts must be equal.
                // For example, three commands and three items pair item[1] with command[1]. Three
                // commands and two items fail all three commands instead.
                if (response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems != null && response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems.Length == syncCreateWorkingGroupMemberCommands.Count)
                {
                    int index = 0;
                    foreach (SyncCreateWorkingGroupMemberCommand command in syncCreateWorkingGroupMemberCommands)
                    {
                        // A null item leaves its command untouched, still InProgress with no end
                        // time.
                        if (response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index] != null)
                        {
                            command.EndDateTime = DateTime.Now;
                            command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                            command.WorkingGroupMemberItem.ItemType = command.ItemType;
                            // The status is batch-wide, so every matched command gets the same
                            // message and outcome. If Status is null, the end time is set but the
                            // command stays InProgress.
                            if (response.createWorkingGroupMembersResponse.Status != null)
                            {
                                // The status message is stored as ErrorReason even when the call
                                // succeeded.
                                command.ErrorReason = response.createWorkingGroupMembersResponse.Status.message;
                                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                                // Only the codes 200, 201 and 202 count as success; any other code
                                // marks the command Failed.
                                if (response.createWorkingGroupMembersResponse.Status.code == "200" || response.createWorkingGroupMembersResponse.Status.code == "201" || response.createWorkingGroupMembersResponse.Status.code == "202")
                                {
                                    command.setStatus(SyncCommandStatus.Completed);
                                    // On success the status code is passed as both code and
                                    // subcode to the converter. The failure branch passes
                                    // m_subcode instead.
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createWorkingGroupMembersResponse.Status.code, response.createWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.Client);
                                    // The server-assigned member id and version from the matching
                                    // response item are copied onto the item.
                                    command.WorkingGroupMemberItem.WorkingGroupMemberId = response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index].WorkingGroupMemberId;
                                    command.WorkingGroupMemberItem.Version = response.createWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index].Version;
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Completed;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                                else
                                {
                                    command.setStatus(SyncCommandStatus.Failed);
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.createWorkingGroupMembersResponse.Status.code, response.createWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.Client);
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Failed;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    // Errorcode and Message may both be empty here, for example after a response
                    // with mismatched counts and no exception. No default code is applied in this
                    // branch.
                    SetCreateWorkingGroupMemberCommandsErrorOut(syncCreateWorkingGroupMemberCommands, Errorcode, Message);
                }
            }
            else
            {
                // No usable response arrived, so an empty code falls back to IL_ARC_500_999. The
                // message may still be empty, for instance when the as-cast gave null without an
                // exception.
                if (string.IsNullOrEmpty(Errorcode))
                {
                    Errorcode = "IL_ARC_500_999";
                }
                if (syncCreateWorkingGroupMemberCommands.Count > 0)
                {
                    SetCreateWorkingGroupMemberCommandsErrorOut(syncCreateWorkingGroupMemberCommands, Errorcode, Message);
                }
            }
        }

        /// <summary>
        /// This method will update WorkingGroupMembers
        /// </summary>
        /// <param name="deal">deal</param>
        /// <param name="syncUpdateWorkingGroupMemberCommands">syncUpdateWorkingGroupMemberCommands</param>
        public void UpdateWorkingGroupMembers(Deal deal, List<SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands)
        {
            // Works like CreateWorkingGroupMembers except for the request contents. Each member
            // sends only its lead flag, id and version, and no CRM lookups are made.
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncUpdateWorkingGroupMemberCommands);
            string Errorcode = string.Empty;
            string Message = string.Empty;
            string wsbErrorCode = string.Empty;
            string responseSubCode = string.Empty;
            // Only the deal group id is needed here, so no cast to the concrete DealGroup is made.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            UpdateWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            WorkingGroupMembersUpdateRequest updateRequest = new WorkingGroupMembersUpdateRequest();
            if (syncUpdateWorkingGroupMemberCommands.Count > 0)
            {
                List<WorkingGroupMemberInfo> workingGroupMembersInfo = new List<WorkingGroupMemberInfo>();
                foreach (SyncUpdateWorkingGroupMemberCommand syncUpdateWorkingGroupMemberCommand in syncUpdateWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = syncUpdateWorkingGroupMemberCommand.WorkingGroupMemberItem;
                    WorkingGroupMemberInfo workingGroupMemberInfo = new WorkingGroupMemberInfo();
                    // Members are sent in command order with no null checks. A null
                    // WorkingGroupMemberItem fails here, before the try block.
                    workingGroupMemberInfo.IsLead = (workingGroupMember.IsLead ? "T" : "F");
                    workingGroupMemberInfo.WorkingGroupMemberId = workingGroupMember.WorkingGroupMemberId;
                    workingGroupMemberInfo.Version = workingGroupMember.Version;
                    workingGroupMembersInfo.Add(workingGroupMemberInfo);

                    syncUpdateWorkingGroupMemberCommand.StartDateTime = DateTime.Now;
                    // As with create, commands are InProgress before sending. They remain so if an
                    // exception is rethrown to the caller below.
                    syncUpdateWorkingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }
                updateRequest.workingGroupMembersInfo = workingGroupMembersInfo.ToArray();
            }
            try
            {
                string xmlPayload = SerializeToXml(updateRequest, typeof(WorkingGroupMembersUpdateRequest));
                requestProperty.Xml = xmlPayload;
                try
                {
                    UpdateWorkingGroupMemberRequest m_Request = new UpdateWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    // A wrong response type gives null and leads to the error-out branch with the
                    // default code.
                    response = m_communicator.Invoke(m_Request) as UpdateWorkingGroupMembersResponse;
                    // A failure response becomes a logged WSBCommunicationException. response
                    // stays set for the result check below.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wsbe = new WSBCommunicationException(response.failureResponse.m_status.message);
                        wsbErrorCode = response.failureResponse.m_status.code;
                        responseSubCode = response.failureResponse.m_status.subcode;
                        wsbe.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, responseSubCode, ErrorCodeDestination.Client);
                        ILCException.HandleException(wsbe);
                        throw wsbe;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ilce)
            {
                ILCException.HandleException(ilce, LogMessageType.Error);

                // These three exception kinds escape the method after logging; any other
                // application exception supplies the code and message used below.
                if ((ilce is SessionExpiredException) || (ilce is PermissionException) ||
                    ilce is WebServiceCommunicationException)
                {
                    throw ilce;
                }
                Errorcode = ilce.ErrorCode;
                Message = ilce.Message;
            }
            catch (System.Threading.ThreadAbortException abortex)
            {
                // The abort is logged; the runtime re-raises it when this block ends unless the
                // abort is reset.
                ILCException.HandleException(abortex);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                // Only the message is recorded, leaving Errorcode empty for the default below.
                Message = e.Message;
            }
            if (response != null && response.updateWorkingGroupMembersResponse != null)
            {
                // Items are matched to commands by position, so a count mismatch fails every
                // command through SetUpdateWorkingGroupMemberCommandsErrorOut.
                if (response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems != null && response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems.Length == syncUpdateWorkingGroupMemberCommands.Count)
                {
                    int index = 0;
                    foreach (SyncUpdateWorkingGroupMemberCommand command in syncUpdateWorkingGroupMemberCommands)
                    {
                        if (response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index] != null)
                        {
                            command.EndDateTime = DateTime.Now;
                            command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                            command.WorkingGroupMemberItem.ItemType = command.ItemType;
                            // The batch-wide status applies to each matched command. A null status
                            // leaves commands InProgress with only an end time.
                            if (response.updateWorkingGroupMembersResponse.Status != null)
                            {
                                command.ErrorReason = response.updateWorkingGroupMembersResponse.Status.message;
                                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                                // 200, 201 and 202 count as success; anything else is a failure.
                                if (response.updateWorkingGroupMembersResponse.Status.code == "200" || response.updateWorkingGroupMembersResponse.Status.code == "201" || response.updateWorkingGroupMembersResponse.Status.code == "202")
                                {
                                    command.setStatus(SyncCommandStatus.Completed);
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateWorkingGroupMembersResponse.Status.code, response.updateWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.Client);
                                    // The id and version returned for this position overwrite the
                                    // item's values, so the item carries the server's latest
                                    // version afterwards.
                                    command.WorkingGroupMemberItem.WorkingGroupMemberId = response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index].WorkingGroupMemberId;
                                    command.WorkingGroupMemberItem.Version = response.updateWorkingGroupMembersResponse.WorkingGroupMembersResponseItems[index].Version;
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Completed;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                                else
                                {
                                    command.setStatus(SyncCommandStatus.Failed);
                                    // Failures convert the code together with m_subcode, while
                                    // success passes the code twice.
                                    command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.updateWorkingGroupMembersResponse.Status.code, response.updateWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.Client);
                                    command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Failed;
                                    command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                                }
                            }
                        }
                        index++;
                    }
                }
                else
                {
                    // The collected code and message may be empty here; the default code is not
                    // applied in this branch.
                    SetUpdateWorkingGroupMemberCommandsErrorOut(syncUpdateWorkingGroupMemberCommands, Errorcode, Message);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(Errorcode))
                {
                    // The default code applies only when no exception supplied one.
                    Errorcode = "IL_ARC_500_999";
                }
                if (syncUpdateWorkingGroupMemberCommands.Count > 0)
                {
                    SetUpdateWorkingGroupMemberCommandsErrorOut(syncUpdateWorkingGroupMemberCommands, Errorcode, Message);
                }
            }
        }

        /// <summary>
        /// This method will delete WorkingGroupMembers
        /// </summary>
        /// <param name="deal">deal</param>
        /// <param name="syncDeleteWorkingGroupMemberCommands">syncDeleteWorkingGroupMemberCommands</param>
        public void DeleteWorkingGroupMembers(Deal deal, List<SyncDeleteWorkingGroupMemberCommand> syncDeleteWorkingGroupMemberCommands)
        {
            // Unlike create and update, deletion sends only member ids, and the response carries
            // no per-item results.
            CommonUtilities.ValidateParameter("WorkingGroupMember", syncDeleteWorkingGroupMemberCommands);
            string Errorcode = string.Empty;
            string Message = string.Empty;
            string wsbErrorCode = string.Empty;
            string responseSubCode = string.Empty;
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            DeleteWorkingGroupMembersResponse response = null;
            RequestProperty requestProperty = new RequestProperty();
            requestProperty.DealGroupId = dealGroupId.ToString();
            WorkingGroupMembersDeleteRequest deleteRequest = new WorkingGroupMembersDeleteRequest();
            if (syncDeleteWorkingGroupMemberCommands.Count > 0)
            {
                List<string> workingGroupMemberIds = new List<string>();
                foreach (SyncDeleteWorkingGroupMemberCommand workingGroupMemberCommand in syncDeleteWorkingGroupMemberCommands)
                {
                    DMSWorkingGroupMember workingGroupMember = workingGroupMemberCommand.WorkingGroupMemberItem;
                    // Ids are sent in command order; the item's WorkingGroupMemberId is read
                    // without a null check.
                    workingGroupMemberIds.Add(workingGroupMember.WorkingGroupMemberId);
                    workingGroupMemberCommand.StartDateTime = DateTime.Now;
                    // Commands are InProgress from here until the result handling below, or for
                    // good if an exception escapes.
                    workingGroupMemberCommand.setStatus(SyncCommandStatus.InProgress);
                }
                deleteRequest.workingGroupMemberIds = workingGroupMemberIds.ToArray();
            }
            try
            {
                string xmlPayload = SerializeToXml(deleteRequest, typeof(WorkingGroupMembersDeleteRequest));
                requestProperty.Xml = xmlPayload;
                try
                {
                    DeleteWorkingGroupMemberRequest m_Request = new DeleteWorkingGroupMemberRequest(requestProperty, deal.DealID);
                    // A response of another type becomes null and leads to the error-out branch.
                    response = m_communicator.Invoke(m_Request) as DeleteWorkingGroupMembersResponse;
                    // The failure response is logged and thrown as a WSBCommunicationException,
                    // while response stays assigned for the check below.
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException wsbe = new WSBCommunicationException(response.failureResponse.m_status.message);
                        wsbErrorCode = response.failureResponse.m_status.code;
                        responseSubCode = response.failureResponse.m_status.subcode;
                        wsbe.ErrorCode = CommonUtilities.ConvertWSBErrorCode(wsbErrorCode, responseSubCode, ErrorCodeDestination.Client);
                        ILCException.HandleException(wsbe);
                        throw wsbe;
                    }
                }
                catch
                {
                    throw;
                }
            }
            catch (ILCBaseApplicationException ilce)
            {
                ILCException.HandleException(ilce, LogMessageType.Error);

                // Session, permission and web service communication errors escape to the caller
                // after logging; other application errors supply the code and message.
                if ((ilce is SessionExpiredException) || (ilce is PermissionException) ||
                    ilce is WebServiceCommunicationException)
                {
                    throw ilce;
                }
                Errorcode = ilce.ErrorCode;
                Message = ilce.Message;
            }
            catch (System.Threading.ThreadAbortException abortex)
            {
                // The runtime re-raises the abort when this block ends unless it is reset.
                ILCException.HandleException(abortex);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                Message = e.Message;
            }
            // Without per-item results there is no count check. Every command receives the same
            // batch status, whatever each deletion did.
            if (response != null && response.deleteWorkingGroupMembersResponse != null)
            {
                int index = 0;
                foreach (SyncDeleteWorkingGroupMemberCommand command in syncDeleteWorkingGroupMemberCommands)
                {
                    command.EndDateTime = DateTime.Now;
                    command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                    command.WorkingGroupMemberItem.ItemType = command.ItemType;
                    // A null status leaves each command InProgress, with only its end time and
                    // item type updated.
                    if (response.deleteWorkingGroupMembersResponse.Status != null)
                    {
                        command.ErrorReason = response.deleteWorkingGroupMembersResponse.Status.message;
                        command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                        // 200, 201 and 202 mark every command Completed; any other code marks all
                        // of them Failed.
                        if (response.deleteWorkingGroupMembersResponse.Status.code == "200" || response.deleteWorkingGroupMembersResponse.Status.code == "201" || response.deleteWorkingGroupMembersResponse.Status.code == "202")
                        {
                            command.setStatus(SyncCommandStatus.Completed);
                            // On success the status code is passed as both code and subcode, as in
                            // the create and update paths.
                            command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteWorkingGroupMembersResponse.Status.code, response.deleteWorkingGroupMembersResponse.Status.code, ErrorCodeDestination.Client);
                            command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Completed;
                            command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                        }
                        else
                        {
                            command.setStatus(SyncCommandStatus.Failed);
                            command.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.deleteWorkingGroupMembersResponse.Status.code, response.deleteWorkingGroupMembersResponse.Status.m_subcode, ErrorCodeDestination.Client);
                            command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Failed;
                            command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                        }
                    }
                    index++;
                }
            }
            else
            {
                // When no usable response came back, an empty error code is replaced by
                // IL_ARC_500_999.
                if (string.IsNullOrEmpty(Errorcode))
                {
                    Errorcode = "IL_ARC_500_999";
                }
                if (syncDeleteWorkingGroupMemberCommands.Count > 0)
                {
                    SetDeleteWorkingGroupMemberCommandsErrorOut(syncDeleteWorkingGroupMemberCommands, Errorcode, Message);
                }
            }
        }


        /// <summary>
        /// Marks every create command and its item Failed with one shared end time, message and
        /// code. The code is stored as given and may be empty. ItemType is copied to the item as on
        /// the success path.
        /// </summary>
        private static void SetCreateWorkingGroupMemberCommandsErrorOut(List<SyncCreateWorkingGroupMemberCommand> syncCreateWorkingGroupMemberCommands, string errorcode, string message)
        {
            foreach (SyncCreateWorkingGroupMemberCommand command in syncCreateWorkingGroupMemberCommands)
            {
                command.setStatus(SyncCommandStatus.Failed);
                command.EndDateTime = DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
                command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Failed;
                command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                command.WorkingGroupMemberItem.ItemType = command.ItemType;
            }
        }

        /// <summary>
        /// Same failure marking for update commands. Each item ends Failed with the command's end
        /// time, reason, code and ItemType, and an empty list leaves nothing changed.
        /// </summary>
        private static void SetUpdateWorkingGroupMemberCommandsErrorOut(List<SyncUpdateWorkingGroupMemberCommand> syncUpdateWorkingGroupMemberCommands, string errorcode, string message)
        {
            foreach (SyncUpdateWorkingGroupMemberCommand command in syncUpdateWorkingGroupMemberCommands)
            {
                command.setStatus(SyncCommandStatus.Failed);
                command.EndDateTime = DateTime.Now;
                command.ErrorReason = message;
                command.WSBErrorCode = errorcode;
                command.WorkingGroupMemberItem.SyncStatus = SyncCommandStatus.Failed;
                command.WorkingGroupMemberItem.EndDateTime = command.EndDateTime;
                command.WorkingGroupMemberItem.ErrorReason = command.ErrorReason;
                command.WorkingGroupMemberItem.WSBErrorCode = command.WSBErrorCode;
                command.WorkingGroupMemberItem.ItemType = command.ItemType;
            }
        }
    }
}
