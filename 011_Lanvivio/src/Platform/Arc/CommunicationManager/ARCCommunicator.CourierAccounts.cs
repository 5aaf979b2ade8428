/*
 * Sends footer-image, user-profile, business-group and courier-account requests through
 * m_communicator and turns the responses into business objects or errors. Each method builds a
 * request object, serializes a request class with SerializeToXml into a RequestProperty where the
 * call needs an XML body, invokes it, then casts the ARCResponse to the expected response type. A
 * failed cast or an empty payload falls back to reading failureResponse.m_status. Footer deletion
 * and courier create and update share the requestPro field, creating it on first use and
 * overwriting its Xml on each call. Failures are handled three ways: some methods throw
 * WSBCommunicationException, some log and swallow, and the courier methods return the error inside
 * the result object.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Contexts;

using Lanvivio.Platform.Arc;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator,HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Private Methods

        /// <summary>
        /// Sends one DELETE request per non-null entry, identifying the footer only by its ImageId.
        /// An entry the server rejects with a failureResponse is logged and remembered, but the
        /// loop continues so every image is attempted, and the last recorded exception is thrown
        /// only after the loop. A null response, or one with neither payload nor failureResponse,
        /// counts as success.
        /// </summary>
        private void DeleteFooterImage(Lanvivio.Common.BusinessObject.FooterImageData[] footerImageDatas , Lanvivio.Platform.ObjectImpl.AbstractWorkspace  workspace)
        {
            // A null array is a no-op; SynchronizeFooterImageData never passes null here, because
            // Array.FindAll returns an empty array when nothing matches.
            if (footerImageDatas == null) { return; }

            // issue and exception together carry the deferred failure; when several images fail,
            // only the last one's exception survives.
            bool issue = false;
            Exception exception = null;

            foreach(Lanvivio.Common.BusinessObject.FooterImageData fd in footerImageDatas)
            {
                if (fd != null)
                {
                    // requestPro is a shared field, created on first use and also used by the
                    // courier methods; only its WorkspaceId and Xml are reset in this loop, and
                    // any other property an earlier call set on it stays as it was.
                    if (requestPro == null)
                    {
                        requestPro = new Lanvivio.Common.Utilities.RequestProperty();
                    }

                    // long.Parse throws FormatException or OverflowException if the workspace ID
                    // is not a valid 64-bit integer; that escapes the loop at once, abandoning the
                    // remaining images and any deferred failure.
                    requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
                    Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateWorkspaceFooterImageRequest request = new Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.DELETE);

                    // The body is the XML form of a request holding only the footer ID, so ImageId
                    // 42 becomes FooterId "42"; Trim strips whitespace around the serialized text.
                    string value = SerializeToXml(new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterImageRequest() { FooterId = fd.ImageId.ToString() }, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterImageRequest));
                    requestPro.Xml = value.Trim();
                    request.UpdateWorkspaceFooterImage(requestPro);

                    // If Invoke returns some other response type, the as cast yields null and this
                    // image is treated as not failed.
                    Lanvivio.Platform.Arc.CommunicationManager.Response.UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(request) as Lanvivio.Platform.Arc.CommunicationManager.Response.UpdateWorkspaceFooterTextResponse;
                    if (response == null || response.workspaceFooterTextResponse == null)
                    {
                        if (response != null && response.failureResponse != null)
                        {
                            // The server's status message becomes the exception text, and the code
                            // and subcode pair is converted to an ILC error code before the
                            // exception is logged.
                            Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                            communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                            Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                            issue = true;
                            exception = communicationException;
                        }
                    }
                }
            }
            // Because this runs after the loop, the caller sees at most one failure even when
            // several deletes failed.
            if (issue && exception != null)
            {
                throw exception;
            }
        }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Splits the footer images into create, delete and update sets by predicate and runs the
        /// three phases in that order. For example, ImageId 0 with a path is created; ImageId 7
        /// with FooterImage null and no path or URL is deleted; ImageId 7 with FooterImage set is
        /// updated. Entries that match none, such as ImageId 0 with neither path nor URL, are
        /// ignored. The sets never overlap: create needs ImageId 0, and delete and update split on
        /// FooterImage.
        /// </summary>
        public void SynchronizeFooterImageData(Common.BusinessObject.FooterImageData[] footerImageDatas , Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // Each phase has its own try, so a failure in one does not stop the later phases;
            // these variables keep the last failure seen.
            bool issue = false;
            Exception exception = null;

            // Returns before any request is sent when there is nothing to synchronize.
            if (footerImageDatas == null) { return; }

            #region Create

            try
            {
                Lanvivio.Common.BusinessObject.FooterImageData[] newfooterImageData = Array.FindAll<Lanvivio.Common.BusinessObject.FooterImageData>(footerImageDatas, delegate(Lanvivio.Common.BusinessObject.FooterImageData fImageData)
                {
                    // A new image has no server ID yet (ImageId 0) and must have either a local
                    // path or a URL.
                    return (fImageData.ImageId == 0 && (!String.IsNullOrEmpty(fImageData.FooterImagePath) || !String.IsNullOrEmpty(fImageData.FooterImageURL)) ? true : false);
                });
                // Called even when the filtered array is empty.
                CreateFooterImage(newfooterImageData, workspace);
            }
            catch(Exception ex)
            {
                issue = true;
                exception = ex;
            }

            #endregion

            #region Delete

            try
            {
                Lanvivio.Common.BusinessObject.FooterImageData[] deletedfooterImageData = Array.FindAll<Lanvivio.Common.BusinessObject.FooterImageData>(footerImageDatas, delegate(Lanvivio.Common.BusinessObject.FooterImageData fImageData)
                {
                    // An existing image whose picture, path and URL have all been cleared is
                    // deleted; an image with any of the three still set is not.
                    return (fImageData.ImageId != 0 && fImageData.FooterImage == null && String.IsNullOrEmpty(fImageData.FooterImagePath) && String.IsNullOrEmpty(fImageData.FooterImageURL) ? true : false);
                });
                // DeleteFooterImage throws only after attempting all its images, and that
                // exception lands in the catch below.
                DeleteFooterImage(deletedfooterImageData, workspace);
            }
            catch (Exception ex)
            {
                issue = true;
                exception = ex;
            }

            #endregion
            
            #region Update

            try
            {
                Lanvivio.Common.BusinessObject.FooterImageData[] updatedfooterImageData = Array.FindAll<Lanvivio.Common.BusinessObject.FooterImageData>(footerImageDatas, delegate(Lanvivio.Common.BusinessObject.FooterImageData fImageData)
                {
                    // Every existing image that still carries a FooterImage object is resent,
                    // whether or not it changed; path and URL are not checked here.
                    return (fImageData.ImageId != 0 && fImageData.FooterImage != null ? true : false);
                });
                UpdateFooterImage(updatedfooterImageData, workspace);

            }
            catch (Exception ex)
            {
                issue = true;
                exception = ex;
            }

            #endregion
            // If both the create and update phases failed, only the update exception reaches the
            // caller, because each catch overwrites exception.
            if (issue && exception != null)
            {
                throw exception;
            }
        }

        #endregion


        /// <summary>
        /// Fetches the user's profile and returns its last password modification date. It returns
        /// null when the response lacks a profile or date and reports no failure; when
        /// failureResponse is present, it logs and throws a WSBCommunicationException instead. It
        /// builds its own RequestProperty rather than using the shared requestPro.
        /// </summary>
        public DateTime? GetLastPasswordResetDateTime(string userId)
        {
            DateTime? lastOperation = null;
            Lanvivio.Communicator.ARC.Request.GetUserProfileRequest request = new global::Lanvivio.Communicator.ARC.Request.GetUserProfileRequest();
            Lanvivio.Common.Utilities.RequestProperty prop = new Common.Utilities.RequestProperty();
            // prepareRequest gets the fresh property and the user ID; no XML body is set here.
            request.prepareRequest(prop, userId);
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetProfileResponse response = m_communicator.Invoke(request) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetProfileResponse;


            // Every link in the chain is checked because any part of the deserialized profile may
            // be absent.
            if (response != null && response.userProfileData != null && response.userProfileData.Profile != null  && response.userProfileData.Profile.LastPasswordModificationDate != null)
            {
                lastOperation = response.userProfileData.Profile.LastPasswordModificationDate.GetAsDateTime();
            }
            else
            {
                if (response != null && response.failureResponse != null)
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                    // Unlike the email-history and business-group calls, this failure is thrown to
                    // the caller after being logged.
                    throw communicationException;
                }
            }

            return lastOperation;
        }


        /// <summary>
        /// Sends the courier-profile request and checks only for a failure; nothing from a
        /// successful response is used in this method. The exception built for a failure is caught
        /// by this method's own handlers, so it reaches the caller only if its type is one of the
        /// two rethrown below.
        /// </summary>
        public void GetMyCourierProfile()
        {
            try
            {
                Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest request = new global::Lanvivio.Communicator.ARC.Request.GetMyCourierProfileRequest();
                request.prepareRequest();
                ARCResponse response = m_communicator.Invoke(request);

                // All four checks must pass; a failure with a null or empty message is ignored and
                // the call counts as successful.
                if (response != null
                    && response.failureResponse != null
                    && response.failureResponse.m_status != null
                    && !string.IsNullOrEmpty(response.failureResponse.m_status.message))
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);

                    throw communicationException;
                }
            }
            catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcBaseApplicationEx)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ilcBaseApplicationEx, Common.Utilities.LogMessageType.ILCLog);

                // Session expiry and web-service communication errors propagate to the caller;
                // every other application exception is logged and swallowed, and the method
                // returns normally.
                if (ilcBaseApplicationEx is Common.Utilities.Exceptions.SessionExpiredException
                   || ilcBaseApplicationEx is Common.Utilities.Exceptions.WebServiceCommunicationException)
                {
                    throw ilcBaseApplicationEx;
                }
                else
                {
                    Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
                }
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                // The runtime raises a ThreadAbortException again at the end of this block unless
                // the abort is reset, so logging here does not end the abort.
                Common.Utilities.Exceptions.ILCException.HandleException(threadAbortEx);
                Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and swallowed, so the caller cannot tell it apart
                // from success.
                Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.ILCLog);

                Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
            }
        }

        /// <summary>
        /// Follows the same request-and-check flow and the same rethrow and swallow rules as
        /// GetMyCourierProfile, but the request is prepared through getUserIdRequest on a fresh
        /// RequestProperty; the response payload is not read, and only failures are acted on.
        /// </summary>
        public void GetUserId()
        {
            try
            {
                Lanvivio.Platform.Arc.CommunicationManager.Request.GetUserIdRequest request = new Platform.Arc.CommunicationManager.Request.GetUserIdRequest();
                Common.Utilities.RequestProperty prop = new Common.Utilities.RequestProperty();
                request.getUserIdRequest(prop);
                ARCResponse response = m_communicator.Invoke(request);

                if (response != null
                    && response.failureResponse != null
                    && response.failureResponse.m_status != null
                    && !string.IsNullOrEmpty(response.failureResponse.m_status.message))
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);

                    throw communicationException;
                }
            }
            catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcBaseApplicationEx)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ilcBaseApplicationEx, Common.Utilities.LogMessageType.ILCLog);

                if (ilcBaseApplicationEx is Common.Utilities.Exceptions.SessionExpiredException
                   || ilcBaseApplicationEx is Common.Utilities.Exceptions.WebServiceCommunicationException)
                {
                    throw ilcBaseApplicationEx;
                }
                else
                {
                    Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
                }
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(threadAbortEx);
                Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() at :" + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
            }
            catch (Exception ex)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.ILCLog);

                Common.Utilities.Logging.ILCLogging.HandleLogging("Exiting Method with Exception - ARCCommunicator.GetUserId() " + DateTime.Now, Common.Utilities.LogMessageType.ILCTrace, Common.Utilities.LogMessagePriority.High);
            }
        }
        /// <summary>
        /// To get the user's email change history WSB call
        /// </summary>
        /// <param name="userList"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetUsersEmailChangeHistory(List<string> userList)
        {
            // Maps each old email in userList to the new email the server reports for it. The
            // request carries one UserProfileUpdateHistory per list entry with only OldEmail
            // filled in. The reply is folded into a dictionary that keeps the first entry for each
            // old email and stores an empty string when NewEmail is empty.
            logInfo("GetUsersEmailChangeHistory - Start - Time -> ");
            Dictionary<string, string> dictOldVsNewEmail = new Dictionary<string, string>();
            try
            {
                Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UserProfileUpdateHistoryRequest updateProHistory = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UserProfileUpdateHistoryRequest();
                Lanvivio.Platform.Arc.CommunicationManager.Request.UserProfileEmailHistoryRequest request = new Platform.Arc.CommunicationManager.Request.UserProfileEmailHistoryRequest();
                // A null or empty list returns null rather than an empty dictionary, and the End
                // log line is skipped; callers must handle both null and empty results.
                if (userList == null || userList.Count <= 0)
                {
                    return null;
                }
                // The array is sized to the list, so userCount indexes it in step with the
                // foreach; duplicate emails in userList are sent as separate entries.
                updateProHistory.UserProfileUpdateHistoryList = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.UserProfileUpdateHistory[userList.Count];
                int userCount = 0;
                foreach (string strOldEmail in userList)
                {
                    global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.UserProfileUpdateHistory uprHistory = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.UserProfileUpdateHistory();
                    uprHistory.OldEmail = strOldEmail;
                    //Assing the old email in the UserProfileupdate History XML object
                    updateProHistory.UserProfileUpdateHistoryList[userCount] = uprHistory;
                    userCount++;
                }
                Lanvivio.Common.Utilities.RequestProperty prop = new Common.Utilities.RequestProperty();
                //Serialize the updateprofile class object to be passed in to the property xml 
                string value = SerializeToXml(updateProHistory, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UserProfileUpdateHistoryRequest));
                // The serialized history list travels as the property's Xml; this property is
                // local, not the shared requestPro.
                prop.Xml = value;
                request.userProfileEmailHistoryRequest(prop);
                Lanvivio.Platform.Arc.CommunicationManager.Response.UserProfileEmailHistoryResponse response = m_communicator.Invoke(request) as Lanvivio.Platform.Arc.CommunicationManager.Response.UserProfileEmailHistoryResponse;
                // This branch runs only if the server returned at least one history entry; an
                // empty list falls through to the failure check.
                if (response != null && response.m_userProfileEmailHistoryResponse != null && response.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList != null && response.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList.Length > 0)
                {
                    foreach (global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.UserProfileUpdateHistory uprHistry in response.m_userProfileEmailHistoryResponse.UserProfileUpdateHistoryList)
                    {
                        string strOldEmail = uprHistry.OldEmail;
                        // strMinStartDate holds the new email, defaulting to an empty string so
                        // that a returned entry with a blank NewEmail still produces a key.
                        string strMinStartDate = "";
                        if (!string.IsNullOrEmpty(uprHistry.NewEmail))
                        {
                            strMinStartDate = uprHistry.NewEmail;
                        }
                        // When the server returns the same old email twice, the first value wins;
                        // later ones are skipped instead of making Add throw ArgumentException.
                        if (!dictOldVsNewEmail.ContainsKey(strOldEmail))
                        {
                            dictOldVsNewEmail.Add(strOldEmail, strMinStartDate);
                        }
                    }
                }
                else
                {
                    // A server failure here is only logged; the method goes on to return the empty
                    // dictionary.
                    if (response != null && response.failureResponse != null)
                    {
                        Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                        communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                        Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                    }
                }
            }
            catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcBaseApplicationEx)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ilcBaseApplicationEx, Common.Utilities.LogMessageType.ILCLog);

                // Only these two types propagate; other application exceptions are logged, and the
                // dictionary built so far is returned.
                if (ilcBaseApplicationEx is Common.Utilities.Exceptions.SessionExpiredException || ilcBaseApplicationEx is Common.Utilities.Exceptions.WebServiceCommunicationException)
                {
                    throw ilcBaseApplicationEx;
                }
            }
            catch (System.Threading.ThreadAbortException threadAbortEx)
            {
                // Logged only; the runtime raises the abort again at the end of this block unless
                // it is reset, and in that case the return below is not reached.
                Common.Utilities.Exceptions.ILCException.HandleException(threadAbortEx);
            }
            catch (Exception ex)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.ILCLog);
                // Any non-application exception is wrapped in a WSBCommunicationException with the
                // original as inner exception, so callers see a single failure type.
                throw new Common.Utilities.Exceptions.WSBCommunicationException(ex.Message, ex);

            }
            logInfo("GetUsersEmailChangeHistory - End - Time -> ");
            return dictOldVsNewEmail;
        }
        /// <summary>
        /// To get all the avalaible business groups
        /// </summary>
        /// <returns></returns>
        public Common.BusinessObject.Courier.BusinessGroup[] GetAllBusinessGroups()
        {
            // Reads all business groups and their templates into Courier business objects. Only
            // Invoke is guarded: session-expiry and web-service communication errors are rethrown,
            // and any other failure sets response to null, so the method returns an empty array.
            // Server failure responses are logged, not thrown.
            List<Common.BusinessObject.Courier.BusinessGroup> lstBusinessGroup = new List<Common.BusinessObject.Courier.BusinessGroup>();
            string keyErrorCode = string.Empty;
            string keySubCode = string.Empty;
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetBusinessGroupsRequest request = new Platform.Arc.CommunicationManager.Request.GetBusinessGroupsRequest();
            request.SetupBGRequest();
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetTemplatesRespose response = null;
            try
            {
                // The as cast yields null if the response is not a GetTemplatesRespose, and that
                // is handled the same as no data.
                response = m_communicator.Invoke(request) as Lanvivio.Platform.Arc.CommunicationManager.Response.GetTemplatesRespose;
            }
            catch (Common.Utilities.Exceptions.ILCBaseApplicationException ilcBaseApplicationEx)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ilcBaseApplicationEx, Common.Utilities.LogMessageType.ILCLog);

                if (ilcBaseApplicationEx is Common.Utilities.Exceptions.SessionExpiredException
                    || ilcBaseApplicationEx is Common.Utilities.Exceptions.WebServiceCommunicationException)
                {
                    throw ilcBaseApplicationEx;
                }
                else
                {
                    response = null;
                }
            }
            catch (Exception ex)
            {
                Common.Utilities.Exceptions.ILCException.HandleException(ex, Common.Utilities.LogMessageType.ILCLog);
                response = null;
            }
            // The whole chain down to the BusinessGroup array must be present. A partial response
            // goes to the failure branch and, without a failureResponse, yields an empty result
            // with nothing logged.
            if (response != null && response.businessGroupsResponse != null && response.businessGroupsResponse.BusinessGroups != null && response.businessGroupsResponse.BusinessGroups.BusinessGroup != null)
            {
                if (response.businessGroupsResponse.BusinessGroups.BusinessGroup.Length > 0)
                {
                    //Start Reading the business groups
                    for (int i = 0; i < response.businessGroupsResponse.BusinessGroups.BusinessGroup.Length; i++)
                    {
                        // One business object is made per server group, in the server's order,
                        // with ID, name and organization name copied unchanged.
                        Common.BusinessObject.Courier.BusinessGroup bGroup = new Common.BusinessObject.Courier.BusinessGroup();
                        bGroup.BusinessGroupID = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Id;
                        bGroup.BusinessGroupName = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Name;
                        bGroup.OrgName = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].OrgName;
                        #region Template Reading
                        //To read Business Group Templates
                        if (response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates != null && response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template != null)
                        {
                            // Templates is assigned only when the Templates and Template elements
                            // exist; each template contributes a TemplateDetails with name, ID and
                            // host, in server order.
                            List<Common.BusinessObject.Courier.TemplateDetails> lstTemplate = new List<Common.BusinessObject.Courier.TemplateDetails>();
                            for (int j = 0; j < response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template.Length; j++)
                            {
                                Common.BusinessObject.Courier.TemplateDetails template = new Common.BusinessObject.Courier.TemplateDetails();
                                template.Name = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Name;
                                template.TemplateId = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Id;
                                template.Host = response.businessGroupsResponse.BusinessGroups.BusinessGroup[i].Templates.Template[j].Host;
                                lstTemplate.Add(template);
                            }
                            bGroup.Templates = lstTemplate.ToArray();
                        }
                        #endregion
                        //Add the business group to the list
                        lstBusinessGroup.Add(bGroup);
                    }
                }
            }
            else
            {
                if (response != null && response.failureResponse != null)
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    // Code and subcode are kept in locals only to feed the conversion; the
                    // exception is logged, not thrown.
                    keyErrorCode = response.failureResponse.m_status.code;
                    keySubCode = response.failureResponse.m_status.subcode;
                    communicationException.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(keyErrorCode, keySubCode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                }
            }
            // lstBusinessGroup is assigned once and never set to null, so an array is returned,
            // possibly an empty one.
            if (lstBusinessGroup != null)
            {
                return lstBusinessGroup.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Dispatches on account.Status to create, update or remove, so account must not be null
        /// because Status is read first. Any other status returns the blank account created on
        /// entry: the caller gets an object with no ExchangeId and no error, not an exception.
        /// </summary>
        public Lanvivio.Common.BusinessObject.Courier.CourierExchangeAccount ProcessCourierAccount(Common.BusinessObject.Courier.CourierExchangeAccount account)
        {
            Common.BusinessObject.Courier.CourierExchangeAccount courierAccount = new Common.BusinessObject.Courier.CourierExchangeAccount();
            //create a courier account
            if (account.Status == Common.BusinessObject.Courier.AccountStatus.Create)
            {
                courierAccount = CreateCourierAccount(account);
            }
            //Update a courier account
            else if (account.Status == Common.BusinessObject.Courier.AccountStatus.Update)
            {
                courierAccount = UpdateCourierAccount(account);
            }
            //Delete a courier account
            else if (account.Status == Common.BusinessObject.Courier.AccountStatus.Remove)
            {
                courierAccount = RemoveCourierAccount(account);
            }
            return courierAccount;
        }
        /// <summary>
        /// To Create a cousrier exchange account
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private Common.BusinessObject.Courier.CourierExchangeAccount CreateCourierAccount(Common.BusinessObject.Courier.CourierExchangeAccount account)
        {
            // Creates one courier exchange account and reports the outcome in the returned object
            // instead of throwing. On success, Owner.UserID, ExchangeName and ExchangeId come from
            // the first SuccessList entry; on a per-account failure, ErrorDescription and
            // ErrorCode come from the first FailedList entry; otherwise a top-level
            // failureResponse fills them. The returned Owner is a new object, so UserID is the
            // only field ever set on it.
            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            }
            // requestPro is shared with the footer and update calls; its Xml is overwritten below
            // before this request is built.
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetCreateCourierAccountRequest request = new Platform.Arc.CommunicationManager.Request.GetCreateCourierAccountRequest();
            global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest CreateCourierAccountRequest = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest();
            if (account != null)
            {
                // Owner fields are copied one by one into the wire type, so account.Owner must be
                // non-null.
                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount courierAccountData = new Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount();
                courierAccountData.HostName = account.HostName;
                courierAccountData.TemplateId = account.TemplateId;
                courierAccountData.PolicyId = account.PolicyId;
                courierAccountData.ExchangeName = account.ExchangeName;
                courierAccountData.Owner = new Platform.Arc.CommunicationManager.Response.CommonSerializeClass.WorkspaceUserCreate();
                courierAccountData.Owner.Domain = account.Owner.Domain;
                courierAccountData.Owner.Email = account.Owner.Email;
                courierAccountData.Owner.UserID = account.Owner.UserID;
                courierAccountData.Owner.FirstName = account.Owner.FirstName;
                courierAccountData.Owner.LastName = account.Owner.LastName;
                courierAccountData.Owner.Organization = account.Owner.Organization;
                courierAccountData.Owner.Phone = account.Owner.Phone;
                // doNotSendAlert is always "T" on the owner, whatever SupressAlerts holds.
                courierAccountData.Owner.doNotSendAlert = "T";
                // The request wraps a one-element array, and for that reason only the first
                // success or failure entry is read later.
                CreateCourierAccountRequest.CourierAccount = new Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount[] { courierAccountData };
                // Both suppression flags follow SupressAlerts: exactly true gives "T" and anything
                // else gives "F", so false sets "F" for both the activation alert and the
                // coordinator alert.
                CreateCourierAccountRequest.SuppressAccountActivationAlert = account.Owner.SupressAlerts == true ? "T" : "F";
                CreateCourierAccountRequest.SuppressBGCoordinatorAlert = account.Owner.SupressAlerts == true ? "T" : "F";
            }
            string value = SerializeToXml(CreateCourierAccountRequest, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CreateCourierAccountRequest));
            requestPro.Xml = value;
            request.getCreateCourierAccountRequest(requestPro);
            ARCResponse response = m_communicator.Invoke(request);
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetCreateCourierAccountResponse createCourierResponse = response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetCreateCourierAccountResponse;
            Common.BusinessObject.Courier.CourierExchangeAccount courierAccount = new Common.BusinessObject.Courier.CourierExchangeAccount();
            // Status is copied from the input; the other fields stay at their defaults unless set
            // below.
            courierAccount.Status = account.Status;
            courierAccount.Owner = new Common.BusinessObject.Courier.CourierExchangeOwner();
            // The payload branch needs at least one entry in SuccessList or FailedList; a
            // courierAccountResponse with both lists empty falls through to the failureResponse
            // check. If both lists have entries, success wins.
            if (createCourierResponse != null && createCourierResponse.courierAccountResponse != null
                && ((createCourierResponse.courierAccountResponse.SuccessList != null && createCourierResponse.courierAccountResponse.SuccessList.Length > 0) || (createCourierResponse.courierAccountResponse.FailedList != null && createCourierResponse.courierAccountResponse.FailedList.Length > 0)))
            {
                if (createCourierResponse.courierAccountResponse.SuccessList != null && createCourierResponse.courierAccountResponse.SuccessList.Length > 0)
                {
                    courierAccount.Owner.UserID = createCourierResponse.courierAccountResponse.SuccessList[0].Owner.UserID;
                    courierAccount.ExchangeName = createCourierResponse.courierAccountResponse.SuccessList[0].ExchangeName;
                    courierAccount.ExchangeId = createCourierResponse.courierAccountResponse.SuccessList[0].ExchangeId;
                }
                else if (createCourierResponse.courierAccountResponse.FailedList != null && createCourierResponse.courierAccountResponse.FailedList.Length > 0)
                {
                    courierAccount.ErrorDescription = createCourierResponse.courierAccountResponse.FailedList[0].Message;
                    // A per-account failure carries only a subcode, so an empty string is passed
                    // as the code to ConvertWSBErrorCode.
                    courierAccount.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(string.Empty, createCourierResponse.courierAccountResponse.FailedList[0].SubCode, Common.Utilities.ErrorCodeDestination.ILC);
                }
            }
            else
            {
                // Top-level failure: the message and the converted code go into the result, and
                // the exception object is only logged, never thrown.
                if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    courierAccount.ErrorDescription = response.failureResponse.m_status.message;
                    courierAccount.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                }
            }
            return courierAccount;
        }
        /// <summary>
        /// To Update a Courier Exchange Account
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private Common.BusinessObject.Courier.CourierExchangeAccount UpdateCourierAccount(Common.BusinessObject.Courier.CourierExchangeAccount account)
        {
            // Sends PolicyId, the owner's UserId and ExchangeId for an existing exchange account
            // and reports the outcome in the returned object. Status code "200" copies the input
            // ExchangeId back; any other code stores the raw code and message without conversion.
            // When there is no typed payload, a failureResponse supplies a converted code instead.
            if (requestPro == null)
            {
                requestPro = new Lanvivio.Common.Utilities.RequestProperty();
            }
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetCreateCourierAccountRequest request = new Platform.Arc.CommunicationManager.Request.GetCreateCourierAccountRequest();
            global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest UpdateCourierAccountRequest = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest();
            if (account != null)
            {
                Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount courierAccountData = new Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount();
                // Only these three fields are sent; the rest of the input account, including
                // HostName and TemplateId, is not part of the update body.
                courierAccountData.PolicyId = account.PolicyId;
                courierAccountData.UserId = account.Owner.UserID;
                courierAccountData.ExchangeId = account.ExchangeId;
                UpdateCourierAccountRequest.CourierAccount = new Platform.Arc.CommunicationManager.Response.CommonSerializeClass.CourierAccount[] { courierAccountData };
            }
            string value = SerializeToXml(UpdateCourierAccountRequest, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.UpdateCourierAccountRequest));
            requestPro.Xml = value;
            request.getUpdateCourierAccountRequest(requestPro);
            ARCResponse response = m_communicator.Invoke(request);
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetUpdateDeleteCourierAccountResponse CourierResponse = response as Lanvivio.Platform.Arc.CommunicationManager.Response.GetUpdateDeleteCourierAccountResponse;
            Common.BusinessObject.Courier.CourierExchangeAccount courierAccount = new Common.BusinessObject.Courier.CourierExchangeAccount();
            courierAccount.Status = account.Status;
            // ExchangeName is echoed from the input whatever the outcome, while ExchangeId is set
            // only on success.
            courierAccount.ExchangeName = account.ExchangeName;
            courierAccount.Owner = new Common.BusinessObject.Courier.CourierExchangeOwner();
            if (CourierResponse != null && CourierResponse.courierAccountResponse != null)
            {
                // Success requires an exact string match on "200", so "201" is stored as an error
                // code; unlike in the failureResponse branch, this code is not passed through
                // ConvertWSBErrorCode.
                if (CourierResponse.courierAccountResponse.Status.code == "200")
                {
                    courierAccount.ExchangeId = account.ExchangeId;
                }
                else
                {
                    courierAccount.ErrorCode = CourierResponse.courierAccountResponse.Status.code;
                    courierAccount.ErrorDescription = CourierResponse.courierAccountResponse.Status.message;
                }
            }
            else
            {
                // Without a typed response and without a failureResponse, the result has neither
                // an ExchangeId nor an error set.
                if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    Common.Utilities.Exceptions.WSBCommunicationException communicationException = new Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    courierAccount.ErrorDescription = response.failureResponse.m_status.message;
                    courierAccount.ErrorCode = Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Common.Utilities.ErrorCodeDestination.ILC);
                    Common.Utilities.Exceptions.ILCException.HandleException(communicationException);
                }
            }
            return courierAccount;
        }
    }
}
