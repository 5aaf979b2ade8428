/*
 * Serializable action that pairs an object id with one IWorkspace reference, exposed as
 * WorkspaceToInclude.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetILCWorkspaces : AbstractAction
    {

        /// <summary>
        /// Null until set. The referenced workspace object must be serializable for the action to
        /// serialize.
        /// </summary>
        private IWorkspace workspaceToInclude;

        public UserActionGetILCWorkspaces(ObjectId id)
            : base(id)
        {
        }

        public IWorkspace WorkspaceToInclude
        {
            get { return workspaceToInclude; }
            set { workspaceToInclude = value; }
        }
    }
}
