/*
 * Serializable action with no data of its own. Its type and the object id forwarded to
 * AbstractAction make up the whole payload.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Summary description for WorkspaceActionEnterWorkspace.
    /// </summary>
    [Serializable]
    public class WorkspaceActionEnterWorkspace : AbstractAction
    {
        public WorkspaceActionEnterWorkspace(ObjectId id) : base(id)
        {
        }
    }
}
