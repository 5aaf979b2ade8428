/*
 * Adds no fields; an instance carries only the object id its constructor passes to the base
 * action.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetLastPasswordResetDateTime : AbstractAction
    {
        # region Constructor

        public UserActionGetLastPasswordResetDateTime(ObjectId id)
            : base(id)
        {
        }

        #endregion
    }
}
