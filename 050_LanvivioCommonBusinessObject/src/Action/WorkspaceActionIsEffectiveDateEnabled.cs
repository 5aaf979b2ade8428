/*
 * Has no fields; it is marked IUndoIgnoreAction and holds only the object id passed to the base.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionIsEffectiveDateEnabled: AbstractAction, IUndoIgnoreAction
    {
        #region Constructor
        public WorkspaceActionIsEffectiveDateEnabled(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
