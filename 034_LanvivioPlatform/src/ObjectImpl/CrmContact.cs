/*
 * Represents one CRM contact as a business object. It holds a DMSCrmContact details record, a
 * CrmOrganization parent and a set of ChangeStatus bits. The status methods keep AggregateStatus
 * as combined flags, and Compare reads those flags to report whether the contact is new or
 * changed. createProxy and clone each build a fresh DMSCrmContact and copy values into it field by
 * field, so neither the proxy nor the clone shares the details object with this instance.
 * GetObjectData and the serialization constructor write and read the details, parent and status
 * under matching keys.
 */
using System;
using Lanvivio.Common.BusinessObject;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class CrmContact : AbstractBusinessObject, ICrmContact
    {
        /// <summary>
        /// Holds the result built by the most recent Compare call; each call replaces it with a new
        /// one.
        /// </summary>
        private CompareResult compareResult;

        /// <summary>
        /// Returns NotChanged every time without reading AggregateStatus, so it stays the same
        /// after setStatus or removeStatus.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }

        /// <summary>
        /// The record that createProxy and clone read from. Both dereference it without a null
        /// check, so it must be set before either is called.
        /// </summary>
        public DMSCrmContact CrmContactDetails
        {
            get;
            set;
        }        

        public CrmContact() 
        {
         
        }

        /// <summary>
        /// Builds a proxy keyed by this contact's Id and gives it its own new details object,
        /// filled one field at a time. A field added to DMSCrmContact keeps the new object's
        /// default in the proxy until a line for it is added here.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            CrmContactProxy Proxy = new CrmContactProxy(this.Id);

            Proxy.CrmContactDetails = new DMSCrmContact();
            // Copy the Relevant Properties into DMS Object
            Proxy.CrmContactDetails.Address1 = CrmContactDetails.Address1;
            Proxy.CrmContactDetails.Address2 = CrmContactDetails.Address2;
            Proxy.CrmContactDetails.City = CrmContactDetails.City;
            Proxy.CrmContactDetails.Status = CrmContactDetails.Status;
            Proxy.CrmContactDetails.Country = CrmContactDetails.Country;
            Proxy.CrmContactDetails.Email = CrmContactDetails.Email;
            Proxy.CrmContactDetails.Fax = CrmContactDetails.Fax;
            Proxy.CrmContactDetails.FirstName = CrmContactDetails.FirstName;
            Proxy.CrmContactDetails.Industry = CrmContactDetails.Industry;
            Proxy.CrmContactDetails.LastName = CrmContactDetails.LastName;
            Proxy.CrmContactDetails.Mobile = CrmContactDetails.Mobile;
            Proxy.CrmContactDetails.OfficePhone = CrmContactDetails.OfficePhone;
            Proxy.CrmContactDetails.PostalCode = CrmContactDetails.PostalCode;
            Proxy.CrmContactDetails.ReportsTo = CrmContactDetails.ReportsTo;
            Proxy.CrmContactDetails.Salutation = CrmContactDetails.Salutation;
            Proxy.CrmContactDetails.State = CrmContactDetails.State;
            Proxy.CrmContactDetails.Title = CrmContactDetails.Title;
            Proxy.CrmContactDetails.ReportsTo = CrmContactDetails.ReportsTo;
            Proxy.CrmContactDetails.Version = CrmContactDetails.Version;
            Proxy.CrmContactDetails.CrmContactId = CrmContactDetails.CrmContactId;
            Proxy.CrmContactDetails.CrmContactOwnerId = CrmContactDetails.CrmContactOwnerId;
            Proxy.CrmContactDetails.CrmOrganizationName = CrmContactDetails.CrmOrganizationName;
            Proxy.CrmContactDetails.ReportsToName = CrmContactDetails.ReportsToName;
            Proxy.CrmContactDetails.UserId = CrmContactDetails.UserId;
            Proxy.CrmContactDetails.ContactOwnerName = CrmContactDetails.ContactOwnerName;
            Proxy.CrmContactDetails.OrganizationId = CrmContactDetails.OrganizationId;
            Proxy.CrmContactDetails.CrmOrganizationId = CrmContactDetails.CrmOrganizationId;
            Proxy.CrmContactDetails.FunctionalArea = CrmContactDetails.FunctionalArea;
            return Proxy;
        }

        /// <summary>
        /// Creates a new result for this Id on each call and sets its flags from AggregateStatus. A
        /// contact holding both Created and Updated reports IsNew and IsChanged together. A contact
        /// holding neither leaves both flags as the CompareResult constructor set them. Any failure
        /// is logged at ERROR level and thrown again.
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
        /// left alone, so repeated calls have no further effect.
        /// </summary>
        public void setStatus(ChangeStatus status)
        {
            if (!this.hasStatus(status))
                this.AggregateStatus |= status;
        }
        /// <summary>
        /// XOR flips bits, so the hasStatus check first confirms that every bit of the status is
        /// set, which makes the XOR a clear. With Created and Updated set, removing Updated leaves
        /// only Created. Removing a status whose bits are not all set changes nothing.
        /// </summary>
        public void removeStatus(ChangeStatus status)
        {
            if (this.hasStatus(status))
                this.AggregateStatus ^= status;
        }

        /// <summary>
        /// True only when every bit of the given status is set in AggregateStatus. With Created and
        /// Updated held, asking for Updated masks to Updated and matches. A status whose value is
        /// zero always matches.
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
        /// Writes the details, parent and status under three string keys. The serialization
        /// constructor below reads these same keys, so renaming a key here needs the same change
        /// there. Failures are logged and wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("CrmContactDetails", this.CrmContactDetails);
				info.AddValue("Parent", this.Parent);
				info.AddValue("AggregateStatus", this.AggregateStatus);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error saving CrmContact", exception);
            }
        }

        /// <summary>
        /// Rebuilds the contact from the keys written by GetObjectData, casting each value to its
        /// declared type. Failures are logged and wrapped the same way as when saving.
        /// </summary>
        public CrmContact(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.CrmContactDetails = (DMSCrmContact)PersistenceUtility.GetObjectPropertyValue(info, "CrmContactDetails", typeof(DMSCrmContact));
				this.Parent = (CrmOrganization)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(CrmOrganization));
				this.AggregateStatus = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ChangeStatus));
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving CrmContact", exception);
            }
        }

        /// <summary>
        /// The combined ChangeStatus bits, changed by setStatus and removeStatus and read by
        /// hasStatus and Compare.
        /// </summary>
        public ChangeStatus AggregateStatus { get; set; }

        public CrmOrganization Parent { get; set; }

        /// <summary>
        /// Returns a new contact with the same Id, a fresh details object holding copied values,
        /// and the same status bits.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            this.dl = true;
            CrmContact crmContact = new CrmContact();
            crmContact.Id = this.Id;
            crmContact.CrmContactDetails = new DMSCrmContact();
            crmContact.CrmContactDetails.Email = this.CrmContactDetails.Email;
            crmContact.CrmContactDetails.FirstName = this.CrmContactDetails.FirstName;
            crmContact.CrmContactDetails.LastName = this.CrmContactDetails.LastName;
            crmContact.CrmContactDetails.OfficePhone = this.CrmContactDetails.OfficePhone;
            crmContact.CrmContactDetails.UserId = this.CrmContactDetails.UserId;
            crmContact.CrmContactDetails.Title = this.CrmContactDetails.Title;
            crmContact.CrmContactDetails.Fax = this.CrmContactDetails.Fax;
            crmContact.CrmContactDetails.Mobile = this.CrmContactDetails.Mobile;
            crmContact.CrmContactDetails.City = this.CrmContactDetails.City;
            crmContact.CrmContactDetails.Status = this.CrmContactDetails.Status;
            crmContact.CrmContactDetails.State = this.CrmContactDetails.State;
            crmContact.CrmContactDetails.PostalCode = this.CrmContactDetails.PostalCode;
            crmContact.CrmContactDetails.Country = this.CrmContactDetails.Country;
            crmContact.CrmContactDetails.Industry = this.CrmContactDetails.Industry;
            crmContact.CrmContactDetails.FunctionalArea = this.CrmContactDetails.FunctionalArea;
            crmContact.CrmContactDetails.Salutation = this.CrmContactDetails.Salutation;
            crmContact.CrmContactDetails.ReportsTo = this.CrmContactDetails.ReportsTo;
            crmContact.CrmContactDetails.ReportsToName = this.CrmContactDetails.ReportsToName;
            crmContact.CrmContactDetails.ContactOwnerName = this.CrmContactDetails.ContactOwnerName;
            crmContact.CrmContactDetails.Address1 = this.CrmContactDetails.Address1;
            crmContact.CrmContactDetails.Address2 = this.CrmContactDetails.Address2;
            crmContact.CrmContactDetails.CrmOrganizationName = this.CrmContactDetails.CrmOrganizationName;
            crmContact.CrmContactDetails.CrmContactOwnerId = this.CrmContactDetails.CrmContactOwnerId;
            crmContact.CrmContactDetails.CrmOrganizationId = this.CrmContactDetails.CrmOrganizationId;
            crmContact.CrmContactDetails.OrganizationId = this.CrmContactDetails.OrganizationId;

            crmContact.AggregateStatus = this.AggregateStatus;
            // Parent is assigned by reference, so the clone and the original point at the same
            // organization object.
            crmContact.Parent = this.Parent;
            crmContact.DMSDealGroup = this.DMSDealGroup;
            crmContact.CrmContactDetails.Version = this.CrmContactDetails.Version;
            crmContact.CrmContactDetails.CrmContactId = this.CrmContactDetails.CrmContactId;
            this.dl = false;
            return crmContact;
        }
    }
}
