namespace Lanvivio.Client.DALVIRIADataUtility
{
    /// <summary>
    /// Lanvivio Designer Cleanup Utility View.
    /// </summary>
    public partial class CleanupUtilityView : System.Windows.Forms.Form, ICleanupUtilityView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// CleanupTabControl.
        /// </summary>
        private System.Windows.Forms.TabControl CleanupTabControl;

        /// <summary>
        /// UnRecoverableErrorTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage UnRecoverableErrorTabPage;

        /// <summary>
        /// warningPage.
        /// </summary>
        private System.Windows.Forms.TabPage warningPage;

        /// <summary>
        /// ILBannerPictureBox.
        /// </summary>
        private System.Windows.Forms.PictureBox ILBannerPictureBox;

        /// <summary>
        /// panel1.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// LoadingTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage LoadingTabPage;

        /// <summary>
        /// CleanupItemsTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage CleanupItemsTabPage;

        /// <summary>
        /// CrashErrorLabel.
        /// </summary>
        private System.Windows.Forms.Label CrashErrorLabel;

        /// <summary>
        /// ErrorWarningPictureEdit.
        /// </summary>
        private System.Windows.Forms.PictureBox ErrorWarningPictureEdit;

        /// <summary>
        /// RestartDALVIRIAButton.
        /// </summary>
        private System.Windows.Forms.Button RestartDALVIRIAButton;

        /// <summary>
        /// LaunchCleanupLinkLabel.
        /// </summary>
        private System.Windows.Forms.LinkLabel LaunchCleanupLinkLabel;

        /// <summary>
        /// RepeatCrashLabel.
        /// </summary>
        private System.Windows.Forms.Label RepeatCrashLabel;

        /// <summary>
        /// EndProcessWarningLabel.
        /// </summary>
        private System.Windows.Forms.Label EndProcessWarningLabel;

        /// <summary>
        /// CancelEndProcessButton.
        /// </summary>
        private System.Windows.Forms.Button CancelEndProcessButton;

        /// <summary>
        /// EndProcessButton.
        /// </summary>
        private System.Windows.Forms.Button EndProcessButton;

        /// <summary>
        /// LoadingLabel.
        /// </summary>
        private System.Windows.Forms.Label LoadingLabel;

        /// <summary>
        /// CancelCleanupButton.
        /// </summary>
        private System.Windows.Forms.Button CancelCleanupButton;

        /// <summary>
        /// ContinueCleanupButtom.
        /// </summary>
        private System.Windows.Forms.Button ContinueCleanupButtom;

        /// <summary>
        /// ProfileLabel.
        /// </summary>
        private System.Windows.Forms.Label ProfileLabel;

        /// <summary>
        /// UserProfilesListBox.
        /// </summary>
        private System.Windows.Forms.ListBox UserProfilesListBox;

        /// <summary>
        /// CleanupLabel.
        /// </summary>
        private System.Windows.Forms.Label CleanupLabel;

        /// <summary>
        /// ContinueLabel.
        ///  </summary>
        private System.Windows.Forms.Label ContinueLabel;

        /// <summary>
        /// InProgressTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage InProgressTabPage;

        /// <summary>
        /// progressLabel.
        /// </summary>
        private System.Windows.Forms.Label progressLabel;

        /// <summary>
        /// CleanupProgressBar.
        /// </summary>
        private System.Windows.Forms.ProgressBar CleanupProgressBar;

        /// <summary>
        /// FinishTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage FinishTabPage;

        /// <summary>
        /// CleanupCompleteLabel.
        /// </summary>
        private System.Windows.Forms.Label CleanupCompleteLabel;

        /// <summary>
        /// CloseCleanupButton.
        /// </summary>
        private System.Windows.Forms.Button CloseCleanupButton;

        /// <summary>
        /// OpenDALVIRIAButton.
        /// </summary>
        private System.Windows.Forms.Button OpenDALVIRIAButton;

        /// <summary>
        /// pictureBox1.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// CleanupErrorTabPage.
        /// </summary>
        private System.Windows.Forms.TabPage CleanupErrorTabPage;

        /// <summary>
        /// UnableCleanupLabel.
        /// </summary>
        private System.Windows.Forms.Label UnableCleanupLabel;

        /// <summary>
        /// CloseButton.
        /// </summary>
        private System.Windows.Forms.Button CloseButton;

        /// <summary>
        /// CleanupErrorpictureBox.
        /// </summary>
        private System.Windows.Forms.PictureBox CleanupErrorpictureBox;

        /// <summary>
        /// SupportLinkLabel.
        /// </summary>
        private System.Windows.Forms.LinkLabel SupportLinkLabel;

        /// <summary>
        /// AssistanceLabel.
        /// </summary>
        private System.Windows.Forms.Label AssistanceLabel;

        /// <summary>
        /// ContactHelpLabel.
        /// </summary>
        private System.Windows.Forms.Label ContactHelpLabel;

        /// <summary>
        /// RemovalItemTypesLabel.
        /// </summary>
        private System.Windows.Forms.Label RemovalItemTypesLabel;

        /// <summary>
        /// CleanupLinkLabel.
        /// </summary>
        private System.Windows.Forms.LinkLabel CleanupLinkLabel;

        /// <summary>
        /// ErrorDetailsGridView.
        /// </summary>
        private System.Windows.Forms.DataGridView ErrorDetailsGridView;

        /// <summary>
        /// ViewDetailsButton.
        /// </summary>
        private System.Windows.Forms.Button ViewDetailsButton;

        /// <summary>
        /// DestinationFileDialog.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog DestinationFileDialog;

        /// <summary>
        /// CleanUpSplitContainer.
        /// </summary>
        private System.Windows.Forms.SplitContainer CleanUpSplitContainer;

        /// <summary>
        /// panel2.
        /// </summary>
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// SaveLogLinkLabel.
        /// </summary>
        private System.Windows.Forms.Button SaveLogLinkLabel;

        /// <summary>
        /// panel3.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanupUtilityView));
            this.CleanupTabControl = new System.Windows.Forms.TabControl();
            this.UnRecoverableErrorTabPage = new System.Windows.Forms.TabPage();
            this.RestartDALVIRIAButton = new System.Windows.Forms.Button();
            this.CleanupLinkLabel = new System.Windows.Forms.LinkLabel();
            this.LaunchCleanupLinkLabel = new System.Windows.Forms.LinkLabel();
            this.RepeatCrashLabel = new System.Windows.Forms.Label();
            this.ErrorWarningPictureEdit = new System.Windows.Forms.PictureBox();
            this.CrashErrorLabel = new System.Windows.Forms.Label();
            this.warningPage = new System.Windows.Forms.TabPage();
            this.CancelEndProcessButton = new System.Windows.Forms.Button();
            this.EndProcessButton = new System.Windows.Forms.Button();
            this.EndProcessWarningLabel = new System.Windows.Forms.Label();
            this.LoadingTabPage = new System.Windows.Forms.TabPage();
            this.LoadingLabel = new System.Windows.Forms.Label();
            this.CleanupItemsTabPage = new System.Windows.Forms.TabPage();
            this.RemovalItemTypesLabel = new System.Windows.Forms.Label();
            this.ProfileLabel = new System.Windows.Forms.Label();
            this.UserProfilesListBox = new System.Windows.Forms.ListBox();
            this.CleanupLabel = new System.Windows.Forms.Label();
            this.ContinueLabel = new System.Windows.Forms.Label();
            this.CancelCleanupButton = new System.Windows.Forms.Button();
            this.ContinueCleanupButtom = new System.Windows.Forms.Button();
            this.InProgressTabPage = new System.Windows.Forms.TabPage();
            this.progressLabel = new System.Windows.Forms.Label();
            this.CleanupProgressBar = new System.Windows.Forms.ProgressBar();
            this.FinishTabPage = new System.Windows.Forms.TabPage();
            this.CleanupCompleteLabel = new System.Windows.Forms.Label();
            this.CloseCleanupButton = new System.Windows.Forms.Button();
            this.OpenDALVIRIAButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.CleanupErrorTabPage = new System.Windows.Forms.TabPage();
            this.SupportLinkLabel = new System.Windows.Forms.LinkLabel();
            this.AssistanceLabel = new System.Windows.Forms.Label();
            this.ContactHelpLabel = new System.Windows.Forms.Label();
            this.UnableCleanupLabel = new System.Windows.Forms.Label();
            this.ViewDetailsButton = new System.Windows.Forms.Button();
            this.CloseButton = new System.Windows.Forms.Button();
            this.CleanupErrorpictureBox = new System.Windows.Forms.PictureBox();
            this.ErrorDetailsGridView = new System.Windows.Forms.DataGridView();
            this.ILBannerPictureBox = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CleanUpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.SaveLogLinkLabel = new System.Windows.Forms.Button();
            this.DestinationFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.CleanupTabControl.SuspendLayout();
            this.UnRecoverableErrorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorWarningPictureEdit)).BeginInit();
            this.warningPage.SuspendLayout();
            this.LoadingTabPage.SuspendLayout();
            this.CleanupItemsTabPage.SuspendLayout();
            this.InProgressTabPage.SuspendLayout();
            this.FinishTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.CleanupErrorTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CleanupErrorpictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorDetailsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILBannerPictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.CleanUpSplitContainer.Panel1.SuspendLayout();
            this.CleanUpSplitContainer.Panel2.SuspendLayout();
            this.CleanUpSplitContainer.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // CleanupTabControl
            // 
            this.CleanupTabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.CleanupTabControl.Controls.Add(this.UnRecoverableErrorTabPage);
            this.CleanupTabControl.Controls.Add(this.warningPage);
            this.CleanupTabControl.Controls.Add(this.LoadingTabPage);
            this.CleanupTabControl.Controls.Add(this.CleanupItemsTabPage);
            this.CleanupTabControl.Controls.Add(this.InProgressTabPage);
            this.CleanupTabControl.Controls.Add(this.FinishTabPage);
            this.CleanupTabControl.Controls.Add(this.CleanupErrorTabPage);
            this.CleanupTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CleanupTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupTabControl.ItemSize = new System.Drawing.Size(0, 1);
            this.CleanupTabControl.Location = new System.Drawing.Point(0, 0);
            this.CleanupTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.CleanupTabControl.Name = "CleanupTabControl";
            this.CleanupTabControl.Padding = new System.Drawing.Point(0, 0);
            this.CleanupTabControl.SelectedIndex = 0;
            this.CleanupTabControl.Size = new System.Drawing.Size(367, 377);
            this.CleanupTabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.CleanupTabControl.TabIndex = 0;
            // 
            // UnRecoverableErrorTabPage
            // 
            this.UnRecoverableErrorTabPage.Controls.Add(this.RestartDALVIRIAButton);
            this.UnRecoverableErrorTabPage.Controls.Add(this.CleanupLinkLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.LaunchCleanupLinkLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.RepeatCrashLabel);
            this.UnRecoverableErrorTabPage.Controls.Add(this.ErrorWarningPictureEdit);
            this.UnRecoverableErrorTabPage.Controls.Add(this.CrashErrorLabel);
            this.UnRecoverableErrorTabPage.Location = new System.Drawing.Point(4, 5);
            this.UnRecoverableErrorTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.UnRecoverableErrorTabPage.Name = "UnRecoverableErrorTabPage";
            this.UnRecoverableErrorTabPage.Size = new System.Drawing.Size(359, 368);
            this.UnRecoverableErrorTabPage.TabIndex = 0;
            this.UnRecoverableErrorTabPage.Text = "CrashError";
            this.UnRecoverableErrorTabPage.UseVisualStyleBackColor = true;
            // 
            // RestartDALVIRIAButton
            // 
            this.RestartDALVIRIAButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RestartDALVIRIAButton.Location = new System.Drawing.Point(179, 81);
            this.RestartDALVIRIAButton.Name = "RestartDALVIRIAButton";
            this.RestartDALVIRIAButton.Size = new System.Drawing.Size(146, 25);
            this.RestartDALVIRIAButton.TabIndex = 8;
            this.RestartDALVIRIAButton.Text = "restart Lanvivio Designer";
            this.RestartDALVIRIAButton.UseVisualStyleBackColor = true;
            this.RestartDALVIRIAButton.Click += new System.EventHandler(this.RestartDALVIRIAButton_Click);
            // 
            // CleanupLinkLabel
            // 
            this.CleanupLinkLabel.AutoSize = true;
            this.CleanupLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupLinkLabel.Location = new System.Drawing.Point(37, 63);
            this.CleanupLinkLabel.Name = "CleanupLinkLabel";
            this.CleanupLinkLabel.Size = new System.Drawing.Size(78, 13);
            this.CleanupLinkLabel.TabIndex = 7;
            this.CleanupLinkLabel.TabStop = true;
            this.CleanupLinkLabel.Text = "cleanup Utility.";
            this.CleanupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchCleanupLinkLabel_LinkClicked);
            // 
            // LaunchCleanupLinkLabel
            // 
            this.LaunchCleanupLinkLabel.AutoSize = true;
            this.LaunchCleanupLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LaunchCleanupLinkLabel.Location = new System.Drawing.Point(231, 47);
            this.LaunchCleanupLinkLabel.Name = "LaunchCleanupLinkLabel";
            this.LaunchCleanupLinkLabel.Size = new System.Drawing.Size(94, 13);
            this.LaunchCleanupLinkLabel.TabIndex = 7;
            this.LaunchCleanupLinkLabel.TabStop = true;
            this.LaunchCleanupLinkLabel.Text = "lanvivio Designer";
            this.LaunchCleanupLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LaunchCleanupLinkLabel_LinkClicked);
            // 
            // RepeatCrashLabel
            // 
            this.RepeatCrashLabel.AutoSize = true;
            this.RepeatCrashLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RepeatCrashLabel.Location = new System.Drawing.Point(37, 47);
            this.RepeatCrashLabel.Name = "RepeatCrashLabel";
            this.RepeatCrashLabel.Size = new System.Drawing.Size(192, 13);
            this.RepeatCrashLabel.TabIndex = 6;
            this.RepeatCrashLabel.Text = "if this message appears again, use the";
            this.RepeatCrashLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ErrorWarningPictureEdit
            // 
            this.ErrorWarningPictureEdit.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.warning;
            this.ErrorWarningPictureEdit.Location = new System.Drawing.Point(8, 7);
            this.ErrorWarningPictureEdit.Name = "ErrorWarningPictureEdit";
            this.ErrorWarningPictureEdit.Size = new System.Drawing.Size(25, 30);
            this.ErrorWarningPictureEdit.TabIndex = 5;
            this.ErrorWarningPictureEdit.TabStop = false;
            // 
            // CrashErrorLabel
            // 
            this.CrashErrorLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CrashErrorLabel.Location = new System.Drawing.Point(39, 7);
            this.CrashErrorLabel.Name = "CrashErrorLabel";
            this.CrashErrorLabel.Size = new System.Drawing.Size(302, 40);
            this.CrashErrorLabel.TabIndex = 0;
            this.CrashErrorLabel.Text = "lanvivio Designer has encountered a serious problem. Please restart Lanvivio D" +
    "esigner";
            // 
            // warningPage
            // 
            this.warningPage.Controls.Add(this.CancelEndProcessButton);
            this.warningPage.Controls.Add(this.EndProcessButton);
            this.warningPage.Controls.Add(this.EndProcessWarningLabel);
            this.warningPage.Location = new System.Drawing.Point(4, 5);
            this.warningPage.Margin = new System.Windows.Forms.Padding(0);
            this.warningPage.Name = "warningPage";
            this.warningPage.Size = new System.Drawing.Size(359, 368);
            this.warningPage.TabIndex = 1;
            this.warningPage.Text = "Warning";
            this.warningPage.UseVisualStyleBackColor = true;
            // 
            // CancelEndProcessButton
            // 
            this.CancelEndProcessButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelEndProcessButton.Location = new System.Drawing.Point(265, 61);
            this.CancelEndProcessButton.Name = "CancelEndProcessButton";
            this.CancelEndProcessButton.Size = new System.Drawing.Size(75, 25);
            this.CancelEndProcessButton.TabIndex = 9;
            this.CancelEndProcessButton.Text = "cancel";
            this.CancelEndProcessButton.UseVisualStyleBackColor = true;
            this.CancelEndProcessButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // EndProcessButton
            // 
            this.EndProcessButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndProcessButton.Location = new System.Drawing.Point(184, 61);
            this.EndProcessButton.Name = "EndProcessButton";
            this.EndProcessButton.Size = new System.Drawing.Size(75, 25);
            this.EndProcessButton.TabIndex = 9;
            this.EndProcessButton.Text = "continue";
            this.EndProcessButton.UseVisualStyleBackColor = true;
            this.EndProcessButton.Click += new System.EventHandler(this.EndProcessButton_Click);
            // 
            // EndProcessWarningLabel
            // 
            this.EndProcessWarningLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndProcessWarningLabel.Location = new System.Drawing.Point(4, 3);
            this.EndProcessWarningLabel.Name = "EndProcessWarningLabel";
            this.EndProcessWarningLabel.Size = new System.Drawing.Size(345, 54);
            this.EndProcessWarningLabel.TabIndex = 0;
            this.EndProcessWarningLabel.Text = "Please close any Lanvivio applications that you are using before continuing.";
            // 
            // LoadingTabPage
            // 
            this.LoadingTabPage.Controls.Add(this.LoadingLabel);
            this.LoadingTabPage.Location = new System.Drawing.Point(4, 5);
            this.LoadingTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingTabPage.Name = "LoadingTabPage";
            this.LoadingTabPage.Size = new System.Drawing.Size(359, 368);
            this.LoadingTabPage.TabIndex = 2;
            this.LoadingTabPage.Text = "Loading";
            this.LoadingTabPage.UseVisualStyleBackColor = true;
            this.LoadingTabPage.Click += new System.EventHandler(this.LoadingTabPage_Click);
            // 
            // LoadingLabel
            // 
            this.LoadingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LoadingLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LoadingLabel.Location = new System.Drawing.Point(0, 0);
            this.LoadingLabel.Margin = new System.Windows.Forms.Padding(0);
            this.LoadingLabel.Name = "LoadingLabel";
            this.LoadingLabel.Size = new System.Drawing.Size(359, 302);
            this.LoadingLabel.TabIndex = 0;
            this.LoadingLabel.Text = "please wait while the Lanvivio Designer Cleanup Utility is loaded…";
            // 
            // CleanupItemsTabPage
            // 
            this.CleanupItemsTabPage.Controls.Add(this.RemovalItemTypesLabel);
            this.CleanupItemsTabPage.Controls.Add(this.ProfileLabel);
            this.CleanupItemsTabPage.Controls.Add(this.UserProfilesListBox);
            this.CleanupItemsTabPage.Controls.Add(this.CleanupLabel);
            this.CleanupItemsTabPage.Controls.Add(this.ContinueLabel);
            this.CleanupItemsTabPage.Controls.Add(this.CancelCleanupButton);
            this.CleanupItemsTabPage.Controls.Add(this.ContinueCleanupButtom);
            this.CleanupItemsTabPage.Location = new System.Drawing.Point(4, 5);
            this.CleanupItemsTabPage.Name = "CleanupItemsTabPage";
            this.CleanupItemsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.CleanupItemsTabPage.Size = new System.Drawing.Size(359, 368);
            this.CleanupItemsTabPage.TabIndex = 3;
            this.CleanupItemsTabPage.Text = "ItemsPage";
            this.CleanupItemsTabPage.UseVisualStyleBackColor = true;
            // 
            // RemovalItemTypesLabel
            // 
            this.RemovalItemTypesLabel.Location = new System.Drawing.Point(9, 32);
            this.RemovalItemTypesLabel.Name = "RemovalItemTypesLabel";
            this.RemovalItemTypesLabel.Size = new System.Drawing.Size(337, 54);
            this.RemovalItemTypesLabel.TabIndex = 17;
            this.RemovalItemTypesLabel.Text = "- Lanvivio Designer temporary data";
            // 
            // ProfileLabel
            // 
            this.ProfileLabel.AutoSize = true;
            this.ProfileLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ProfileLabel.Location = new System.Drawing.Point(6, 86);
            this.ProfileLabel.Name = "ProfileLabel";
            this.ProfileLabel.Size = new System.Drawing.Size(286, 13);
            this.ProfileLabel.TabIndex = 16;
            this.ProfileLabel.Text = "The cleanup will apply to, and also remove, these profiles:";
            // 
            // UserProfilesListBox
            // 
            this.UserProfilesListBox.FormattingEnabled = true;
            this.UserProfilesListBox.Items.AddRange(new object[] {
            "user1@company1.example",
            "user2@company2.example",
            "user3@company3.example",
            "user4@company4.example",
            "user1@company1.example",
            "user2@company2.example",
            "user3@company3.example",
            "user4@company4.example"});
            this.UserProfilesListBox.Location = new System.Drawing.Point(12, 102);
            this.UserProfilesListBox.Name = "UserProfilesListBox";
            this.UserProfilesListBox.Size = new System.Drawing.Size(295, 43);
            this.UserProfilesListBox.TabIndex = 15;
            // 
            // CleanupLabel
            // 
            this.CleanupLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupLabel.Location = new System.Drawing.Point(3, 3);
            this.CleanupLabel.Name = "CleanupLabel";
            this.CleanupLabel.Size = new System.Drawing.Size(340, 29);
            this.CleanupLabel.TabIndex = 13;
            this.CleanupLabel.Text = "this cleanup utility will remove the following information from your computer:";
            // 
            // ContinueLabel
            // 
            this.ContinueLabel.AutoSize = true;
            this.ContinueLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueLabel.Location = new System.Drawing.Point(9, 164);
            this.ContinueLabel.Name = "ContinueLabel";
            this.ContinueLabel.Size = new System.Drawing.Size(127, 13);
            this.ContinueLabel.TabIndex = 12;
            this.ContinueLabel.Text = "Do you wish to continue?";
            // 
            // CancelCleanupButton
            // 
            this.CancelCleanupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CancelCleanupButton.Location = new System.Drawing.Point(260, 178);
            this.CancelCleanupButton.Name = "CancelCleanupButton";
            this.CancelCleanupButton.Size = new System.Drawing.Size(75, 25);
            this.CancelCleanupButton.TabIndex = 11;
            this.CancelCleanupButton.Text = "cancel";
            this.CancelCleanupButton.UseVisualStyleBackColor = true;
            this.CancelCleanupButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // ContinueCleanupButtom
            // 
            this.ContinueCleanupButtom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContinueCleanupButtom.Location = new System.Drawing.Point(179, 178);
            this.ContinueCleanupButtom.Name = "ContinueCleanupButtom";
            this.ContinueCleanupButtom.Size = new System.Drawing.Size(75, 25);
            this.ContinueCleanupButtom.TabIndex = 10;
            this.ContinueCleanupButtom.Text = "continue";
            this.ContinueCleanupButtom.UseVisualStyleBackColor = true;
            this.ContinueCleanupButtom.Click += new System.EventHandler(this.ContinueCleanupButtom_Click);
            // 
            // InProgressTabPage
            // 
            this.InProgressTabPage.Controls.Add(this.progressLabel);
            this.InProgressTabPage.Controls.Add(this.CleanupProgressBar);
            this.InProgressTabPage.Location = new System.Drawing.Point(4, 5);
            this.InProgressTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.InProgressTabPage.Name = "InProgressTabPage";
            this.InProgressTabPage.Size = new System.Drawing.Size(359, 368);
            this.InProgressTabPage.TabIndex = 4;
            this.InProgressTabPage.Text = "InProgress";
            this.InProgressTabPage.UseVisualStyleBackColor = true;
            this.InProgressTabPage.Click += new System.EventHandler(this.InProgressTabPage_Click);
            // 
            // progressLabel
            // 
            this.progressLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressLabel.Location = new System.Drawing.Point(0, 0);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(355, 35);
            this.progressLabel.TabIndex = 1;
            this.progressLabel.Text = "lanviVio Desinger is being cleaned up. This may take several minutes...";
            // 
            // CleanupProgressBar
            // 
            this.CleanupProgressBar.Location = new System.Drawing.Point(4, 41);
            this.CleanupProgressBar.Name = "CleanupProgressBar";
            this.CleanupProgressBar.Size = new System.Drawing.Size(329, 19);
            this.CleanupProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.CleanupProgressBar.TabIndex = 0;
            this.CleanupProgressBar.Value = 100;
            // 
            // FinishTabPage
            // 
            this.FinishTabPage.Controls.Add(this.CleanupCompleteLabel);
            this.FinishTabPage.Controls.Add(this.CloseCleanupButton);
            this.FinishTabPage.Controls.Add(this.OpenDALVIRIAButton);
            this.FinishTabPage.Controls.Add(this.pictureBox1);
            this.FinishTabPage.Location = new System.Drawing.Point(4, 5);
            this.FinishTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.FinishTabPage.Name = "FinishTabPage";
            this.FinishTabPage.Size = new System.Drawing.Size(359, 368);
            this.FinishTabPage.TabIndex = 5;
            this.FinishTabPage.Text = "finish";
            this.FinishTabPage.UseVisualStyleBackColor = true;
            // 
            // CleanupCompleteLabel
            // 
            this.CleanupCompleteLabel.AutoSize = true;
            this.CleanupCompleteLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CleanupCompleteLabel.Location = new System.Drawing.Point(36, 9);
            this.CleanupCompleteLabel.Name = "CleanupCompleteLabel";
            this.CleanupCompleteLabel.Size = new System.Drawing.Size(122, 13);
            this.CleanupCompleteLabel.TabIndex = 12;
            this.CleanupCompleteLabel.Text = "cleanup is complete.";
            // 
            // CloseCleanupButton
            // 
            this.CloseCleanupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseCleanupButton.Location = new System.Drawing.Point(113, 35);
            this.CloseCleanupButton.Name = "CloseCleanupButton";
            this.CloseCleanupButton.Size = new System.Drawing.Size(65, 25);
            this.CloseCleanupButton.TabIndex = 11;
            this.CloseCleanupButton.Text = "close";
            this.CloseCleanupButton.UseVisualStyleBackColor = true;
            this.CloseCleanupButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // OpenDALVIRIAButton
            // 
            this.OpenDALVIRIAButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpenDALVIRIAButton.Location = new System.Drawing.Point(187, 35);
            this.OpenDALVIRIAButton.Name = "OpenDALVIRIAButton";
            this.OpenDALVIRIAButton.Size = new System.Drawing.Size(150, 25);
            this.OpenDALVIRIAButton.TabIndex = 10;
            this.OpenDALVIRIAButton.Text = "open Lanvivio Designer";
            this.OpenDALVIRIAButton.UseVisualStyleBackColor = true;
            this.OpenDALVIRIAButton.Click += new System.EventHandler(this.OpenDALVIRIAButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.complete_16;
            this.pictureBox1.Location = new System.Drawing.Point(11, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            // 
            // CleanupErrorTabPage
            // 
            this.CleanupErrorTabPage.Controls.Add(this.SupportLinkLabel);
            this.CleanupErrorTabPage.Controls.Add(this.AssistanceLabel);
            this.CleanupErrorTabPage.Controls.Add(this.ContactHelpLabel);
            this.CleanupErrorTabPage.Controls.Add(this.UnableCleanupLabel);
            this.CleanupErrorTabPage.Controls.Add(this.ViewDetailsButton);
            this.CleanupErrorTabPage.Controls.Add(this.CloseButton);
            this.CleanupErrorTabPage.Controls.Add(this.CleanupErrorpictureBox);
            this.CleanupErrorTabPage.Location = new System.Drawing.Point(4, 5);
            this.CleanupErrorTabPage.Name = "CleanupErrorTabPage";
            this.CleanupErrorTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.CleanupErrorTabPage.Size = new System.Drawing.Size(359, 368);
            this.CleanupErrorTabPage.TabIndex = 6;
            this.CleanupErrorTabPage.Text = "cleanupError";
            this.CleanupErrorTabPage.UseVisualStyleBackColor = true;
            // 
            // SupportLinkLabel
            // 
            this.SupportLinkLabel.AutoSize = true;
            this.SupportLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SupportLinkLabel.Location = new System.Drawing.Point(42, 73);
            this.SupportLinkLabel.Name = "SupportLinkLabel";
            this.SupportLinkLabel.Size = new System.Drawing.Size(78, 13);
            this.SupportLinkLabel.TabIndex = 17;
            this.SupportLinkLabel.TabStop = true;
            this.SupportLinkLabel.Text = "support center";
            this.SupportLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.SupportLinkLabel_LinkClicked);
            // 
            // AssistanceLabel
            // 
            this.AssistanceLabel.AutoSize = true;
            this.AssistanceLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AssistanceLabel.Location = new System.Drawing.Point(119, 73);
            this.AssistanceLabel.Name = "AssistanceLabel";
            this.AssistanceLabel.Size = new System.Drawing.Size(78, 13);
            this.AssistanceLabel.TabIndex = 16;
            this.AssistanceLabel.Text = "for assistance.";
            // 
            // ContactHelpLabel
            // 
            this.ContactHelpLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ContactHelpLabel.Location = new System.Drawing.Point(42, 45);
            this.ContactHelpLabel.Name = "ContactHelpLabel";
            this.ContactHelpLabel.Size = new System.Drawing.Size(311, 28);
            this.ContactHelpLabel.TabIndex = 16;
            this.ContactHelpLabel.Text = "Please review the errors that occurred and run the Cleanup Utility again. If you " +
    "are unable to fix the errors, please contact our";
            // 
            // UnableCleanupLabel
            // 
            this.UnableCleanupLabel.AutoSize = true;
            this.UnableCleanupLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UnableCleanupLabel.Location = new System.Drawing.Point(39, 14);
            this.UnableCleanupLabel.Name = "UnableCleanupLabel";
            this.UnableCleanupLabel.Size = new System.Drawing.Size(241, 13);
            this.UnableCleanupLabel.TabIndex = 15;
            this.UnableCleanupLabel.Text = "we were unable to complete the  cleanup.";
            // 
            // ViewDetailsButton
            // 
            this.ViewDetailsButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ViewDetailsButton.Location = new System.Drawing.Point(174, 96);
            this.ViewDetailsButton.Name = "ViewDetailsButton";
            this.ViewDetailsButton.Size = new System.Drawing.Size(95, 25);
            this.ViewDetailsButton.TabIndex = 14;
            this.ViewDetailsButton.Text = "view details >>";
            this.ViewDetailsButton.UseVisualStyleBackColor = true;
            this.ViewDetailsButton.Click += new System.EventHandler(this.ViewDetailsButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.Location = new System.Drawing.Point(276, 96);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(65, 25);
            this.CloseButton.TabIndex = 14;
            this.CloseButton.Text = "close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CancelEndProcessButton_Click);
            // 
            // CleanupErrorpictureBox
            // 
            this.CleanupErrorpictureBox.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.warning;
            this.CleanupErrorpictureBox.Location = new System.Drawing.Point(12, 9);
            this.CleanupErrorpictureBox.Name = "CleanupErrorpictureBox";
            this.CleanupErrorpictureBox.Size = new System.Drawing.Size(24, 24);
            this.CleanupErrorpictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.CleanupErrorpictureBox.TabIndex = 13;
            this.CleanupErrorpictureBox.TabStop = false;
            // 
            // ErrorDetailsGridView
            // 
            this.ErrorDetailsGridView.AllowUserToAddRows = false;
            this.ErrorDetailsGridView.AllowUserToDeleteRows = false;
            this.ErrorDetailsGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ErrorDetailsGridView.ColumnHeadersHeight = 34;
            this.ErrorDetailsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ErrorDetailsGridView.Location = new System.Drawing.Point(0, 0);
            this.ErrorDetailsGridView.Name = "ErrorDetailsGridView";
            this.ErrorDetailsGridView.ReadOnly = true;
            this.ErrorDetailsGridView.RowHeadersVisible = false;
            this.ErrorDetailsGridView.RowHeadersWidth = 62;
            this.ErrorDetailsGridView.Size = new System.Drawing.Size(150, 0);
            this.ErrorDetailsGridView.TabIndex = 18;
            this.ErrorDetailsGridView.Visible = false;
            // 
            // ILBannerPictureBox
            // 
            this.ILBannerPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.ILBannerPictureBox.Image = global::Lanvivio.Client.DALVIRIADataUtility.Properties.Resources.banner_mirror;
            this.ILBannerPictureBox.Location = new System.Drawing.Point(0, 0);
            this.ILBannerPictureBox.Name = "ILBannerPictureBox";
            this.ILBannerPictureBox.Size = new System.Drawing.Size(367, 64);
            this.ILBannerPictureBox.TabIndex = 9;
            this.ILBannerPictureBox.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.Controls.Add(this.CleanUpSplitContainer);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 64);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(367, 377);
            this.panel1.TabIndex = 10;
            // 
            // CleanUpSplitContainer
            // 
            this.CleanUpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CleanUpSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.CleanUpSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.CleanUpSplitContainer.Name = "CleanUpSplitContainer";
            this.CleanUpSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CleanUpSplitContainer.Panel1
            // 
            this.CleanUpSplitContainer.Panel1.Controls.Add(this.CleanupTabControl);
            this.CleanUpSplitContainer.Panel1MinSize = 150;
            // 
            // CleanUpSplitContainer.Panel2
            // 
            this.CleanUpSplitContainer.Panel2.Controls.Add(this.panel3);
            this.CleanUpSplitContainer.Panel2.Controls.Add(this.panel2);
            this.CleanUpSplitContainer.Panel2Collapsed = true;
            this.CleanUpSplitContainer.Panel2MinSize = 0;
            this.CleanUpSplitContainer.Size = new System.Drawing.Size(367, 377);
            this.CleanUpSplitContainer.SplitterDistance = 150;
            this.CleanUpSplitContainer.TabIndex = 19;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ErrorDetailsGridView);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(150, 0);
            this.panel3.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SaveLogLinkLabel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, -18);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(150, 43);
            this.panel2.TabIndex = 19;
            this.panel2.Visible = false;
            // 
            // SaveLogLinkLabel
            // 
            this.SaveLogLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SaveLogLinkLabel.Location = new System.Drawing.Point(49, 9);
            this.SaveLogLinkLabel.Name = "SaveLogLinkLabel";
            this.SaveLogLinkLabel.Size = new System.Drawing.Size(89, 25);
            this.SaveLogLinkLabel.TabIndex = 0;
            this.SaveLogLinkLabel.Text = "export to Excel";
            this.SaveLogLinkLabel.UseVisualStyleBackColor = true;
            this.SaveLogLinkLabel.Click += new System.EventHandler(this.SaveLogLinkLabel_Click);
            // 
            // CleanupUtilityView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 441);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ILBannerPictureBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CleanupUtilityView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lanvivio ";
            this.CleanupTabControl.ResumeLayout(false);
            this.UnRecoverableErrorTabPage.ResumeLayout(false);
            this.UnRecoverableErrorTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorWarningPictureEdit)).EndInit();
            this.warningPage.ResumeLayout(false);
            this.LoadingTabPage.ResumeLayout(false);
            this.CleanupItemsTabPage.ResumeLayout(false);
            this.CleanupItemsTabPage.PerformLayout();
            this.InProgressTabPage.ResumeLayout(false);
            this.FinishTabPage.ResumeLayout(false);
            this.FinishTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.CleanupErrorTabPage.ResumeLayout(false);
            this.CleanupErrorTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CleanupErrorpictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorDetailsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ILBannerPictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.CleanUpSplitContainer.Panel1.ResumeLayout(false);
            this.CleanUpSplitContainer.Panel2.ResumeLayout(false);
            this.CleanUpSplitContainer.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
