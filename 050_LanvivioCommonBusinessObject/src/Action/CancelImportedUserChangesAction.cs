/*
 * Marker action: it adds no state and only forwards its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CancelImportedUserChangesAction : AbstractAction
    {
        public CancelImportedUserChangesAction(ObjectId id) : base(id)
        {}
    }
}
