/*
 * Serializable action that pairs an object id with one IWorkspace reference whose settings are the
 * subject of the action.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Summary description for UserActionUpdateWSSetting.
    /// </summary>
    [Serializable]
    public class UserActionUpdateWSSettings : AbstractAction
    {
        /// <summary>
        /// Null until set. It is held by reference, so changes the caller makes to the same
        /// workspace object stay visible through this property.
        /// </summary>
        private IWorkspace workspace;

        public UserActionUpdateWSSettings(ObjectId id) : base(id)
        {
        }

        public IWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }
    }
}
