/*
 * Presents the role exclusion page over the RoleExclusionOptions object. The constructor clears
 * the option's error code, subscribes to add and remove requests and fills both role lists. Each
 * request changes the option and then reassigns both lists from it, so the view shows the option's
 * current state. No SaveChanges override is needed, because the option already holds the edits
 * when the main presenter saves it.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class RoleExclusionListPresenter : BaseConfigPresenter
    {
        public RoleExclusionListPresenter(IRoleExclusionListView view, MainOptionsPresenter mainPresenter):
            base(view, mainPresenter)
            {
            // The error code is cleared on each construction, before any add or remove request can
            // be handled.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(RoleExclusionOptions));
            
            ((IRoleExclusion)m_configOption).ExcludedRolesErrorCd = string.Empty;
                
            view.AddRoleRequest += new System.EventHandler<WorkspaceRoleEventArgs>(OnAddRoleRequest);
            view.RemoveRoleRequest += new System.EventHandler<WorkspaceRoleEventArgs>(OnRemoveRoleRequest);

            ((IRoleExclusionListView)m_view).AllRoles = ((IRoleExclusion)m_configOption).AllRoles;                
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((IRoleExclusion)m_configOption).ExcludedRoles;
        }

        /// <summary>
        /// Both lists are refreshed after the removal, because removing an exclusion can change
        /// what AllRoles returns as well as ExcludedRoles.
        /// </summary>
        private void OnRemoveRoleRequest(object sender, WorkspaceRoleEventArgs e)
        {
            ((IRoleExclusion)m_configOption).RemoveExcludeRole(e.Role);
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((IRoleExclusion)m_configOption).ExcludedRoles;
            ((IRoleExclusionListView)m_view).AllRoles = ((IRoleExclusion)m_configOption).AllRoles;                
        }

        private void OnAddRoleRequest(object sender, WorkspaceRoleEventArgs e)
        {
            ((IRoleExclusion)m_configOption).AddExcludeRole(e.Role);
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((IRoleExclusion)m_configOption).ExcludedRoles;
            ((IRoleExclusionListView)m_view).AllRoles = ((IRoleExclusion)m_configOption).AllRoles;            
        }

    }
}
