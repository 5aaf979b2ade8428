/*
 * A user control that edits group-processing options: whether to create missing groups, whether to
 * remove emptied groups (narrowed by three type checkboxes), and which groups reconciliation
 * considers. The plain bool properties read and write checkboxes directly, while reconciliation
 * choices are written into a GroupReconciliationSettings object as the user toggles radio buttons
 * and checkboxes. On Load the control creates its presenter, copies the settings into the controls
 * and sets enabled states, and only then sets hasBeenLoaded, which changes how radio-button
 * changes fill the type checkboxes. Validity is reported through an ErrorProvider on the delete
 * checkbox and through the InvalidSettings event.
 */
using System;
using System.Windows.Forms;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class GroupProcOptionsView : UserControl, IGroupProcOptionsView
    {
        /// <summary>
        /// Created in the Load handler, so Presenter returns null until the control has loaded.
        /// </summary>
        private GroupProcOptionsPresenter m_presenter;
        private MainOptionsPresenter m_mainPresenter;
        /// <summary>
        /// Stays false while ReadSettings runs during Load, so radio handlers restore the saved
        /// type flags instead of checking all three, and leave the attribute control uncleared.
        /// </summary>
        private bool hasBeenLoaded;
        /// <summary>
        /// Handlers change this object in place as controls change, so it always holds the
        /// on-screen choices.
        /// </summary>
        private GroupReconciliationSettings groupRecSettings = new GroupReconciliationSettings();

        #region Events

        /// <summary>
        /// Used to indicate the user decided to delete GROUP(s).
        /// </summary>
        public event EventHandler<EventArgs> DeleteGroupChanged;

        /// <summary>
        /// Used to indicate the user changed the options for exchange, buyer and collab groups.
        /// </summary>
        public event EventHandler<EventArgs> SubGroupChanged;

        #endregion

        /// <summary>
        /// InitializeComponent must run first because it creates the controls; the resource texts
        /// then replace the texts set in the designer.
        /// </summary>
        public GroupProcOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            TitleLabel.Text = Resources.GPV_TitleLabel;
            CreateGroupsCheckBox.Text = Resources.POV_CreateGroup;
            DeleteGroupCheckBox.Text = Resources.POV_DeleteGroup;
            WorkspaceGroupCheckBox.Text = Resources.POV_WSGroup;
            BuyerGroupCheckBox.Text = Resources.POV_BuyerGroup;
            CollaborationGroup.Text = Resources.POV_Collaboration;
        }

        /// <summary>
        /// Every read copies the attribute control's current value into First, so callers get
        /// attribute edits without an explicit save step.
        /// </summary>
        public GroupReconciliationSettings GroupReconcileSettings
        {
            get
            {
                // A null stored by the setter is replaced with a fresh instance on the next read.
                if (groupRecSettings == null)
                {
                    groupRecSettings = new GroupReconciliationSettings();
                }
                groupRecSettings.First = groupAttributesControl1.GroupReconcileAttr;
                return groupRecSettings;
            }
            set
            {
                groupRecSettings = value;
                // First is pushed into the attribute control only when GroupAttributes has at
                // least one entry; otherwise the control keeps what it shows.
                if (groupRecSettings != null && groupRecSettings.GroupAttributes != null && groupRecSettings.GroupAttributes.Count > 0)
                {
                    groupAttributesControl1.GroupReconcileAttr = groupRecSettings.First;
                }
            }
        }

        public bool CreateGroups
        {
            get { return CreateGroupsCheckBox.Checked; }
            set { CreateGroupsCheckBox.Checked = value; }
        }

        public bool RemoveEmptyGroups
        {
            get { return DeleteGroupCheckBox.Checked; }
            set { DeleteGroupCheckBox.Checked = value; }
        }

        public bool RemoveWorkspaceGroups
        {
            get { return WorkspaceGroupCheckBox.Checked; }
            set { WorkspaceGroupCheckBox.Checked = value; }
        }

        public bool RemoveBuyerGroups
        {
            get { return BuyerGroupCheckBox.Checked; }
            set { BuyerGroupCheckBox.Checked = value; }
        }

        public bool RemoveCollabGroups
        {
            get { return CollaborationGroup.Checked; }
            set { CollaborationGroup.Checked = value; }
        }

        /// <summary>
        /// Hides or shows the whole reconciliation panel, including the remove-users checkbox.
        /// </summary>
        public bool ShowGroupReconciliationOptions
        {
            set { GroupReconciliationOptionsPanel.Visible = value; }
        }

        public string ViewName
        {
            get { return Resources.GroupProcessingOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Holds the message set by validateDeleteGroupsCheckboxes, or an empty string when the
        /// delete options are valid.
        /// </summary>
        public string ValidationErrors
        {
            get
            {
                return OptionsErrorProvider.GetError(DeleteGroupCheckBox);
            }
        }

        /// <summary>
        /// Raised only through SetOkAndApply.
        /// </summary>
        public event EventHandler InvalidSettings;

        private void ReadSettings() 
        {
            // Setting a radio button's Checked here fires radioButton_CheckedChanged while
            // hasBeenLoaded is still false, so GroupTypes restores IsBuyer, IsCollaboration and
            // IsWorkspace into the checkboxes.
            switch (GroupReconcileSettings.ReconcileType) 
            {
                case GroupReconciliationTypes.Attributes:
                    radioButtonGrpAttribs.Checked = true;
                    if (GroupReconcileSettings.First != null)
                    {
                        groupAttributesControl1.GroupReconcileAttr = GroupReconcileSettings.First;
                    }
                    break;
                case GroupReconciliationTypes.GroupTypes:
                    radioButtonGrpType.Checked = true;
                    break;
                // Covers All and any other reconcile type value.
                default:
                    radioButtonAllGrps.Checked = true;
                    break;
            }
            checkBoxRemUsers.Checked = GroupReconcileSettings.RemoveUsersFromExchange;
        }

        /// <summary>
        /// Enables/ Disables Group Attributes and Group Type controls based on selected radiobutton.
        /// </summary>
        private void SetEnabled()
        {
            // The GroupTypes and All branches report the settings as valid; the Attributes branch
            // leaves validity to the attribute control's ValidChanged event.
            if (radioButtonGrpType.Checked)
            {
                groupAttributesControl1.Enabled = false;
                checkBoxBuyer.Enabled = true;
                checkBoxCollab.Enabled = true;
                checkBoxExchange.Enabled = true;
                SetOkAndApply(true, "", "");
            }
            else if (radioButtonGrpAttribs.Checked)
            {
                groupAttributesControl1.Enabled = true;
                checkBoxBuyer.Enabled = false;
                checkBoxCollab.Enabled = false;
                checkBoxExchange.Enabled = false;
            }
            else
            {
                groupAttributesControl1.Enabled = false;
                checkBoxBuyer.Enabled = false;
                checkBoxCollab.Enabled = false;
                checkBoxExchange.Enabled = false;
                SetOkAndApply(true, "", "");
            }
        }

        /// <summary>
        /// Does nothing when no one subscribes; valid states pass empty title and message strings.
        /// </summary>
        private void SetOkAndApply(bool areEnabled, string title, string message)
        {
            if (InvalidSettings != null)
            {
                InvalidSettingsArg arg = new InvalidSettingsArg(areEnabled, title, message);
                InvalidSettings(this, arg);
            }
        }

        private void GroupProcOptionsView_Load(object sender, EventArgs e)
        {
            // Order matters: the presenter exists before the settings are read, and the flag is
            // set last so the radio events raised by ReadSettings take the loading path.
            m_presenter = new GroupProcOptionsPresenter(this, m_mainPresenter);
            ReadSettings();
            SetEnabled();
            hasBeenLoaded = true;
        }

        /// <summary>
        /// One handler serves all three radio buttons and runs for both checking and unchecking, so
        /// each branch tests the sender and its Checked state.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabled();

            if (sender == this.radioButtonGrpType)
            {
                if (radioButtonGrpType.Checked)
                {
                    this.GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.GroupTypes;

                    // After load, choosing group types starts with all three types selected; each
                    // assignment fires a checkbox handler that adds its flag to GroupTypeFilters.
                    if (hasBeenLoaded)
                    {
                        checkBoxBuyer.Checked = true;
                        checkBoxCollab.Checked = true;
                        checkBoxExchange.Checked = true;
                    }
                    else
                    {
                        checkBoxBuyer.Checked = GroupReconcileSettings.IsBuyer;
                        checkBoxCollab.Checked = GroupReconcileSettings.IsCollaboration;
                        checkBoxExchange.Checked = GroupReconcileSettings.IsWorkspace;
                    }
                }
                else
                {
                    // Leaving GroupTypes unchecks all three, and each checkbox that changes
                    // removes its flag from GroupTypeFilters through its handler.
                    checkBoxBuyer.Checked = false;
                    checkBoxCollab.Checked = false;
                    checkBoxExchange.Checked = false;
                }

                if (hasBeenLoaded)
                {
                    groupAttributesControl1.ClearAttribute();
                }
            } 
            else if (sender == this.radioButtonGrpAttribs)
            {
                if (radioButtonGrpAttribs.Checked)
                {
                    this.GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.Attributes;
                }
                // Passes the new state to the attribute control's SetEnabled method on both
                // checking and unchecking, in addition to the Enabled value SetEnabled assigns.
                groupAttributesControl1.SetEnabled(radioButtonGrpAttribs.Checked);
            }
            else
            {
                // Runs whether All is being checked or unchecked, so the other branches must set
                // their own type when their button becomes checked.
                this.GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.All;
                if (hasBeenLoaded)
                {
                    groupAttributesControl1.ClearAttribute();
                }
            }
        }

        /// <summary>
        /// |= adds only this flag and &amp;= ~ clears only this flag; for example Exchange|Buyer
        /// with Exchange unchecked leaves Buyer.
        /// </summary>
        private void checkBoxExchange_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxExchange.Checked)
            {
                this.GroupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Exchange;
            }
            else
            {
                this.GroupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Exchange;
            }
        }

        private void checkBoxBuyer_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxBuyer.Checked)
            {
                this.GroupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Buyer;
            }
            else
            {
                this.GroupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Buyer;
            }

        }

        private void checkBoxCollab_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCollab.Checked)
            {
                this.GroupReconcileSettings.GroupTypeFilters |= GroupFilterTypes.Collaboration;
            }
            else
            {
                this.GroupReconcileSettings.GroupTypeFilters &= ~GroupFilterTypes.Collaboration;
            }

        }

        /// <summary>
        /// Validates the delete groups checkboxes.
        /// User must check at least one group checkbox.
        /// </summary>
        /// <returns>Returns true if valid.</returns>
        private bool validateDeleteGroupsCheckboxes()
        {
            // Fails only when deletion is on and none of the three type checkboxes is checked;
            // with deletion off any combination passes.
            if (DeleteGroupCheckBox.Checked && !WorkspaceGroupCheckBox.Checked && !BuyerGroupCheckBox.Checked 
                                            && !CollaborationGroup.Checked)
            {
                OptionsErrorProvider.SetError(DeleteGroupCheckBox, ILResources.GetString("GARRORIX_ProcessOptionMinOneGroup"));
                return false;
            }
            // An empty string clears the error icon, and ValidationErrors then returns empty.
            OptionsErrorProvider.SetError(DeleteGroupCheckBox, "");
            return true;
        }

        private void DeleteGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Subscribers are notified before the sub-checkboxes are enabled or disabled and the
            // options are revalidated.
            if (DeleteGroupChanged != null)
            {
                DeleteGroupChanged(sender, e);
            }

            // Unchecking delete disables the three type checkboxes but keeps their checked state.
            WorkspaceGroupCheckBox.Enabled = DeleteGroupCheckBox.Checked;
            BuyerGroupCheckBox.Enabled = DeleteGroupCheckBox.Checked;
            CollaborationGroup.Enabled = DeleteGroupCheckBox.Checked;

            validateDeleteGroupsCheckboxes();
        }

        /// <summary>
        /// Each type checkbox notifies SubGroupChanged and then revalidates, so checking any one
        /// clears a min-one-group error.
        /// </summary>
        private void WorkspaceGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SubGroupChanged != null)
            {
                SubGroupChanged(sender, e);
            }

            validateDeleteGroupsCheckboxes();
        }

        private void BuyerGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SubGroupChanged != null)
            {
                SubGroupChanged(sender, e);
            }

            validateDeleteGroupsCheckboxes();
        }

        private void CollaborationGroup_CheckedChanged(object sender, EventArgs e)
        {
            if (SubGroupChanged != null)
            {
                SubGroupChanged(sender, e);
            }

            validateDeleteGroupsCheckboxes();
        }

        /// <summary>
        /// Maps the attribute control's validity to OK/Apply state, using resource texts for the
        /// invalid case.
        /// </summary>
        private void groupAttributesControl1_ValidChanged(object sender, bool isValid)
        {
            if (!isValid)
            {
                SetOkAndApply(false, Resources.InvalidCustomAttributeTitle, Resources.InvalidCustomAttribute);
            }
            else
            {
                SetOkAndApply(true, "", "");
            }
        }

        private void checkBoxRemUsers_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when ReadSettings assigns the checkbox, writing the same value back.
            this.GroupReconcileSettings.RemoveUsersFromExchange = checkBoxRemUsers.Checked;
        }
    }
}
