/*
 * Represents one CRM organization as a business object. It holds a DMSCrmOrganization details
 * record, a DealGroup parent, a set of ChangeStatus bits and a lazily loaded cache of its
 * CrmContact children. GetCrmContacts fills the cache from SynchronizationManager on first use,
 * unless the Created bit is set, and ClearCache drops the cache so the next call loads again.
 * SynchronizeCrmContact, reached through the action handlers registered in addHandlers, matches an
 * incoming contact to a cached one by e-mail and then either updates it in place or creates,
 * registers and caches a new one. createProxy and clone copy the details, including three item
 * arrays, into fresh objects.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Platform.ObjectImpl;
using System.Linq;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class CrmOrganization : AbstractBusinessObject, ICrmOrganization
    {
        /// <summary>
        /// Holds the result built by the most recent Compare call; each call replaces it.
        /// </summary>
        private CompareResult compareResult;
        /// <summary>
        /// Set to true just before GetCloneCrmOrganization runs and back to false after it returns.
        /// </summary>
        protected bool cloning;

        /// <summary>
        /// The cache of this organization's contacts; null means it has not been loaded yet.
        /// GetCrmContacts, SynchronizeCrmContact and ClearCache each check for null before using
        /// it.
        /// </summary>
        public List<CrmContact> CrmContactList
        {
            get;
            set;
        }

        public DMSCrmOrganization CrmOrganizationDetails
        {
            get;
            set;
        }

        public CrmOrganization() 
        {
         
        }

        /// <summary>
        /// Builds a proxy keyed by this Id with its own details object. Scalar fields are copied
        /// directly. Each array is rebuilt into a new array, and the industry and rating entries
        /// are rebuilt as new objects. A null array on the source is skipped, leaving the proxy's
        /// array as the new details object starts it.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            CrmOrganizationProxy Proxy = new CrmOrganizationProxy(this.Id);
            Proxy.CrmOrganizationDetails = new DMSCrmOrganization();
            Proxy.CrmOrganizationDetails.CrmOrganizationId = CrmOrganizationDetails.CrmOrganizationId;
            Proxy.CrmOrganizationDetails.OrganizationId = CrmOrganizationDetails.OrganizationId;
            Proxy.CrmOrganizationDetails.IsInternal = CrmOrganizationDetails.IsInternal;
            Proxy.CrmOrganizationDetails.ParentId = CrmOrganizationDetails.ParentId;
            Proxy.CrmOrganizationDetails.ParentName = CrmOrganizationDetails.ParentName;
            Proxy.CrmOrganizationDetails.CrmOrganizationName = CrmOrganizationDetails.CrmOrganizationName;
            Proxy.CrmOrganizationDetails.TaxId = CrmOrganizationDetails.TaxId;
            Proxy.CrmOrganizationDetails.Address1 = CrmOrganizationDetails.Address1;
            Proxy.CrmOrganizationDetails.Address2 = CrmOrganizationDetails.Address2;
            Proxy.CrmOrganizationDetails.City = CrmOrganizationDetails.City;
            Proxy.CrmOrganizationDetails.Status = CrmOrganizationDetails.Status;
            Proxy.CrmOrganizationDetails.Country = CrmOrganizationDetails.Country;
            Proxy.CrmOrganizationDetails.State = CrmOrganizationDetails.State;
            Proxy.CrmOrganizationDetails.PostalCode = CrmOrganizationDetails.PostalCode;
            Proxy.CrmOrganizationDetails.Region = CrmOrganizationDetails.Region;
            Proxy.CrmOrganizationDetails.OrganizationOwner = CrmOrganizationDetails.OrganizationOwner;
            Proxy.CrmOrganizationDetails.OrganizationOwnerName = CrmOrganizationDetails.OrganizationOwnerName;
            Proxy.CrmOrganizationDetails.Summary = CrmOrganizationDetails.Summary;
            Proxy.CrmOrganizationDetails.Version = CrmOrganizationDetails.Version;

            if (CrmOrganizationDetails.IndustryItems != null)
            {
                // Each industry entry becomes a new DMSIndustry carrying only IdType and IdValue
                // from the source item.
                List<DMSIndustry> dmsIndustries = new List<DMSIndustry>();
                foreach (DMSIndustry t in CrmOrganizationDetails.IndustryItems)
                {
                    DMSIndustry newt = new DMSIndustry();
                    newt.IdType = t.IdType;
                    newt.IdValue = t.IdValue;
                    dmsIndustries.Add(newt);
                }
                Proxy.CrmOrganizationDetails.IndustryItems = dmsIndustries.ToArray();
            }

            if (CrmOrganizationDetails.ClassificationItems != null)
            {
                // The strings themselves are shared, but the array is new, so replacing entries in
                // the proxy's array leaves this organization's array unchanged.
                List<string> lstRestrictionItem = new List<string>();
                foreach (string RestrictityItem in CrmOrganizationDetails.ClassificationItems)
                {
                    lstRestrictionItem.Add(RestrictityItem);
                }
                Proxy.CrmOrganizationDetails.ClassificationItems = lstRestrictionItem.ToArray();
            }
            if (CrmOrganizationDetails.RatingsItems != null)
            {
                List<DMSRatings> dmsRatings = new List<DMSRatings>();
                foreach (DMSRatings tl in CrmOrganizationDetails.RatingsItems)
                {
                    DMSRatings newLl = new DMSRatings();
                    newLl.RatingType = tl.RatingType;
                    newLl.RatingValue = tl.RatingValue;
                    // A date is copied only when it is set. An unset date on the source leaves the
                    // new rating's date as the DMSRatings constructor set it.
                    if(tl.EffectiveDate != null)
                        newLl.EffectiveDate = tl.EffectiveDate;
                    if (tl.ExpiryDate != null)
                        newLl.ExpiryDate = tl.ExpiryDate;
                    dmsRatings.Add(newLl);
                }
                Proxy.CrmOrganizationDetails.RatingsItems = dmsRatings.ToArray();
            }
            return Proxy;
        }

        /// <summary>
        /// Creates a new result for this Id on each call and sets IsChanged from the Updated bit
        /// and IsNew from the Created bit; both can be true at once. Any failure is logged at ERROR
        /// level and thrown again.
        /// </summary>
        public CompareResult Compare()
        {
            try
            {
                this.compareResult = new CompareResult(this.Id);
                if (this.hasStatus(ChangeStatus.Updated))
                    this.compareResult.IsChanged = true;
                if (this.hasStatus(ChangeStatus.Created))
                    this.compareResult.IsNew = true;
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception, LogMessageType.ERROR);
                throw exception;
            }
            return this.compareResult;
        }

        /// <summary>
        /// Adds the given bits to AggregateStatus. If all of them are already present the value is
        /// left unchanged.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!this.hasStatus(status))
                this.AggregateStatus |= status;
        }

        /// <summary>
        /// The hasStatus check guarantees that every bit is set, so the XOR clears those bits
        /// rather than toggling them. A status that is only partly set is left untouched.
        /// </summary>
        public void removeStatus(ChangeStatus status)
        {
            if (this.hasStatus(status))
                this.AggregateStatus ^= status;
        }

        /// <summary>
        /// True only when every bit of the given status is set. A status whose value is zero always
        /// matches.
        /// </summary>
        public bool hasStatus(ChangeStatus status)
        {
            if ((this.AggregateStatus & status) == status)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns NotChanged every time without reading AggregateStatus.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// Writes the details, the parent organization and the DealGroup parent under three keys.
        /// The serialization constructor reads the same keys, so the two must stay in step.
        /// Failures are logged and wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("CrmOrganizationDetails", this.CrmOrganizationDetails);
                info.AddValue("ParentCrmOrganization", this.ParentCrmOrganization);
				info.AddValue("Parent", this.Parent);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error saving CrmOrganization", exception);
            }
        }

        /// <summary>
        /// Reads back the three keys written by GetObjectData, casting each to its declared type.
        /// Failures are logged and wrapped the same way as when saving.
        /// </summary>
        public CrmOrganization(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.CrmOrganizationDetails = (DMSCrmOrganization)PersistenceUtility.GetObjectPropertyValue(info, "CrmOrganizationDetails", typeof(DMSCrmOrganization));
                this.ParentCrmOrganization = (CrmOrganization)PersistenceUtility.GetObjectPropertyValue(info, "ParentCrmOrganization", typeof(CrmOrganization));
				this.Parent = (DealGroup)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(DealGroup));
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving CrmOrganization", exception);
            }
        }

        /// <summary>
        /// The combined ChangeStatus bits, changed by setStatus and removeStatus. GetCrmContacts
        /// reads the Created bit to decide whether to fetch.
        /// </summary>
        public ChangeStatus AggregateStatus { get; set; }

        /// <summary>
        /// Supplies the workspace id used when SynchronizeCrmContact registers a new contact, so it
        /// must be set before a contact is created.
        /// </summary>
        public DealGroup Parent { get; set; }

        public CrmOrganization ParentCrmOrganization { get; set; }

        /// <summary>
        /// Returns a copy that has its own details object and arrays. The Id, status bits, both
        /// parents and the contact cache are left as a new CrmOrganization starts.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            this.cloning = true;
            CrmOrganization newCrmOrganization = GetCloneCrmOrganization();
            this.cloning = false;

            return newCrmOrganization;
        }

        /// <summary>
        /// Copies the details with the same per-field and per-array rules as createProxy. Null
        /// arrays are skipped, and only set rating dates are carried over.
        /// </summary>
        private CrmOrganization GetCloneCrmOrganization()
        {
            CrmOrganization newCrmOrganization = new CrmOrganization();
            newCrmOrganization.CrmOrganizationDetails = new DMSCrmOrganization();
            newCrmOrganization.CrmOrganizationDetails.CrmOrganizationId = CrmOrganizationDetails.CrmOrganizationId;
            newCrmOrganization.CrmOrganizationDetails.OrganizationId = CrmOrganizationDetails.OrganizationId;
            newCrmOrganization.CrmOrganizationDetails.IsInternal = CrmOrganizationDetails.IsInternal;
            newCrmOrganization.CrmOrganizationDetails.ParentId = CrmOrganizationDetails.ParentId;
            newCrmOrganization.CrmOrganizationDetails.ParentName = CrmOrganizationDetails.ParentName;
            newCrmOrganization.CrmOrganizationDetails.CrmOrganizationName = CrmOrganizationDetails.CrmOrganizationName;
            newCrmOrganization.CrmOrganizationDetails.TaxId = CrmOrganizationDetails.TaxId;
            newCrmOrganization.CrmOrganizationDetails.Address1 = CrmOrganizationDetails.Address1;
            newCrmOrganization.CrmOrganizationDetails.Address2 = CrmOrganizationDetails.Address2;
            newCrmOrganization.CrmOrganizationDetails.City = CrmOrganizationDetails.City;
            newCrmOrganization.CrmOrganizationDetails.Status = CrmOrganizationDetails.Status;
            newCrmOrganization.CrmOrganizationDetails.State = CrmOrganizationDetails.State;
            newCrmOrganization.CrmOrganizationDetails.PostalCode = CrmOrganizationDetails.PostalCode;
            newCrmOrganization.CrmOrganizationDetails.Country = CrmOrganizationDetails.Country;
            newCrmOrganization.CrmOrganizationDetails.Region = CrmOrganizationDetails.Region;
            newCrmOrganization.CrmOrganizationDetails.OrganizationOwner = CrmOrganizationDetails.OrganizationOwner;
            newCrmOrganization.CrmOrganizationDetails.OrganizationOwnerName = CrmOrganizationDetails.OrganizationOwnerName;
            newCrmOrganization.CrmOrganizationDetails.Summary = CrmOrganizationDetails.Summary;
            newCrmOrganization.CrmOrganizationDetails.Version = CrmOrganizationDetails.Version;

            if (CrmOrganizationDetails.IndustryItems != null)
            {
                List<DMSIndustry> dmsIndustries = new List<DMSIndustry>();
                foreach (DMSIndustry t in CrmOrganizationDetails.IndustryItems)
                {
                    DMSIndustry newt = new DMSIndustry();
                    newt.IdType = t.IdType;
                    newt.IdValue = t.IdValue;
                    dmsIndustries.Add(newt);
                }
                newCrmOrganization.CrmOrganizationDetails.IndustryItems = dmsIndustries.ToArray();
            }

            if (CrmOrganizationDetails.ClassificationItems != null)
            {
                List<string> lstRestrictionItem = new List<string>();
                foreach (string RestrictityItem in CrmOrganizationDetails.ClassificationItems)
                {
                    lstRestrictionItem.Add(RestrictityItem);
                }
                newCrmOrganization.CrmOrganizationDetails.ClassificationItems = lstRestrictionItem.ToArray();
            }
            if (CrmOrganizationDetails.RatingsItems != null)
            {
                List<DMSRatings> dmsRatings = new List<DMSRatings>();
                foreach (DMSRatings ra in CrmOrganizationDetails.RatingsItems)
                {
                    DMSRatings newLl = new DMSRatings();
                    newLl.RatingType = ra.RatingType;
                    newLl.RatingValue = ra.RatingValue;
                    if (ra.EffectiveDate != null)
                        newLl.EffectiveDate = ra.EffectiveDate;
                    if (ra.ExpiryDate != null)
                        newLl.ExpiryDate = ra.ExpiryDate;
                    dmsRatings.Add(newLl);
                }
                newCrmOrganization.CrmOrganizationDetails.RatingsItems = dmsRatings.ToArray();
            }
            return newCrmOrganization;
        }

        /// <summary>
        /// Empties the list before dropping it, so any caller still holding the same List object
        /// also sees it empty. With the field null, the next GetCrmContacts fetches from
        /// SynchronizationManager again. Always returns Response.Success.
        /// </summary>
        public Response ClearCache()
        {
            if (CrmContactList != null)
            {
                CrmContactList.Clear();
            }
            CrmContactList = null;
            return Response.Success;
        }

        /// <summary>
        /// Returns the cached contacts, loading them on first use. For an organization without the
        /// Created bit and with no cache, the fetched array is returned as is and also kept as a
        /// list. A null fetch result leaves the cache null, so the next call fetches again. With
        /// the Created bit set and no cache, nothing is fetched and the result is null.
        /// </summary>
        public ICrmContact[] GetCrmContacts()
        {
            CrmContact[] crmContactList = null;

            if (CrmContactList == null)
            {
                if (!(this.hasStatus(ChangeStatus.Created)))
                {
                    crmContactList = SynchronizationManager.Instance.GetCrmContacts(this);
                    if (crmContactList != null)
                        CrmContactList = crmContactList.ToList();
                }
            }
            else
            {
                // Copying to a new array means that changes made to the returned array never add
                // or remove entries in the cache.
                crmContactList = CrmContactList.ToArray();
            }

            return crmContactList;
        }

        /// <summary>
        /// Adds or updates one contact from incoming data and returns a new WSBResponse whose
        /// contents are not changed here. The cache is loaded first through GetCrmContacts, so an
        /// existing match can be found even before anything has been cached.
        /// </summary>
        public WSBResponse SynchronizeCrmContact(DMSCrmContact dmsCrmContact)
        {
            ICrmContact[] crmContactList = this.GetCrmContacts();
            WSBResponse response = new WSBResponse();
            ICrmContact existingCrmContact = null;
            if (crmContactList != null && crmContactList.Length > 0)
            {
                //check if same crmcontact exists based on crmcontactemail id
                existingCrmContact = crmContactList.Where(item => item.CrmContactDetails.Email != null && dmsCrmContact.Email != null && item.CrmContactDetails.Email.ToLower() == dmsCrmContact.Email.ToLower()).FirstOrDefault();
            }
            // The current user's deal group is attached to whichever contact is updated or
            // created. The as cast yields null if that object is not a DealGroup.
            var dealGroup = Context.currentContext.User.GetDealGroup() as DealGroup;
            // Update path: the existing object is changed in place. The cache already holds it, so
            // nothing is added. Filling with Updated leaves Email alone, which keeps the match key
            // stable for later calls.
            if (existingCrmContact != null)
            {
                CrmContact destCrmContact = existingCrmContact as CrmContact;
                destCrmContact.DMSDealGroup = dealGroup;
                destCrmContact.Parent = this;
                this.FillCrmContact(destCrmContact, dmsCrmContact, ChangeStatus.Updated);
                //setting the version of crmcontact to existing crmcontact's version
                destCrmContact.CrmContactDetails.Version = existingCrmContact.CrmContactDetails.Version;
                destCrmContact.setStatus(ChangeStatus.Updated);
                return response;
            }
           
            // Create path: the contact is filled, brought online, registered under the workspace
            // of this organization's Parent, marked Created and appended to the cache. The cache
            // is created here if it is still null, as it is for an organization with the Created
            // bit set.
            CrmContact newCrmContact = new CrmContact();
            newCrmContact.DMSDealGroup = dealGroup;
            newCrmContact.Parent = this;
            this.FillCrmContact(newCrmContact, dmsCrmContact, ChangeStatus.Created);
            newCrmContact.online();
            newCrmContact.register(this.Parent.Id.WorkspaceId);
            newCrmContact.setStatus(ChangeStatus.Created);
            if (CrmContactList == null)
                CrmContactList = new List<CrmContact>();
            CrmContactList.Add(newCrmContact);

            return response;
        }

         /// <summary>
         /// Copies incoming values onto the target, creating its details object if it is absent.
         /// Email is written only when the status is Created, and Version, CrmContactId and Status
         /// are never written here, so an update keeps the target's identity and version.
         /// </summary>
         private void FillCrmContact(CrmContact destCrmContact, DMSCrmContact dmsCrmContact, ChangeStatus changeStatus)
        {
            if (destCrmContact.CrmContactDetails == null)
                destCrmContact.CrmContactDetails = new DMSCrmContact();

            if (changeStatus == ChangeStatus.Created)
            {
                destCrmContact.CrmContactDetails.Email = dmsCrmContact.Email;
            }
            destCrmContact.CrmContactDetails.FirstName = dmsCrmContact.FirstName;
            destCrmContact.CrmContactDetails.LastName = dmsCrmContact.LastName;
            destCrmContact.CrmContactDetails.OfficePhone = dmsCrmContact.OfficePhone;            
            destCrmContact.CrmContactDetails.UserId = dmsCrmContact.UserId;
            destCrmContact.CrmContactDetails.Title = dmsCrmContact.Title;
            destCrmContact.CrmContactDetails.Fax = dmsCrmContact.Fax;
            destCrmContact.CrmContactDetails.Mobile = dmsCrmContact.Mobile;
            destCrmContact.CrmContactDetails.City = dmsCrmContact.City;
            destCrmContact.CrmContactDetails.State = dmsCrmContact.State;
            destCrmContact.CrmContactDetails.PostalCode = dmsCrmContact.PostalCode;
            destCrmContact.CrmContactDetails.Country = dmsCrmContact.Country;
            destCrmContact.CrmContactDetails.Industry = dmsCrmContact.Industry;
            destCrmContact.CrmContactDetails.FunctionalArea = dmsCrmContact.FunctionalArea;
            destCrmContact.CrmContactDetails.Salutation = dmsCrmContact.Salutation;
            destCrmContact.CrmContactDetails.ReportsTo = dmsCrmContact.ReportsTo;
            destCrmContact.CrmContactDetails.ReportsToName = dmsCrmContact.ReportsToName;
            destCrmContact.CrmContactDetails.ContactOwnerName = dmsCrmContact.ContactOwnerName;
            destCrmContact.CrmContactDetails.Address1 = dmsCrmContact.Address1;
            destCrmContact.CrmContactDetails.Address2 = dmsCrmContact.Address2;
            destCrmContact.CrmContactDetails.CrmOrganizationName = dmsCrmContact.CrmOrganizationName;
            destCrmContact.CrmContactDetails.CrmContactOwnerId = dmsCrmContact.CrmContactOwnerId;
            destCrmContact.CrmContactDetails.CrmOrganizationId = dmsCrmContact.CrmOrganizationId;
            destCrmContact.CrmContactDetails.OrganizationId = dmsCrmContact.OrganizationId;            
        }

        /// <summary>
        /// Maps each action type to its handler. A CrmOrganizationActionGetCrmContact returns the
        /// contact array, and a CrmOrganizationActionSynchronizeCrmContact returns the WSBResponse.
        /// </summary>
        protected override void addHandlers()
		{
            addHandler(typeof(CrmOrganizationActionGetCrmContact), new ActionHandler(handleGetCrmContacts));
            addHandler(typeof(CrmOrganizationActionSynchronizeCrmContact), new ActionHandler(handleSynchronizeCrmContact));
		}

        private object handleGetCrmContacts(AbstractAction baseAction)
        {
           return this.GetCrmContacts();
        }

        private object handleSynchronizeCrmContact(AbstractAction baseAction)
        {
            // The action is cast with as. The DMSCrmContactItem it carries is the incoming contact
            // passed to SynchronizeCrmContact.
            CrmOrganizationActionSynchronizeCrmContact SynchronizeCrmContactaction = baseAction as CrmOrganizationActionSynchronizeCrmContact;
            return this.SynchronizeCrmContact(SynchronizeCrmContactaction.DMSCrmContactItem);
        }
    }
}
