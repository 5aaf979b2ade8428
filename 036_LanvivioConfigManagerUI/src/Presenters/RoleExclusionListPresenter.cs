/*
 * Connects the role exclusion page to the RoleExclusionOptions config option obtained from the
 * main presenter. The constructor clears the option's error code, subscribes to the view's add and
 * remove requests, and shows both role lists. Each request changes the option's excluded roles and
 * then pushes both lists back to the view, so the view shows the option's lists after every
 * request.
 */
using System;
using Lanvivio.ConfigManagerUI.Interfaces;

using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class RoleExclusionListPresenter : BaseConfigPresenter
    {
              public RoleExclusionListPresenter(IRoleExclusionListView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(RoleExclusionOptions));
            ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).ExcludedRolesErrorCd = string.Empty;
            view.AddRoleRequest += new EventHandler<WorkspaceRoleEventArgs>(OnAddRoleRequest);
            view.RemoveRoleRequest += new EventHandler<WorkspaceRoleEventArgs>(OnRemoveRoleRequest);
            ((IRoleExclusionListView)m_view).AllRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).AllRoles;
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).ExcludedRoles;
        }

        /// <summary>
        /// Both lists are read back from the option after the removal, because the option holds
        /// them and the view only displays them.
        /// </summary>
        void OnRemoveRoleRequest(object sender, WorkspaceRoleEventArgs e)
        {
            ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).RemoveExcludeRole(e.Role);
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).ExcludedRoles;
            ((IRoleExclusionListView)m_view).AllRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).AllRoles;
        }

        /// <summary>
        /// After adding, ExcludedRoles and AllRoles are both reassigned so the view matches the
        /// option again.
        /// </summary>
        void OnAddRoleRequest(object sender, WorkspaceRoleEventArgs e)
        {
            ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).AddExcludeRole(e.Role);
            ((IRoleExclusionListView)m_view).ExcludedRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).ExcludedRoles;
            ((IRoleExclusionListView)m_view).AllRoles = ((GARRORIX.AdminSettings.Platform.Interfaces.IRoleExclusion)m_configOption).AllRoles;
        }
    }
}
