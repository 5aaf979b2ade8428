namespace Lanvivio.ConfigManagerUI
{
    using System;

    /// <summary>
    /// Carries the workspace role through the event. The setter lets a handler replace the role
    /// that the raiser later reads back.
    /// </summary>
    public class WorkspaceRoleEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the role.
        /// </summary>
        /// <value>
        /// The role.
        /// </value>
        public Common.WorkspaceUserRoleType Role
        {
            get { return m_role; }
            set { m_role = value; }
        }
        private Common.WorkspaceUserRoleType m_role;

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceRoleEventArgs"/> class.
        /// </summary>
        /// <param name="role">The role that can perform x action.</param>
        public WorkspaceRoleEventArgs(Common.WorkspaceUserRoleType role)
        {
            // Stored as passed; the enum value is not range-checked.
            m_role = role;
        }

    }
}
