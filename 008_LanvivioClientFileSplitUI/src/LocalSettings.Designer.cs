namespace Lanvivio.Client.FileSplit.UI
{
    partial class LocalSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.valueSetListView1 = new Lanvivio.Client.FileSplit.UI.Views.ValueSetListView();
            this.localSettingsView = new Lanvivio.Client.FileSplit.UI.Views.DistributionSettingsView() ;
            this.localSettingsView.SettingsContext = Lanvivio.Client.FileSplit.UI.Common.DataClasses.ShowDistributionSettings.LocalSettings;
            this.editValueSet1 = new Lanvivio.Client.FileSplit.UI.Views.EditValueSet();
            this.SuspendLayout();
            // 
            // valueSetListView1
            // 
            this.valueSetListView1.CurrentAction = Lanvivio.Client.FileSplit.UI.Common.DataClasses.ValueSetsListViewAction.LocalSettings;
            this.valueSetListView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.valueSetListView1.Location = new System.Drawing.Point(0, 0);
            this.valueSetListView1.Name = "valueSetListView1";
            this.valueSetListView1.Size = new System.Drawing.Size(208, 563);
            this.valueSetListView1.TabIndex = 0;
            // 
            // localSettingsView
            // 
            this.localSettingsView.DistributionSettingsUI = null;
            this.localSettingsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.localSettingsView.Location = new System.Drawing.Point(178, 0);
            this.localSettingsView.Name = "LocalSettingsView";
            this.localSettingsView.Size = new System.Drawing.Size(613, 563);
            this.localSettingsView.TabIndex = 1;
            //
            // editValueSet1
            //
            this.editValueSet1.Location = new System.Drawing.Point(184, 2);
            this.editValueSet1.Name = "editValueSet1";
            this.editValueSet1.Size = new System.Drawing.Size(370, 327);
            this.editValueSet1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.editValueSet1.TabIndex = 2;
            // 
            // LocalSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 630);
            this.Controls.Add(this.editValueSet1);
            this.Controls.Add(this.localSettingsView);
            this.Controls.Add(this.valueSetListView1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "LocalSettings";
            this.Text = FileSplit.UI.Properties.Resources.MSV_Title;
            this.Icon = FileSplit.UI.Properties.Resources.wsb32;
            this.EnabledChanged += new System.EventHandler(this.LocalSettings_EnabledChanged);
            this.ResumeLayout(false);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(LocalSettings_FormClosing);
        }

        #endregion

        private Views.ValueSetListView valueSetListView1;
        private Views.DistributionSettingsView localSettingsView;
        private Views.EditValueSet editValueSet1;
    }
}
