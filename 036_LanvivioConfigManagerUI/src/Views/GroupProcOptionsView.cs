/*
 * Holds two sets of options in one user control: group creation and removal checkboxes, exposed as
 * plain boolean properties, and group reconciliation choices, stored in a
 * GroupReconciliationSettings object. On Load the control creates its presenter, copies the stored
 * settings into the radio buttons and checkboxes, sets which controls are enabled, and only then
 * marks itself loaded; that flag changes how later radio-button changes treat the type checkboxes
 * and the attribute control. The reconciliation handlers all write through GroupReconcileSettings,
 * whose getter copies the attribute control's value into First on each read. Problems are reported
 * through an error on DeleteGroupCheckBox, read via ValidationErrors, and through InvalidSettings
 * events raised by SetOkAndApply.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.ConfigManagerUI.Interactors;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    public partial class GroupProcOptionsView : UserControl, IGroupProcOptionsView
    {
        /// <summary>
        /// Stays null until the Load handler runs, so Presenter returns null before then.
        /// </summary>
        GroupProcOptionsPresenter m_presenter;
        MainOptionsPresenter m_mainPresenter;
        /// <summary>
        /// False while ReadSettings runs during Load, so radio changes it triggers restore stored
        /// type flags and keep stored attributes instead of applying defaults and clearing them.
        /// </summary>
        private bool hasBeenLoaded = false;
        private GroupReconciliationSettings groupRecSettings = new GroupReconciliationSettings();

        public GroupProcOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;
            // The resource texts replace the designer texts, so they must be set after
            // InitializeComponent creates the controls.
            InitializeComponent();

            TitleLabel.Text = Resources.GPV_TitleLabel;
            CreateGroupsCheckBox.Text = Resources.POV_CreateGroup;
            DeleteGroupCheckBox.Text = Resources.POV_DeleteGroup;
            WorkspaceGroupCheckBox.Text = Resources.POV_WSGroup;
            BuyerGroupCheckBox.Text = Resources.POV_BuyerGroup;
            CollaborationGroup.Text = Resources.POV_Collaboration;

            
        }

       

        /// <summary>
        /// Each read overwrites First with the attribute control's current value, so every handler
        /// that goes through this getter leaves First in step with the control; a null field is
        /// replaced by a new instance.
        /// </summary>
        public GroupReconciliationSettings GroupReconcileSettings 
        {
            get
            {
                if (groupRecSettings == null)
                {
                    groupRecSettings = new GroupReconciliationSettings();
                }
               
                    groupRecSettings.First =  groupAttributesControl1.GroupReconcileAttr;
               
                return groupRecSettings;
            }

            set 
            {
                groupRecSettings = value;
                // The control is updated only when GroupAttributes has at least one entry; a null
                // value is stored as given and replaced by a new instance on the next read.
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
        /// Raised by DeleteGroupCheckBox_CheckedChanged before the sub-checkboxes are enabled or
        /// disabled, with the checkbox as sender.
        /// </summary>
        public event EventHandler<EventArgs> DeleteGroupChanged;

        /// <summary>
        /// Raised by each of the three removal type checkboxes, with that checkbox as sender.
        /// </summary>
        public event EventHandler<EventArgs> SubGroupChanged;

        /// <summary>
        /// Write-only; hiding the panel hides every reconciliation control at once.
        /// </summary>
        public bool ShowGroupReconciliationOptions
        {
            set { GroupReconciliationOptionsPanel.Visible = value; }
        }

        #region IBaseOptionsView Members

        public string ViewName
        {
            get { return Resources.GroupProcessingOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Only the error on DeleteGroupCheckBox is reported; validateDeleteGroupsCheckboxes resets
        /// it to an empty string when the removal options are consistent.
        /// </summary>
        public string ValidationErrors
        {
            get { return OptionsErrorProvider.GetError(DeleteGroupCheckBox); }
        }

        public event EventHandler InvalidSettings;
        #endregion

        #region Private Methods

        /// <summary>
        /// Setting a radio button's Checked raises radioButton_CheckedChanged; because
        /// hasBeenLoaded is still false, the GroupTypes case copies IsBuyer, IsCollaboration and
        /// IsWorkspace into the checkboxes, and their handlers then rebuild GroupTypeFilters.
        /// </summary>
        void ReadSettings()
        {
            if (GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.GroupAttributes)
            {
                radioButtonGrpAttribs.Checked = true;
                if (GroupReconcileSettings.First != null)
                {
                    groupAttributesControl1.GroupReconcileAttr = GroupReconcileSettings.First;
                }
            }
            else if (GroupReconcileSettings.ReconcileType == GroupReconciliationTypes.GroupTypes)
            {
                radioButtonGrpType.Checked = true;
            }
            else
            {
                radioButtonAllGrps.Checked = true;
            }

            checkBoxRemUsers.Checked = GroupReconcileSettings.RemoveUsersFromExchange;

        }

        /// <summary>
        /// Only the controls for the selected mode are enabled; the attribute mode does not call
        /// SetOkAndApply, so in that mode OK and Apply follow the attribute control's ValidChanged
        /// reports.
        /// </summary>
        void SetEnabled()
        {
            if (radioButtonGrpType.Checked)
            {
                groupAttributesControl1.Enabled =false;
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
        /// Does nothing when no one subscribes; when enabling, the title and message are passed as
        /// empty strings.
        /// </summary>
        void SetOkAndApply(Boolean areEnabled, String title, String message)
        {
            if (InvalidSettings != null)
            {
                InvalidSettingsArg mes = new InvalidSettingsArg(areEnabled, title, message);
                InvalidSettings(this, mes);
            }

        }

        #endregion

        /// <summary>
        /// The presenter is created before the settings are read, and hasBeenLoaded is set last so
        /// that every change raised by ReadSettings and SetEnabled is handled as a restore, not a
        /// user edit.
        /// </summary>
        private void GroupProcOptionsView_Load(object sender, EventArgs e)
        {
            m_presenter = new GroupProcOptionsPresenter(this, m_mainPresenter);

            ReadSettings();
            SetEnabled();
            hasBeenLoaded = true;
        }

        /// <summary>
        /// Each radio button change re-runs SetEnabled first; the final else branch covers
        /// radioButtonAllGrps and does not test Checked, so it runs both when that button is
        /// checked and when it is unchecked.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            SetEnabled();

            if (sender == radioButtonGrpType)
            {
                if (radioButtonGrpType.Checked)
                {
                    GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.GroupTypes;

                    // During load the stored flags are restored; after load, switching to group
                    // types selects all three types by default.
                    if (!hasBeenLoaded)
                    {
                        checkBoxBuyer.Checked = GroupReconcileSettings.IsBuyer;
                        checkBoxCollab.Checked = GroupReconcileSettings.IsCollaboration;
                        checkBoxExchange.Checked = GroupReconcileSettings.IsWorkspace;
                    }
                    else
                    {
                        checkBoxBuyer.Checked = true;
                        checkBoxCollab.Checked = true;
                        checkBoxExchange.Checked = true;
                    }
                }
                else
                {
                    // Clearing the checkboxes runs their handlers, which remove the Ws, Buyer and
                    // Collab bits from GroupTypeFilters.
                    checkBoxBuyer.Checked = false;
                    checkBoxCollab.Checked = false;
                    checkBoxExchange.Checked = false;
                }

                // Attributes are cleared only after load, so the stored attributes survive the
                // restore in ReadSettings.
                if (hasBeenLoaded)
                {
                    groupAttributesControl1.ClearAttribute();
                }
            }

            else if (sender == radioButtonGrpAttribs)
            {
                if (radioButtonGrpAttribs.Checked)
                {
                    GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.GroupAttributes;
                }

                // Runs on both checking and unchecking, so the attribute control is switched off
                // as soon as another mode is chosen.
                groupAttributesControl1.SetEnabled(radioButtonGrpAttribs.Checked);

            }
            else
            {
                GroupReconcileSettings.ReconcileType = GroupReconciliationTypes.All;
                if (hasBeenLoaded)
                {
                    groupAttributesControl1.ClearAttribute();
                }
            }
        }

        /// <summary>
        /// OR sets the Ws bit and AND with its complement clears it, leaving other bits alone; for
        /// example Buyer|Collab becomes Buyer|Collab|Ws when checked and returns to Buyer|Collab
        /// when unchecked.
        /// </summary>
        private void checkBoxExchange_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxExchange.Checked)
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters | GroupFilterTypes.Ws;
            }
            else
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters & ~GroupFilterTypes.Ws;
            }

        }

        /// <summary>
        /// Same bit handling as the Exchange checkbox, applied to the Buyer flag.
        /// </summary>
        private void checkBoxBuyer_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxBuyer.Checked)
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters | GroupFilterTypes.Buyer;
            }
            else
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters & ~GroupFilterTypes.Buyer;
            }
        }

        /// <summary>
        /// Same bit handling as the Exchange checkbox, applied to the Collab flag.
        /// </summary>
        private void checkBoxCollab_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxCollab.Checked)
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters | GroupFilterTypes.Collab;
            }
            else
            {
                GroupReconcileSettings.GroupTypeFilters = GroupReconcileSettings.GroupTypeFilters & ~GroupFilterTypes.Collab;
            }
        }

        /// <summary>
        /// Fails only when removal of empty groups is on but none of the three types is chosen; in
        /// every other case the error is cleared with an empty string. The callers shown ignore the
        /// return value.
        /// </summary>
        private bool validateDeleteGroupsCheckboxes()
        {
            if (DeleteGroupCheckBox.Checked == true)
            {
                if (WorkspaceGroupCheckBox.Checked == false && BuyerGroupCheckBox.Checked == false && CollaborationGroup.Checked == false)
                {
                    OptionsErrorProvider.SetError(DeleteGroupCheckBox, ILResources.GetString("GARRORIX_ProcessOptionMinOneGroup"));
                    return false;
                }
            }
            OptionsErrorProvider.SetError(DeleteGroupCheckBox, "");
            return true;
        }

        private void DeleteGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (DeleteGroupChanged != null)
            {
                DeleteGroupChanged(sender, e);
            }
            // Unchecking disables the three type checkboxes but keeps their checked state, so
            // RemoveWorkspaceGroups and the others can still return true.
            WorkspaceGroupCheckBox.Enabled = DeleteGroupCheckBox.Checked;
            BuyerGroupCheckBox.Enabled = DeleteGroupCheckBox.Checked;
            CollaborationGroup.Enabled = DeleteGroupCheckBox.Checked;
            validateDeleteGroupsCheckboxes();
        }

        private void WorkspaceGroupCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SubGroupChanged != null)
            {
                SubGroupChanged(sender, e);
            }
            // Re-checked on each type change so the error appears or clears as soon as the last
            // type is unchecked or one is checked.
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
        /// An invalid attribute disables OK and Apply with the resource title and message; a valid
        /// one enables them again with empty texts.
        /// </summary>
        private void groupAttributesControl1_ValidChanged(object sender, bool isValid)
        {
            if (isValid == false)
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
            // Written straight into the settings object, which then holds the checkbox value until
            // the next change.
            GroupReconcileSettings.RemoveUsersFromExchange = checkBoxRemUsers.Checked;
        }

        
    }
}
