/*
 * Business object exposing one CRM contact's details through a single read-only property.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface ICrmContact : IBusinessObject
    {
        DMSCrmContact CrmContactDetails { get; }
    }
}
