/*
 * Serializable action that carries an object id and a workspace id string.
 */
#region Using Directives

using System;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetWorkspaceById : AbstractAction
    {
        /// <summary>
        /// Private by default and initialised to an empty string, so the getter returns empty, not
        /// null, until a value is set.
        /// </summary>
        string workspaceId = string.Empty;

        public UserActionGetWorkspaceById(ObjectId id)
            : base(id)
        {
        }

        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
    }
}
