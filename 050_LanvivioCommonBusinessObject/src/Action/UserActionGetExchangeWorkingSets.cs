/*
 * Serializable action with no data of its own beyond the object id forwarded to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetExchangeWorkingSets : AbstractAction
    {
        public UserActionGetExchangeWorkingSets(ObjectId id)
            : base(id)
        {
        }
    }
}
