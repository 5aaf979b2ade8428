/*
 * Shows every role and the excluded roles as two multi-select lists and turns button clicks into
 * per-role add or remove requests for a presenter. The presenter, created on Load, supplies both
 * lists through the write-only AllRoles and ExcludedRoles properties, which wrap each role in a
 * UserRoleBinding holding its localized name and enum value. The view never moves items itself; it
 * only raises AddRoleRequest or RemoveRoleRequest and relies on the presenter to reassign the
 * lists. The > and < buttons are enabled only while their source list has a selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;

using Lanvivio.Client.BaseUI;

using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class RoleExclusionListView : UserControl, IRoleExclusionListView
    {
        #region Private Data...

        /// <summary>
        /// Set by RoleExclusionListView_Load, so Presenter is null until the control has loaded.
        /// </summary>
        private RoleExclusionListPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;

        #endregion Private Data...


        #region Data Members

        public event System.EventHandler<WorkspaceRoleEventArgs> RemoveRoleRequest;
        public event System.EventHandler<WorkspaceRoleEventArgs> AddRoleRequest;
        public event System.EventHandler InvalidSettings;

        #endregion

        #region Constructor...
        public RoleExclusionListView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            InitializeComponent();
            TitleLabel.Text = Properties.Resources.RELV_Title;
            AllRolesLabel.Text = Properties.Resources.RELV_AllRoles;
            ExcludedRolesLabel.Text = Properties.Resources.RELV_ExclusionList;
        }
        #endregion Constructor...

        #region Properties

        public ICollection<WorkspaceUserRoleType> AllRoles
        {
            set
            {
                // DisplayMember and ValueMember are set before DataSource so the new binding uses
                // the UserRoleBinding property names from the start.
                this.AllRolesListBox.DisplayMember = "DisplayRole";
                this.AllRolesListBox.ValueMember = "ValueRole";
                // A null or empty collection yields a null DataSource, which empties the list
                // instead of showing stale roles.
                this.AllRolesListBox.DataSource = GetRoleArrayList(value);
            }
        }

        public ICollection<WorkspaceUserRoleType> ExcludedRoles
        {
            set
            {
                this.ExcludedRolesListBox.DisplayMember = "DisplayRole";
                this.ExcludedRolesListBox.ValueMember = "ValueRole";
                this.ExcludedRolesListBox.DataSource = GetRoleArrayList(value);
            }
        }

        /// <summary>
        /// Always empty, so this view never reports validation text.
        /// </summary>
        public string ValidationErrors
        {
            get { return String.Empty; }
        }


        #endregion

        #region IView Members

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.RoleExclusionOptions; }
        }


        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }


        #endregion IView Members

        #region Events

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = this.ExcludedRolesListBox.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Roles are copied out of SelectedItems before any event is raised, because a
                // handler may rebind this list and change the live selection while it is being
                // read.
                WorkspaceUserRoleType[] roles = new WorkspaceUserRoleType[selectedItems.Count];
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    UserRoleBinding selectedRole = (UserRoleBinding)selectedItems[i];
                    roles[i] = selectedRole.ValueRole;
                }
                // One event is raised per role in selection order; selecting three roles raises
                // RemoveRoleRequest three times, each with the view as sender.
                foreach (WorkspaceUserRoleType role in roles)
                {
                    if (RemoveRoleRequest != null)
                    {
                        RemoveRoleRequest(this, new WorkspaceRoleEventArgs(role));
                    }
                }
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            ListBox.SelectedObjectCollection selectedItems = this.AllRolesListBox.SelectedItems;
            if (selectedItems != null && selectedItems.Count > 0)
            {
                // Same copy-then-raise order as RemoveButton_Click, here for roles chosen from the
                // full list.
                WorkspaceUserRoleType[] roles = new WorkspaceUserRoleType[selectedItems.Count];
                for (int i = 0; i < selectedItems.Count; i++)
                {
                    UserRoleBinding selectedRole = (UserRoleBinding)selectedItems[i];
                    roles[i] = selectedRole.ValueRole;
                }
                // Selecting two roles and pressing > raises AddRoleRequest twice, once per role.
                foreach (WorkspaceUserRoleType role in roles)
                {
                    if (AddRoleRequest != null)
                    {
                        AddRoleRequest(this, new WorkspaceRoleEventArgs(role));
                    }
                }
            }
        }

        private ArrayList GetRoleArrayList(ICollection<WorkspaceUserRoleType> roles)
        {
            ArrayList list = new ArrayList();
            if (roles == null || roles.Count < 1)
            {
                // The ArrayList made above is discarded here, so callers receive null, never an
                // empty list, for empty input.
                return null;
            }
            foreach (WorkspaceUserRoleType role in roles)
            {
                UserRoleBinding userRoleBinding = new UserRoleBinding();
                // The display text comes from ILResources.GetEnumString, while ValueRole keeps the
                // enum so clicks can recover the role.
                userRoleBinding.DisplayRole = ILResources.GetEnumString(role);
                userRoleBinding.ValueRole = role;
                list.Add(userRoleBinding);
            }
            return list;
        }

        #endregion

        #region event to control enable/disable controls
        private void AllRolesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Because rebinding resets the selection, this also disables the button again once the
            // presenter reloads the list.
            this.AddButton.Enabled = this.AllRolesListBox.SelectedItems.Count > 0;
        }

        private void ExcludedRolesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.RemoveButton.Enabled = this.ExcludedRolesListBox.SelectedItems.Count > 0;
        }

        #endregion

        private void RoleExclusionListView_Load(object sender, EventArgs e)
        {
            // The presenter receives this view and the main presenter so it can fill both lists
            // and handle the add and remove requests.
            m_presenter = new RoleExclusionListPresenter(this, m_mainPresenter);
        }
    }
}
