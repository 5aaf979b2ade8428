/*
 * Serializable action whose only data is the object id given to its constructor.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetLastLoginDate : AbstractAction
    {
        public UserActionGetLastLoginDate(ObjectId id)
            : base(id)
        {
        }
    }
}
