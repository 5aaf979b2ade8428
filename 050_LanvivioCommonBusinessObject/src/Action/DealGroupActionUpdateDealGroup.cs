/*
 * Serializable action that declares no data and passes its ObjectId straight to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DealGroupActionUpdateDealGroup : AbstractAction
    {
        public DealGroupActionUpdateDealGroup(ObjectId id) : base(id) { }
    }
}
