/*
 * Sends user, organization, asset and exchange requests to the ARC/WSB service and turns the
 * replies into platform objects. Bulk operations split their input into fixed-size batches: one
 * user per batch, and ten organization names per batch. Each batch is serialized to XML, sent
 * through m_communicator.Invoke, and the per-batch results are merged in input order. Asset
 * location lookups fill the shared CommonUtilities.assetLocationInfoDictionary, so a repeat call
 * for a cached workspace sends no request. Exchange termination validation skips m_communicator
 * and posts JSON over HttpWebRequest, authenticating with the session's connect.sid cookie or IAM
 * bearer token. Failure replies are mapped to platform error codes through ConvertWSBErrorCode;
 * some paths then throw, while others only log and return empty, null or Failure results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Net;
using System.Web;
using System.Security.Cryptography.X509Certificates;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Common;
using System.Security.Cryptography;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json.Linq;
using CommonSerializeClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Create InvestorContactCommand

        /// <summary>
        /// Marks every create command in the list, and the InvestorContactItem attached to it, as
        /// failed. Status, end time, reason, error code and item type are copied onto both, so
        /// command and item report the same failure. An empty list changes nothing, and each
        /// command must carry a non-null InvestorContactItem.
        /// </summary>
        private static void SetCreateInvestorContactCommandsErrorOut(List<SyncCreateInvestorContactCommand> syncCreateInvestorContactCommands, string errorcode, string message)
        {
            foreach (SyncCreateInvestorContactCommand syncCreateInvestorContactCommand in syncCreateInvestorContactCommands)
            {
                syncCreateInvestorContactCommand.setStatus(SyncCommandStatus.Error);
                // The item reads this value back below, so command and item share one timestamp
                // instead of taking two separate DateTime.Now readings.
                syncCreateInvestorContactCommand.EndDateTime = DateTime.Now;
                syncCreateInvestorContactCommand.ErrorReason = message;
                syncCreateInvestorContactCommand.WSBErrorCode = errorcode;

                syncCreateInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.Error;
                syncCreateInvestorContactCommand.InvestorContactItem.EndDateTime = syncCreateInvestorContactCommand.EndDateTime;
                syncCreateInvestorContactCommand.InvestorContactItem.ErrorReason = syncCreateInvestorContactCommand.ErrorReason;
                syncCreateInvestorContactCommand.InvestorContactItem.WSBErrorCode = syncCreateInvestorContactCommand.WSBErrorCode;
                // ItemType is pushed from the command onto the item along with the error fields.
                syncCreateInvestorContactCommand.InvestorContactItem.ItemType = syncCreateInvestorContactCommand.ItemType;
            }
        }

        #endregion

        #region Delete InvestorContactCommand

        /// <summary>
        /// Delete-command counterpart of the create routine above. Each command and its
        /// InvestorContactItem end up with identical Error status, end time, reason, error code and
        /// item type.
        /// </summary>
        private static void SetDeleteInvestorContactCommandsErrorOut(List<SyncDeleteInvestorContactCommand> syncDeleteInvestorContactCommands, string errorcode, string message)
        {
            foreach (SyncDeleteInvestorContactCommand syncDeleteInvestorContactCommand in syncDeleteInvestorContactCommands)
            {
                syncDeleteInvestorContactCommand.setStatus(SyncCommandStatus.Error);
                syncDeleteInvestorContactCommand.EndDateTime = DateTime.Now;
                syncDeleteInvestorContactCommand.ErrorReason = message;
                syncDeleteInvestorContactCommand.WSBErrorCode = errorcode;

                syncDeleteInvestorContactCommand.InvestorContactItem.SyncStatus = SyncCommandStatus.Error;
                syncDeleteInvestorContactCommand.InvestorContactItem.EndDateTime = syncDeleteInvestorContactCommand.EndDateTime;
                syncDeleteInvestorContactCommand.InvestorContactItem.ErrorReason = syncDeleteInvestorContactCommand.ErrorReason;
                syncDeleteInvestorContactCommand.InvestorContactItem.WSBErrorCode = syncDeleteInvestorContactCommand.WSBErrorCode;
                syncDeleteInvestorContactCommand.InvestorContactItem.ItemType = syncDeleteInvestorContactCommand.ItemType;
            }
        }

        #endregion

        #region CreateGudUser

        /// <summary>
        /// Creates workspace users by sending each group from GenerateGudUsersBatch through
        /// CreateGudUsersInBatch and collecting the users the service accepted, in input order.
        /// Users the service rejected are simply absent from the result, so a shorter result
        /// signals partial failure. An exception rethrown by CreateGudUsersInBatch leaves this
        /// method without returning anything, including the users already created in earlier
        /// batches.
        /// </summary>
        public List<WorkspaceUserDetails> CreateGudUsers(List<WorkspaceUserDetails> workspaceUserDetails)
        {

            List<WorkspaceUserDetails> createdDetails = new List<WorkspaceUserDetails>();
            List<List<WorkspaceUserDetails>> lstgroupedRequests = GenerateGudUsersBatch(workspaceUserDetails);
            foreach (List<WorkspaceUserDetails> gudUsers in lstgroupedRequests)
            {
                List<WorkspaceUserDetails> gudresponse = CreateGudUsersInBatch(gudUsers);
                // A batch that produced no accepted users adds nothing; the loop goes on with the
                // next batch.
                if (gudresponse != null && gudresponse.Count > 0)
                {
                    createdDetails.AddRange(gudresponse);
                }
            }
            return createdDetails;
        }

        /// <summary>
        /// Sends one create request for all the given users and returns those the service
        /// confirmed. Confirmed users get UserID and EmailId overwritten from the reply; these are
        /// the caller's own objects, changed in place and placed in the result. An empty input
        /// sends no request and returns an empty list.
        /// </summary>
        public List<WorkspaceUserDetails> CreateGudUsersInBatch(List<WorkspaceUserDetails> workspaceUserDetails)
        {

            List<WorkspaceUserDetails> gudDetails = new List<WorkspaceUserDetails>();
            RequestProperty requestProperty = new RequestProperty();
            CreateGudUserResponse createGudUserResponse = null;
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;
            string errorMessage = string.Empty;
            string errorString = string.Empty;
            // Holds the wire objects in input order, because the reply is matched back to the
            // inputs by position.
            List<Response.CommonSerializeClass.WorkspaceUser> list = new List<Response.CommonSerializeClass.WorkspaceUser>();
            GudUserCreateRequest gudUserCreateRequest = new GudUserCreateRequest();


            #region Create GudUser Request

            // With no users, GudUserItems is left unset and the guard below skips the service call
            // entirely.
            if (workspaceUserDetails.Count > 0)
            {
                foreach (WorkspaceUserDetails wsDetails in workspaceUserDetails)
                {
                    Response.CommonSerializeClass.WorkspaceUser workspaceUser = CreateGudUserRequest(wsDetails);
                    list.Add(workspaceUser);
                }
                gudUserCreateRequest.GudUserItems = list.ToArray();
            }
            #endregion

            #region try

            try
            {
                if (list != null && list.Count > 0)
                {
                    // The XML payload travels to CreateGudUserRequest inside the RequestProperty.
                    string xml = SerializeToXml(gudUserCreateRequest, typeof(GudUserCreateRequest));

                    requestProperty.Xml = xml;
                    try
                    {
                        CreateGudUserRequest createGudUserRequest = new CreateGudUserRequest(requestProperty);

                        // The as-cast yields null if the reply is some other response type; then
                        // neither the failure branch nor the result mapping runs, and an empty
                        // list is returned.
                        createGudUserResponse = m_communicator.Invoke(createGudUserRequest) as CreateGudUserResponse;
                        // A failure reply becomes a WSBCommunicationException carrying the
                        // platform error code mapped from the service code and subcode. It is
                        // logged here and thrown on to the catch blocks below.
                        if (createGudUserResponse != null && createGudUserResponse.failureResponse != null)
                        {
                            WSBCommunicationException ex = new WSBCommunicationException(createGudUserResponse.failureResponse.m_status.message);
                            errorCode = createGudUserResponse.failureResponse.m_status.code;
                            errorSubCode = createGudUserResponse.failureResponse.m_status.subcode;

                            ex.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.PLATFORM);
                            ILCException.HandleException(ex);
                            throw ex;
                        }
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            #endregion
            #region catch
            catch (ILCBaseApplicationException ex)
            {
                // Session-expired, permission and web-service communication exceptions propagate
                // to the caller. Any other application exception is only logged and recorded, and
                // the method falls through to the mapping below, which finds no usable reply.
                ILCException.HandleException(ex, LogMessageType.Error);
                if ((ex is SessionExpiredException) || (ex is PermissionException) || (ex is WebServiceCommunicationException))
                    throw ex;
                errorCode = ex.ErrorCode;
                errorMessage = ex.Message;
            }
            catch (System.Threading.ThreadAbortException threadAbortException)
            {
                ILCException.HandleException(threadAbortException);
            }
            catch (Exception ex)
            {
                // Any other exception is logged, and the method still returns whatever the mapping
                // below can produce, normally an empty list.
                ILCException.HandleException(ex, LogMessageType.Error);
                errorMessage = ex.Message;
            }
            #endregion

            #region set

            // Users are matched to reply entries by position, so the reply must hold exactly as
            // many users as were sent. Example: if 3 users are sent and 2 come back, no user is
            // accepted and the result is empty.
            if (createGudUserResponse != null && createGudUserResponse.createGudUserResponse != null && createGudUserResponse.createGudUserResponse.GudUsers != null && createGudUserResponse.createGudUserResponse.GudUsers.Length == workspaceUserDetails.Count)
            {
                var itemCount = 0;
                foreach (WorkspaceUserDetails wsDetails in workspaceUserDetails)
                {
                    // Status is a single status for the whole reply, so it accepts either all
                    // users or none. A null entry skips only the user at that position.
                    if (createGudUserResponse.createGudUserResponse.GudUsers[itemCount] != null
                        && createGudUserResponse.createGudUserResponse.Status != null)
                    {
                        // Only the codes 200, 201 and 202 count as success; any other code leaves
                        // every user out of the result.
                        if (createGudUserResponse.createGudUserResponse.Status.code == "200" ||
                            createGudUserResponse.createGudUserResponse.Status.code == "201" ||
                            createGudUserResponse.createGudUserResponse.Status.code == "202")
                        {
                            wsDetails.UserID = createGudUserResponse.createGudUserResponse.GudUsers[itemCount].GudUserId;
                            wsDetails.EmailId = createGudUserResponse.createGudUserResponse.GudUsers[itemCount].EmailId;
                            gudDetails.Add(wsDetails);
                        }
                    }
                    // Advances for every input user, skipped or not, so the index stays aligned
                    // with the reply array.
                    itemCount++;
                }

            }
            #endregion

            return gudDetails;

        }


        /*Form CreateugdUserRequest*/
        private Response.CommonSerializeClass.WorkspaceUser CreateGudUserRequest(WorkspaceUserDetails gudUserDetails)
        {
            // Only organization, names, phone and email are sent; the details' Phone is sent as
            // OfficePhone.
            Response.CommonSerializeClass.WorkspaceUser workspaceUser = new Response.CommonSerializeClass.WorkspaceUser();
            workspaceUser.Organization = gudUserDetails.Organization;
            workspaceUser.FirstName = gudUserDetails.FirstName;
            workspaceUser.LastName = gudUserDetails.LastName;
            workspaceUser.OfficePhone = gudUserDetails.Phone;
            workspaceUser.EmailId = gudUserDetails.EmailId;
            return workspaceUser;
        }

        /*Forms batch request*/
        public List<List<WorkspaceUserDetails>> GenerateGudUsersBatch(List<WorkspaceUserDetails> gudUserList)
        {
            // Index / 1 equals the index itself, so every group holds exactly one user. Example:
            // three users give [[u0],[u1],[u2]], and CreateGudUsers sends three separate requests.
            // Groups keep input order.
            return gudUserList.Select((x, i) => new { Index = i, Value = x }).GroupBy(x => x.Index / 1)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();

        }

        #endregion

        /// <summary>
        /// Gets the crm contact by contact name.
        /// </summary>
        /// <param name="contactName">Name of the contact.</param>
        /// <param name="oraganizationName">Name of the oraganization.</param>
        private ICrmContact GetCrmContactByName(string contactName, string oraganizationName)
        {
            ICrmContact crmContact = null;
            ICrmOrganization crmOrganization = GetCrmOrganization(oraganizationName);
            if (crmOrganization != null)
            {
                ICrmContact[] crmContacts = crmOrganization.GetCrmContacts();

                if (crmContacts != null)
                {
                    // contactName is compared with the contact's email address, not a display
                    // name, with both sides lowercased for a case-insensitive match. The first
                    // match wins. The result is null when the organization is not found, has no
                    // contacts, or no email matches.
                    crmContact = crmContacts.Where(item => item.CrmContactDetails.Email.ToLower() == contactName.ToLower()).FirstOrDefault();
                }
            }

            return crmContact;
        }

        #region CreateOrganization

        /*Forms batch request*/
        public List<List<string>> GenerateOrganizationBatch(List<string> organizationList)
        {
            // Index / 10 puts ten consecutive names into each group. Example: 25 names give groups
            // of 10, 10 and 5, in input order; an empty list gives no groups, so no request is
            // sent.
            return organizationList.Select((x, i) => new { Index = i, Value = x }).GroupBy(x => x.Index / 10)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();

        }

        /// <summary>
        /// Looks up organizations ten names at a time and merges every organization found into one
        /// array. Names with no match are simply missing, so the result can be shorter than the
        /// input and is not aligned with it. Batches that fail or match nothing return null and add
        /// nothing.
        /// </summary>
        public CrmOrganization[] CreateCrmOrganizationsCache(List<string> organizationsList)
        {
            List<CrmOrganization> lstCrmOrganizations = new List<CrmOrganization>();
            List<List<string>> lstgroupedRequests = GenerateOrganizationBatch(organizationsList);
            foreach (List<string> lstorganizations in lstgroupedRequests)
            {
                CrmOrganization[] crmOrganizations = GetOrganizationsByBatch(lstorganizations);
                if (crmOrganizations != null && crmOrganizations.Count() > 0)
                {
                    lstCrmOrganizations.AddRange(crmOrganizations);
                }
            }

            return lstCrmOrganizations.ToArray();
        }

        /// <summary>
        /// Searches the current user's deal group for organizations whose names exactly match the
        /// given list, converting each result into a CrmOrganization. It returns null both when
        /// nothing matches and when the service reports a failure; a failure is logged but not
        /// thrown.
        /// </summary>
        public CrmOrganization[] GetOrganizationsByBatch(List<string> organizationsList)
        {
            string errorCode = string.Empty;
            string errorSubCode = string.Empty;
            CrmOrganization[] arrCrmOrganization = null;
            ARCResponse arcResponse = null;
            string errorMessage = string.Empty;
            string errorString = string.Empty;
            RequestProperty requestProperty = new RequestProperty();
            FilterRequest filterRequest = new FilterRequest();
            // Requires a current context with a user; the deal group ID scopes the search and is
            // passed with the request.
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            // For a null or empty list, the FilterRequest is still serialized and sent, but with
            // no filters attached.
            if (organizationsList != null && organizationsList.Count > 0)
            {
                List<Filter> lstFilter = new List<Filter>();

                Filter filter = new Filter();
                filter.Name = "EXACT_ORGANIZATION_NAMES";
                filter.Term = organizationsList.ToArray();
                lstFilter.Add(filter);

                filterRequest.Filters = lstFilter.ToArray();
            }
            string xml = SerializeToXml(filterRequest, typeof(FilterRequest));

            requestProperty.Xml = xml;
            SearchCrmOrganizationsRequest searchCrmOrganizationRequest = new SearchCrmOrganizationsRequest(dealGroupId, requestProperty);

            arcResponse = m_communicator.Invoke(searchCrmOrganizationRequest);

            // Success is assumed whenever failureResponse is null. The result array is built only
            // if every level of the reply is present and holds at least one organization;
            // otherwise the method returns null rather than an empty array.
            if (arcResponse.failureResponse == null)
            {
                GetCrmOrganizationResponse getCrmOrganizationResponse = arcResponse as GetCrmOrganizationResponse;
                if (getCrmOrganizationResponse != null && getCrmOrganizationResponse.getCrmOrganizationListResponse != null && getCrmOrganizationResponse.getCrmOrganizationListResponse.CrmOrganizations != null && getCrmOrganizationResponse.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization != null && getCrmOrganizationResponse.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization.Length > 0)
                {
                    // The array is sized from the reply, so the running index i fills every slot
                    // exactly once.
                    arrCrmOrganization = new CrmOrganization[getCrmOrganizationResponse.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization.Length];

                    int i = 0;
                    foreach (CommonSerializeClass.CrmOrganizationItem crmOrganizationItem in getCrmOrganizationResponse.getCrmOrganizationListResponse.CrmOrganizations.crmOrganization)
                    {
                        CrmOrganization crmOrganization = new CrmOrganization();
                        crmOrganization.CrmOrganizationDetails = new Lanvivio.Common.BusinessObject.DMSCrmOrganization();
                        crmOrganization.CrmOrganizationDetails.CrmOrganizationId = crmOrganizationItem.CrmOrganizationId;
                        crmOrganization.CrmOrganizationDetails.OrganizationId = crmOrganizationItem.OrganizationId;
                        // Only the value "F" maps to false; any other value, including null,
                        // yields true.
                        crmOrganization.CrmOrganizationDetails.IsInternal = crmOrganizationItem.IsInternal == "F" ? false : true;
                        crmOrganization.CrmOrganizationDetails.ParentId = crmOrganizationItem.ParentId;
                        crmOrganization.CrmOrganizationDetails.ParentName = crmOrganizationItem.ParentName;
                        crmOrganization.CrmOrganizationDetails.CrmOrganizationName = crmOrganizationItem.CrmOrginationName;
                        crmOrganization.CrmOrganizationDetails.TaxId = crmOrganizationItem.TaxId;
                        crmOrganization.CrmOrganizationDetails.Address1 = crmOrganizationItem.Address1;
                        crmOrganization.CrmOrganizationDetails.Address2 = crmOrganizationItem.Address2;
                        crmOrganization.CrmOrganizationDetails.City = crmOrganizationItem.City;
                        crmOrganization.CrmOrganizationDetails.Status = crmOrganizationItem.Status;
                        crmOrganization.CrmOrganizationDetails.State = crmOrganizationItem.State;
                        crmOrganization.CrmOrganizationDetails.PostalCode = crmOrganizationItem.PostalCode;
                        crmOrganization.CrmOrganizationDetails.Country = crmOrganizationItem.Country;
                        crmOrganization.CrmOrganizationDetails.Region = crmOrganizationItem.Region;
                        crmOrganization.CrmOrganizationDetails.OrganizationOwner = crmOrganizationItem.OrganizationOwner;
                        crmOrganization.CrmOrganizationDetails.OrganizationOwnerName = crmOrganizationItem.OwnerName;
                        crmOrganization.CrmOrganizationDetails.Summary = crmOrganizationItem.Summary;
                        crmOrganization.CrmOrganizationDetails.Version = crmOrganizationItem.Version;

                        // Industries, classifications and ratings are copied only when the reply
                        // includes them; absent lists leave those properties at their defaults.
                        if (crmOrganizationItem.IndustryItems != null)
                        {
                            List<DMSIndustry> industries = new List<DMSIndustry>();
                            foreach (CommonSerializeClass.Industry industryItem in crmOrganizationItem.IndustryItems)
                            {
                                DMSIndustry industry = new DMSIndustry();
                                industry.IdType = industryItem.IdType;
                                industry.IdValue = industryItem.IdValue;
                                industries.Add(industry);
                            }

                            crmOrganization.CrmOrganizationDetails.IndustryItems = industries.ToArray();
                        }

                        if (crmOrganizationItem.ClassificationItems != null)
                        {
                            List<string> classifications = new List<string>();
                            foreach (CommonSerializeClass.Classification classification in crmOrganizationItem.ClassificationItems)
                            {
                                // Only the ClassificationType string of each classification is
                                // kept.
                                classifications.Add(classification.ClassificationType);
                            }

                            crmOrganization.CrmOrganizationDetails.ClassificationItems = classifications.ToArray();
                        }

                        if (crmOrganizationItem.RatingsItems != null)
                        {
                            List<DMSRatings> ratings = new List<DMSRatings>();
                            foreach (CommonSerializeClass.Rating ratingItem in crmOrganizationItem.RatingsItems)
                            {
                                DMSRatings rating = new DMSRatings();
                                rating.RatingType = ratingItem.RatingType;
                                rating.RatingValue = ratingItem.RatingValue;
                                if (ratingItem.EffectiveDate != null)
                                {

                                    // Dates are stored as their MilliSeconds value; a missing date
                                    // leaves the rating's default in place.
                                    rating.EffectiveDate = ratingItem.EffectiveDate.MilliSeconds;

                                }
                                if (ratingItem.ExpiryDate != null)
                                {

                                    rating.ExpiryDate = ratingItem.ExpiryDate.MilliSeconds;
                                }
                                ratings.Add(rating);
                            }

                            crmOrganization.CrmOrganizationDetails.RatingsItems = ratings.ToArray();
                        }

                        arrCrmOrganization[i] = crmOrganization;
                      
                        i++;
                    }

                }


            }
            else if (arcResponse != null && arcResponse.failureResponse != null)
            {
                // A failure is turned into an exception with the mapped platform error code and
                // logged, but it is not thrown. The method then returns null, just as it does when
                // nothing matches.
                WSBCommunicationException ex = new WSBCommunicationException(arcResponse.failureResponse.m_status.message);
                errorCode = arcResponse.failureResponse.m_status.code;
                errorSubCode = arcResponse.failureResponse.m_status.subcode;

                ex.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(errorCode, errorSubCode, ErrorCodeDestination.PLATFORM);
                ILCException.HandleException(ex);

            }
            return arrCrmOrganization;
        }
        #endregion


        #region AssetLocation

        #region Get The AssetLocation For SmartMountpoint
        /// <summary>
        /// Makes sure the shared asset-location cache holds an entry for the workspace, fetching it
        /// from the service when the workspace ID is not yet cached. The returned WSBResponse
        /// carries a failure only when the service replies with a failure and no assets. Exceptions
        /// are logged and swallowed, and a cached workspace sends no request at all.
        /// </summary>
        public WSBResponse SetAssetLocation(AbstractWorkspace workSpace)
        {
            GetAssetLocationResponse getAssetLocationResponse = null;
            WSBResponse wsbResponse = new WSBResponse();
            string assetId = workSpace.getWorkSpaceID();
            try
            {
                string errorCode = string.Empty;
                string errorMessage = string.Empty;
                RequestProperty requestProperty = new RequestProperty();
                // The cache is a static dictionary in CommonUtilities shared across callers. This
                // check looks up the workspace ID, while new entries below are added under each
                // asset's AssetId from the reply.
                if (!Lanvivio.Common.Utilities.CommonUtilities.assetLocationInfoDictionary.ContainsKey(assetId))
                {
                    GetAssetLocationRequest assetLocationRequest = new GetAssetLocationRequest();
                    assetLocationRequest.AssetId = assetId;
                    assetLocationRequest.AssetLocationRequest(requestProperty);
                    getAssetLocationResponse = m_communicator.Invoke(assetLocationRequest) as GetAssetLocationResponse;
                    if (getAssetLocationResponse != null && getAssetLocationResponse.getAssetLocationResponse != null && getAssetLocationResponse.getAssetLocationResponse.Assets != null && getAssetLocationResponse.getAssetLocationResponse.Assets.Count > 0)
                    {
                        foreach (Asset assetItem in getAssetLocationResponse.getAssetLocationResponse.Assets)
                        {
                            AssetLocationInfo assetLocationInfo = new AssetLocationInfo();
                            assetLocationInfo.AssetLocation = assetItem.Location;
                            // Only assets that come with URLs are marked as smart mount points and
                            // cached. An asset without URLs is not stored, so a later call for the
                            // same ID queries the service again.
                            if (assetItem.URLS != null && assetItem.URLS.Count > 0)
                            {
                                assetLocationInfo.IsSmartMountPoint = true;
                                foreach (var url in assetItem.URLS)
                                {
                                    // URL types are compared by their ToString names, and
                                    // unrecognised types are ignored. If a type appears more than
                                    // once, the later value overwrites the earlier one.
                                    if (url.Type.ToString() == "ASSET_SEARCH_URL")
                                    {
                                        assetLocationInfo.AssetSearchURL = url.Value;
                                    }
                                    else if (url.Type.ToString() == "ASSET_ACCESS_URL")
                                    {
                                        assetLocationInfo.AssetAccessURL = url.Value;
                                    }
                                    else if (url.Type.ToString() == "ASSET_DOWNLOAD_URL")
                                    {
                                        assetLocationInfo.AssetDownloadURL = url.Value;
                                    }
                                }
                                Lanvivio.Common.Utilities.CommonUtilities.assetLocationInfoDictionary.Add(assetItem.AssetId, assetLocationInfo);
                            }

                        }
                    }
                    else
                    {
                        // The failure is recorded only on this path, where the reply contains no
                        // assets.
                        if (getAssetLocationResponse.failureResponse != null)
                        {
                            wsbResponse.MainResponse = Lanvivio.Common.Response.Failure;
                            wsbResponse.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(getAssetLocationResponse.failureResponse.m_status.code, getAssetLocationResponse.failureResponse.m_status.subcode, ErrorCodeDestination.PLATFORM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);

            }
            return wsbResponse;
        }
        #endregion
        #endregion

        /// <summary>
        /// Gets and sets the clientType field with no extra logic.
        /// </summary>
        public ClientType ClientType
        {
            get
            {
                return clientType;
            }
            set
            {
                clientType = value;
            }
        }



        /// <summary>
        /// Asks the archive management API whether an exchange can be terminated, and returns
        /// Success only when the reply status is "1-0-1". The response starts as Failure, so an
        /// empty ID, an unknown status or a swallowed non-web exception all return Failure.
        /// </summary>
        private WSBResponse ValidateExchangeTerminationImpl(string exchangeId)
        {
            WSBResponse wsbResponse = new WSBResponse { MainResponse = Lanvivio.Common.Response.Failure };
            try
            {
                if (!string.IsNullOrEmpty(exchangeId))
                {
                    string scheme = BusinessConfiguration.GetConfigurationValue("URLScheme");
                    string hostName = BusinessConfiguration.GetConfigurationValue("ArcHostName");
                    // The endpoint is built from the URLScheme and ArcHostName configuration
                    // values, so both must be set for the request to reach the service.
                    string wsbServerUrl = string.Format("{0}://{1}/v3/apis/il-archive-mgmt/validateExchangeTermination", scheme, hostName);

                    //add tls12 security protocol to avoid websiteisnotsecure error for wsb request
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    
                    // Credentials come from the current client session. Without a context or
                    // session both stay empty, and the request goes out with no authentication
                    // header.
                    var sessionId = string.Empty;
                    var iamAccessToken = string.Empty;
                    if (Context.currentContext != null && Context.currentContext.ClientSession != null)
                    {
                        sessionId = Context.currentContext.ClientSession.getConnectSid();
                        iamAccessToken = Context.currentContext.ClientSession.getIAMAccessToken();
                    }
                    // Web request to WSB
                    var webRequest = WebRequest.Create(wsbServerUrl) as HttpWebRequest;
                    // The context's proxy is used when one is present; otherwise the system proxy
                    // settings apply.
                    if (Context.currentContext != null && Context.currentContext.Proxy != null)
                    {
                        webRequest.Proxy = Context.currentContext.Proxy.CurrentProxy;
                    }
                    else
                    {
                        webRequest.Proxy = WebRequest.GetSystemWebProxy();
                    }
                    webRequest.Method = "POST";
                    webRequest.Accept = "application/json";
                    webRequest.ContentType = "application/json";
                    webRequest.KeepAlive = false;
                    // The timeout is in milliseconds: 100000 gives 100 seconds to obtain the
                    // response.
                    webRequest.Timeout = 100000;
                    // The session cookie takes precedence, and the bearer token is sent only when
                    // there is no connect.sid, so at most one credential is attached.
                    if (!string.IsNullOrEmpty(sessionId))
                    {
                        webRequest.Headers.Add("Cookie: connect.sid=" + sessionId);
                    } 
                    else if(!string.IsNullOrEmpty(iamAccessToken)) {
                        webRequest.Headers.Add("Authorization: Bearer " + iamAccessToken);
                    }
                    
                    using (StreamWriter streamWriter = new StreamWriter(webRequest.GetRequestStream()))
                    {
                        // exchangeId is inserted unquoted as a JSON literal. Example: "42"
                        // produces {"data":{"exchangeId":42}}; an ID containing non-numeric
                        // characters would produce a different JSON body.
                        string requestXml = "{\"data\":{\"exchangeId\":" + exchangeId + "}}";
                        streamWriter.Write(requestXml);
                    }

                    //update last request time
                    SessionInactivityHelper.UpdateLastRequestTime();

                    // Web response from WSB
                    using (HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse())
                    {
                        using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                        {
                            // The whole body is read; an empty body, or one without a status
                            // field, leaves the result as Failure.
                            string response = streamReader.ReadToEnd();
                            if (!string.IsNullOrEmpty(response))
                            {
                                JObject jsonResponse = JObject.Parse(response);
                                if (jsonResponse["status"] != null)
                                {
                                    string jsonResponseStatus = (string)jsonResponse["status"];
                                    if (!string.IsNullOrEmpty(jsonResponseStatus))
                                    {
                                        // Statuses are compared case-insensitively. The codes
                                        // 1-0-2, 1-0-3 and 1-0-4 each set their own error code and
                                        // keep Failure; any other status leaves Failure with no
                                        // error code.
                                        if (string.Compare(jsonResponseStatus, "1-0-1", true) == 0)
                                        {
                                            wsbResponse.MainResponse = Lanvivio.Common.Response.Success;
                                        }
                                        else if (string.Compare(jsonResponseStatus, "1-0-2", true) == 0)
                                        {
                                            wsbResponse.ErrorCode = "CloseExchange_Validate_1_0_2";
                                        }
                                        else if (string.Compare(jsonResponseStatus, "1-0-3", true) == 0)
                                        {
                                            wsbResponse.ErrorCode = "CloseExchange_Validate_1_0_3";
                                        }
                                        else if (string.Compare(jsonResponseStatus, "1-0-4", true) == 0)
                                        {
                                            wsbResponse.ErrorCode = "CloseExchange_Validate_1_0_4";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Every exception is logged first. HttpWebRequest.GetResponse raises a
                // WebException for error HTTP statuses: a 401 becomes SessionExpiredException, and
                // other WebExceptions are rethrown. Non-web exceptions are swallowed, and the
                // method returns Failure.
                ILCException.HandleException(ex);
                if (ex is WebException)
                {
                    // A WebException from a connection failure can carry no response; the using
                    // statement accepts null and the as-cast yields null, so such errors reach the
                    // rethrow.
                    using (WebResponse resp = (ex as WebException).Response)
                    {
                        HttpWebResponse httpResponse = resp as HttpWebResponse;
                        if (httpResponse != null && httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            throw new SessionExpiredException("Session Expired");
                        }
                        throw ex;
                    }
                }
            }

            return wsbResponse;
        }
    }
} 
