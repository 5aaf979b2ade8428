namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
	partial class PrintProgressForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labelDocPrint;
		private System.Windows.Forms.Label labelCurDoc;
		private System.Windows.Forms.ProgressBar printProgress;
		private System.Windows.Forms.Label labelRemaining;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Timer progressTimer;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintProgressForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.labelDocPrint = new System.Windows.Forms.Label();
			this.labelCurDoc = new System.Windows.Forms.Label();
			this.printProgress = new System.Windows.Forms.ProgressBar();
			this.labelRemaining = new System.Windows.Forms.Label();
			this.btnStop = new System.Windows.Forms.Button();
			this.progressTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = Lanvivio.FileDownloadWizard.Properties.Resources.printer;
			this.pictureBox1.Location = new System.Drawing.Point(12, 26);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// labelDocPrint
			// 
			this.labelDocPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelDocPrint.Location = new System.Drawing.Point(71, 26);
			this.labelDocPrint.Name = "labelDocPrint";
			this.labelDocPrint.Size = new System.Drawing.Size(308, 32);
			this.labelDocPrint.TabIndex = 1;
			this.labelDocPrint.Text = "The documents you selected are currently printing. Please wait.";
			// 
			// labelCurDoc
			// 
			this.labelCurDoc.AutoSize = true;
			this.labelCurDoc.Location = new System.Drawing.Point(12, 91);
			this.labelCurDoc.Name = "labelCurDoc";
			this.labelCurDoc.Size = new System.Drawing.Size(47, 13);
			this.labelCurDoc.TabIndex = 2;
			this.labelCurDoc.Text = "Printing:";
			// 
			// printProgress
			// 
			this.printProgress.Location = new System.Drawing.Point(12, 111);
			this.printProgress.Name = "printProgress";
			this.printProgress.Size = new System.Drawing.Size(367, 23);
			this.printProgress.TabIndex = 3;
			// 
			// labelRemaining
			// 
			this.labelRemaining.AutoSize = true;
			this.labelRemaining.Location = new System.Drawing.Point(12, 146);
			this.labelRemaining.Name = "labelRemaining";
			this.labelRemaining.Size = new System.Drawing.Size(114, 13);
			this.labelRemaining.TabIndex = 4;
			this.labelRemaining.Text = "{0} seconds remaining";
			// 
			// btnStop
			// 
			this.btnStop.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnStop.Location = new System.Drawing.Point(304, 191);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 5;
			this.btnStop.Text = "&Stop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// progressTimer
			// 
			this.progressTimer.Interval = 500;
			this.progressTimer.Tick += new System.EventHandler(this.progressTimer_Tick);
			// 
			// PrintProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(391, 226);
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.labelRemaining);
			this.Controls.Add(this.printProgress);
			this.Controls.Add(this.labelCurDoc);
			this.Controls.Add(this.labelDocPrint);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = Lanvivio.FileDownloadWizard.Properties.Resources.IL;
			this.Name = "PrintProgressForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Printing in Progress...";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
