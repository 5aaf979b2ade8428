namespace Lanvivio.ConfigManagerUI.Views
{
    partial class RoleExclusionListView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button RemoveButton;
        private System.Windows.Forms.ListBox AllRolesListBox;
        private System.Windows.Forms.ListBox ExcludedRolesListBox;
        private System.Windows.Forms.Label AllRolesLabel;
        private System.Windows.Forms.Label ExcludedRolesLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.AddButton = new System.Windows.Forms.Button();
            this.RemoveButton = new System.Windows.Forms.Button();
            this.AllRolesListBox = new System.Windows.Forms.ListBox();
            this.ExcludedRolesListBox = new System.Windows.Forms.ListBox();
            this.AllRolesLabel = new System.Windows.Forms.Label();
            this.ExcludedRolesLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Location = new System.Drawing.Point(22, 6);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(356, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AddButton
            // 
            this.AddButton.Enabled = false;
            this.AddButton.Location = new System.Drawing.Point(179, 124);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(37, 23);
            this.AddButton.TabIndex = 3;
            this.AddButton.Text = ">";
            this.AddButton.UseVisualStyleBackColor = true;
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // RemoveButton
            // 
            this.RemoveButton.Enabled = false;
            this.RemoveButton.Location = new System.Drawing.Point(179, 169);
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.Size = new System.Drawing.Size(37, 23);
            this.RemoveButton.TabIndex = 4;
            this.RemoveButton.Text = "<";
            this.RemoveButton.UseVisualStyleBackColor = true;
            this.RemoveButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // AllRolesListBox
            // 
            this.AllRolesListBox.FormattingEnabled = true;
            this.AllRolesListBox.Location = new System.Drawing.Point(12, 74);
            this.AllRolesListBox.Name = "AllRolesListBox";
            this.AllRolesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.AllRolesListBox.Size = new System.Drawing.Size(160, 173);
            this.AllRolesListBox.TabIndex = 2;
            this.AllRolesListBox.SelectedIndexChanged += new System.EventHandler(this.AllRolesListBox_SelectedIndexChanged);
            // 
            // ExcludedRolesListBox
            // 
            this.ExcludedRolesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExcludedRolesListBox.FormattingEnabled = true;
            this.ExcludedRolesListBox.Location = new System.Drawing.Point(223, 72);
            this.ExcludedRolesListBox.Name = "ExcludedRolesListBox";
            this.ExcludedRolesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ExcludedRolesListBox.Size = new System.Drawing.Size(160, 173);
            this.ExcludedRolesListBox.TabIndex = 6;
            this.ExcludedRolesListBox.SelectedIndexChanged += new System.EventHandler(this.ExcludedRolesListBox_SelectedIndexChanged);
            // 
            // AllRolesLabel
            // 
            this.AllRolesLabel.Location = new System.Drawing.Point(9, 58);
            this.AllRolesLabel.Name = "AllRolesLabel";
            this.AllRolesLabel.Size = new System.Drawing.Size(163, 13);
            this.AllRolesLabel.TabIndex = 1;
            this.AllRolesLabel.Text = "All Roles";
            this.AllRolesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ExcludedRolesLabel
            // 
            this.ExcludedRolesLabel.Location = new System.Drawing.Point(221, 58);
            this.ExcludedRolesLabel.Name = "ExcludedRolesLabel";
            this.ExcludedRolesLabel.Size = new System.Drawing.Size(160, 13);
            this.ExcludedRolesLabel.TabIndex = 5;
            this.ExcludedRolesLabel.Text = "Excluded Roles";
            this.ExcludedRolesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;

            // 
            // RoleExclusionListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.AllRolesListBox);
            this.Controls.Add(this.AllRolesLabel);
            this.Controls.Add(this.ExcludedRolesLabel);
            this.Controls.Add(this.ExcludedRolesListBox);
            this.Controls.Add(this.RemoveButton);
            this.Controls.Add(this.AddButton);
            this.Name = "RoleExclusionListView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.RoleExclusionListView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
