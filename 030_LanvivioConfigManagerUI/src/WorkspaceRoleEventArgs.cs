/*
 * Carries a workspace user role as event data; the role is set at construction and can be changed
 * later through Role.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using Lanvivio.Common;
namespace Lanvivio.ConfigManagerUI
{
    public class WorkspaceRoleEventArgs : EventArgs
    {
        WorkspaceUserRoleType m_role;
        public WorkspaceUserRoleType Role
        {
            get { return m_role; }
            set { m_role = value; }
        }
        /// <summary>
        /// Stores the given role unchanged.
        /// </summary>
        public WorkspaceRoleEventArgs(WorkspaceUserRoleType role)
        {
            m_role = role;
        }
    }
}
