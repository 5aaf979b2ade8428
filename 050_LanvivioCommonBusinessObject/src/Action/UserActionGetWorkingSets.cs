/*
 * Serializable action with no fields. It carries only the object id forwarded to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetWorkingSets : AbstractAction
    {
        public UserActionGetWorkingSets(ObjectId id)
            : base(id)
        {
        }
    }
}
