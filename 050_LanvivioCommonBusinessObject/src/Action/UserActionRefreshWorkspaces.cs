/*
 * Stateless action whose only data is the object id forwarded to the base constructor.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionRefreshWorkspaces : AbstractAction
    {
        # region Constructor

        public UserActionRefreshWorkspaces(ObjectId id)
            : base(id)
        {
        }

        #endregion
    }
}
