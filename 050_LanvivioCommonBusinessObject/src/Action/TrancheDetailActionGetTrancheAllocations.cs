/*
 * Serializable action whose only data is the object id handed to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class TrancheDetailActionGetTrancheAllocations : AbstractAction
    {
        public TrancheDetailActionGetTrancheAllocations(ObjectId id)
            : base(id)
        {
        }
    }
}
