/*
 * Payload-free action; its constructor only forwards the ObjectId to the AbstractAction base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class PopulateUserObjectFromDataAction : AbstractAction
    {
        public PopulateUserObjectFromDataAction(ObjectId id) : base (id)
        { }
    }
}
