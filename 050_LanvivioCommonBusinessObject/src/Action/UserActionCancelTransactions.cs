/*
 * Serializable action with no data that also declares IUndoIgnoreAction. It carries only the
 * object id.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionCancelTransactions : AbstractAction, IUndoIgnoreAction
    {
        public UserActionCancelTransactions(ObjectId id)
            : base(id)
        {
        }
    }
}
