/*
 * Serializable action that pairs an object id with a single IWorkspace reference, exposed as
 * WorkspaceToBeClone.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetArcWSTemplates : AbstractAction
    {
        /// <summary>
        /// Null until set. The object assigned must be serializable at runtime, or serializing the
        /// action fails.
        /// </summary>
        private IWorkspace workspaceToBeClone;

        public UserActionGetArcWSTemplates(ObjectId id)
            : base(id)
        {
        }

        public IWorkspace WorkspaceToBeClone
        {
            get { return workspaceToBeClone; }
            set { workspaceToBeClone = value; }
        }
    }
}
