/*
 * Sends account, profile and workspace footer-image requests to the ARC service through
 * m_communicator and turns the replies into business objects or exceptions. Most methods follow
 * the same path: fill a request object, serialize it to XML with SerializeToXml, put that XML on a
 * RequestProperty, let a request class prepare itself from it, call Invoke, then check the success
 * payload before the failureResponse. A failure status's code and subcode go through
 * CommonUtilities.ConvertWSBErrorCode into a WSBCommunicationException, which is logged and then
 * thrown, swallowed, or copied into the returned object, depending on the method. Several methods
 * share the requestPro field, creating it on first use and overwriting its Xml before each Invoke.
 * SynchronizeFooterImageData sorts footer images into create, delete and update batches by ImageId
 * and content.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.BusinessObject.Courier;
using HighSpeedFileTransfer;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Sends one DELETE request per non-null footer image and keeps going after a failure, so
        /// every entry is attempted. Each failure is logged when it happens, but only the last
        /// recorded exception is thrown after the loop. For example, if the second and third of
        /// three entries fail, both are logged and the third one's exception is thrown.
        /// </summary>
        private void DeleteFooterImage(Lanvivio.Common.BusinessObject.FooterImageData[] footerImageDatas, AbstractWorkspace workspace)
        {
            // A null array means there is nothing to delete, so the method returns without error.
            // An empty array runs the loop zero times and sends nothing.
            if (footerImageDatas == null)
                return;

            // These two locals carry a failure out of the loop, so one bad entry cannot stop the
            // deletes that follow it.
            var isExceptionOccured = false;
            Exception actualException = null;
            foreach (var footerImageData in footerImageDatas)
            {
                if (footerImageData != null)
                {
                    // requestPro is a shared field that is created on first use. Only its
                    // WorkspaceId and Xml are set here, and each loop pass overwrites both before
                    // Invoke.
                    if (requestPro == null)
                        requestPro = new RequestProperty();

                    // The workspace ID string is parsed again on every pass. A value that is not
                    // numeric throws a FormatException from long.Parse, which leaves the method at
                    // once and skips the aggregated throw below.
                    requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                    // The request object is built for the HTTP DELETE method. The serialized
                    // payload below names only the footer to remove.
                    UpdateWorkspaceFooterImageRequest updateWorkspaceFooterImageRequest = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.DELETE);
                    // The footer's numeric ImageId is sent as the string FooterId, the only field
                    // in the payload.
                    var requestObj = SerializeToXml(new WorkspaceFooterImageRequest()
                    {
                        FooterId = footerImageData.ImageId.ToString()
                    }, typeof(WorkspaceFooterImageRequest));
                    // The serialized XML is trimmed before it goes on the shared RequestProperty.
                    requestPro.Xml = requestObj.Trim();
                    updateWorkspaceFooterImageRequest.UpdateWorkspaceFooterImage(requestPro);

                    // The reply is cast with as, so a reply of another type becomes null. A reply
                    // that is null or lacks workspaceFooterTextResponse counts as not successful,
                    // but an exception is recorded only when a failureResponse is present.
                    UpdateWorkspaceFooterTextResponse updateWorkspaceFooterImageResponse = m_communicator.Invoke(updateWorkspaceFooterImageRequest) as UpdateWorkspaceFooterTextResponse;
                    if (updateWorkspaceFooterImageResponse == null || updateWorkspaceFooterImageResponse.workspaceFooterTextResponse == null)
                    {
                        if (updateWorkspaceFooterImageResponse != null && updateWorkspaceFooterImageResponse.failureResponse != null)
                        {
                            WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(updateWorkspaceFooterImageResponse.failureResponse.m_status.message);
                            var code = updateWorkspaceFooterImageResponse.failureResponse.m_status.code;
                            var subCode = updateWorkspaceFooterImageResponse.failureResponse.m_status.subcode;
                            wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                            ILCException.HandleException(wsbCommunicationException);
                            isExceptionOccured = true;
                            actualException = wsbCommunicationException;
                        }
                    }
                }
            }
            // The exception is rethrown only after every entry has been tried, and it is the last
            // failure recorded.
            if (isExceptionOccured && actualException != null)
            {
                throw actualException;
            }
        }

        /// <summary>
        /// Splits footer images into three batches by ImageId and content: new images to create,
        /// existing images to delete and existing images to update. Each batch runs in its own try
        /// block, so a failure in one batch does not skip the others. After all three have run, the
        /// last exception caught is thrown, and earlier ones are lost unless the callee logged
        /// them.
        /// </summary>
        public void SynchronizeFooterImageData(Common.BusinessObject.FooterImageData[] footerImageDatas, AbstractWorkspace workspace)
        {
            var isExceptionOccured = false;
            Exception actualException = null;

            // A null array returns at once with no server calls. The flags above are declared
            // first but are not used on this path.
            if (footerImageDatas == null)
                return;

            try
            {
                // ImageId 0 marks an image the server does not know yet, and it is created only if
                // it has a local path or a URL. For example, ImageId 0 with path "" and a
                // non-empty URL is created, but ImageId 0 with neither goes into none of the three
                // batches.
                var createList = Array.FindAll(footerImageDatas, fImageData => fImageData.ImageId == 0 && (!string.IsNullOrEmpty(fImageData.FooterImagePath) || !string.IsNullOrEmpty(fImageData.FooterImageURL)));
                CreateFooterImage(createList, workspace);
            }
            catch (Exception exception)
            {
                isExceptionOccured = true;
                actualException = exception;
            }

            try
            {
                // An existing image (ImageId not 0) is deleted only when it has no image data, no
                // path and no URL, meaning the user cleared it.
                var deleteList = Array.FindAll(footerImageDatas, fImageData => fImageData.ImageId != 0 && fImageData.FooterImage == null && string.IsNullOrEmpty(fImageData.FooterImagePath) && string.IsNullOrEmpty(fImageData.FooterImageURL));
                DeleteFooterImage(deleteList, workspace);
            }
            catch (Exception exception)
            {
                isExceptionOccured = true;
                actualException = exception;
            }

            try
            {
                // An existing image with image data attached is updated. An existing image with no
                // FooterImage but a path or URL set matches none of the three filters and is left
                // alone.
                var updateList = Array.FindAll(footerImageDatas, fImageData => fImageData.ImageId != 0 && fImageData.FooterImage != null);
                UpdateFooterImage(updateList, workspace);
            }
            catch (Exception exception)
            {
                isExceptionOccured = true;
                actualException = exception;
            }

            // Only the most recent caught exception reaches the caller, so if both create and
            // update fail, the update failure is the one thrown.
            if (isExceptionOccured && actualException != null)
            {
                throw actualException;
            }
        }
        /// <summary>
        /// Get the Last Reset Password Date Time
        /// </summary>
        /// <param name="userId"></param>
        public DateTime? GetLastPasswordResetDateTime(string userId)
        {
            // Stays null when the profile has no modification date and no failure is reported, and
            // also when Invoke returns null or a reply of another type.
            DateTime? lastPasswordResetTimeStamp = null;

            GetUserProfileRequest getUserIdRequest = new GetUserProfileRequest();
            RequestProperty properties = new RequestProperty();
            // Uses a fresh RequestProperty rather than the shared requestPro, so this call does
            // not touch the state used by the footer and courier methods.
            getUserIdRequest.prepareRequest(properties, userId);

            GetProfileResponse arcResponse = m_communicator.Invoke(getUserIdRequest) as GetProfileResponse;
            // Each level of the profile chain is checked for null before
            // LastPasswordModificationDate is read.
            if (arcResponse != null && arcResponse.userProfileData != null && arcResponse.userProfileData.Profile != null
                && arcResponse.userProfileData.Profile.LastPasswordModificationDate != null)
            {
                // The service date object is converted with GetAsDateTime to give the nullable
                // DateTime the method returns.
                lastPasswordResetTimeStamp = arcResponse.userProfileData.Profile.LastPasswordModificationDate.GetAsDateTime();
            }
            else if (arcResponse != null && arcResponse.failureResponse != null)
            {
                // A failure reply is logged and then thrown, so callers see service errors as
                // exceptions rather than a null result.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                var code = arcResponse.failureResponse.m_status.code;
                var subCode = arcResponse.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                ILCException.HandleException(wsbCommunicationException);
                throw wsbCommunicationException;
            }

            return lastPasswordResetTimeStamp;

        }
        /// <summary>
        /// Sends a request for the caller's own courier profile and ignores any successful reply.
        /// The only visible results are logging and exceptions.
        /// </summary>
        public void GetMyCourierProfile()
        {
            try
            {
                Communicator.ARC.Request.GetMyCourierProfileRequest getMyCourierProfileRequest = new Communicator.ARC.Request.GetMyCourierProfileRequest();
                getMyCourierProfileRequest.prepareRequest();

                ARCResponse arcResponse = m_communicator.Invoke(getMyCourierProfileRequest);
                // A failure counts only if its status has a non-empty message. A failureResponse
                // with an empty message is treated like success.
                if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null
                    && !String.IsNullOrEmpty(arcResponse.failureResponse.m_status.message))
                {
                    WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                    var code = arcResponse.failureResponse.m_status.code;
                    var subCode = arcResponse.failureResponse.m_status.subcode;
                    wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                    ILCException.HandleException(wsbCommunicationException);
                    // What happens to this exception depends on the catch clauses below. It is
                    // rethrown only if it is a SessionExpiredException or
                    // WebServiceCommunicationException. Otherwise it is logged by one of the later
                    // handlers and the method returns normally.
                    throw wsbCommunicationException;
                }
            }
            catch (ILCBaseApplicationException sbEx)
            {
                ILCException.HandleException(sbEx, LogMessageType.Trace);

                // Only session expiry and web-service communication errors reach the caller. Other
                // application exceptions are logged at trace level and then as a warning.
                if (sbEx is SessionExpiredException || sbEx is WebServiceCommunicationException)
                {
                    throw sbEx;
                }
                else
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
            catch (System.Threading.ThreadAbortException taEx)
            {
                // A thread abort is logged and a warning is written. This catch clause does not
                // rethrow it.
                ILCException.HandleException(taEx);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and swallowed, so this method never throws for
                // unexpected errors.
                ILCException.HandleException(ex, LogMessageType.Trace);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
        }
        /// <summary>
        /// Get the User Id 
        /// </summary>
        public void GetUserId()
        {
            try
            {
                GetUserIdRequest getUserIdRequest = new GetUserIdRequest();
                RequestProperty properties = new RequestProperty();
                getUserIdRequest.getUserIdRequest(properties);

                ARCResponse arcResponse = m_communicator.Invoke(getUserIdRequest);
                // As in GetMyCourierProfile, a failureResponse whose status message is empty is
                // not treated as an error.
                if (arcResponse != null && arcResponse.failureResponse != null && arcResponse.failureResponse.m_status != null
                    && !String.IsNullOrEmpty(arcResponse.failureResponse.m_status.message))
                {
                    WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                    var code = arcResponse.failureResponse.m_status.code;
                    var subCode = arcResponse.failureResponse.m_status.subcode;
                    wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                    ILCException.HandleException(wsbCommunicationException);
                    throw wsbCommunicationException;
                }
            }
            catch (ILCBaseApplicationException sbEx)
            {
                ILCException.HandleException(sbEx, LogMessageType.Trace);

                // This is the same rethrow rule as above: session and web-service communication
                // failures reach the caller, and other application exceptions are only logged.
                if (sbEx is SessionExpiredException || sbEx is WebServiceCommunicationException)
                {
                    throw sbEx;
                }
                else
                    ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
            catch (System.Threading.ThreadAbortException taEx)
            {
                ILCException.HandleException(taEx);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                // Unexpected exceptions are logged and not rethrown, so the caller gets no signal
                // that the call failed.
                ILCException.HandleException(ex, LogMessageType.Trace);
                ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, LogMessageType.Warning, LogMessagePriority.Low);
            }
        }

        /// <summary>
        /// Retrieves user profile email history
        /// </summary>
        public Dictionary<string, string> GetUsersEmailChangeHistory( List<string> userList)
        {
            // Writes a start marker to the info log. The matching end marker is written only on
            // the normal return path at the bottom.
            logInfo("GetUsersEmailChangeHistory - Start - Time -> ");
            // Maps each old email address to its new address, or to "" when the service reports no
            // new one.
            Dictionary<string, string> userEmailsCollection = new Dictionary<string, string>();

            try
            {
                var request = new UserProfileUpdateHistoryRequest();
                var getUserProfileEmailHistoryRequest = new UserProfileEmailHistoryRequest();

                // A null or empty input list returns null, not an empty dictionary, so callers
                // must check for both. This return also skips the end log marker.
                if (userList == null || userList.Count <= 0)
                {
                    return null;
                }

                // The array holds one history entry per input email in input order, and only
                // OldEmail is filled in for the lookup.
                request.UserProfileUpdateHistoryList = new UserProfileUpdateHistory[userList.Count];

                int index = 0;
                foreach (var userEmail in userList)
                {
                    UserProfileUpdateHistory userprofile = new UserProfileUpdateHistory();
                    userprofile.OldEmail = userEmail;
                    request.UserProfileUpdateHistoryList[index] = userprofile;
                    index++;
                }

                RequestProperty properties = new RequestProperty();
                // The whole request, with every email address, is serialized into a single XML
                // body and sent in one call.
                string getUserRequest = SerializeToXml(request, typeof(UserProfileUpdateHistoryRequest));
                properties.Xml = getUserRequest;
                getUserProfileEmailHistoryRequest.userProfileEmailHistoryRequest(properties);
                UserProfileEmailHistoryResponse userProfileEmailHistoryResponse = m_communicator.Invoke(getUserProfileEmailHistoryRequest) as UserProfileEmailHistoryResponse;
                // The success branch needs a non-empty history list. A reply with an empty list
                // and no failure returns an empty dictionary.
                if (userProfileEmailHistoryResponse != null && userProfileEmailHistoryResponse.m_userProfileEmailHistoryResponse != null &&
                    userProfileEmailHistoryResponse.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList != null &&
                         userProfileEmailHistoryResponse.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList.Length > 0)
                {
                    foreach (var userHistory in userProfileEmailHistoryResponse.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList)
                    {
                        // When several history entries share an old email, only the first is kept
                        // because of the ContainsKey check. For example, (a→b) then (a→c) gives
                        // {a: b}.
                        var key = userHistory.OldEmail;
                        var value = "";

                        if (!string.IsNullOrEmpty(userHistory.NewEmail))
                        {
                            value = userHistory.NewEmail;
                        }

                        if (!userEmailsCollection.ContainsKey(key))
                        {
                            userEmailsCollection.Add(key, value);
                        }
                    }
                }
                else if (userProfileEmailHistoryResponse != null && userProfileEmailHistoryResponse.failureResponse != null)
                {
                    // A service failure is logged but not thrown here, so the caller gets an empty
                    // dictionary.
                    WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(userProfileEmailHistoryResponse.failureResponse.m_status.message);
                    var code = userProfileEmailHistoryResponse.failureResponse.m_status.code;
                    var subCode = userProfileEmailHistoryResponse.failureResponse.m_status.subcode;
                    wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                    ILCException.HandleException(wsbCommunicationException);
                }
            }

            catch (ILCBaseApplicationException sbEx)
            {
                ILCException.HandleException(sbEx, LogMessageType.Trace);

                // Session and web-service communication errors are rethrown. Other application
                // exceptions fall through, and the dictionary is returned as filled so far.
                if (sbEx is SessionExpiredException || sbEx is WebServiceCommunicationException)
                {
                    throw sbEx;
                }

            }
            catch (System.Threading.ThreadAbortException taEx)
            {
                // A thread abort is only logged here, and execution goes on to the return below.
                ILCException.HandleException(taEx);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Trace);
                // Any other exception is wrapped in a WSBCommunicationException that keeps the
                // original as its inner exception, so callers only need to handle that type.
                throw new WSBCommunicationException(ex.Message, ex);
            }

            logInfo("GetUsersEmailChangeHistory - End - Time -> ");
            // The dictionary is empty whenever the service returned no usable history.
            return userEmailsCollection;
        }

        /// <summary>
        /// Retreive login users bussiness groups
        /// </summary>
        public BusinessGroup[] GetAllBusinessGroups()
        {

            // The list starts empty, so the method returns an array, possibly empty, whenever it
            // returns normally.
            List<BusinessGroup> businessGroupList = new List<BusinessGroup>();
            GetBusinessGroupsRequest getBusinessGroupReq = new GetBusinessGroupsRequest();
            getBusinessGroupReq.SetupBGRequest();

            GetTemplatesRespose getBusinessGroupResponse = null;
            try
            {
                // The reply is cast to GetTemplatesRespose, and any other reply type becomes null,
                // which leads to an empty result.
                getBusinessGroupResponse = m_communicator.Invoke(getBusinessGroupReq) as GetTemplatesRespose;
            }
            catch (ILCBaseApplicationException dbEx)
            {
                ILCException.HandleException(dbEx, LogMessageType.Trace);

                if (dbEx is SessionExpiredException || dbEx is WebServiceCommunicationException)
                {
                    // Only session expiry and web-service communication errors from Invoke reach
                    // the caller.
                    throw dbEx;
                }

                // Clearing the reply here sends a failed Invoke down the same empty-result path as
                // a missing reply.
                getBusinessGroupResponse = null;
            }
            catch (Exception generalException)
            {
                ILCException.HandleException(generalException, LogMessageType.Trace);
                getBusinessGroupResponse = null;
            }

            // code and subCode are only set in the failure branch below, for the error-code
            // conversion.
            String code = String.Empty;
            String subCode = String.Empty;

            // Every level of BusinessGroups must be non-null before any group is mapped.
            if (getBusinessGroupResponse != null && getBusinessGroupResponse.businessGroupsResponse != null
                && getBusinessGroupResponse.businessGroupsResponse.BusinessGroups != null
                && getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup != null)
            {
                if (getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup.Length > 0)
                {
                    for (int groupIndex = 0; groupIndex < getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup.Length; groupIndex++)
                    {
                        // Each service group becomes a new BusinessGroup, keeping the service's
                        // order.
                        BusinessGroup businessGroup = new BusinessGroup();
                        businessGroup.BusinessGroupID = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Id;
                        businessGroup.BusinessGroupName = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Name;
                        businessGroup.OrgName = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].OrgName;

                        // Templates are copied only when the group has a template array. Otherwise
                        // businessGroup.Templates keeps its default value.
                        if (getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates != null
                         && getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates.Template != null)
                        {
                            List<TemplateDetails> templateList = new List<TemplateDetails>();
                            // Each template's Name, Id and Host are copied into a TemplateDetails
                            // entry.
                            for (int templateDetailsIndex = 0; templateDetailsIndex < getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates.Template.Length; templateDetailsIndex++)
                            {
                                TemplateDetails templateDetails = new TemplateDetails();
                                templateDetails.Name = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates.Template[templateDetailsIndex].Name;
                                templateDetails.TemplateId = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates.Template[templateDetailsIndex].Id;
                                templateDetails.Host = getBusinessGroupResponse.businessGroupsResponse.BusinessGroups.BusinessGroup[groupIndex].Templates.Template[templateDetailsIndex].Host;
                                templateList.Add(templateDetails);
                            }
                            businessGroup.Templates = templateList.ToArray();
                        }
                        businessGroupList.Add(businessGroup);
                    }
                }
            }
            else if (getBusinessGroupResponse != null && getBusinessGroupResponse.failureResponse != null)
            {
                // A failure reply is logged and not thrown, so the caller sees an empty array.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(getBusinessGroupResponse.failureResponse.m_status.message);
                code = getBusinessGroupResponse.failureResponse.m_status.code;
                subCode = getBusinessGroupResponse.failureResponse.m_status.subcode;
                wsbCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(code, subCode, ErrorCodeDestination.WebService);
                ILCException.HandleException(wsbCommunicationException);
            }
            // The result holds the mapped groups, and it is empty when the reply was missing, had
            // no groups, or was a failure.
            if (businessGroupList != null)
            {
                return businessGroupList.ToArray();
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Responsible for Creating, Updating and Deleting Courier Account
        /// </summary>
        public CourierExchangeAccount ProcessCourierAccount(CourierExchangeAccount account)
        {
            // A status other than ADD, UPDATE or DELETE returns this blank account with no error
            // set.
            var result = new CourierExchangeAccount();

            if (account.Status == Common.BusinessObject.Courier.AccountStatus.ADD)
            {
                result = CreateCourierAccount(account);
            }
            else if (account.Status == Common.BusinessObject.Courier.AccountStatus.UPDATE)
            {
                result = UpdateCourierAccount(account);
            }
            else if (account.Status == Common.BusinessObject.Courier.AccountStatus.DELETE)
            {
                // DELETE is passed to RemoveCourierAccount, and its result is returned unchanged.
                result = RemoveCourierAccount(account);
            }
            return result;
        }

        /// <summary>
        /// Responsible for Creating the Courier Account
        /// </summary>
        private CourierExchangeAccount CreateCourierAccount(CourierExchangeAccount account)
        {
            // Uses the shared requestPro, whose Xml is overwritten below before Invoke.
            if (requestPro == null)
                requestPro = new RequestProperty();

            GetCreateCourierAccountRequest getCourierAccountRequest = new GetCreateCourierAccountRequest();

            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest createCourierAccountRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest();

            // Inside this block account.Owner must be non-null, because its fields are copied
            // without a check.
            if (account != null)
            {
                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount courierAccount = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount();
                courierAccount.HostName = account.HostName;
                courierAccount.TemplateId = account.TemplateId;
                courierAccount.PolicyId = account.PolicyId;
                courierAccount.ExchangeName = account.ExchangeName;
                courierAccount.Owner = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.WorkspaceUserCreate();
                courierAccount.Owner.Domain = account.Owner.Domain;
                courierAccount.Owner.Email = account.Owner.Email;
                courierAccount.Owner.UserID = account.Owner.UserID;
                courierAccount.Owner.FirstName = account.Owner.FirstName;
                courierAccount.Owner.LastName = account.Owner.LastName;
                courierAccount.Owner.Organization = account.Owner.Organization;
                courierAccount.Owner.Phone = account.Owner.Phone;
                // The owner's doNotSendAlert is always "T", whatever the input says.
                courierAccount.Owner.doNotSendAlert = "T";
                createCourierAccountRequest.CourierAccount = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount[] { courierAccount };
                // SupressAlerts is compared with true, so both null and false give "F". The same
                // owner flag controls both suppression fields.
                createCourierAccountRequest.SuppressAccountActivationAlert = account.Owner.SupressAlerts == true ? "T" : "F";
                createCourierAccountRequest.SuppressBGCoordinatorAlert = account.Owner.SupressAlerts == true ? "T" : "F";
            }

            // The single-account request is serialized and stored on the shared requestPro,
            // replacing any earlier XML.
            string requestXml = SerializeToXml(createCourierAccountRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest));
            requestPro.Xml = requestXml;
            getCourierAccountRequest.getCreateCourierAccountRequest(requestPro);

            ARCResponse response = m_communicator.Invoke(getCourierAccountRequest);
            // The reply is cast with as, so a reply of another type becomes null and falls through
            // to the failure check.
            var createCourierAccountResponse = response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetCreateCourierAccountResponse;

            var accountResult = new CourierExchangeAccount();
            // The result keeps the input Status and gets a new, empty Owner, so callers can read
            // Owner.UserID without a null check.
            accountResult.Status = account.Status;
            accountResult.Owner = new Common.BusinessObject.Courier.CourierExchangeOwner();
            // The result is filled from the reply body only if it has at least one success or
            // failure entry.
            if (createCourierAccountResponse != null && createCourierAccountResponse.courierAccountResponse != null &&
                ((createCourierAccountResponse.courierAccountResponse.SuccessList != null && createCourierAccountResponse.courierAccountResponse.SuccessList.Length > 0) ||
                (createCourierAccountResponse.courierAccountResponse.FailedList != null && createCourierAccountResponse.courierAccountResponse.FailedList.Length > 0)))
            {
                // Success wins when both lists have entries. Only the first entry is read because
                // exactly one account was sent.
                if (createCourierAccountResponse.courierAccountResponse.SuccessList != null && createCourierAccountResponse.courierAccountResponse.SuccessList.Length > 0)
                {
                    accountResult.Owner.UserID = createCourierAccountResponse.courierAccountResponse.SuccessList[0].Owner.UserID;
                    accountResult.ExchangeName = createCourierAccountResponse.courierAccountResponse.SuccessList[0].ExchangeName;
                    accountResult.ExchangeId = createCourierAccountResponse.courierAccountResponse.SuccessList[0].ExchangeId;
                }
                else if (createCourierAccountResponse.courierAccountResponse.FailedList != null && createCourierAccountResponse.courierAccountResponse.FailedList.Length > 0)
                {
                    accountResult.ErrorDescription = createCourierAccountResponse.courierAccountResponse.FailedList[0].Message;
                    // ConvertWSBErrorCode gets an empty code and only the failed entry's SubCode,
                    // because the failed-list entry is read only for Message and SubCode.
                    accountResult.ErrorCode = CommonUtilities.ConvertWSBErrorCode("", createCourierAccountResponse.courierAccountResponse.FailedList[0].SubCode, ErrorCodeDestination.WebService);

                }
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                // A request-level failure is logged and also copied into the result as a
                // description and a converted code, but it is not thrown.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                accountResult.ErrorDescription = response.failureResponse.m_status.message;
                accountResult.ErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.WebService);
                ILCException.HandleException(wsbCommunicationException);
            }

            // If no branch matched, the result carries only Status and an empty Owner, with no
            // error set.
            return accountResult;
        }

        /// <summary>
        /// Responsible for Updating the Courier Account
        /// </summary>
        private CourierExchangeAccount UpdateCourierAccount(CourierExchangeAccount account)
        {
            if (requestPro == null)
                requestPro = new RequestProperty();

            // The create request class is reused here, but it is prepared through
            // getUpdateCourierAccountRequest below.
            GetCreateCourierAccountRequest getCourierAccountRequest = new GetCreateCourierAccountRequest();

            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest updateCourierAccountRequest = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest();

            if (account != null)
            {
                // Only PolicyId, the owner's UserID and ExchangeId are sent, so account.Owner must
                // be non-null.
                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount courierAccount = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount();
                courierAccount.PolicyId = account.PolicyId;
                courierAccount.UserId = account.Owner.UserID;
                courierAccount.ExchangeId = account.ExchangeId;
                updateCourierAccountRequest.CourierAccount = new Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount[] { courierAccount };
            }

            // This overwrites the shared requestPro.Xml with the update payload before Invoke.
            string requestXml = SerializeToXml(updateCourierAccountRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest));
            requestPro.Xml = requestXml;
            getCourierAccountRequest.getUpdateCourierAccountRequest(requestPro);

            ARCResponse response = m_communicator.Invoke(getCourierAccountRequest);
            // The reply is expected as GetUpdateDeleteCourierAccountResponse, and any other type
            // becomes null.
            var createCourierAccountResponse = response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetUpdateDeleteCourierAccountResponse;

            var accountResult = new CourierExchangeAccount();
            accountResult.Status = account.Status;
            // ExchangeName is copied from the input, not from the reply.
            accountResult.ExchangeName = account.ExchangeName;
            accountResult.Owner = new Common.BusinessObject.Courier.CourierExchangeOwner();
            if (createCourierAccountResponse != null && createCourierAccountResponse.courierAccountResponse != null)
            {
                // The body's status code is compared with the string "200". On a match, ExchangeId
                // is copied from the input to show success.
                if (createCourierAccountResponse.courierAccountResponse.Status.code == "200")
                {
                    accountResult.ExchangeId = account.ExchangeId;
                }
                else
                {
                    // A non-200 body status is stored raw. It is not passed through
                    // ConvertWSBErrorCode as the request-level failure below is.
                    accountResult.ErrorCode = (createCourierAccountResponse.courierAccountResponse.Status.code);
                    accountResult.ErrorDescription = (createCourierAccountResponse.courierAccountResponse.Status.message);
                }
            }
            else if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
            {
                // A request-level failure is logged and put into the result with a converted code,
                // but it is not thrown.
                WSBCommunicationException wsbCommunicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                accountResult.ErrorDescription = response.failureResponse.m_status.message;
                accountResult.ErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.WebService);
                ILCException.HandleException(wsbCommunicationException);
            }

            // If neither branch matched, the result has Status, ExchangeName and an empty Owner,
            // with no ExchangeId and no error.
            return accountResult;
        }
    }
}
