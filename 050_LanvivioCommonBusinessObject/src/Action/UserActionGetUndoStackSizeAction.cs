/*
 * Stateless counterpart of the redo stack size action, also marked with IUndoIgnoreAction and
 * carrying only the object id.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetUndoStackSizeAction : AbstractAction, IUndoIgnoreAction 
    {
        #region Constructor

        public UserActionGetUndoStackSizeAction(ObjectId id)
            : base(id)
        { }

        #endregion

    }
}
