/*
 * Data-free serializable action that holds only the object id passed to its constructor.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetTimeZone : AbstractAction
    {
        public UserActionGetTimeZone(ObjectId id)
            : base(id)
        {
        }
    }
}
