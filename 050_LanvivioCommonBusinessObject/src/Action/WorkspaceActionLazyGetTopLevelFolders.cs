/*
 * Serializable action with no fields beyond the object id forwarded to AbstractAction.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionLazyGetTopLevelFolders : AbstractAction
    {
        public WorkspaceActionLazyGetTopLevelFolders(ObjectId id)
            : base(id)
        {

        }
    }
}
