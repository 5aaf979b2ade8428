/*
 * Serializable action with no fields that declares IUndoIgnoreAction and holds only the object id
 * given to its constructor.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action will get Phase name
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetPhaseName : AbstractAction, IUndoIgnoreAction
    {
        public WorkspaceActionGetPhaseName(ObjectId id)
            : base(id)
        {
        }
    }
}
