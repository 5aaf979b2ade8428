/*
 * Proxy for a CRM organization. The three properties are plain local values, while the two methods
 * each build an action keyed by the inherited Id, attach any argument, and hand it to the
 * inherited send, casting what comes back.
 */
using System;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class CrmOrganizationProxy : AbstractProxy, ICrmOrganization
    {
        /// <summary>
        /// Returns the CRM Organization id..
        /// </summary>
        public string CrmOrganizationId { get; set; }

        /// <summary>
        /// Returns true if the crm Org is internal..
        /// </summary>
        public bool IsInternal { get; set; }

        /// <summary>
        /// Get the CrmOrgDetails..
        /// </summary>
        public DMSCrmOrganization CrmOrganizationDetails { get; set; }

        public CrmOrganizationProxy(ObjectId id)
            : base(id)
        {

        }

        public ICrmContact[] GetCrmContacts()
        {
            CrmOrganizationActionGetCrmContact action = new CrmOrganizationActionGetCrmContact(Id);
            // Uses as, so a result that is not an ICrmContact array, including null, comes back as
            // null rather than throwing.
            return send(action) as ICrmContact[];
        }

        public WSBResponse SynchronizeCrmContact(DMSCrmContact dmsCrmContact)
        {
            CrmOrganizationActionSynchronizeCrmContact action = new CrmOrganizationActionSynchronizeCrmContact(Id);
            action.DMSCrmContactItem = dmsCrmContact;
            return (WSBResponse)send(action);
        }
    }
}
