/*
 * Proxy for a CRM contact keyed by the ObjectId passed to the base constructor; it holds a
 * CrmContactDetails value locally and sends no actions of its own.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    public class CrmContactProxy : AbstractProxy, ICrmContact
    {
        /// <summary>
        /// Returns the crmContactDetail..
        /// </summary>
        public DMSCrmContact CrmContactDetails { get; set; }

        public CrmContactProxy(ObjectId id)
            : base(id)
        {

        }

    }
}
