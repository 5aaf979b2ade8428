/*
 * Data-free serializable action that declares IUndoIgnoreAction and holds only the object id given
 * to its constructor.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionStartTransactions : AbstractAction, IUndoIgnoreAction
    {
        public UserActionStartTransactions(ObjectId id)
            : base(id)
        {
        }
    }
}
