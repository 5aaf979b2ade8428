/*
 * Serializable action with no payload of its own, just the ObjectId forwarded to its base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class DealGroupActionGetCrmOrganizations : AbstractAction
    {
        
        #region Constructors
        public DealGroupActionGetCrmOrganizations(ObjectId id) : base(id) { }
        #endregion
    }
}
