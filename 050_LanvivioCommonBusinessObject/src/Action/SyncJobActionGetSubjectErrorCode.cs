/*
 * Serializable action that carries nothing beyond the object id its constructor forwards to
 * AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class SyncJobActionGetSubjectErrorCode : AbstractAction
    {
        public SyncJobActionGetSubjectErrorCode(ObjectId id)
            : base(id)
        {
        }
    }
}
