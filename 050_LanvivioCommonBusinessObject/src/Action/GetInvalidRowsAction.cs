/*
 * Serializable action with no payload; its constructor only forwards the ObjectId.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class GetInvalidRowsAction : AbstractAction
    {
        public GetInvalidRowsAction(ObjectId id) : base(id) { }
    }
}
