/*
 * Shows a confirmation dialog that either removes a workspace group or, when isUndelete is set,
 * restores it. The user picks between acting on the group alone or on the group together with its
 * members. The constructor sets the captions for the chosen mode, selects the group-only option by
 * default, and creates a presenter bound to this view. ShowForm shows the dialog modally and
 * raises RemoveGroup only when the dialog closes with OK. RemoveBoth then reports which option was
 * chosen.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ParticipantManager.Presenters;

namespace ParticipantManager.Views
{
    public class RemoveGroupView : DevExpress.XtraEditors.XtraForm,
        IRemoveGroup
    {
        private RemoveGroupPresenter m_presenter;

        /// <summary>
        /// While one option unchecks the other, this flag makes the CheckedChanged event raised by
        /// that change return early instead of re-entering.
        /// </summary>
        private bool handleClick;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.LabelControl labelRemoveGroup;
        private DevExpress.XtraEditors.CheckEdit rbnRemoveGroup;
        private DevExpress.XtraEditors.CheckEdit rbnRemoveBoth;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnRemove;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        public RemoveGroupView(IUIWorkspace workspace, IUIWorkspaceUserGroup group, bool isUndelete)
        {
            InitializeComponent();

            if (isUndelete)
            {
                Text = Properties.Resources.RGV_UndeleteTitle;
                labelRemoveGroup.Text = string.Format(Properties.Resources.RGV_UndeleteGroup, group.GroupName);
                rbnRemoveGroup.Text = Properties.Resources.RGV_UndeleteGroup1;
                rbnRemoveBoth.Text = Properties.Resources.RGV_UndeleteGroup2;
                btnRemove.Text = Properties.Resources.RGV_Undelete;
            }
            else
            {
                Text = Properties.Resources.RGV_Title;
                labelRemoveGroup.Text = string.Format(Properties.Resources.RGV_RemoveGroup, group.GroupName);
                rbnRemoveGroup.Text = Properties.Resources.RGV_RemoveGroup1;
                rbnRemoveBoth.Text = Properties.Resources.RGV_RemoveGroup2;
                btnRemove.Text = Properties.Resources.RGV_Remove;
            }

            btnCancel.Text = Properties.Resources.RGV_Cancel;

            // Setting this raises radioButton_CheckedChanged, which clears rbnRemoveBoth, so the
            // dialog opens with exactly one option selected.
            rbnRemoveGroup.Checked = true;

            m_presenter = new RemoveGroupPresenter(this, workspace, group, isUndelete);
        }

        public event EventHandler<EventArgs> RemoveGroup;

        public void ShowForm(IWin32Window parent)
        {
            // Only btnRemove closes with OK. Cancel or closing the window raises nothing, and
            // listeners get null event args.
            if (ShowDialog(parent) == DialogResult.OK)
            {
                if (RemoveGroup != null)
                {
                    RemoveGroup(this, null);
                }
            }
        }

        public RemoveGroupPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        public bool RemoveBoth
        {
            get
            {
                return rbnRemoveBoth.Checked;
            }
        }

        /// <summary>
        /// Both CheckEdits look like radio buttons but are independent controls, so this handler
        /// makes them exclusive by clearing the one that did not raise the event.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (handleClick)
            {
                return;
            }

            handleClick = true;

            if (sender == rbnRemoveGroup)
            {
                rbnRemoveBoth.Checked = false;
            }
            else if (sender == rbnRemoveBoth)
            {
                rbnRemoveGroup.Checked = false;
            }

            handleClick = false;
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
        /// The DialogResult values assigned to btnRemove and btnCancel here decide what ShowForm
        /// receives. The captions set here are replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoveGroupView));
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.labelRemoveGroup = new DevExpress.XtraEditors.LabelControl();
            this.rbnRemoveGroup = new DevExpress.XtraEditors.CheckEdit();
            this.rbnRemoveBoth = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbnRemoveGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbnRemoveBoth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = Properties.Resources.delete_32;
            this.pictureEdit1.Location = new System.Drawing.Point(12, 12);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(32, 32);
            this.pictureEdit1.TabIndex = 2;
            // 
            // labelRemoveGroup
            // 
            this.labelRemoveGroup.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelRemoveGroup.Appearance.Options.UseFont = true;
            this.labelRemoveGroup.Appearance.Options.UseTextOptions = true;
            this.labelRemoveGroup.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelRemoveGroup.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelRemoveGroup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelRemoveGroup.Location = new System.Drawing.Point(67, 22);
            this.labelRemoveGroup.Name = "labelRemoveGroup";
            this.labelRemoveGroup.Size = new System.Drawing.Size(316, 35);
            this.labelRemoveGroup.TabIndex = 3;
            this.labelRemoveGroup.Text = "Are you sure you want to remove the Product Delivery group?";
            // 
            // rbnRemoveGroup
            // 
            this.rbnRemoveGroup.Location = new System.Drawing.Point(5, 9);
            this.rbnRemoveGroup.Name = "rbnRemoveGroup";
            this.rbnRemoveGroup.Properties.Appearance.Options.UseTextOptions = true;
            this.rbnRemoveGroup.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.rbnRemoveGroup.Properties.AutoHeight = false;
            this.rbnRemoveGroup.Properties.Caption = "Remove the group, but keep the members on the workspace.";
            this.rbnRemoveGroup.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbnRemoveGroup.Size = new System.Drawing.Size(298, 40);
            this.rbnRemoveGroup.TabIndex = 0;
            this.rbnRemoveGroup.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbnRemoveBoth
            // 
            this.rbnRemoveBoth.Location = new System.Drawing.Point(5, 55);
            this.rbnRemoveBoth.Name = "rbnRemoveBoth";
            this.rbnRemoveBoth.Properties.Appearance.Options.UseTextOptions = true;
            this.rbnRemoveBoth.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.rbnRemoveBoth.Properties.AutoHeight = false;
            this.rbnRemoveBoth.Properties.Caption = "Remove both the group and its members from the workspace.";
            this.rbnRemoveBoth.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbnRemoveBoth.Size = new System.Drawing.Size(298, 40);
            this.rbnRemoveBoth.TabIndex = 1;
            this.rbnRemoveBoth.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(273, 182);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // btnRemove
            // 
            this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnRemove.Location = new System.Drawing.Point(117, 182);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(150, 23);
            this.btnRemove.TabIndex = 0;
            this.btnRemove.Text = "Remove";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.rbnRemoveGroup);
            this.panelControl1.Controls.Add(this.rbnRemoveBoth);
            this.panelControl1.Location = new System.Drawing.Point(67, 54);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(316, 108);
            this.panelControl1.TabIndex = 4;
            // 
            // RemoveGroupView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(395, 217);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.labelRemoveGroup);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = Properties.Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RemoveGroupView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RemoveGroupView";
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbnRemoveGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbnRemoveBoth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
