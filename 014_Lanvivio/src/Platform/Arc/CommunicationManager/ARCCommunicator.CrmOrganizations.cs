/*
 * Translates between the platform's courier, policy, deal group and CRM organization objects and
 * the serialized request and response objects exchanged through m_communicator. Each method builds
 * a request, in some cases with an XML body made by SerializeToXml and attached to a
 * RequestProperty, invokes it, casts the returned ARCResponse to the expected response type and
 * copies fields into platform objects. Failures reported in failureResponse are turned into GUI
 * error codes with ConvertWSBErrorCode and passed to ILCException.HandleException; most methods
 * then return objects carrying error fields instead of throwing. The courier methods share the
 * lazily created requestPro field, while the deal group and CRM organization methods build a fresh
 * RequestProperty per call. CreateCrmOrganizations first passes the command names through
 * GetOrganizationList, marks every command InProgress, sends one batch request and writes the
 * results back onto the commands by position.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Web;
using System.Web.Caching;
using System.Linq;
using System.Threading;

using ObjectImpl = Lanvivio.Platform.ObjectImpl;
using Request = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Response = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using SerializeClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

using HighSpeedFileTransfer;




namespace Lanvivio.Platform.Arc.CommunicationManager
{
    using Common = Lanvivio.Common.BusinessObject;
    using Utilities = Lanvivio.Common.Utilities;

    /// <summary>
    /// Class for connection to WSB(currently ARC)
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Used for removing account.
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        private Common.Courier.CourierExchangeAccount RemoveCourierAccount(Common.Courier.CourierExchangeAccount account)
        {
            // requestPro is a field shared by the courier methods; it is created on first use and
            // the same instance is then handed to every courier request built in this class.
            if (requestPro == null)
            {
                requestPro = new Utilities.RequestProperty();
            }
            // The request object is filled from requestPro by getRemoveCourierAccountRequest at
            // 55, after the serialized delete body has been attached to it.
            Request.GetCreateCourierAccountRequest courierRequest = new Request.GetCreateCourierAccountRequest();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DeleteCourierAccountRequest deleteCourierReq = new Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DeleteCourierAccountRequest();
            // When account is null, the delete request is serialized with no CourierAccount
            // entries at all.
            if (account != null)
            {
                Response.CommonSerializeClass.CourierAccount courierAccount = new Response.CommonSerializeClass.CourierAccount();
                // When an account is given, its Owner must be set, since its UserID is read here
                // without a check.
                courierAccount.UserId = account.Owner.UserID;
                courierAccount.ExchangeId = account.ExchangeId;
                // Each call removes at most one account, wrapped in a one-element array.
                deleteCourierReq.CourierAccount = new Response.CommonSerializeClass.CourierAccount[] { courierAccount };
            }
            // The body travels only as XML on requestPro.Xml, so it must be assigned before the
            // request is built at 55.
            String xml = SerializeToXml(deleteCourierReq, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DeleteCourierAccountRequest));
            requestPro.Xml = xml;
            courierRequest.getRemoveCourierAccountRequest(requestPro);

            ARCResponse response = m_communicator.Invoke(courierRequest);
            // The as-cast gives null when the communicator returns some other response type, such
            // as a plain failure response; that case falls through to the WSB error branch at 85.
            Response.GetUpdateDeleteCourierAccountResponse resp = response as Response.GetUpdateDeleteCourierAccountResponse;
            Common.Courier.CourierExchangeAccount courierExcAccount = new Common.Courier.CourierExchangeAccount();
            // Status, ExchangeName and, on success, ExchangeId are copied from the input only
            // when an account was given.
            if (account != null)
            {
                courierExcAccount.Status = account.Status;
                courierExcAccount.ExchangeName = account.ExchangeName;
            }
            // Owner is always a new, empty owner; the input owner's UserID is not copied back onto
            // the result.
            courierExcAccount.Owner = new Common.Courier.CourierExchangeOwner();
            if (resp != null && resp.courierAccountResponse != null)
            {
                #region Errors
                // Only the exact code "200" counts as success. For example, a status of "201" is
                // copied into ErrorCode together with its message, just like a real error.
                if (resp.courierAccountResponse.Status.code == "200")
                {
                    if (account != null)
                    {
                        // ExchangeId is echoed back only on success; after an error code it keeps
                        // its default value.
                        courierExcAccount.ExchangeId = account.ExchangeId;
                    }
                }
                else
                {
                    courierExcAccount.ErrorCode = resp.courierAccountResponse.Status.code;
                    courierExcAccount.ErrorDescription = resp.courierAccountResponse.Status.message;
                }
                #endregion errors
            }
            else if (response != null) //Wsb error
            {
                // Failure details are read only when both failureResponse and its status exist.
                // Otherwise the method returns an account with no error fields set, even though
                // the call did not succeed.
                if (response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    // The exception is created only to be logged through HandleException at 92; it
                    // is never thrown, so the method still returns normally.
                    Utilities.Exceptions.WSBCommunicationException e = new Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    courierExcAccount.ErrorDescription = response.failureResponse.m_status.message;
                    // ErrorCode holds the GUI translation of the WSB code and subcode, while
                    // ErrorDescription keeps the raw server message.
                    courierExcAccount.ErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Utilities.ErrorCodeDestination.GUI);
                    Utilities.Exceptions.ILCException.HandleException(e);
                }
            }
            // The result is never null; callers tell success from failure by looking at ErrorCode.
            return courierExcAccount;
        }

        /// <summary>
        /// Use for getting all the account of a user. Method will filter courier data base on business role of this user.
        /// </summary>
        /// <returns></returns>
        public Common.Courier.CourierExchangeAccount[] GetCourierAccounts()
        {
            if (requestPro == null)
            {
                requestPro = new Utilities.RequestProperty();
            }
            Request.GetCreateCourierAccountRequest courierRequest = new Request.GetCreateCourierAccountRequest();
            // Only requestPro is passed in; no body is serialized for this call.
            courierRequest.getCourierAccountsRequest(requestPro);
            // Because the result is cast directly to GetCourierAccountsResponse, a failure
            // response of another type becomes null and the method returns an empty array without
            // logging or reporting an error.
            Response.GetCourierAccountsResponse response = m_communicator.Invoke(courierRequest) as Response.GetCourierAccountsResponse;
            List<Common.Courier.CourierExchangeAccount> courierExcAccountsList = new List<Common.Courier.CourierExchangeAccount>();
            // A missing level in the response or an empty group list yields an empty array, never
            // null.
            if (response != null && response.courierAccountResponse != null && response.courierAccountResponse.BusinessGroups != null && response.courierAccountResponse.BusinessGroups.Length > 0)
            {
                foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CourierBusinessGroup busiGrp in response.courierAccountResponse.BusinessGroups)
                {
                    // A business group returned without accounts is skipped.
                    if (busiGrp.CourierAccount == null)
                    {
                        continue;
                    }
                    // Accounts are flattened across all business groups, and each result records
                    // its group in BuisnessGroupID. An exchange listed under two groups therefore
                    // produces two entries.
                    foreach (SerializeClass.CourierAccount courierAccount in busiGrp.CourierAccount)
                    {
                        Common.Courier.CourierExchangeAccount courierExcAccount = new Common.Courier.CourierExchangeAccount();
                        courierExcAccount.ExchangeId = courierAccount.ExchangeId;
                        courierExcAccount.ExchangeName = courierAccount.ExchangeName;
                        courierExcAccount.Phase = courierAccount.ExchangePhase;
                        courierExcAccount.BuisnessGroupID = busiGrp.BusinessGroupId;
                        courierExcAccount.Owner = new Common.Courier.CourierExchangeOwner();
                        courierExcAccount.Owner.UserID = courierAccount.UserId;
                        // Only the first exchange user's PolicyID is kept. For example, an account
                        // whose users carry policies P1 and P2 gets PolicyId P1; an account with
                        // no users keeps the default PolicyId.
                        if (courierAccount.ExchangeUsers != null && courierAccount.ExchangeUsers.Length > 0)
                        {
                            courierExcAccount.PolicyId = courierAccount.ExchangeUsers[0].PolicyID;
                        }
                        courierExcAccountsList.Add(courierExcAccount);
                    }
                }
            }
            return courierExcAccountsList.ToArray();
        }

        /// <summary>
        /// Used for getting the policy of the user.
        /// </summary>
        /// <returns></returns>
        public Common.Courier.CourierPolicy[] GetCourierPolicy()
        {
            if (requestPro == null)
            {
                requestPro = new Utilities.RequestProperty();
            }
            Request.CourierPolicyRequest courierPolicyReq = new Request.CourierPolicyRequest();
            // The policy request is built without arguments; it does not use requestPro.
            courierPolicyReq.getCourierPolicyRequest();
            ARCResponse response = m_communicator.Invoke(courierPolicyReq);
            Response.GetCourierPolicyResponse resp = response as Response.GetCourierPolicyResponse;
            List<Common.Courier.CourierPolicy> crmCouerPolicy = new List<Common.Courier.CourierPolicy>();
            if (resp != null && resp.courierPolicyResponse != null)
            {
                #region Errors and Messages
                // A missing or empty policy list is not returned as an empty array. Instead, a
                // single placeholder policy with ErrorCode "ILC_Policy_NotFound" is returned, so
                // callers must check ErrorCode on the first element.
                if (resp.courierPolicyResponse.Policy != null && resp.courierPolicyResponse.Policy.Length > 0)
                {
                    foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.policy polict in resp.courierPolicyResponse.Policy)
                    {
                        Common.Courier.CourierPolicy courierPolicy = new Common.Courier.CourierPolicy();
                        courierPolicy.PolicyId = polict.PolicyId;
                        courierPolicy.PolicyName = polict.PolicyName;
                        courierPolicy.BusinessGroupId = polict.BusinessGroupId;
                        List<Common.Courier.PolicyAccount> policyAccList = new List<Common.Courier.PolicyAccount>();
                        // A policy without CourierAccounts still gets an empty PolicyAccountList
                        // rather than null.
                        if (polict.CourierAccounts != null)
                        {
                            foreach (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CourierAccountPartial partialAcc in polict.CourierAccounts)
                            {
                                Common.Courier.PolicyAccount wPolicyAcc = new Common.Courier.PolicyAccount();
                                wPolicyAcc.ExchangeID = partialAcc.ExchangeId;
                                wPolicyAcc.ExchangeName = partialAcc.ExchangeName;
                                policyAccList.Add(wPolicyAcc);
                            }
                        }
                        courierPolicy.PolicyAccountList = policyAccList.ToArray();
                        crmCouerPolicy.Add(courierPolicy);
                    }
                }
                else
                {
                    Common.Courier.CourierPolicy courierPolicy = new Common.Courier.CourierPolicy();
                    courierPolicy.ErrorCode = "ILC_Policy_NotFound";
                    crmCouerPolicy.Add(courierPolicy);
                }
                #endregion errors
            }
            else if (response != null) //Wsb error
            {
                // A WSB failure also produces a one-element array, whose entry carries ErrorDesc
                // and the converted ErrorCode. When neither branch applies, such as a null
                // response or a failure with no status, the result is an empty array.
                if (response.failureResponse != null && response.failureResponse.m_status != null)
                {
                    Common.Courier.CourierPolicy courierPolicy = new Common.Courier.CourierPolicy();
                    Utilities.Exceptions.WSBCommunicationException e = new Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                    courierPolicy.ErrorDesc = response.failureResponse.m_status.message;
                    courierPolicy.ErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, Utilities.ErrorCodeDestination.GUI);
                    crmCouerPolicy.Add(courierPolicy);
                    // The failure is logged after the error entry has been added; it is not
                    // thrown.
                    Utilities.Exceptions.ILCException.HandleException(e);
                }
            }
            return crmCouerPolicy.ToArray();
        }

        /// <summary>
        /// The static signature matches UnhandledExceptionEventHandler. Exception objects that are
        /// not of type Exception are ignored.
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exp = e.ExceptionObject as Exception;
            if (exp != null)
            {
                // Each exception is recorded twice: once through HandleException and once as a
                // high-priority log line whose message starts with the Arc Communicator prefix.
                Utilities.Exceptions.ILCException.HandleException(exp, Utilities.LogMessageType.ERROR);
                Utilities.Logging.ILCLogging.HandleLogging("Unhandled exception thrown from Arc Communicator: " + exp.Message, Utilities.LogMessageType.ERROR, Utilities.LogMessagePriority.HIGH);
            }
        }

        #region "DealGroup"
        public Platform.ObjectImpl.DealGroup GetDealGroup()
        {
            string code = string.Empty;
            string subcode = string.Empty;
            Platform.ObjectImpl.DealGroup dealGroup = new Platform.ObjectImpl.DealGroup();
            ARCResponse response = null;
            // A fresh RequestProperty is used here instead of the shared requestPro.
            Request.DealGroupRequest getDealGroup = new Request.DealGroupRequest(new Utilities.RequestProperty());
            response = m_communicator.Invoke(getDealGroup);

            // A response with no failureResponse is treated as success and parsed; otherwise the
            // failure is logged and an empty DealGroup is returned.
            if (response.failureResponse == null)
            {
                Response.DealGroupResponse resp = response as Response.DealGroupResponse;
                if (resp != null)
                {
                    if (resp.getDealGroupResponse != null)
                    {
                        if (resp.getDealGroupResponse.dealGroups != null)
                        {
                            if (resp.getDealGroupResponse.dealGroups.dealGroup != null)
                            {
                                // Only the first deal group in the list is used; any further
                                // groups are ignored.
                                Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DealGroupItem dGroup = resp.getDealGroupResponse.dealGroups.dealGroup[0];
                                if (dGroup != null)
                                {
                                    dealGroup.DealGroupID = dGroup.DealGroupId;
                                    dealGroup.WorkSpaceID = dGroup.WorkspaceId;
                                    dealGroup.InternalOrgId = dGroup.InternalOrgId;
                                    dealGroup.InternalOrgName = dGroup.InternalOrgName;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (response != null)
                {
                    if (response.failureResponse != null)
                    {
                        Utilities.Exceptions.WSBCommunicationException e = new Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                        code = response.failureResponse.m_status.code;
                        subcode = response.failureResponse.m_status.subcode;
                        // The converted error code is attached only to the logged exception, not
                        // to the returned DealGroup.
                        e.ErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(code, subcode, Utilities.ErrorCodeDestination.GUI);
                        Utilities.Exceptions.ILCException.HandleException(e);
                    }
                }
            }
            // A DealGroup object is always returned; when the call fails or data is missing, its
            // fields keep their default values.
            return dealGroup;
        }


        #endregion //DealGroup

        #region "CrmOrganization"
        public Platform.ObjectImpl.CrmOrganization[] GetCrmOrganizations()
        {
            string code = string.Empty;
            string subcode = string.Empty;
            Platform.ObjectImpl.CrmOrganization[] crmOrgList = null;
            ARCResponse response = null;
            Utilities.RequestProperty property = new Utilities.RequestProperty();
            // The deal group ID comes from the current context's user, so
            // Context.currentContext.User must be available before this call.
            Request.GetCrmOrganizationRequest getCrmOrgReq = new Request.GetCrmOrganizationRequest(Context.currentContext.User.GetDealGroup().DealGroupID, property);
            response = m_communicator.Invoke(getCrmOrgReq);
            if (response.failureResponse == null)
            {
                Response.GetCrmOrganizationResponse resp = response as Response.GetCrmOrganizationResponse;
                if (resp != null)
                {
                    if (resp.getCrmOrganizationListResponse != null)
                    {
                        if (resp.getCrmOrganizationListResponse.CrmOrganizations != null)
                        {
                            if (resp.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization != null)
                            {
                                if (resp.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization.Length > 0)
                                {
                                    // The array is sized to the response count and filled by
                                    // position i, so the output keeps the server's order.
                                    crmOrgList = new Platform.ObjectImpl.CrmOrganization[resp.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization.Length];
                                    Int32 i = 0;
                                    foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.CrmOrganizationItem crmOrgItem in resp.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization)
                                    {
                                        Platform.ObjectImpl.CrmOrganization crmOrg = new Platform.ObjectImpl.CrmOrganization();
                                        crmOrg.CrmOrganizationDetails = new Common.DMSCrmOrganization();
                                        crmOrg.CrmOrganizationDetails.CrmOrganizationId = crmOrgItem.CrmOrganizationId;
                                        crmOrg.CrmOrganizationDetails.OrganizationId = crmOrgItem.OrganizationId;
                                        // Any IsInternal value other than exactly "F" maps to
                                        // true. For example, "T", "f" and null all give IsInternal
                                        // = true.
                                        crmOrg.CrmOrganizationDetails.IsInternal = (crmOrgItem.IsInternal == "F" ? false : true);
                                        crmOrg.CrmOrganizationDetails.ParentId = crmOrgItem.ParentId;
                                        crmOrg.CrmOrganizationDetails.ParentName = crmOrgItem.ParentName;
                                        crmOrg.CrmOrganizationDetails.CrmOrganizationName = crmOrgItem.CrmOrginationName;
                                        crmOrg.CrmOrganizationDetails.TaxId = crmOrgItem.TaxId;
                                        crmOrg.CrmOrganizationDetails.Address1 = crmOrgItem.Address1;
                                        crmOrg.CrmOrganizationDetails.Address2 = crmOrgItem.Address2;
                                        crmOrg.CrmOrganizationDetails.City = crmOrgItem.City;
                                        crmOrg.CrmOrganizationDetails.State = crmOrgItem.State;
                                        crmOrg.CrmOrganizationDetails.PostalCode = crmOrgItem.PostalCode;
                                        crmOrg.CrmOrganizationDetails.Country = crmOrgItem.Country;
                                        crmOrg.CrmOrganizationDetails.Region = crmOrgItem.Region;
                                        crmOrg.CrmOrganizationDetails.OrganizationOwner = crmOrgItem.OrganizationOwner;
                                        crmOrg.CrmOrganizationDetails.OrganizationOwnerName = crmOrgItem.OwnerName;
                                        crmOrg.CrmOrganizationDetails.Status = crmOrgItem.Status;
                                        crmOrg.CrmOrganizationDetails.Summary = crmOrgItem.Summary;
                                        crmOrg.CrmOrganizationDetails.Version = crmOrgItem.Version;
                                        // The industry, classification and rating arrays are left
                                        // unset, not empty, when the response omits them.
                                        if (crmOrgItem.IndustryItems != null)
                                        {
                                            List<Common.DMSIndustry> industryList = new List<Common.DMSIndustry>();
                                            foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Industry industry in crmOrgItem.IndustryItems)
                                            {
                                                Common.DMSIndustry dmsIndst = new Common.DMSIndustry();
                                                dmsIndst.IdType = industry.IdType;
                                                dmsIndst.IdValue = industry.IdValue;
                                                industryList.Add(dmsIndst);
                                            }
                                            crmOrg.CrmOrganizationDetails.IndustryItems = industryList.ToArray();
                                        }
                                        if (crmOrgItem.ClassificationItems != null)
                                        {
                                            List<String> classificationList = new List<String>();
                                            foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Classification classfItem in crmOrgItem.ClassificationItems)
                                            {
                                                // Only each classification's type string is kept, so
                                                // ClassificationItems becomes a plain string array.
                                                classificationList.Add(classfItem.ClassificationType);
                                            }
                                            crmOrg.CrmOrganizationDetails.ClassificationItems = classificationList.ToArray();
                                        }
                                        if (crmOrgItem.RatingsItems != null)
                                        {
                                            List<Common.DMSRatings> ratingsList = new List<Common.DMSRatings>();
                                            foreach (Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.Rating ratingItem in crmOrgItem.RatingsItems)
                                            {
                                                Common.DMSRatings dmsRatings = new Common.DMSRatings();
                                                dmsRatings.RatingType = ratingItem.RatingType;
                                                dmsRatings.RatingValue = ratingItem.RatingValue;
                                                // Rating dates are copied as their MilliSeconds
                                                // value, and only when they are present.
                                                if (ratingItem.EffectiveDate != null)
                                                {
                                                    dmsRatings.EffectiveDate = ratingItem.EffectiveDate.MilliSeconds;
                                                }
                                                if (ratingItem.ExpiryDate != null)
                                                {
                                                    dmsRatings.ExpiryDate = ratingItem.ExpiryDate.MilliSeconds;
                                                }
                                                ratingsList.Add(dmsRatings);
                                            }
                                            crmOrg.CrmOrganizationDetails.RatingsItems = ratingsList.ToArray();
                                        }
                                        crmOrgList[i] = crmOrg;
                                        i++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                if (response != null)
                {
                    if (response.failureResponse != null)
                    {
                        Utilities.Exceptions.WSBCommunicationException e = new Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                        code = response.failureResponse.m_status.code;
                        subcode = response.failureResponse.m_status.subcode;
                        e.ErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(code, subcode, Utilities.ErrorCodeDestination.GUI);
                        Utilities.Exceptions.ILCException.HandleException(e);
                    }
                }
            }
            // The method returns null, not an empty array, when the call fails or no organizations
            // come back, so callers must check for null.
            return crmOrgList;
        }
        public void CreateCrmOrganizations(List<Lanvivio.Platform.SyncManager.SyncCreateCrmOrganizationCommand> syncCreateCrmOrganizationCmds)
        {
            Utilities.CommonUtilities.ValidateParameter("CrmOrganization", syncCreateCrmOrganizationCmds);
            Utilities.RequestProperty property = new Utilities.RequestProperty();
            Response.CreateCrmOrganizationResponse response = null;
            string code = string.Empty;
            string subCode = string.Empty;
            string EerrorCode = string.Empty;
            string eErrorDesc = string.Empty;
            List<Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.CrmOrganizationItem> listCrmOrg = new List<global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.CrmOrganizationItem>();
            Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CrmOrganizationCreateRequest crmOrgCreateRequest = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CrmOrganizationCreateRequest();
            // An empty list sends nothing. listCrmOrg stays empty, so the request at 413 is
            // skipped and response stays null. The else branch at 505 then sets "IL_ARC_500_999",
            // but because Count is 0, no command is touched.
            if (syncCreateCrmOrganizationCmds.Count > 0)
            {
                // The command names are passed to CreateCrmOrganizationsCache through
                // GetOrganizationList before any request item is built.
                GetOrganizationList(syncCreateCrmOrganizationCmds);
                foreach (var commnds in syncCreateCrmOrganizationCmds)
                {
                    Common.DMSCrmOrganization crmOrganization = commnds.CrmOrganizationItem.CrmOrganizationDetails;
                    // Each command's details are mapped to a serialized item by
                    // CreateCrmOrganizationRequest.
                    Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.CrmOrganizationItem crmOrg = CreateCrmOrganizationRequest(crmOrganization);
                    if (commnds.CrmOrganizationItem.ParentCrmOrganization != null)
                    {
                        // ParentId is overwritten with the parent's OrganizationId, not its
                        // CrmOrganizationId, whenever a parent command item is present.
                        crmOrg.ParentId = commnds.CrmOrganizationItem.ParentCrmOrganization.CrmOrganizationDetails.OrganizationId;
                    }
                    // Items are added in command order; this order is what lets the response be
                    // matched back to the commands by index at 468.
                    listCrmOrg.Add(crmOrg);
                    commnds.StartDateTime = DateTime.Now;
                    // Every command is stamped with a start time and marked InProgress before the
                    // batch is sent, so a failure later in this method is reflected on commands
                    // that are already in progress.
                    commnds.setStatus(Lanvivio.Common.SyncCommandStatus.InProgress);
                }
                crmOrgCreateRequest.CrmOrganizationItems = listCrmOrg.ToArray();
            }
            try
            {
                if (listCrmOrg != null && listCrmOrg.Count > 0)
                {
                    long dealGroupID = Context.currentContext.User.GetDealGroup().DealGroupID;
                    // The whole batch is serialized into one XML body and sent in a single request
                    // for the current deal group.
                    string xml = SerializeToXml(crmOrgCreateRequest, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.CrmOrganizationCreateRequest));
                    property.Xml = xml;
                    try
                    {
                        Request.CreateCrmOrganizationRequest crmOrgReq = new Request.CreateCrmOrganizationRequest(dealGroupID, property);
                        // A response of another type becomes null after this cast and leads to the
                        // generic error-out path at 505.
                        response = m_communicator.Invoke(crmOrgReq) as Response.CreateCrmOrganizationResponse;
                        if (response != null)
                        {
                            // The WSB failure is logged, then thrown. response keeps its value, so
                            // unless the outer handler rethrows, the result mapping at 463 still
                            // runs against this failed response.
                            if (response.failureResponse != null)
                            {
                                Utilities.Exceptions.WSBCommunicationException e = new Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException(response.failureResponse.m_status.message);
                                code = response.failureResponse.m_status.code;
                                subCode = response.failureResponse.m_status.subcode;
                                e.ErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(code, subCode, Utilities.ErrorCodeDestination.GUI);
                                Utilities.Exceptions.ILCException.HandleException(e);
                                throw e;
                            }
                        }
                    }
                    catch
                    {
                        // The inner catch rethrows unchanged with the original stack trace, so
                        // every exception reaches the outer handlers.
                        throw;
                    }
                }
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ilcException)
            {
                Utilities.Exceptions.ILCException.HandleException(ilcException, Utilities.LogMessageType.ERROR);
                // Session-expired, permission and web-service-communication exceptions are
                // rethrown and end the method, which leaves the commands InProgress. Other
                // application exceptions only record their code and message for the error-out step
                // below.
                if ((ilcException is Utilities.Exceptions.SessionExpiredException) || (ilcException is Utilities.Exceptions.PermissionException) || (ilcException is Utilities.Exceptions.WebServiceCommunicationException))
                {
                    throw ilcException;
                }
                else
                {
                    EerrorCode = ilcException.ErrorCode;
                    eErrorDesc = ilcException.Message;
                }
            }
            catch (System.Threading.ThreadAbortException tEx)
            {
                // ThreadAbortException is logged here, and the runtime raises it again at the end
                // of this block, so the mapping below does not run.
                Utilities.Exceptions.ILCException.HandleException(tEx);
            }
            catch (Exception ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, Utilities.LogMessageType.ERROR);
                // Only the message is recorded here; EerrorCode stays empty and becomes
                // "IL_ARC_500_999" at 507 when no response body arrived.
                eErrorDesc = ex.Message;
            }
            if (response != null && response.createCrmOrganizationResponse != null)
            {
                // Results are matched to commands by position, and only when the counts are equal.
                // For example, 3 commands answered with 2 organizations send all 3 commands to
                // SetCreateCrmOrganizationCommandsErrorOut.
                if ((response.createCrmOrganizationResponse.CrmOrganizations != null) && (response.createCrmOrganizationResponse.CrmOrganizations.Length == syncCreateCrmOrganizationCmds.Count))
                {
                    Int32 i = 0;
                    foreach (Lanvivio.Platform.SyncManager.SyncCreateCrmOrganizationCommand syncCmd in syncCreateCrmOrganizationCmds)
                    {
                        // A null entry at position i leaves its command untouched, still
                        // InProgress and without an EndDateTime, but i still advances at 494 so
                        // the later commands stay aligned.
                        if (response.createCrmOrganizationResponse.CrmOrganizations[i] != null)
                        {
                            syncCmd.EndDateTime = DateTime.Now;
                            // The batch-level Status, not a per-item status, decides each
                            // command's outcome. Every non-null entry therefore gets the same
                            // Complete or Error state and the same ErrorReason, which is set even
                            // on success.
                            if (response.createCrmOrganizationResponse.Status != null)
                            {
                                syncCmd.ErrorReason = response.createCrmOrganizationResponse.Status.message;
                                // Codes "200", "201" and "202" all count as success here, unlike
                                // the single "200" check used for courier removal.
                                if ((response.createCrmOrganizationResponse.Status.code == "200") || (response.createCrmOrganizationResponse.Status.code == "201") || (response.createCrmOrganizationResponse.Status.code == "202"))
                                {
                                    //response successful check the status
                                    syncCmd.setStatus(Lanvivio.Common.SyncCommandStatus.Complete);
                                    syncCmd.WSBErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(response.createCrmOrganizationResponse.Status.code, response.createCrmOrganizationResponse.Status.code, Utilities.ErrorCodeDestination.GUI);
                                    // Server-assigned IDs and Version are written back into the
                                    // command's own details object, and IsInternal follows the
                                    // same rule as before, where anything but "F" means true.
                                    syncCmd.CrmOrganizationItem.CrmOrganizationDetails.OrganizationId = response.createCrmOrganizationResponse.CrmOrganizations[i].OrganizationId;
                                    syncCmd.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationId = response.createCrmOrganizationResponse.CrmOrganizations[i].CrmOrganizationId;
                                    syncCmd.CrmOrganizationItem.CrmOrganizationDetails.Version = response.createCrmOrganizationResponse.CrmOrganizations[i].Version;
                                    syncCmd.CrmOrganizationItem.CrmOrganizationDetails.IsInternal = (response.createCrmOrganizationResponse.CrmOrganizations[i].IsInternal == "F" ? false : true);
                                }
                                else
                                {
                                    //response fail check which error has occurred
                                    syncCmd.setStatus(Lanvivio.Common.SyncCommandStatus.Error);
                                    // On failure, the GUI error code is built from the batch
                                    // status code and its m_subcode.
                                    syncCmd.WSBErrorCode = Utilities.CommonUtilities.ConvertWSBErrorCode(response.createCrmOrganizationResponse.Status.code, response.createCrmOrganizationResponse.Status.m_subcode, Utilities.ErrorCodeDestination.GUI);
                                }
                            }
                        }
                        i++;
                    }
                }
                else
                {
                    //If the response don't return the same number of result as of commands
                    SetCreateCrmOrganizationCommandsErrorOut(syncCreateCrmOrganizationCmds, EerrorCode, eErrorDesc);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(EerrorCode))
                {
                    // A missing response body with no captured code gets this fallback code, so
                    // every error-out call carries some code.
                    EerrorCode = "IL_ARC_500_999";
                }
                if (syncCreateCrmOrganizationCmds.Count > 0)
                {
                    SetCreateCrmOrganizationCommandsErrorOut(syncCreateCrmOrganizationCmds, EerrorCode, eErrorDesc);
                }
            }
        }

       /// <summary>
       /// Collects CrmOrganizationName from each command in list order, keeping duplicates and
       /// nulls, and returns whatever CreateCrmOrganizationsCache builds from that list.
       /// </summary>
       public Platform.ObjectImpl.CrmOrganization[] GetOrganizationList(List<Lanvivio.Platform.SyncManager.SyncCreateCrmOrganizationCommand> syncCreateCrmOrganizationCmds)
        {
            List<string> organizationList = new List<string>();
            foreach (var commnds in syncCreateCrmOrganizationCmds)
            {
                // Each command's CrmOrganizationItem and its details must be set, since both are
                // dereferenced here without a check.
                organizationList.Add(commnds.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationName);
            }
            return CreateCrmOrganizationsCache(organizationList);
        }

        #endregion //CrmOrganization
    }
}
