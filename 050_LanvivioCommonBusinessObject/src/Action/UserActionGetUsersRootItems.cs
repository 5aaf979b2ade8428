/*
 * Serializable action whose only state is the object id handed to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetUsersRootItems : AbstractAction
    {
        public UserActionGetUsersRootItems(ObjectId id)
            : base(id)
        {
        }
    }
}
