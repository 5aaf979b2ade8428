/*
 * An action carrying a deal id string in an auto-property next to the ObjectId passed to the base
 * class.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    public class DealGroupActionGetDealEntityFromId : AbstractAction
    {
        public string DealId { get; set; }

        public DealGroupActionGetDealEntityFromId(ObjectId id)
            : base(id)
        { }
    }
}
