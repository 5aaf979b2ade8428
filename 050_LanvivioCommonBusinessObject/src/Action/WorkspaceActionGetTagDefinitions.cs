/*
 * Serializable action whose only data is the object id passed to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetTagDefinitions : AbstractAction
    {
        public WorkspaceActionGetTagDefinitions(ObjectId id)
            : base(id)
        {
        }
    }
}
