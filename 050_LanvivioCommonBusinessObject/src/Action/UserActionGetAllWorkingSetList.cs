/*
 * Serializable action whose only state is the object id given to its constructor.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetAllWorkingSetList : AbstractAction
    {
        public UserActionGetAllWorkingSetList(ObjectId id)
            : base(id)
        {
        }
    }
}
