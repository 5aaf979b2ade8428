namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
    partial class BulkPrintForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkPrintForm));
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelBulkPrint = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelTotalSize = new System.Windows.Forms.Label();
            this.textTotalSize = new System.Windows.Forms.TextBox();
            this.ilPrintListView = new Lanvivio.FileDownloadWizard.Common.DownloadTargetList();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.AutoSize = true;
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(13, 373);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(106, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "&Remove Selected";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPrint.Enabled = false;
            this.btnPrint.Location = new System.Drawing.Point(682, 373);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(601, 373);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelBulkPrint
            // 
            this.labelBulkPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelBulkPrint.Location = new System.Drawing.Point(77, 9);
            this.labelBulkPrint.Name = "labelBulkPrint";
            this.labelBulkPrint.Size = new System.Drawing.Size(680, 42);
            this.labelBulkPrint.TabIndex = 4;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Lanvivio.FileDownloadWizard.Properties.Resources.printer;
            this.pictureBox1.Location = new System.Drawing.Point(13, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // labelTotalSize
            // 
            this.labelTotalSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalSize.Location = new System.Drawing.Point(495, 346);
            this.labelTotalSize.Name = "labelTotalSize";
            this.labelTotalSize.Size = new System.Drawing.Size(156, 13);
            this.labelTotalSize.TabIndex = 8;
            this.labelTotalSize.Text = "Total Size:";
            this.labelTotalSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textTotalSize
            // 
            this.textTotalSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textTotalSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textTotalSize.Location = new System.Drawing.Point(657, 346);
            this.textTotalSize.Name = "textTotalSize";
            this.textTotalSize.ReadOnly = true;
            this.textTotalSize.Size = new System.Drawing.Size(100, 14);
            this.textTotalSize.TabIndex = 9;
            this.textTotalSize.TabStop = false;
            this.textTotalSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ilPrintListView
            // 
            this.ilPrintListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ilPrintListView.Enabled = false;
            this.ilPrintListView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ilPrintListView.FullRowSelect = true;
            this.ilPrintListView.Location = new System.Drawing.Point(13, 63);
            this.ilPrintListView.Name = "ilPrintListView";
            this.ilPrintListView.OwnerDraw = true;
            this.ilPrintListView.ShowItemToolTips = true;
            this.ilPrintListView.Size = new System.Drawing.Size(744, 280);
            this.ilPrintListView.TabIndex = 5;
            this.ilPrintListView.UseCompatibleStateImageBehavior = false;
            this.ilPrintListView.View = System.Windows.Forms.View.Details;
            this.ilPrintListView.SelectedIndexChanged += new System.EventHandler(this.ilPrintListView_SelectedIndexChanged);
            this.ilPrintListView.ViewDocument += new System.EventHandler<System.Windows.Forms.ListViewItemSelectionChangedEventArgs>(this.ilPrintListView_ViewDocument);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.ForeColor = System.Drawing.Color.Green;
            this.progressBar.Location = new System.Drawing.Point(156, 373);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(185, 16);
            this.progressBar.Step = 1;
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 10;
            this.progressBar.Visible = false;
            // 
            // BulkPrintForm
            // 
            this.AcceptButton = this.btnPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(770, 408);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.textTotalSize);
            this.Controls.Add(this.labelTotalSize);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ilPrintListView);
            this.Controls.Add(this.labelBulkPrint);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnRemove);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::Lanvivio.FileDownloadWizard.Properties.Resources.IL;
            this.Name = "BulkPrintForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulk Print Documents";
            this.Load += new System.EventHandler(this.BulkPrintForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labelBulkPrint;
        private System.Windows.Forms.ImageList imageList;
        private Common.DownloadTargetList ilPrintListView;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelTotalSize;
        private System.Windows.Forms.TextBox textTotalSize;
        private System.Windows.Forms.ProgressBar progressBar;


    }
}
