namespace Lanvivio.ConfigManagerUI.Views
{
    partial class EmailNotificationOptionsView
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.JobInitCheckBox = new System.Windows.Forms.CheckBox();
            this.AlwaysCheckBox = new System.Windows.Forms.CheckBox();
            this.ErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.SuccessCheckBox = new System.Windows.Forms.CheckBox();
            this.NotificationLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TitleLabel.Font = new System.Drawing.Font("Barlow", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TitleLabel.ForeColor = System.Drawing.Color.Black;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(467, 37);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // JobInitCheckBox
            // 
            this.JobInitCheckBox.AutoSize = true;
            this.JobInitCheckBox.ForeColor = System.Drawing.Color.Black;
            this.JobInitCheckBox.Location = new System.Drawing.Point(154, 114);
            this.JobInitCheckBox.Name = "JobInitCheckBox";
            this.JobInitCheckBox.Size = new System.Drawing.Size(91, 20);
            this.JobInitCheckBox.TabIndex = 2;
            this.JobInitCheckBox.Text = "job initiation";
            this.JobInitCheckBox.UseVisualStyleBackColor = true;
            this.JobInitCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // AlwaysCheckBox
            // 
            this.AlwaysCheckBox.AutoSize = true;
            this.AlwaysCheckBox.ForeColor = System.Drawing.Color.Black;
            this.AlwaysCheckBox.Location = new System.Drawing.Point(154, 199);
            this.AlwaysCheckBox.Name = "AlwaysCheckBox";
            this.AlwaysCheckBox.Size = new System.Drawing.Size(63, 20);
            this.AlwaysCheckBox.TabIndex = 5;
            this.AlwaysCheckBox.Text = "always";
            this.AlwaysCheckBox.UseVisualStyleBackColor = true;
            this.AlwaysCheckBox.CheckedChanged += new System.EventHandler(this.AlwaysCheckBox_CheckedChanged);
            // 
            // ErrorCheckBox
            // 
            this.ErrorCheckBox.AutoSize = true;
            this.ErrorCheckBox.ForeColor = System.Drawing.Color.Black;
            this.ErrorCheckBox.Location = new System.Drawing.Point(154, 143);
            this.ErrorCheckBox.Name = "ErrorCheckBox";
            this.ErrorCheckBox.Size = new System.Drawing.Size(67, 20);
            this.ErrorCheckBox.TabIndex = 3;
            this.ErrorCheckBox.Text = "on error";
            this.ErrorCheckBox.UseVisualStyleBackColor = true;
            this.ErrorCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // SuccessCheckBox
            // 
            this.SuccessCheckBox.AutoSize = true;
            this.SuccessCheckBox.ForeColor = System.Drawing.Color.Black;
            this.SuccessCheckBox.Location = new System.Drawing.Point(154, 171);
            this.SuccessCheckBox.Name = "SuccessCheckBox";
            this.SuccessCheckBox.Size = new System.Drawing.Size(84, 20);
            this.SuccessCheckBox.TabIndex = 4;
            this.SuccessCheckBox.Text = "on success";
            this.SuccessCheckBox.UseVisualStyleBackColor = true;
            this.SuccessCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // NotificationLabel
            // 
            this.NotificationLabel.ForeColor = System.Drawing.Color.Black;
            this.NotificationLabel.Location = new System.Drawing.Point(56, 79);
            this.NotificationLabel.Name = "NotificationLabel";
            this.NotificationLabel.Size = new System.Drawing.Size(348, 16);
            this.NotificationLabel.TabIndex = 1;
            this.NotificationLabel.Text = " Notification must be initiated on";
            this.NotificationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // EmailNotificationOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.TitleLabel);
            this.Controls.Add(this.NotificationLabel);
            this.Controls.Add(this.SuccessCheckBox);
            this.Controls.Add(this.ErrorCheckBox);
            this.Controls.Add(this.AlwaysCheckBox);
            this.Controls.Add(this.JobInitCheckBox);
            this.Font = new System.Drawing.Font("Barlow", 8.999999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "EmailNotificationOptionsView";
            this.Size = new System.Drawing.Size(467, 338);
            this.Load += new System.EventHandler(this.EmailNotificationOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.CheckBox JobInitCheckBox;
        private System.Windows.Forms.CheckBox AlwaysCheckBox;
        private System.Windows.Forms.CheckBox ErrorCheckBox;
        private System.Windows.Forms.CheckBox SuccessCheckBox;
        private System.Windows.Forms.Label NotificationLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
    }
}
