/*
 * Serializable action that pairs an object id with a DMSTranche payload held in TrancheDetail.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class DealActionSynchronizeTrancheDetail : AbstractAction
    {
        public DealActionSynchronizeTrancheDetail(ObjectId id)
            : base(id)
        {
        }

        /// <summary>
        /// Null until set. Any DMSTranche assigned must itself be serializable, or serializing the
        /// action fails.
        /// </summary>
        public DMSTranche TrancheDetail { get; set; }
    }
}
