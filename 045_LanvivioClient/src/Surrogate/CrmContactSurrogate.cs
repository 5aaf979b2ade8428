/*
 * Presents a CRM contact through ICrmContact, returning the core's CrmContactDetails on every read
 * with no caching; a core that is missing or not an ICrmContact makes the read throw
 * NullReferenceException.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    public class CrmContactSurrogate : AbstractSurrogate, ICrmContact
    {
        #region Constructor
        public CrmContactSurrogate() { }
        public CrmContactSurrogate(ICrmContact core)
            : base(core) { }
        private ICrmContact getCore()
        {
            return core as ICrmContact;
        }
        #endregion
        public DMSCrmContact CrmContactDetails
        {
            get { return getCore().CrmContactDetails; }
        }
    }
}
