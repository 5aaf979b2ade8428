namespace Lanvivio.Client.FileSplit.UI
{
    partial class Reports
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
            new System.ComponentModel.ComponentResourceManager(typeof(Reports));
            this.reportsView1 = new Lanvivio.Client.FileSplit.UI.Views.ReportsView();
            this.btnExit = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // reportsView1
            // 
            this.reportsView1.Location = new System.Drawing.Point(0, 0);
            this.reportsView1.Name = "reportsView1";
            this.reportsView1.Size = new System.Drawing.Size(479, 349);
            this.reportsView1.TabIndex = 0;
            this.reportsView1.Load += new System.EventHandler(this.reportsView1_Load);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(324, 346);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(479, 393);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.reportsView1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Icon = Lanvivio.Client.FileSplit.UI.Properties.Resources.wsb32;
            this.Name = "Reports";
            this.Text = "Reports";
            this.ResumeLayout(false);
        }

        private Lanvivio.Client.FileSplit.UI.Views.ReportsView reportsView1;
        private DevExpress.XtraEditors.SimpleButton btnExit;
    }
}
