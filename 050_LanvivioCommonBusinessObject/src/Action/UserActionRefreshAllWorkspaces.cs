/*
 * Has no fields and is not marked IUndoIgnoreAction; it holds only the object id.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionRefreshAllWorkspaces : AbstractAction
    {
        # region Constructor

        public UserActionRefreshAllWorkspaces(ObjectId id)
            : base(id)
        {
        }

        #endregion
    }
}
