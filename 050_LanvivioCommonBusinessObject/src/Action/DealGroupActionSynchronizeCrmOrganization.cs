using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class DealGroupActionSynchronizeCrmOrganization : AbstractAction
    {
        /// <summary>
        /// Auto-property with no validation, so it stays null until assigned.
        /// </summary>
        public DMSCrmOrganization DMSCrmOrganization { get; set; }

        public DealGroupActionSynchronizeCrmOrganization(ObjectId id) : base(id) { }
    }
}
