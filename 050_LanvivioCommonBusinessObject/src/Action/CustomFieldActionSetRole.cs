/*
 * Serializable action carrying one WorkspaceUserRoleType value.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionSetRole : AbstractAction
    {
        #region Instance Fields
        /// <summary>
        /// Has no initializer, so until WorkspaceRole is set it holds the default of its type. The
        /// property adds no checks.
        /// </summary>
        private WorkspaceUserRoleType workspaceRole;
        #endregion
        #region Constructors
        public CustomFieldActionSetRole(ObjectId id)
            : base(id)
        { }
        #endregion
        #region Public Properties
        public WorkspaceUserRoleType WorkspaceRole
        {
            get { return workspaceRole; }
            set { workspaceRole = value; }
        }
        #endregion
    }
}
