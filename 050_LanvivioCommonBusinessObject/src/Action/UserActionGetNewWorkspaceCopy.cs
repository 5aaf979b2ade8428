/*
 * Serializable action that pairs an object id with one IWorkspace reference, exposed as
 * WorkspaceToCopy.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionGetNewWorkspaceCopy : AbstractAction
    {
        /// <summary>
        /// Null until set. It is held by reference, and the object must be serializable for the
        /// action to serialize.
        /// </summary>
        private IWorkspace workspaceToCopy;

        public UserActionGetNewWorkspaceCopy(ObjectId id)
            : base(id)
        {
        }

        public IWorkspace WorkspaceToCopy
        {
            get { return workspaceToCopy; }
            set { workspaceToCopy = value; }
        }
    }
}
