/*
 * Serializable action whose only data is the ObjectId given to its base.
 */
using System;



namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CourierPolicyAction : AbstractAction
    {
        public CourierPolicyAction(ObjectId id) : base(id) { }
    }
}
