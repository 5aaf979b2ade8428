/*
 * Serializable action with no fields. The object id passed to AbstractAction is its whole payload.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionSetCurrentCulture : AbstractAction
    {
        public UserActionSetCurrentCulture(ObjectId id)
            : base(id)
        {
        }
    }
}
