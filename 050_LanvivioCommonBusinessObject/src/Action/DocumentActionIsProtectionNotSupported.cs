/*
 * Action with no payload; it is marked serializable, and its only input is the ObjectId.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class DocumentActionIsProtectionNotSupported : AbstractAction
    {
        public DocumentActionIsProtectionNotSupported(ObjectId id) : base(id)
        {
        }
    }
}
