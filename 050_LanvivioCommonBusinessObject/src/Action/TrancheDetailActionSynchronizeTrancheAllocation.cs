/*
 * Serializable action that pairs an object id with a single DMSTrancheAllocation.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class TrancheDetailActionSynchronizeTrancheAllocation : AbstractAction
    {
        public TrancheDetailActionSynchronizeTrancheAllocation(ObjectId id)
            : base(id)
        {

        }

        /// <summary>
        /// Null until set. The assigned object must be serializable for the action to serialize.
        /// </summary>
        public DMSTrancheAllocation TrancheAllocation { get; set; }
    }
}
