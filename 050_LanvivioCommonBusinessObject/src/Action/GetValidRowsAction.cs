/*
 * Serializable action with no payload; its constructor only forwards the ObjectId.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GetValidRowsAction : AbstractAction
    {
        public GetValidRowsAction(ObjectId id) : base(id) { }
    }
}
