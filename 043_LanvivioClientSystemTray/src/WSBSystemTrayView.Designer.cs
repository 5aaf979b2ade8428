namespace Lanvivio.Client.SystemTray
{
    partial class WSBSystemTrayView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSBSystemTrayView));
            this.contextConnected = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemOpenWSB = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemWSBQueue = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemShowDW = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemShowPrintWizard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemOpenReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemSendErrorLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemLogOff = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemLogOn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemExitWSB = new System.Windows.Forms.ToolStripMenuItem();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextConnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextConnected
            // 
            this.contextConnected.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemOpenWSB,
            this.menuItemWSBQueue,
            this.menuItemShowDW,
            this.menuItemShowPrintWizard,
            this.toolStripMenuItem2,
            this.menuItemOpenReports,
            this.toolStripMenuItem3,
            this.menuItemOptions,
            this.menuItemSendErrorLog,
            this.toolStripMenuItem4,
            this.menuItemLogOff,
            this.menuItemLogOn,
            this.menuItemExitWSB});
            this.contextConnected.Name = "contextMenuStrip1";
            this.contextConnected.Size = new System.Drawing.Size(226, 242);
            this.contextConnected.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // menuItemOpenWSB
            // 
            this.menuItemOpenWSB.Name = "menuItemOpenWSB";
            this.menuItemOpenWSB.Size = new System.Drawing.Size(225, 22);
            this.menuItemOpenWSB.Text = "Open Workspace Builder";
            this.menuItemOpenWSB.Click += new System.EventHandler(this.menuItemOpenWSB_Click);
            // 
            // menuItemWSBQueue
            // 
            this.menuItemWSBQueue.Name = "menuItemWSBQueue";
            this.menuItemWSBQueue.Size = new System.Drawing.Size(225, 22);
            this.menuItemWSBQueue.Text = "View Workspace Update Queue";
            this.menuItemWSBQueue.Click += new System.EventHandler(this.menuItemWSBQueue_Click);
            // 
            // menuItemShowDW
            // 
            this.menuItemShowDW.Name = "menuItemShowDW";
            this.menuItemShowDW.Size = new System.Drawing.Size(225, 22);
            this.menuItemShowDW.Text = "Open Download Wizard";
            this.menuItemShowDW.Click += new System.EventHandler(this.menuItemShowDW_Click);
            // 
            // menuItemShowPrintWizard
            // 
            this.menuItemShowPrintWizard.Name = "menuItemShowPrintWizard";
            this.menuItemShowPrintWizard.Size = new System.Drawing.Size(225, 22);
            this.menuItemShowPrintWizard.Text = "Open Print Wizard";
            this.menuItemShowPrintWizard.Click += new System.EventHandler(this.MenuItemShowPrintWizard_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(222, 6);
            // 
            // menuItemOpenReports
            // 
            this.menuItemOpenReports.Name = "menuItemOpenReports";
            this.menuItemOpenReports.Size = new System.Drawing.Size(225, 22);
            this.menuItemOpenReports.Text = "Open Reports Folder";
            this.menuItemOpenReports.Click += new System.EventHandler(this.menuItemOpenReports_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(222, 6);
            // 
            // menuItemOptions
            // 
            this.menuItemOptions.Name = "menuItemOptions";
            this.menuItemOptions.Size = new System.Drawing.Size(225, 22);
            this.menuItemOptions.Text = "Options...";
            this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
            // 
            // menuItemSendErrorLog
            // 
            this.menuItemSendErrorLog.Name = "menuItemSendErrorLog";
            this.menuItemSendErrorLog.Size = new System.Drawing.Size(225, 22);
            this.menuItemSendErrorLog.Text = "Send Error Log";
            this.menuItemSendErrorLog.Click += new System.EventHandler(this.menuItemSendErrorLog_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(222, 6);
            // 
            // menuItemLogOff
            // 
            this.menuItemLogOff.Name = "menuItemLogOff";
            this.menuItemLogOff.Size = new System.Drawing.Size(225, 22);
            this.menuItemLogOff.Text = "Log Out";
            this.menuItemLogOff.Click += new System.EventHandler(this.menuItemLogOff_Click);
            // 
            // menuItemLogOn
            // 
            this.menuItemLogOn.Name = "menuItemLogOn";
            this.menuItemLogOn.Size = new System.Drawing.Size(225, 22);
            this.menuItemLogOn.Text = "Login...";
            this.menuItemLogOn.Visible = false;
            this.menuItemLogOn.Click += new System.EventHandler(this.menuItemLogOn_Click);
            // 
            // menuItemExitWSB
            // 
            this.menuItemExitWSB.Name = "menuItemExitWSB";
            this.menuItemExitWSB.Size = new System.Drawing.Size(225, 22);
            this.menuItemExitWSB.Text = "Exit Workspace Builder";
            this.menuItemExitWSB.Click += new System.EventHandler(this.menuItemExitWSB_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Lanvivio System Tray";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
            // 
            // WSBSystemTrayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WSBSystemTrayView";
            this.contextConnected.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip contextConnected;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenWSB;
        private System.Windows.Forms.ToolStripMenuItem menuItemWSBQueue;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem menuItemOpenReports;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem menuItemOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menuItemLogOff;
        private System.Windows.Forms.ToolStripMenuItem menuItemExitWSB;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ToolStripMenuItem menuItemLogOn;
        private System.Windows.Forms.ToolStripMenuItem menuItemShowDW;
        private System.Windows.Forms.ToolStripMenuItem menuItemShowPrintWizard;
        private System.Windows.Forms.ToolStripMenuItem menuItemSendErrorLog;
    }
}
