/*
 * Stateless action marked with IUndoIgnoreAction; apart from that marker it carries only the
 * object id passed to the base.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetRedoStackSizeAction : AbstractAction, IUndoIgnoreAction 
    {
        #region Constructor

        public UserActionGetRedoStackSizeAction(ObjectId id)
            : base(id)
        { }

        #endregion
    }
}
