/*
 * Serializable action carrying a single DealId string, which stays null until a caller sets it.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DealGroupActionGetDealEntity : AbstractAction
    {
        public DealGroupActionGetDealEntity(ObjectId id) : base(id) { }

        public string DealId { get; set; }
    }
}
