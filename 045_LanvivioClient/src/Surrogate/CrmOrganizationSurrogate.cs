/*
 * Wraps a CRM organization behind ICrmOrganization. Its id and internal flag are taken from the
 * core's CrmOrganizationDetails, while contact listing and contact synchronization are forwarded
 * to the core.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    public class CrmOrganizationSurrogate : AbstractSurrogate, ICrmOrganization
    {
        #region Constructor
        public CrmOrganizationSurrogate() { }
        public CrmOrganizationSurrogate(ICrmOrganization core)
            : base(core) { }
        private ICrmOrganization getCore()
        {
            return core as ICrmOrganization;
        }
        #endregion

        /// <summary>
        /// Fetches CrmOrganizationDetails afresh on each read and picks one field, so the core's
        /// details must be non-null here and in IsInternal.
        /// </summary>
        public string CrmOrganizationId
        {
            get { return getCore().CrmOrganizationDetails.CrmOrganizationId; }
        }
        
        public bool IsInternal
        {
            get { return getCore().CrmOrganizationDetails.IsInternal; }
        }

        public DMSCrmOrganization CrmOrganizationDetails
        {
            get { return getCore().CrmOrganizationDetails; }
        }

        public ICrmContact[] GetCrmContacts()
        {
            return getCore().GetCrmContacts();
        }

        public WSBResponse SynchronizeCrmContact(DMSCrmContact dmsCrmContact)
        {
            return getCore().SynchronizeCrmContact(dmsCrmContact);
        }
   
    }
}
