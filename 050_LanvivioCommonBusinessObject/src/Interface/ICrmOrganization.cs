/*
 * CRM organization that exposes its details and lists its contacts. It synchronizes one contact at
 * a time and reports the result as a WSBResponse.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ICrmOrganization : IBusinessObject
    {
        DMSCrmOrganization CrmOrganizationDetails { get; }

        ICrmContact[] GetCrmContacts();

        WSBResponse SynchronizeCrmContact(DMSCrmContact dmsCrmContact);
    }
}
