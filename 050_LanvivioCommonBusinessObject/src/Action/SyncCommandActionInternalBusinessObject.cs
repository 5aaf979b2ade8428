/*
 * Serializable action with no data of its own. Only the object id passed to AbstractAction sets
 * instances apart.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncCommandActionInternalBusinessObject : AbstractAction
    {
        public SyncCommandActionInternalBusinessObject(ObjectId id)
            : base(id)
        {
        }
    }
}
