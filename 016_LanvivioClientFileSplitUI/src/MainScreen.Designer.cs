namespace Lanvivio.Client.FileSplit.UI
{
    partial class MainScreen
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainScreen));
            this.defaultBarAndDockingController1 = new DevExpress.XtraBars.DefaultBarAndDockingController(this.components);
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.distributionsView1 = new Lanvivio.Client.FileSplit.UI.Views.DistributionsView();
            this.distributionDetailsView1 = new Lanvivio.Client.FileSplit.UI.Views.DistributionDetailsView();
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(19, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.distributionsView1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.distributionDetailsView1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(773, 566);
            this.splitContainerControl1.SplitterPosition = 231;
            this.splitContainerControl1.TabIndex = 3;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // distributionsView1
            // 
            this.distributionsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributionsView1.Location = new System.Drawing.Point(0, 0);
            this.distributionsView1.Name = "distributionsView1";
            this.distributionsView1.SelectedItems = ((System.Collections.Generic.ICollection<Lanvivio.Client.BaseUI.IUIObject>)(resources.GetObject("distributionsView1.SelectedItems")));
            this.distributionsView1.Size = new System.Drawing.Size(769, 197);
            this.distributionsView1.TabIndex = 0;
            // 
            // distributionDetailsView1
            // 
            this.distributionDetailsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distributionDetailsView1.Location = new System.Drawing.Point(0, 0);
            this.distributionDetailsView1.Name = "distributionDetailsView1";
            this.distributionDetailsView1.Size = new System.Drawing.Size(769, 355);
            this.distributionDetailsView1.TabIndex = 0;
            // 
            // MainScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(967, 716);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "MainScreen";
            this.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.MSV_Title;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateNewDistributionView_FormClosing);
            this.Shown += new System.EventHandler(this.MainView_Shown);
            this.Icon = Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            ((System.ComponentModel.ISupportInitialize)(this.defaultBarAndDockingController1.Controller)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.DefaultBarAndDockingController defaultBarAndDockingController1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private Lanvivio.Client.FileSplit.UI.Views.DistributionDetailsView distributionDetailsView1;
        private Lanvivio.Client.FileSplit.UI.Views.DistributionsView distributionsView1;
    }
}
