/*
 * Sends batches of CRM organization updates to the ARC service and writes each result back onto
 * the sync command that asked for it. It also fetches deals for the current user's deal group and
 * maps them into local `Deal` objects. Every request is scoped by the deal group ID from
 * `Context.currentContext` and goes through the shared `m_communicator.Invoke`. For updates,
 * commands are moved to InProgress when their request items are built, then set to Complete or
 * Error once the reply is read. The error helpers stamp a whole batch at once when no per-item
 * result can be used. Failure replies are converted to UI error codes through
 * `CommonUtilities.ConvertWSBErrorCode`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Request = Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        #region Synchronous

        /// <summary>
        /// Update CRM Organization
        /// </summary>
        public void UpdateCrmOrganizations(List<SyncUpdateCrmOrganizationCommand> syncUpdateCrmOrganizationCommands)
        {
            // The argument is checked before anything else, so the later `Count` checks assume a
            // non-null list.
            CommonUtilities.ValidateParameter("CrmOrganization", syncUpdateCrmOrganizationCommands);
            // These four strings carry failure details out of the catch blocks. Whatever they hold
            // when the try ends is what the fallback error paths write onto the commands.
            String gsErrorCode = String.Empty;
            String gsErrorMessage = String.Empty;
            String gsCode = string.Empty;
            String gsSubCode = string.Empty;
            // The deal group ID is read once and used twice: in the request property and as the
            // first argument of the request object.
            Int64 gsDealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;

            // This stays null if `Invoke` throws or returns a different response type. The
            // result-handling branch below treats null as a whole-batch failure.
            Lanvivio.Platform.Arc.CommunicationManager.Response.UpdateCrmOrganizationResponse gsUpdateCrmOrganizationResponse = null;
            // Create the request property required for update CRM
            RequestProperty gsUpdateCrmOrganizationRequestProperty = new RequestProperty();

            gsUpdateCrmOrganizationRequestProperty.DealGroupId
                = gsDealGroupId.ToString();
            CrmOrganizationUpdateRequest gsCrmOrganizationUpdateRequest = new CrmOrganizationUpdateRequest();

            // For an empty list no items are converted and `CrmOrganizationItems` stays unset, but
            // the request is still serialized and sent.
            if (syncUpdateCrmOrganizationCommands.Count > 0)
            {
                List<CrmOrganizationItem> gsConvertedCrmItems = new List<CrmOrganizationItem>();

                foreach (var gsUpdateCrmOrganizationCommand in syncUpdateCrmOrganizationCommands)
                {
                    var item = gsUpdateCrmOrganizationCommand.CrmOrganizationItem;
                    // Each command's organization is flattened into a wire item by
                    // `UpdateCrmOrganizationRequest`. The list keeps the same order as the
                    // commands, and the reply is later matched against that order by index.
                    var gsUpdateCrmOrganization = UpdateCrmOrganizationRequest(item);

                    // When a parent object is attached, its `CrmOrganizationId` replaces the
                    // `ParentId` copied from the item's own details. Without a parent object, the
                    // copied value is kept.
                    if (gsUpdateCrmOrganizationCommand.CrmOrganizationItem.ParentCrmOrganization != null)
                    {
                        gsUpdateCrmOrganization.ParentId = gsUpdateCrmOrganizationCommand.CrmOrganizationItem.ParentCrmOrganization.CrmOrganizationDetails.CrmOrganizationId;
                    }

                    gsConvertedCrmItems.Add(gsUpdateCrmOrganization);
                    // The start time and InProgress status are set while the request is being
                    // built, before the call is made. A command that ends on a null response item
                    // is left in this state.
                    gsUpdateCrmOrganizationCommand.StartDateTime = DateTime.Now;
                    gsUpdateCrmOrganizationCommand.setStatus(SyncCommandStatus.InProgress);
                }
                // Converted items go onto the request as an array, because that is the type of the
                // request field.
                gsCrmOrganizationUpdateRequest.CrmOrganizationItems = gsConvertedCrmItems.ToArray();
            }

            try
            {
                // The update request is serialized to XML and carried in the request property,
                // instead of being passed as a typed object.
                var requestData = SerializeToXml(gsCrmOrganizationUpdateRequest, typeof(CrmOrganizationUpdateRequest));
                gsUpdateCrmOrganizationRequestProperty.Xml = requestData;


                try
                {

                    Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateCrmOrganizationRequest request =
                        new Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateCrmOrganizationRequest(
                            gsDealGroupId.ToString(),
                            gsUpdateCrmOrganizationRequestProperty);

                    // The `as` cast yields null when the reply is of another response type, so
                    // that case falls into the whole-batch failure path below.
                    gsUpdateCrmOrganizationResponse =
                        m_communicator.Invoke(request) as Lanvivio.Platform.Arc.CommunicationManager.Response.UpdateCrmOrganizationResponse;


                    // A failure reply has its message, code and subcode turned into a
                    // `WSBCommunicationException` with a UI error code. The exception is logged
                    // and then thrown, so one of the outer catch blocks decides what happens next.
                    if (gsUpdateCrmOrganizationResponse != null
                        && gsUpdateCrmOrganizationResponse.failureResponse != null)
                    {
                        var mWSBCommunicationException = new WSBCommunicationException(gsUpdateCrmOrganizationResponse.failureResponse.m_status.message);
                        gsCode = gsUpdateCrmOrganizationResponse.failureResponse.m_status.code;
                        gsSubCode = gsUpdateCrmOrganizationResponse.failureResponse.m_status.subcode;

                        mWSBCommunicationException.ErrorCode
                            = CommonUtilities.ConvertWSBErrorCode(gsCode,
                                                      gsSubCode
                                                      ,
                                                      ErrorCodeDestination.UI);
                        ILCException.HandleException(mWSBCommunicationException);
                        throw mWSBCommunicationException;
                    }
                }
                catch
                {
                    // This inner catch only rethrows, so every exception reaches the outer
                    // handlers with its original stack trace.
                    throw;
                }
            }
            catch (ILCBaseApplicationException mcdBaseEx)
            {
                // Application exceptions are always logged before it is decided whether to
                // propagate them.
                ILCException.HandleException(mcdBaseEx, LogMessageType.ERROR);

                // Session-expired, permission and web-service communication errors leave this
                // method. Other application errors are kept and applied to the commands below.
                if (mcdBaseEx is SessionExpiredException
                    || mcdBaseEx is PermissionException || mcdBaseEx is WebServiceCommunicationException)
                {
                    throw mcdBaseEx;
                }

                // The error code and message captured here become the error details that the
                // fallback paths write onto every command.
                gsErrorCode = mcdBaseEx.ErrorCode;

                gsErrorMessage = mcdBaseEx.Message;
            }

            catch (System.Threading.ThreadAbortException threadAbortExc)
            {
                // A thread abort is only handled here, so both error strings stay empty. If no
                // usable response was stored, the fallback code below then applies.
                ILCException.HandleException(threadAbortExc);
            }

            catch (Exception exc)
            {
                // Unexpected exceptions record only their message. The error code stays empty and
                // is later replaced by the default below if no usable response exists.
                ILCException.HandleException(exc, LogMessageType.ERROR);
                gsErrorMessage = exc.Message;
            }

            // The result body is read even after an exception, as long as a response was stored. A
            // failure reply whose body is null goes to the else branch.
            if (gsUpdateCrmOrganizationResponse != null
                && gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse != null)
            {
                // Results are matched to commands by position, so this branch runs only when the
                // reply has exactly one item per command. For example, 3 commands and 3 items are
                // matched in pairs, while 3 commands and 2 items fail the whole batch.
                if (gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.CrmOrganizationResponseItems != null &&
                    gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.CrmOrganizationResponseItems.Length ==
                    syncUpdateCrmOrganizationCommands.Count)
                {
                    int i = 0;

                    // Here `i` walks the response items in step with the commands and goes up on
                    // every pass, even when an item is skipped.
                    foreach (var gsUpdateCrmOrganizationCommand in syncUpdateCrmOrganizationCommands)
                        {
                        // A null response item leaves its command unchanged: no end time, no
                        // status change and no error fields.
                        if (gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.CrmOrganizationResponseItems[i] != null)
                        {
                            gsUpdateCrmOrganizationCommand.EndDateTime = DateTime.Now;
                            // The status checked here belongs to the whole reply, not to one item.
                            // Every command in the batch gets the same message and the same
                            // success or error outcome.
                            if (gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status != null)
                            {
                                gsUpdateCrmOrganizationCommand.ErrorReason = gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.message;
                                // Only the literal codes "200", "201" and "202" count as success.
                                // Any other code, including a missing one, is treated as an error.
                                if (gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code == "200" ||  
                                    gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code == "201" ||
                                    gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code == "202")
                                
                                {
                                    // On success, the command's error code is still set from the
                                    // converted status code.
                                    gsUpdateCrmOrganizationCommand.setStatus(SyncCommandStatus.Complete);
                                    gsUpdateCrmOrganizationCommand.WSBErrorCode =
                                        CommonUtilities.ConvertWSBErrorCode(gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code,
                                                                                                gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code
                                                                                                , ErrorCodeDestination.UI);
                                    // The ID and version assigned by the server are copied back
                                    // onto the local organization details. Later updates of the
                                    // same organization need these values.
                                    gsUpdateCrmOrganizationCommand.CrmOrganizationItem.CrmOrganizationDetails.CrmOrganizationId = gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.CrmOrganizationResponseItems[i].CrmOrganizationId;
                                    gsUpdateCrmOrganizationCommand.CrmOrganizationItem.CrmOrganizationDetails.Version = gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.CrmOrganizationResponseItems[i].Version;
                                    
                                }
                                else
                                {
                                    // Failed items record an error code converted from the reply's
                                    // status code and subcode. The status message has already been
                                    // copied into `ErrorReason` above.
                                    gsUpdateCrmOrganizationCommand.setStatus(SyncCommandStatus.Error);
                                    gsUpdateCrmOrganizationCommand.WSBErrorCode =
                                        CommonUtilities.ConvertWSBErrorCode(gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.code,
                                                                                                gsUpdateCrmOrganizationResponse.updateCrmOrganizationResponse.Status.m_subcode
                                                                                                , ErrorCodeDestination.UI);
                                    }
                                }
                            }
                        i++;
                    }
                }
                else // the response item count didn't match the processed item count
                {
                    // On a count mismatch, every command is errored with the error details
                    // captured earlier, which may be empty strings. The method then returns.
                    SetUpdateCrmOrganizationCommandsErrorOut(syncUpdateCrmOrganizationCommands, gsErrorCode, gsErrorMessage);
                    return;
                }
            }
            else
            {
                // With no usable response, an empty error code is replaced by "IL_ARC_500_999", so
                // errored commands always carry a code.
                if (string.IsNullOrEmpty(gsErrorCode))
                {
                    gsErrorCode = "IL_ARC_500_999";
                }

                // This guard only skips the helper when the list is empty.
                if (syncUpdateCrmOrganizationCommands.Count > 0)
                {
                    SetUpdateCrmOrganizationCommandsErrorOut(syncUpdateCrmOrganizationCommands, gsErrorCode, gsErrorMessage);
                }
            }
        }
        /// <summary>
        /// Builds an update wire item from a local organization by copying its detail fields one by
        /// one. The ID, version and parent fields are included so the server can tell which record
        /// and which revision is being updated.
        /// </summary>
        private CrmOrganizationItem UpdateCrmOrganizationRequest(Lanvivio.Platform.ObjectImpl.CrmOrganization sourceCrmOrganization)
        {
            CrmOrganizationItem gsCrmOrganizationData = new CrmOrganizationItem();

            gsCrmOrganizationData.CrmOrganizationId = sourceCrmOrganization.CrmOrganizationDetails.CrmOrganizationId;
            gsCrmOrganizationData.OrganizationId = sourceCrmOrganization.CrmOrganizationDetails.OrganizationId;
            gsCrmOrganizationData.CrmOrginationName = sourceCrmOrganization.CrmOrganizationDetails.CrmOrganizationName;
            // The boolean is sent as the flag strings "T" or "F".
            gsCrmOrganizationData.IsInternal = sourceCrmOrganization.CrmOrganizationDetails.IsInternal ? "T" : "F";
            gsCrmOrganizationData.TaxId = sourceCrmOrganization.CrmOrganizationDetails.TaxId;
            gsCrmOrganizationData.Address1 = sourceCrmOrganization.CrmOrganizationDetails.Address1;
            gsCrmOrganizationData.Address2 = sourceCrmOrganization.CrmOrganizationDetails.Address2;
            gsCrmOrganizationData.City = sourceCrmOrganization.CrmOrganizationDetails.City;
            gsCrmOrganizationData.State = sourceCrmOrganization.CrmOrganizationDetails.State;
            gsCrmOrganizationData.PostalCode = sourceCrmOrganization.CrmOrganizationDetails.PostalCode;
            gsCrmOrganizationData.Country = sourceCrmOrganization.CrmOrganizationDetails.Country;
            gsCrmOrganizationData.Region = sourceCrmOrganization.CrmOrganizationDetails.Region;
            gsCrmOrganizationData.OrganizationOwner = sourceCrmOrganization.CrmOrganizationDetails.OrganizationOwner;
            gsCrmOrganizationData.Summary = sourceCrmOrganization.CrmOrganizationDetails.Summary;
            gsCrmOrganizationData.Version = sourceCrmOrganization.CrmOrganizationDetails.Version;
            gsCrmOrganizationData.ParentId = sourceCrmOrganization.CrmOrganizationDetails.ParentId;
            gsCrmOrganizationData.ParentName = sourceCrmOrganization.CrmOrganizationDetails.ParentName;

            // A null industry collection leaves the wire field unset, while an empty one produces
            // an empty array. The two cases may serialize differently.
            if (sourceCrmOrganization.CrmOrganizationDetails.IndustryItems != null)
            {
                List<Industry> gsIndustryArray = new List<Industry>();

                foreach (var sourceIndustry in sourceCrmOrganization.CrmOrganizationDetails.IndustryItems)
                {
                    Industry gsIndustry = new Industry();
                    gsIndustry.IdType = sourceIndustry.IdType;
                    gsIndustry.IdValue = sourceIndustry.IdValue;
                    gsIndustryArray.Add(gsIndustry);
                }

                gsCrmOrganizationData.IndustryItems = gsIndustryArray.ToArray();
            }

            if (sourceCrmOrganization.CrmOrganizationDetails.ClassificationItems != null)
            {
                List<Classification> gsClassificationArray = new List<Classification>();

                foreach (var sourceClassification in sourceCrmOrganization.CrmOrganizationDetails.ClassificationItems)
                {
                    Classification gsClassification = new Classification();
                    // Each classification string becomes its own wrapper object whose
                    // `ClassificationType` holds the string.
                    gsClassification.ClassificationType = sourceClassification;
                    gsClassificationArray.Add(gsClassification);
                }

                gsCrmOrganizationData.ClassificationItems = gsClassificationArray.ToArray();
            }

            if (sourceCrmOrganization.CrmOrganizationDetails.RatingsItems != null)
            {
                List<Rating> gsRatingArray = new List<Rating>();

                foreach (var sourceRating in sourceCrmOrganization.CrmOrganizationDetails.RatingsItems)
                {
                    Rating gsRating = new Rating();
                    // The effective and expiry values are placed as `MilliSeconds` into new
                    // `RatingDate` wrappers, because the wire format expects date objects.
                    RatingDate gsEffectiveDate = new RatingDate();
                    gsEffectiveDate.MilliSeconds = sourceRating.EffectiveDate;
                    RatingDate gsExpiryDate = new RatingDate();
                    gsExpiryDate.MilliSeconds = sourceRating.ExpiryDate;

                    gsRating.RatingType = sourceRating.RatingType;
                    gsRating.RatingValue = sourceRating.RatingValue;
                    gsRating.EffectiveDate = gsEffectiveDate;
                    gsRating.ExpiryDate = gsExpiryDate;

                    gsRatingArray.Add(gsRating);
                }

                gsCrmOrganizationData.RatingsItems = gsRatingArray.ToArray();
            }

            return gsCrmOrganizationData;
        }

        /// <summary>
        /// Puts every command in the batch into the Error state with the same end time taken per
        /// item, the same reason and the same code. Both arguments may be empty strings.
        /// </summary>
        private static void SetUpdateCrmOrganizationCommandsErrorOut(List<SyncUpdateCrmOrganizationCommand> syncUpdateCrmOrganizationCommands, String errorcode,
            String message)
        {
            foreach (var gsItem in syncUpdateCrmOrganizationCommands)
            {
                gsItem.setStatus(SyncCommandStatus.Error);
                gsItem.EndDateTime = DateTime.Now;
                gsItem.ErrorReason = message;
                gsItem.WSBErrorCode = errorcode;
            }
        }
        /// <summary>
        /// Builds a create wire item from a business-object organization. Unlike the update
        /// mapping, it copies no CRM organization ID, version or parent name, and copies the
        /// organization ID only when it is present.
        /// </summary>
        private CrmOrganizationItem CreateCrmOrganizationRequest(Lanvivio.Common.BusinessObject.DMSCrmOrganization organizationDetails)
        {
            CrmOrganizationItem crmOrganizationItem = new CrmOrganizationItem();

            crmOrganizationItem.CrmOrginationName = organizationDetails.CrmOrganizationName;
            // `IsInternal` is written with `ToString()`, not mapped to "T" or "F" as in the update
            // path.
            crmOrganizationItem.IsInternal = organizationDetails.IsInternal.ToString();
            crmOrganizationItem.TaxId = organizationDetails.TaxId;
            crmOrganizationItem.Address1 = organizationDetails.Address1;
            crmOrganizationItem.Address2 = organizationDetails.Address2;
            crmOrganizationItem.City = organizationDetails.City;
            crmOrganizationItem.State = organizationDetails.State;
            crmOrganizationItem.PostalCode = organizationDetails.PostalCode;
            crmOrganizationItem.Country = organizationDetails.Country;
            crmOrganizationItem.Region = organizationDetails.Region;
            crmOrganizationItem.OrganizationOwner = organizationDetails.OrganizationOwner;
            crmOrganizationItem.Summary = organizationDetails.Summary;
            crmOrganizationItem.ParentId = organizationDetails.ParentId;

            // A null or empty organization ID leaves the wire field at its default and is not
            // copied.
            if (!String.IsNullOrEmpty(organizationDetails.OrganizationId))
            {
                crmOrganizationItem.OrganizationId = organizationDetails.OrganizationId;
            }

            if (organizationDetails.IndustryItems != null)
            {
                List<Industry> gsIndustryArray = new List<Industry>();

                // Industry, classification and rating items are converted with the same
                // null-means-unset rule as in the update mapping.
                foreach (Lanvivio.Common.BusinessObject.DMSIndustry sourceIndustry in organizationDetails.IndustryItems)
                {
                    Industry gsIndustry = new Industry();
                    gsIndustry.IdType = sourceIndustry.IdType;
                    gsIndustry.IdValue = sourceIndustry.IdValue;
                    gsIndustryArray.Add(gsIndustry);
                }

                crmOrganizationItem.IndustryItems = gsIndustryArray.ToArray();
            }

            if (organizationDetails.ClassificationItems != null)
            {
                List<Classification> gsClassificationArray = new List<Classification>();

                foreach (string sourceClassification in organizationDetails.ClassificationItems)
                {
                    Classification gsClassification = new Classification();
                    gsClassification.ClassificationType = sourceClassification;
                    gsClassificationArray.Add(gsClassification);
                }

                crmOrganizationItem.ClassificationItems = gsClassificationArray.ToArray();
            }

            if (organizationDetails.RatingsItems != null)
            {
                List<Rating> gsRatingArray = new List<Rating>();

                foreach (Lanvivio.Common.BusinessObject.DMSRatings sourceRating in organizationDetails.RatingsItems)
                {
                    Rating gsRating = new Rating();
                    RatingDate gsEffectiveDate = new RatingDate();
                    // As in the update mapping, each rating's effective and expiry values go into
                    // new `RatingDate` wrappers.
                    gsEffectiveDate.MilliSeconds = sourceRating.EffectiveDate;
                    RatingDate gsExpiryDate = new RatingDate();
                    gsExpiryDate.MilliSeconds = sourceRating.ExpiryDate;

                    gsRating.RatingType = sourceRating.RatingType;
                    gsRating.RatingValue = sourceRating.RatingValue;
                    gsRating.EffectiveDate = gsEffectiveDate;
                    gsRating.ExpiryDate = gsExpiryDate;

                    gsRatingArray.Add(gsRating);
                }

                crmOrganizationItem.RatingsItems = gsRatingArray.ToArray();
            }

            return crmOrganizationItem;
        }

        /// <summary>
        /// The create-command counterpart of the update error helper. It sets the same status,
        /// time, reason and code on every command in the list.
        /// </summary>
        private static void SetCreateCrmOrganizationCommandsErrorOut(List<SyncCreateCrmOrganizationCommand> syncCreateCrmOrganizationCmds, String errorcode,
            String message)
        {
            foreach (var gsItem in syncCreateCrmOrganizationCmds)
            {
                gsItem.setStatus(SyncCommandStatus.Error);
                gsItem.EndDateTime = DateTime.Now;
                gsItem.ErrorReason = message;
                gsItem.WSBErrorCode = errorcode;
            }
        }
        #endregion

        #region Asynchronous

        #region Deal

        /// <summary>
        /// Get Deal
        /// </summary>
        /// <param name="dealId"></param>
        /// <returns></returns>
        public Deal GetDeal(string dealId)
        {
            // Stays null unless a successful reply carries a deal entity, so callers must check
            // for null.
            Deal deal = null;
            RequestProperty requestProperty = new RequestProperty();
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            // A single-deal request is scoped by the current user's deal group and the given deal
            // ID.
            Request.GetDealEntityRequest getAllDealRequest = new Request.GetDealEntityRequest(requestProperty, dealGroupId, dealId);
            ARCResponse response = m_communicator.Invoke(getAllDealRequest);
            // `failureResponse` is read directly from the returned object before any type check.
            if (response.failureResponse == null)
            {
                Response.GetDealEntityResponse getAllDealResponse = response as Response.GetDealEntityResponse;
                if (getAllDealResponse != null && getAllDealResponse.getDealEntityResponse != null && getAllDealResponse.getDealEntityResponse.deal != null)
                {
                    // Conversion is delegated to `GetDealFromDealEntity`, which is a different
                    // mapper from the `GetDealEntity` used by `GetDealFromId`.
                    deal = GetDealFromDealEntity(getAllDealResponse.getDealEntityResponse.deal);

                }
            }
            else
            {

                // A failure reply is converted to a UI error code and passed to the exception
                // handler, but it is not thrown. The caller only sees a null return.
                WSBCommunicationException communicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                communicationException.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.UI);
                ILCException.HandleException(communicationException);
            }
            return deal;
        }

        /// <summary>
        /// Get Deal
        /// </summary>
        /// <param name="dealId"></param>
        /// <returns></returns>
        public Deal GetDealFromId(string dealId)
        {
            // Sends the same request as `GetDeal`, but maps the reply through `GetDealEntity` in
            // this file.
            Deal deal = null;
            RequestProperty requestProperty = new RequestProperty();
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            Request.GetDealEntityRequest getAllDealRequest = new Request.GetDealEntityRequest(requestProperty, dealGroupId, dealId);
            ARCResponse response = m_communicator.Invoke(getAllDealRequest);
            if (response.failureResponse == null)
            {
                Response.GetDealEntityResponse getAllDealResponse = response as Response.GetDealEntityResponse;
                if (getAllDealResponse != null && getAllDealResponse.getDealEntityResponse != null && getAllDealResponse.getDealEntityResponse.deal != null)
                {
                    deal = GetDealEntity(getAllDealResponse.getDealEntityResponse.deal);

                }
            }
            else
            {

                // As in `GetDeal`, the failure is only handled and logged, and the method returns
                // null.
                WSBCommunicationException communicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                communicationException.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.UI);
                ILCException.HandleException(communicationException);
            }
            return deal;
        }
        /// <summary>
        /// Maps an ARC deal entity field by field into a new `Deal` attached to the current user's
        /// deal group. Optional nested parts are copied only when present.
        /// </summary>
        private Deal GetDealEntity(DealEntity dealEntity)
        {
            Deal deal = new Deal();
            // The `as` cast leaves `DMSDealGroup` null if the context's deal group is not a
            // `DealGroup`.
            deal.DMSDealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            deal.DealDetails = new Lanvivio.Common.BusinessObject.DMSDealDetails();

            // A null or empty deal ID maps to 0. Any other value must parse as a long, otherwise
            // `long.Parse` throws.
            long dealID = string.IsNullOrEmpty(dealEntity.DealId) ? 0 : long.Parse(dealEntity.DealId);
            deal.DealDetails.DealID = dealID;
            deal.DealID = dealID;
            deal.DealDetails.DealName = dealEntity.DealName;
            // Only the exact string "F" gives false. Null, "T" or any other value gives true.
            deal.DealDetails.IsJbr = dealEntity.IsJbr == "F" ? false : true;
            deal.DealDetails.DealTeamRegion = dealEntity.DealTeamRegion;
            deal.DealDetails.Stage = dealEntity.Stage;
            deal.DealDetails.Status = dealEntity.Status;
            deal.DealDetails.ClientRelationshipRank = dealEntity.ClientRelationshipRank;
            deal.DealDetails.Commitment = dealEntity.Commitment;
            deal.DealDetails.Currency = dealEntity.Currency;
            deal.DealDetails.CusIp = dealEntity.Cusip;
            deal.DealDetails.Sector = dealEntity.Sector;
            deal.DealDetails.SyndicationType = dealEntity.SyndicationType;
            deal.DealDetails.Version = dealEntity.Version;

            // Each date is copied into a new `DMSDealDate` only when present, so a missing date
            // stays null on the details.
            if (dealEntity.ProposedCloseDate != null)
            {
                deal.DealDetails.ProposedCloseDate = new Lanvivio.Common.BusinessObject.DMSDealDate();
                deal.DealDetails.ProposedCloseDate.MilliSeconds = dealEntity.ProposedCloseDate.MilliSeconds;
            }

            if (dealEntity.EffectiveDate != null)
            {
                deal.DealDetails.EffectiveDate = new Lanvivio.Common.BusinessObject.DMSDealDate();
                deal.DealDetails.EffectiveDate.MilliSeconds = dealEntity.EffectiveDate.MilliSeconds;
            }

            deal.DealDetails.LendingType = dealEntity.LendingType;

            // The owner's user ID is copied only when an owner object is present.
            if (dealEntity.DealOwner != null)
            {
                deal.DealDetails.DmsUserId = dealEntity.DealOwner.DMSUserId;
            }
            deal.DealDetails.BorrowerRegion = dealEntity.BorrowerRegion;
            deal.DealDetails.ExternalId = dealEntity.ExternalId;
            deal.DealDetails.PrimaryBorrowerId = dealEntity.PrimaryBorrowerId;
            deal.DealDetails.PrimaryBorrowerName = dealEntity.PrimaryBorrowerName;
            // An internal arranger object is always created, so callers never see it as null. Its
            // fields are filled only when the entity has one.
            deal.DealDetails.InternalArranger = new Lanvivio.Common.BusinessObject.DMSDealInternalArranger();
            if (dealEntity.InternalArranger != null)
            {
                deal.DealDetails.InternalArranger.UnderwrittenValue = dealEntity.InternalArranger.UnderwrittenValue;
                deal.DealDetails.InternalArranger.Titles = dealEntity.InternalArranger.Titles;
            }
            // A null or empty arranger list leaves `ArrangerList` at its default instead of
            // setting an empty array.
            if (dealEntity.ArrangerList != null)
            {
                if (dealEntity.ArrangerList.Length > 0)
                {
                    List<Lanvivio.Common.BusinessObject.DMSDealArranger> dmsDealArrangers = new List<Lanvivio.Common.BusinessObject.DMSDealArranger>();
                    foreach (var item in dealEntity.ArrangerList)
                    {
                        Lanvivio.Common.BusinessObject.DMSDealArranger dmsDealArranger = new Lanvivio.Common.BusinessObject.DMSDealArranger();
                        dmsDealArranger.UnderwrittenValue = item.UnderwrittenValue;
                        dmsDealArranger.OrganizationName = item.OrganizationName;
                        dmsDealArranger.Titles = item.Titles;
                        dmsDealArrangers.Add(dmsDealArranger);
                    }
                    deal.DealDetails.ArrangerList = dmsDealArrangers.ToArray();
                }
            }

            // Fee details follow the same rule: they are copied only when the array has at least
            // one element.
            if (dealEntity.FeeDetails != null)
            {
                if (dealEntity.FeeDetails.Length > 0)
                {
                    List<Lanvivio.Common.BusinessObject.DMSFee> feeDetails = new List<Lanvivio.Common.BusinessObject.DMSFee>();
                    foreach (var item in dealEntity.FeeDetails)
                    {
                        Lanvivio.Common.BusinessObject.DMSFee dMSFee = new Common.BusinessObject.DMSFee();
                        dMSFee.AssociatedFeeAmount = item.AssociatedFeeAmount;
                        dMSFee.FeeAmount = item.FeeAmount;
                        dMSFee.FeeId = item.FeeId;
                        dMSFee.FeeType = item.FeeType;
                        dMSFee.FeeFrequency = item.FeeFrequency;
                        dMSFee.PlCode = item.PlCode;
                        feeDetails.Add(dMSFee);
                    }
                    deal.DealDetails.FeeDetails = feeDetails.ToArray();
                }
            }
            return deal;
        }
        /// <summary>
        /// Get Deals
        /// </summary>
        /// <returns></returns>
        public Deal[] GetDeals()
        {
            // Stays null both on failure and when the reply has no deal items, so an empty result
            // is returned as null, not as an empty array.
            Deal[] deals = null;
            RequestProperty requestProperty = new RequestProperty();
            long dealGroupId = Context.currentContext.User.GetDealGroup().DealGroupID;
            Request.GetDealsRequest getAllDealsRequest = new Request.GetDealsRequest(requestProperty, dealGroupId);
            ARCResponse response = m_communicator.Invoke(getAllDealsRequest);
            if (response.failureResponse == null)
            {
                Response.GetDealsResponse getAllDealsResponse = response as Response.GetDealsResponse;
                // Each level of the nested reply is checked for null before the item array is
                // read.
                if (getAllDealsResponse != null && getAllDealsResponse.getDealResponse != null && getAllDealsResponse.getDealResponse.deals != null && getAllDealsResponse.getDealResponse.deals.dealItems != null)
                {
                    if (getAllDealsResponse.getDealResponse.deals.dealItems.Length > 0)
                    {
                        // The result array is sized to the number of items and filled in order,
                        // with each item converted by `GetDealsList`.
                        deals = new Deal[getAllDealsResponse.getDealResponse.deals.dealItems.Length];
                        int i = 0;
                        foreach (var item in getAllDealsResponse.getDealResponse.deals.dealItems)
                        {
                            deals[i++] = GetDealsList(item);
                        }
                    }
                }
            }
            else
            {

                // On a failure reply the converted error is handled and logged but not thrown, and
                // null is returned.
                WSBCommunicationException communicationException = new WSBCommunicationException(response.failureResponse.m_status.message);
                communicationException.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code, response.failureResponse.m_status.subcode, ErrorCodeDestination.UI);
                ILCException.HandleException(communicationException);
            }
            return deals;
        }
        #endregion
        #endregion
    }
}
