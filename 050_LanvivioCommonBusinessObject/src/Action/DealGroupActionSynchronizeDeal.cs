/*
 * Serializable action whose sole payload is a DMSDealDetails object in DMSDeal, which is null
 * until assigned.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DealGroupActionSynchronizeDeal : AbstractAction
    {
        public DMSDealDetails DMSDeal { get; set; }

        public DealGroupActionSynchronizeDeal(ObjectId id) : base(id) { }
    }
}
