/*
 * Data-free serializable action that also declares IUndoIgnoreAction. Its only state is the object
 * id passed to AbstractAction.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This action will get organization name
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetOrganizationName : AbstractAction, IUndoIgnoreAction
    {
        public WorkspaceActionGetOrganizationName(ObjectId id)
            : base(id)
        {
        }
    }
}
