namespace Lanvivio.ConfigManagerUI.Views
{
    partial class ExecutionOptionsView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.NumericUpDown AttemptsNumericUpDown;
        private System.Windows.Forms.Label AttemptsLabel;
        private System.Windows.Forms.NumericUpDown WaitingPeriodNumericUpDown;
        private System.Windows.Forms.Label WaitingPeriodLabel;
        private System.Windows.Forms.ErrorProvider OptionsErrorProvider;
        private System.Windows.Forms.Label updateFreqLabel;
        private System.Windows.Forms.NumericUpDown UpdateNumericUpDown;
        private System.Windows.Forms.GroupBox LoginGroupBox;
        private System.Windows.Forms.GroupBox UpdateGroupBox;
        private System.Windows.Forms.CheckBox UpdateCheckBox;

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
            this.AttemptsNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.AttemptsLabel = new System.Windows.Forms.Label();
            this.WaitingPeriodNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.WaitingPeriodLabel = new System.Windows.Forms.Label();
            this.OptionsErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.updateFreqLabel = new System.Windows.Forms.Label();
            this.UpdateNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.LoginGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.AttemptsNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitingPeriodNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNumericUpDown)).BeginInit();
            this.LoginGroupBox.SuspendLayout();
            this.UpdateGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitleLabel.Location = new System.Drawing.Point(0, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(400, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Options Name";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AttemptsNumericUpDown
            // 
            this.AttemptsNumericUpDown.Location = new System.Drawing.Point(219, 27);
            this.AttemptsNumericUpDown.Name = "AttemptsNumericUpDown";
            this.AttemptsNumericUpDown.ReadOnly = true;
            this.AttemptsNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.AttemptsNumericUpDown.TabIndex = 2;
            this.AttemptsNumericUpDown.ValueChanged += new System.EventHandler(this.AttemptsNumericUpDown_ValueChanged);
            // 
            // AttemptsLabel
            // 
            this.AttemptsLabel.AutoSize = true;
            this.AttemptsLabel.Location = new System.Drawing.Point(15, 30);
            this.AttemptsLabel.Name = "AttemptsLabel";
            this.AttemptsLabel.Size = new System.Drawing.Size(124, 13);
            this.AttemptsLabel.TabIndex = 1;
            this.AttemptsLabel.Text = "Number of login attempts";
            // 
            // WaitingPeriodNumericUpDown
            // 
            this.WaitingPeriodNumericUpDown.Location = new System.Drawing.Point(219, 60);
            this.WaitingPeriodNumericUpDown.Name = "WaitingPeriodNumericUpDown";
            this.WaitingPeriodNumericUpDown.ReadOnly = true;
            this.WaitingPeriodNumericUpDown.Size = new System.Drawing.Size(60, 20);
            this.WaitingPeriodNumericUpDown.TabIndex = 4;
            this.WaitingPeriodNumericUpDown.ValueChanged += new System.EventHandler(this.WaitingPeriodNumericUpDown_ValueChanged);
            // 
            // WaitingPeriodLabel
            // 
            this.WaitingPeriodLabel.AutoSize = true;
            this.WaitingPeriodLabel.Location = new System.Drawing.Point(15, 64);
            this.WaitingPeriodLabel.Name = "WaitingPeriodLabel";
            this.WaitingPeriodLabel.Size = new System.Drawing.Size(190, 13);
            this.WaitingPeriodLabel.TabIndex = 3;
            this.WaitingPeriodLabel.Text = "Delay between login attempts (in mins.)";
            // 
            // OptionsErrorProvider
            // 
            this.OptionsErrorProvider.BlinkRate = 0;
            this.OptionsErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.OptionsErrorProvider.ContainerControl = this;
            // 
            // updateFreqLabel
            // 
            this.updateFreqLabel.Enabled = false;
            this.updateFreqLabel.Location = new System.Drawing.Point(44, 51);
            this.updateFreqLabel.Name = "updateFreqLabel";
            this.updateFreqLabel.Size = new System.Drawing.Size(235, 30);
            this.updateFreqLabel.TabIndex = 5;
            this.updateFreqLabel.Text = "Send notification when new updates are available every (days):";
            // 
            // UpdateNumericUpDown
            // 
            this.UpdateNumericUpDown.BackColor = System.Drawing.SystemColors.Control;
            this.UpdateNumericUpDown.Enabled = false;
            this.UpdateNumericUpDown.Location = new System.Drawing.Point(47, 83);
            this.UpdateNumericUpDown.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.UpdateNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpdateNumericUpDown.Name = "UpdateNumericUpDown";
            this.UpdateNumericUpDown.ReadOnly = true;
            this.UpdateNumericUpDown.Size = new System.Drawing.Size(67, 20);
            this.UpdateNumericUpDown.TabIndex = 6;
            this.UpdateNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.UpdateNumericUpDown.ValueChanged += new System.EventHandler(this.UpdateNumericUpDown_ValueChanged);
            // 
            // LoginGroupBox
            // 
            this.LoginGroupBox.Controls.Add(this.WaitingPeriodNumericUpDown);
            this.LoginGroupBox.Controls.Add(this.WaitingPeriodLabel);
            this.LoginGroupBox.Controls.Add(this.AttemptsNumericUpDown);
            this.LoginGroupBox.Controls.Add(this.AttemptsLabel);
            this.LoginGroupBox.Location = new System.Drawing.Point(53, 35);
            this.LoginGroupBox.Name = "LoginGroupBox";
            this.LoginGroupBox.Size = new System.Drawing.Size(298, 95);
            this.LoginGroupBox.TabIndex = 7;
            this.LoginGroupBox.TabStop = false;
            this.LoginGroupBox.Text = "Login";
            // 
            // UpdateGroupBox
            // 
            this.UpdateGroupBox.Controls.Add(this.UpdateCheckBox);
            this.UpdateGroupBox.Controls.Add(this.updateFreqLabel);
            this.UpdateGroupBox.Controls.Add(this.UpdateNumericUpDown);
            this.UpdateGroupBox.Location = new System.Drawing.Point(53, 146);
            this.UpdateGroupBox.Name = "UpdateGroupBox";
            this.UpdateGroupBox.Size = new System.Drawing.Size(298, 109);
            this.UpdateGroupBox.TabIndex = 8;
            this.UpdateGroupBox.TabStop = false;
            this.UpdateGroupBox.Text = "Updates";
            // 
            // UpdateCheckBox
            // 
            this.UpdateCheckBox.AutoSize = true;
            this.UpdateCheckBox.Location = new System.Drawing.Point(18, 26);
            this.UpdateCheckBox.Name = "UpdateCheckBox";
            this.UpdateCheckBox.Size = new System.Drawing.Size(136, 17);
            this.UpdateCheckBox.TabIndex = 7;
            this.UpdateCheckBox.Text = "Check for new updates";
            this.UpdateCheckBox.UseVisualStyleBackColor = true;
            this.UpdateCheckBox.CheckedChanged += new System.EventHandler(this.UpdateCheckBox_CheckedChanged);
            // 
            // ExecutionOptionsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UpdateGroupBox);
            this.Controls.Add(this.LoginGroupBox);
            this.Controls.Add(this.TitleLabel);
            this.Name = "ExecutionOptionsView";
            this.Size = new System.Drawing.Size(400, 275);
            this.Load += new System.EventHandler(this.ExecutionOptionsView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AttemptsNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WaitingPeriodNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OptionsErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UpdateNumericUpDown)).EndInit();
            this.LoginGroupBox.ResumeLayout(false);
            this.LoginGroupBox.PerformLayout();
            this.UpdateGroupBox.ResumeLayout(false);
            this.UpdateGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
