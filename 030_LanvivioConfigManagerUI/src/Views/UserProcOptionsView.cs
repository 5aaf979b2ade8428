/*
 * A settings page that offers three defaults: a role picked from a drop-down list, a language
 * picked from a second list, and a check box for sending the alert at once. A
 * UserProcOptionsPresenter created on Load is given this view and the main presenter, and works
 * through the view's properties: it fills the lists and sets the chosen values. It can also read
 * the values back. The lists must be filled before the values are set, because the DefaultRole and
 * DefaultLangauage setters search only the items that are already in the combo boxes. Until Load
 * has run there is no presenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.ConfigManagerUI.Properties;

namespace Lanvivio.ConfigManagerUI.Views
{
    /// <summary>
    /// Defaults given to users that processing adds: role, language and whether the alert is sent
    /// at once.
    /// </summary>
    public class UserProcOptionsView : UserControl, IUserProcOptionsView
    {
        /// <summary>
        /// Created only in the Load handler, so Presenter returns null until the control has
        /// loaded.
        /// </summary>
        UserProcOptionsPresenter m_presenter;
        /// <summary>
        /// Kept from the constructor only so that it can be handed to the presenter when Load runs.
        /// </summary>
        MainOptionsPresenter m_mainPresenter;
        /// <summary>
        /// The collection exactly as it was given, which the getter returns; the combo box holds
        /// UserRoleBinding wrappers built from it instead.
        /// </summary>
        ICollection<WorkspaceUserRoleType> m_allRoles;

        private IContainer components = null;
        private Label TitleLabel;
        private Label DefaultRoleLabel;
        private ComboBox DefaultRoleComboBox;
        private Label DefaultLanguageLabel;
        private ComboBox DefaultLanguageComboBox;
        private CheckBox SendAlertImmediateCheckBox;

        public event EventHandler InvalidSettings;

        public UserProcOptionsView(MainOptionsPresenter mainPresenter)
        {
            m_mainPresenter = mainPresenter;

            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels; the resource texts
            // replace the designer's placeholder texts.
            TitleLabel.Text = Resources.POV_Title;
            DefaultRoleLabel.Text = Resources.POV_DefaultRole;
            DefaultLanguageLabel.Text = Resources.POV_DefaultLangauge;
            SendAlertImmediateCheckBox.Text = Resources.POV_SendAlertImmediate;
        }

        /// <summary>
        /// Each role is shown by its localized enum text and carries the role itself as its value.
        /// </summary>
        public ICollection<WorkspaceUserRoleType> AllRoles
        {
            get { return m_allRoles; }
            set
            {
                m_allRoles = value;
                // A null value yields an empty list, so the combo box is cleared rather than left
                // showing the earlier roles.
                ArrayList list = new ArrayList();
                if (value != null)
                {
                    foreach (WorkspaceUserRoleType role in value)
                    {
                        UserRoleBinding userRoleBinding = new UserRoleBinding();
                        userRoleBinding.DisplayRole = ILResources.GetEnumString(role);
                        userRoleBinding.ValueRole = role;
                        list.Add(userRoleBinding);
                    }
                }
                // The member names are set before DataSource, so the items are first bound already
                // using DisplayRole and ValueRole.
                this.DefaultRoleComboBox.DisplayMember = "DisplayRole";
                this.DefaultRoleComboBox.ValueMember = "ValueRole";
                this.DefaultRoleComboBox.DataSource = list;
            }
        }

        public List<string> AvailableLangauges
        {
            set
            {
                // The strings are shown as they are, and DefaultLangauage's setter searches
                // exactly these items.
                this.DefaultLanguageComboBox.DataSource = value;
            }
        }

        /// <summary>
        /// A role that is not in the list leaves nothing selected, and nothing selected reads back
        /// as None.
        /// </summary>
        public WorkspaceUserRoleType DefaultRole
        {
            get
            {
                UserRoleBinding selectedRole = this.DefaultRoleComboBox.SelectedItem as UserRoleBinding;
                return selectedRole != null ? selectedRole.ValueRole : WorkspaceUserRoleType.None;
            }
            set
            {
                this.DefaultRoleComboBox.SelectedIndex = -1;
                // Items are matched by ValueRole rather than by reference, because every set of
                // AllRoles builds new binding objects. If a role appears twice, the first match is
                // selected.
                foreach (object item in this.DefaultRoleComboBox.Items)
                {
                    UserRoleBinding roleBinding = item as UserRoleBinding;
                    if (roleBinding != null && roleBinding.ValueRole == value)
                    {
                        this.DefaultRoleComboBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public string DefaultLangauage
        {
            // With a DropDownList style this is the selected item's text, or empty when nothing is
            // selected.
            get { return this.DefaultLanguageComboBox.Text; }
            set
            {
                // FindStringExact ignores case and returns -1 when no item matches, so an unknown
                // language clears the selection.
                this.DefaultLanguageComboBox.SelectedIndex = this.DefaultLanguageComboBox.FindStringExact(value);
            }
        }

        public bool SendAlertImmediate
        {
            get { return this.SendAlertImmediateCheckBox.Checked; }
            set { this.SendAlertImmediateCheckBox.Checked = value; }
        }

        public string ViewName
        {
            get { return Lanvivio.ConfigManagerUI.Properties.Resources.UserOptions; }
        }

        public BaseConfigPresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// The choices come from fixed lists, so this page has nothing to report.
        /// </summary>
        public string ValidationErrors
        {
            get { return string.Empty; }
        }

        private void UserProcOptionsView_Load(object sender, EventArgs e)
        {
            m_presenter = new UserProcOptionsPresenter(this, m_mainPresenter);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both combo boxes use DropDownList, so only listed values can be chosen. The texts set
        /// here are replaced in the constructor, and the Load event that creates the presenter is
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.TitleLabel = new Label();
            this.DefaultRoleLabel = new Label();
            this.DefaultRoleComboBox = new ComboBox();
            this.DefaultLanguageLabel = new Label();
            this.DefaultLanguageComboBox = new ComboBox();
            this.SendAlertImmediateCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = DockStyle.Top;
            this.TitleLabel.Location = new Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new Size(400, 20);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "User processing options";
            this.TitleLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // DefaultRoleLabel
            // 
            this.DefaultRoleLabel.AutoSize = true;
            this.DefaultRoleLabel.Location = new Point(40, 70);
            this.DefaultRoleLabel.Name = "DefaultRoleLabel";
            this.DefaultRoleLabel.Size = new Size(106, 13);
            this.DefaultRoleLabel.TabIndex = 1;
            this.DefaultRoleLabel.Text = "Default Role Option:";
            // 
            // DefaultRoleComboBox
            // 
            this.DefaultRoleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DefaultRoleComboBox.FormattingEnabled = true;
            this.DefaultRoleComboBox.Location = new Point(190, 67);
            this.DefaultRoleComboBox.Name = "DefaultRoleComboBox";
            this.DefaultRoleComboBox.Size = new Size(170, 21);
            this.DefaultRoleComboBox.TabIndex = 2;
            // 
            // DefaultLanguageLabel
            // 
            this.DefaultLanguageLabel.AutoSize = true;
            this.DefaultLanguageLabel.Location = new Point(40, 105);
            this.DefaultLanguageLabel.Name = "DefaultLanguageLabel";
            this.DefaultLanguageLabel.Size = new Size(133, 13);
            this.DefaultLanguageLabel.TabIndex = 3;
            this.DefaultLanguageLabel.Text = "Default Language Option:";
            // 
            // DefaultLanguageComboBox
            // 
            this.DefaultLanguageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DefaultLanguageComboBox.FormattingEnabled = true;
            this.DefaultLanguageComboBox.Location = new Point(190, 102);
            this.DefaultLanguageComboBox.Name = "DefaultLanguageComboBox";
            this.DefaultLanguageComboBox.Size = new Size(170, 21);
            this.DefaultLanguageComboBox.TabIndex = 4;
            // 
            // SendAlertImmediateCheckBox
            // 
            this.SendAlertImmediateCheckBox.AutoSize = true;
            this.SendAlertImmediateCheckBox.Location = new Point(40, 145);
            this.SendAlertImmediateCheckBox.Name = "SendAlertImmediateCheckBox";
            this.SendAlertImmediateCheckBox.Size = new Size(330, 17);
            this.SendAlertImmediateCheckBox.TabIndex = 5;
            this.SendAlertImmediateCheckBox.Text = "Always notify me when files automatically placed in workspace";
            this.SendAlertImmediateCheckBox.UseVisualStyleBackColor = true;
            // 
            // UserProcOptionsView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.DefaultRoleLabel);
            this.Controls.Add(this.DefaultRoleComboBox);
            this.Controls.Add(this.DefaultLanguageLabel);
            this.Controls.Add(this.DefaultLanguageComboBox);
            this.Controls.Add(this.SendAlertImmediateCheckBox);
            this.Name = "UserProcOptionsView";
            this.Size = new Size(400, 275);
            this.Load += new EventHandler(this.UserProcOptionsView_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
