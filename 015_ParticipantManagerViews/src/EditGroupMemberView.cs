/*
 * Shows a modal DevExpress dialog for choosing the roles a group member holds. Callers fill the
 * read-only labels through the GroupName, UserName and OrganizationName setters. They set
 * MemberRoles to build the checklist, then SelectedMemberRoles to pre-check entries, then call
 * ShowEditGroupMemberView and read SelectedMemberRoles back after it returns true. That order
 * matters, because setting MemberRoles clears the list and any checks made before it. The Save
 * button starts disabled and is enabled by the first check change.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;

using ParticipantManager.Presenters;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace ParticipantManager.Views
{
	public class EditGroupMemberView : DevExpress.XtraEditors.XtraForm, IEditGroupMemberView, IView
	{		
		#region Variables
		private ParticipantManager.Presenters.EditGroupMemberViewPresenter presenter;
		private string[] groupMemberRoles;
		private System.Windows.Forms.Control parentForm;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckedListBoxControl MemberRolegroupList;
		private DevExpress.XtraEditors.LabelControl labelName;
		private DevExpress.XtraEditors.LabelControl labelOrg;
		private DevExpress.XtraEditors.LabelControl LabelMemberRole;
		private DevExpress.XtraEditors.ImageListBoxControl imglistAllGroups;
		private DevExpress.XtraEditors.SimpleButton btnClose;
		private DevExpress.XtraEditors.SimpleButton btnSave;
		private DevExpress.XtraEditors.LabelControl LabelNameValue;
		private DevExpress.XtraEditors.LabelControl LabelOrgValue;
		private DevExpress.XtraEditors.LabelControl LabelGroup;
		private DevExpress.XtraEditors.LabelControl LabelGroupValue;
		private DevExpress.XtraEditors.GroupControl MemberDetailsGroup;
		private DevExpress.XtraEditors.GroupControl MemberRolesGroup;
		#endregion
		#region Constructors

		public EditGroupMemberView(System.Windows.Forms.Control parentForm)
		{
			InitializeComponent();
			this.parentForm = parentForm;
			// The presenter is created after InitializeComponent, so every control already exists
			// when it receives this view.
			presenter = new EditGroupMemberViewPresenter(this);
			this.parentForm = parentForm;
			InitResources();
		}
		#endregion

		#region InitFunctions

		private void InitResources()
		{
			this.Text = Properties.Resources.EGM_Title;
			btnSave.Text = Properties.Resources.EGM_Save;
			labelOrg.Text = Properties.Resources.EGM_Organization;
			LabelMemberRole.Text = Properties.Resources.EGM_MemberRoles;
			btnClose.Text = Properties.Resources.EGM_Cancel;
			labelName.Text = Properties.Resources.EGM_LabelName;
			LabelGroup.Text = Properties.Resources.EGM_Group;
		}
		#endregion


		#region IEditGroupMemberView Members

		public bool ShowEditGroupMemberView(bool bulkMode)
		{
			// In bulk mode the name, organization and group panel is hidden. The roles panel is
			// docked to Fill, so it takes over the space.
			MemberDetailsGroup.Visible = !bulkMode;

			// ShowDialog blocks until the form closes. Save carries DialogResult.OK and Cancel
			// carries DialogResult.Cancel, so this returns true only when Save closed the dialog.
			bool returnValue = (DialogResult.OK == base.ShowDialog(this.parentForm));
			return returnValue;

		}

		public string GroupName
		{
			set
			{
				this.LabelGroupValue.Text = value;
			}
		}

		public string UserName
		{
			set
			{
				this.LabelNameValue.Text = value;
			}
		}

		public string OrganizationName
		{
			set
			{
				this.LabelOrgValue.Text = value;
			}
		}

        public string[] MemberRoles
        {
            set
            {
                // Any previous items and their check states are discarded. A null array leaves the
                // list empty.
                this.groupMemberRoles = value;
                this.MemberRolegroupList.Items.Clear();

                if (groupMemberRoles != null)
                {
                    foreach (string role in groupMemberRoles)
                    {
                        // Null or empty role names are skipped, and the rest are added unchecked.
                        // Duplicate names appear twice.
                        if (!string.IsNullOrEmpty(role))
                        {
                            this.MemberRolegroupList.Items.Add(role, false);
                        }

                    }
                }
            }
        }

		public string[] SelectedMemberRoles
		{
			get
			{
				List <string> memberRoles = new List<string>();

				// The CheckState test keeps only fully checked items. If nothing is checked, an
				// empty array is returned, never null.
				foreach (CheckedListBoxItem item in MemberRolegroupList.CheckedItems)
				{
					if ((null !=item) && (item.CheckState == System.Windows.Forms.CheckState.Checked))
					{                        
						memberRoles.Add(item.Value as string);
					}

				}
				return memberRoles.ToArray();
			}
			set
			{
                // Setting this only adds checks and never clears existing ones. Each name is
                // matched case-insensitively to the first list item with that text, and names not
                // in the list are ignored. For example, with items {"Admin","Viewer"} and value
                // {"admin","Guest"}, only Admin gets checked.
                if (value != null)
				{
					foreach (string role in value)
					{
						if (!string.IsNullOrEmpty(role))
						{
							var index = -1;
							for (int i = 0; i < this.MemberRolegroupList.Items.Count && index < 0; i++)
							{
								if (string.Equals(this.MemberRolegroupList.Items[i].Value as string, role, System.StringComparison.OrdinalIgnoreCase))
								{
									index = i;
								}
							}
							if (index >= 0)
							{
								this.MemberRolegroupList.SetItemChecked(index, true);
							}
						}
					}
				}
            }
		}
		#endregion

		private void MemberRolegroupList_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
		{
			// Save stays enabled after any toggle, even if the user restores the original
			// selection.
			btnSave.Enabled = true;
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer-owned components are released only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditGroupMemberView));
			this.MemberRolegroupList = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.labelName = new DevExpress.XtraEditors.LabelControl();
			this.labelOrg = new DevExpress.XtraEditors.LabelControl();
			this.LabelMemberRole = new DevExpress.XtraEditors.LabelControl();
			this.imglistAllGroups = new DevExpress.XtraEditors.ImageListBoxControl();
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.LabelNameValue = new DevExpress.XtraEditors.LabelControl();
			this.LabelOrgValue = new DevExpress.XtraEditors.LabelControl();
			this.LabelGroup = new DevExpress.XtraEditors.LabelControl();
			this.LabelGroupValue = new DevExpress.XtraEditors.LabelControl();
			this.MemberDetailsGroup = new DevExpress.XtraEditors.GroupControl();
			this.MemberRolesGroup = new DevExpress.XtraEditors.GroupControl();
			((System.ComponentModel.ISupportInitialize)(this.MemberRolegroupList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imglistAllGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MemberDetailsGroup)).BeginInit();
			this.MemberDetailsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MemberRolesGroup)).BeginInit();
			this.MemberRolesGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// MemberRolegroupList
			// 
			this.MemberRolegroupList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.MemberRolegroupList.CheckOnClick = true;
			this.MemberRolegroupList.HorizontalScrollbar = true;
			this.MemberRolegroupList.Location = new System.Drawing.Point(85, 31);
			this.MemberRolegroupList.Name = "MemberRolegroupList";
			this.MemberRolegroupList.Size = new System.Drawing.Size(227, 112);
			this.MemberRolegroupList.TabIndex = 25;
			this.MemberRolegroupList.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.MemberRolegroupList_ItemCheck);
			// 
			// labelName
			// 
			this.labelName.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelName.Appearance.Options.UseFont = true;
			this.labelName.Location = new System.Drawing.Point(9, 9);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(35, 13);
			this.labelName.TabIndex = 23;
			this.labelName.Text = "Name:";
			// 
			// labelOrg
			// 
			this.labelOrg.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelOrg.Appearance.Options.UseFont = true;
			this.labelOrg.Location = new System.Drawing.Point(9, 28);
			this.labelOrg.Name = "labelOrg";
			this.labelOrg.Size = new System.Drawing.Size(75, 13);
			this.labelOrg.TabIndex = 24;
			this.labelOrg.Text = "Organization:";
			// 
			// LabelMemberRole
			// 
			this.LabelMemberRole.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.LabelMemberRole.Appearance.Options.UseFont = true;
			this.LabelMemberRole.Location = new System.Drawing.Point(9, 6);
			this.LabelMemberRole.Name = "LabelMemberRole";
			this.LabelMemberRole.Size = new System.Drawing.Size(78, 13);
			this.LabelMemberRole.TabIndex = 22;
			this.LabelMemberRole.Text = "Member Role:";
			// 
			// imglistAllGroups
			// 
			this.imglistAllGroups.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
			this.imglistAllGroups.DisplayMember = "GroupName";
			this.imglistAllGroups.ImageIndexMember = "GroupType";
			this.imglistAllGroups.Location = new System.Drawing.Point(-593, 283);
			this.imglistAllGroups.Name = "imglistAllGroups";
			this.imglistAllGroups.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.imglistAllGroups.Size = new System.Drawing.Size(159, 267);
			this.imglistAllGroups.TabIndex = 28;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(183, 151);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(69, 23);
			this.btnClose.TabIndex = 27;
			this.btnClose.Text = "&Cancel";
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(258, 151);
			this.btnSave.Name = "btnSave";
			this.btnSave.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
			this.btnSave.Size = new System.Drawing.Size(69, 23);
			this.btnSave.TabIndex = 26;
			this.btnSave.Text = "OK";
			// 
			// LabelNameValue
			// 
			this.LabelNameValue.AutoEllipsis = true;
			this.LabelNameValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.LabelNameValue.Location = new System.Drawing.Point(105, 9);
			this.LabelNameValue.Name = "LabelNameValue";
			this.LabelNameValue.Size = new System.Drawing.Size(194, 13);
			this.LabelNameValue.TabIndex = 23;
			this.LabelNameValue.Text = "First Name LastName";
			// 
			// LabelOrgValue
			// 
			this.LabelOrgValue.AutoEllipsis = true;
			this.LabelOrgValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.LabelOrgValue.Location = new System.Drawing.Point(105, 28);
			this.LabelOrgValue.Name = "LabelOrgValue";
			this.LabelOrgValue.Size = new System.Drawing.Size(194, 13);
			this.LabelOrgValue.TabIndex = 23;
			this.LabelOrgValue.Text = "Lanvivio Inc";
			// 
			// LabelGroup
			// 
			this.LabelGroup.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.LabelGroup.Appearance.Options.UseFont = true;
			this.LabelGroup.Location = new System.Drawing.Point(9, 47);
			this.LabelGroup.Name = "LabelGroup";
			this.LabelGroup.Size = new System.Drawing.Size(40, 13);
			this.LabelGroup.TabIndex = 22;
			this.LabelGroup.Text = "Group :";
			// 
			// LabelGroupValue
			// 
			this.LabelGroupValue.AutoEllipsis = true;
			this.LabelGroupValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.LabelGroupValue.Location = new System.Drawing.Point(105, 47);
			this.LabelGroupValue.Name = "LabelGroupValue";
			this.LabelGroupValue.Size = new System.Drawing.Size(194, 13);
			this.LabelGroupValue.TabIndex = 23;
			this.LabelGroupValue.Text = "Employee Group";
			// 
			// MemberDetailsGroup
			// 
			this.MemberDetailsGroup.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.MemberDetailsGroup.Appearance.Options.UseBackColor = true;
			this.MemberDetailsGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.MemberDetailsGroup.Controls.Add(this.labelOrg);
			this.MemberDetailsGroup.Controls.Add(this.LabelGroup);
			this.MemberDetailsGroup.Controls.Add(this.labelName);
			this.MemberDetailsGroup.Controls.Add(this.LabelNameValue);
			this.MemberDetailsGroup.Controls.Add(this.LabelOrgValue);
			this.MemberDetailsGroup.Controls.Add(this.LabelGroupValue);
			this.MemberDetailsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.MemberDetailsGroup.Location = new System.Drawing.Point(0, 0);
			this.MemberDetailsGroup.Name = "MemberDetailsGroup";
			this.MemberDetailsGroup.ShowCaption = false;
			this.MemberDetailsGroup.Size = new System.Drawing.Size(331, 79);
			this.MemberDetailsGroup.TabIndex = 29;
			// 
			// MemberRolesGroup
			// 
			this.MemberRolesGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.MemberRolesGroup.Controls.Add(this.LabelMemberRole);
			this.MemberRolesGroup.Controls.Add(this.MemberRolegroupList);
			this.MemberRolesGroup.Controls.Add(this.btnSave);
			this.MemberRolesGroup.Controls.Add(this.btnClose);
			this.MemberRolesGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MemberRolesGroup.Location = new System.Drawing.Point(0, 79);
			this.MemberRolesGroup.Name = "MemberRolesGroup";
			this.MemberRolesGroup.ShowCaption = false;
			this.MemberRolesGroup.Size = new System.Drawing.Size(331, 178);
			this.MemberRolesGroup.TabIndex = 30;
			// 
			// EditGroupMemberView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(331, 257);
			this.Controls.Add(this.MemberRolesGroup);
			this.Controls.Add(this.MemberDetailsGroup);
			this.Controls.Add(this.imglistAllGroups);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "EditGroupMemberView";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Edit Group Member ";
			((System.ComponentModel.ISupportInitialize)(this.MemberRolegroupList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imglistAllGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MemberDetailsGroup)).EndInit();
			this.MemberDetailsGroup.ResumeLayout(false);
			this.MemberDetailsGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MemberRolesGroup)).EndInit();
			this.MemberRolesGroup.ResumeLayout(false);
			this.MemberRolesGroup.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
