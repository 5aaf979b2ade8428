namespace Lanvivio.Client.WSBUpdater.UpdateDetails
	{
	partial class UpdateDetailsView
		{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
			{
			if ( disposing && ( components != null ) )
				{
				components.Dispose();
				}
			base.Dispose( disposing );
			}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UpdateDetailsView ) );
			this.xtraTabDetails = new DevExpress.XtraTab.XtraTabControl();
			this.OptionsTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.updatePermissionView1 = new Lanvivio.Client.WSBUpdater.UpdatePermission.UpdatePermissionView();
			this.xtraTabPgSummary = new DevExpress.XtraTab.XtraTabPage();
			this.panelSumProgress = new DevExpress.XtraEditors.PanelControl();
			this.labelTotalComplete = new DevExpress.XtraEditors.LabelControl();
			this.progressTotal = new DevExpress.XtraEditors.ProgressBarControl();
			this.labelTotalProg = new DevExpress.XtraEditors.LabelControl();
			this.labelCurCommand = new DevExpress.XtraEditors.LabelControl();
			this.labelCurUpload = new DevExpress.XtraEditors.LabelControl();
			this.panelSumCompleted = new DevExpress.XtraEditors.PanelControl();
			this.panelTotals = new DevExpress.XtraEditors.PanelControl();
			this.labelTotals = new DevExpress.XtraEditors.LabelControl();
			this.panelFrozen = new DevExpress.XtraEditors.PanelControl();
			this.labelFrozen = new DevExpress.XtraEditors.LabelControl();
			this.picFrozen = new DevExpress.XtraEditors.PictureEdit();
			this.panelIncomplete = new DevExpress.XtraEditors.PanelControl();
			this.labelIncomplete = new DevExpress.XtraEditors.LabelControl();
			this.picIncomplete = new DevExpress.XtraEditors.PictureEdit();
			this.panelWarning = new DevExpress.XtraEditors.PanelControl();
			this.picPending = new DevExpress.XtraEditors.PictureEdit();
			this.picFail = new DevExpress.XtraEditors.PictureEdit();
			this.picComplete = new DevExpress.XtraEditors.PictureEdit();
			this.labelWarnPend = new DevExpress.XtraEditors.LabelControl();
			this.labelWarnFail = new DevExpress.XtraEditors.LabelControl();
			this.labelWarnComplete = new DevExpress.XtraEditors.LabelControl();
			this.picWarning = new DevExpress.XtraEditors.PictureEdit();
			this.panelComplete = new DevExpress.XtraEditors.PanelControl();
			this.labelCompleted = new DevExpress.XtraEditors.LabelControl();
			this.picCompleted = new DevExpress.XtraEditors.PictureEdit();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.panelSumStaged = new DevExpress.XtraEditors.PanelControl();
			this.labelAddWorkspaces = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdateGroups = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdateUsers = new DevExpress.XtraEditors.LabelControl();
			this.labelDelGroups = new DevExpress.XtraEditors.LabelControl();
			this.labelDelUsers = new DevExpress.XtraEditors.LabelControl();
			this.labelAddGroups = new DevExpress.XtraEditors.LabelControl();
			this.labelAddUsers = new DevExpress.XtraEditors.LabelControl();
			this.labelMovePubs = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdatePubs = new DevExpress.XtraEditors.LabelControl();
			this.labelDelPubs = new DevExpress.XtraEditors.LabelControl();
			this.labelAddPubs = new DevExpress.XtraEditors.LabelControl();
			this.labelMoveDocs = new DevExpress.XtraEditors.LabelControl();
			this.labelMoveFolders = new DevExpress.XtraEditors.LabelControl();
			this.labelMove = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdateWorkspaces = new DevExpress.XtraEditors.LabelControl();
			this.labelLrgstFile = new DevExpress.XtraEditors.LabelControl();
			this.labelTtlFileSize = new DevExpress.XtraEditors.LabelControl();
			this.labelTtlFiles = new DevExpress.XtraEditors.LabelControl();
			this.labelLargestFile = new DevExpress.XtraEditors.LabelControl();
			this.labelTotalSize = new DevExpress.XtraEditors.LabelControl();
			this.labelTotalFiles = new DevExpress.XtraEditors.LabelControl();
			this.labelDelDocs = new DevExpress.XtraEditors.LabelControl();
			this.labelDelFolders = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdateDocs = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdateFolders = new DevExpress.XtraEditors.LabelControl();
			this.labelAddDocs = new DevExpress.XtraEditors.LabelControl();
			this.labelAddFolders = new DevExpress.XtraEditors.LabelControl();
			this.labelDelete = new DevExpress.XtraEditors.LabelControl();
			this.labelUpdate = new DevExpress.XtraEditors.LabelControl();
			this.labelAdd = new DevExpress.XtraEditors.LabelControl();
			this.xtraTabPgDetails = new DevExpress.XtraTab.XtraTabPage();
			this.gridCommands = new DevExpress.XtraGrid.GridControl();
			this.gridDetails = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colStep = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStatus2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labeLegend = new DevExpress.XtraEditors.LabelControl();
			this.picLegendPend = new DevExpress.XtraEditors.PictureEdit();
			this.labelLegendPend = new DevExpress.XtraEditors.LabelControl();
			this.picLegendInProg = new DevExpress.XtraEditors.PictureEdit();
			this.labelLegendInProg = new DevExpress.XtraEditors.LabelControl();
			this.picLegendComplete = new DevExpress.XtraEditors.PictureEdit();
			this.labelLegendComplete = new DevExpress.XtraEditors.LabelControl();
			this.picLegendWarn = new DevExpress.XtraEditors.PictureEdit();
			this.labelLegendWarn = new DevExpress.XtraEditors.LabelControl();
			this.picLegendError = new DevExpress.XtraEditors.PictureEdit();
			this.labelLegendError = new DevExpress.XtraEditors.LabelControl();
			( (System.ComponentModel.ISupportInitialize)( this.xtraTabDetails ) ).BeginInit();
			this.xtraTabDetails.SuspendLayout();
			this.OptionsTabPage.SuspendLayout();
			this.xtraTabPgSummary.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.panelSumProgress ) ).BeginInit();
			this.panelSumProgress.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.progressTotal.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelSumCompleted ) ).BeginInit();
			this.panelSumCompleted.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.panelTotals ) ).BeginInit();
			this.panelTotals.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.panelFrozen ) ).BeginInit();
			this.panelFrozen.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picFrozen.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelIncomplete ) ).BeginInit();
			this.panelIncomplete.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picIncomplete.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelWarning ) ).BeginInit();
			this.panelWarning.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picPending.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picFail.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picComplete.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picWarning.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelComplete ) ).BeginInit();
			this.panelComplete.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picCompleted.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelSumStaged ) ).BeginInit();
			this.panelSumStaged.SuspendLayout();
			this.xtraTabPgDetails.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gridCommands ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridDetails ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).BeginInit();
			this.panelControl1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendPend.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendInProg.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendComplete.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendWarn.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendError.Properties ) ).BeginInit();
			this.SuspendLayout();
			// 
			// xtraTabDetails
			// 
			this.xtraTabDetails.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.xtraTabDetails.Appearance.Options.UseBackColor = true;
			this.xtraTabDetails.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.xtraTabDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabDetails.Location = new System.Drawing.Point( 0, 0 );
			this.xtraTabDetails.Name = "xtraTabDetails";
			this.xtraTabDetails.SelectedTabPage = this.OptionsTabPage;
			this.xtraTabDetails.Size = new System.Drawing.Size( 553, 352 );
			this.xtraTabDetails.TabIndex = 0;
			this.xtraTabDetails.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] {
            this.OptionsTabPage,
            this.xtraTabPgSummary,
            this.xtraTabPgDetails} );
			// 
			// OptionsTabPage
			// 
			this.OptionsTabPage.Controls.Add( this.updatePermissionView1 );
			this.OptionsTabPage.Name = "OptionsTabPage";
			this.OptionsTabPage.Size = new System.Drawing.Size( 544, 321 );
			this.OptionsTabPage.Text = "Options";
			// 
			// updatePermissionView1
			// 
			this.updatePermissionView1.AlertNote = "";
			this.updatePermissionView1.AlertSubject = "";
			this.updatePermissionView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.updatePermissionView1.Enabled = false;
			this.updatePermissionView1.JobPermissions = ( (System.Collections.Generic.ICollection<Lanvivio.Common.Permissions>)( resources.GetObject( "updatePermissionView1.JobPermissions" ) ) );
			this.updatePermissionView1.Location = new System.Drawing.Point( 0, 0 );
			this.updatePermissionView1.Name = "updatePermissionView1";
			this.updatePermissionView1.OverrideAlertPreference = false;
			this.updatePermissionView1.PermissionGroup = ( (System.Collections.Generic.KeyValuePair<string, string>)( resources.GetObject( "updatePermissionView1.PermissionGroup" ) ) );
			this.updatePermissionView1.SendAlert = false;
			this.updatePermissionView1.Size = new System.Drawing.Size( 544, 321 );
			this.updatePermissionView1.TabIndex = 0;
			this.updatePermissionView1.UseDefaultAlertNote = false;
			this.updatePermissionView1.UseDefaultAlertSubject = false;
			// 
			// xtraTabPgSummary
			// 
			this.xtraTabPgSummary.Appearance.PageClient.BackColor = System.Drawing.Color.Red;
			this.xtraTabPgSummary.Appearance.PageClient.Options.UseBackColor = true;
			this.xtraTabPgSummary.Controls.Add( this.panelSumProgress );
			this.xtraTabPgSummary.Controls.Add( this.panelSumCompleted );
			this.xtraTabPgSummary.Controls.Add( this.panelSumStaged );
			this.xtraTabPgSummary.Name = "xtraTabPgSummary";
			this.xtraTabPgSummary.Size = new System.Drawing.Size( 544, 321 );
			this.xtraTabPgSummary.Text = "Summary";
			// 
			// panelSumProgress
			// 
			this.panelSumProgress.Appearance.BackColor = System.Drawing.Color.White;
			this.panelSumProgress.Appearance.Options.UseBackColor = true;
			this.panelSumProgress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSumProgress.Controls.Add( this.labelTotalComplete );
			this.panelSumProgress.Controls.Add( this.progressTotal );
			this.panelSumProgress.Controls.Add( this.labelTotalProg );
			this.panelSumProgress.Controls.Add( this.labelCurCommand );
			this.panelSumProgress.Controls.Add( this.labelCurUpload );
			this.panelSumProgress.Location = new System.Drawing.Point( 84, 5 );
			this.panelSumProgress.Name = "panelSumProgress";
			this.panelSumProgress.Size = new System.Drawing.Size( 366, 279 );
			this.panelSumProgress.TabIndex = 1;
			this.panelSumProgress.Visible = false;
			// 
			// labelTotalComplete
			// 
			this.labelTotalComplete.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelTotalComplete.Appearance.Options.UseFont = true;
			this.labelTotalComplete.Appearance.Options.UseTextOptions = true;
			this.labelTotalComplete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.labelTotalComplete.Location = new System.Drawing.Point( 108, 206 );
			this.labelTotalComplete.Name = "labelTotalComplete";
			this.labelTotalComplete.Size = new System.Drawing.Size( 116, 16 );
			this.labelTotalComplete.TabIndex = 6;
			this.labelTotalComplete.Text = "100% What - 1.2 KB";
			// 
			// progressTotal
			// 
			this.progressTotal.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
			this.progressTotal.Location = new System.Drawing.Point( 61, 185 );
			this.progressTotal.Name = "progressTotal";
			this.progressTotal.Properties.EndColor = System.Drawing.Color.Green;
			this.progressTotal.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
			this.progressTotal.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.progressTotal.Properties.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
			this.progressTotal.Properties.StartColor = System.Drawing.Color.Green;
			this.progressTotal.Size = new System.Drawing.Size( 237, 18 );
			this.progressTotal.TabIndex = 5;
			// 
			// labelTotalProg
			// 
			this.labelTotalProg.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelTotalProg.Appearance.Options.UseFont = true;
			this.labelTotalProg.Location = new System.Drawing.Point( 61, 163 );
			this.labelTotalProg.Name = "labelTotalProg";
			this.labelTotalProg.Size = new System.Drawing.Size( 88, 16 );
			this.labelTotalProg.TabIndex = 4;
			this.labelTotalProg.Text = "Total Progress:";
			// 
			// labelCurCommand
			// 
			this.labelCurCommand.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelCurCommand.Appearance.Options.UseFont = true;
			this.labelCurCommand.Location = new System.Drawing.Point( 61, 108 );
			this.labelCurCommand.Name = "labelCurCommand";
			this.labelCurCommand.Size = new System.Drawing.Size( 225, 16 );
			this.labelCurCommand.TabIndex = 1;
			this.labelCurCommand.Text = "X.XX.XX Name of command goes here!";
			// 
			// labelCurUpload
			// 
			this.labelCurUpload.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelCurUpload.Appearance.Options.UseFont = true;
			this.labelCurUpload.Location = new System.Drawing.Point( 61, 86 );
			this.labelCurUpload.Name = "labelCurUpload";
			this.labelCurUpload.Size = new System.Drawing.Size( 91, 16 );
			this.labelCurUpload.TabIndex = 0;
			this.labelCurUpload.Text = "Current Upload:";
			// 
			// panelSumCompleted
			// 
			this.panelSumCompleted.Appearance.BackColor = System.Drawing.Color.White;
			this.panelSumCompleted.Appearance.Options.UseBackColor = true;
			this.panelSumCompleted.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSumCompleted.Controls.Add( this.panelTotals );
			this.panelSumCompleted.Controls.Add( this.panelFrozen );
			this.panelSumCompleted.Controls.Add( this.panelIncomplete );
			this.panelSumCompleted.Controls.Add( this.panelWarning );
			this.panelSumCompleted.Controls.Add( this.panelComplete );
			this.panelSumCompleted.Controls.Add( this.panelControl2 );
			this.panelSumCompleted.Location = new System.Drawing.Point( 36, 8 );
			this.panelSumCompleted.Name = "panelSumCompleted";
			this.panelSumCompleted.Size = new System.Drawing.Size( 414, 279 );
			this.panelSumCompleted.TabIndex = 2;
			this.panelSumCompleted.Visible = false;
			// 
			// panelTotals
			// 
			this.panelTotals.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelTotals.Controls.Add( this.labelTotals );
			this.panelTotals.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTotals.Location = new System.Drawing.Point( 0, 240 );
			this.panelTotals.Name = "panelTotals";
			this.panelTotals.Size = new System.Drawing.Size( 414, 32 );
			this.panelTotals.TabIndex = 13;
			// 
			// labelTotals
			// 
			this.labelTotals.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelTotals.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelTotals.Appearance.Options.UseFont = true;
			this.labelTotals.Location = new System.Drawing.Point( 102, 8 );
			this.labelTotals.Name = "labelTotals";
			this.labelTotals.Size = new System.Drawing.Size( 210, 16 );
			this.labelTotals.TabIndex = 4;
			this.labelTotals.Text = "Update ran 1:30 - 1:30 (10 seconds)";
			// 
			// panelFrozen
			// 
			this.panelFrozen.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFrozen.Controls.Add( this.labelFrozen );
			this.panelFrozen.Controls.Add( this.picFrozen );
			this.panelFrozen.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelFrozen.Location = new System.Drawing.Point( 0, 208 );
			this.panelFrozen.Name = "panelFrozen";
			this.panelFrozen.Size = new System.Drawing.Size( 414, 32 );
			this.panelFrozen.TabIndex = 12;
			// 
			// labelFrozen
			// 
			this.labelFrozen.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelFrozen.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelFrozen.Appearance.Options.UseFont = true;
			this.labelFrozen.Location = new System.Drawing.Point( 169, 7 );
			this.labelFrozen.Name = "labelFrozen";
			this.labelFrozen.Size = new System.Drawing.Size( 128, 16 );
			this.labelFrozen.TabIndex = 3;
			this.labelFrozen.Text = "XX updates completed";
			// 
			// picFrozen
			// 
			this.picFrozen.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picFrozen.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.icecube_32;
			this.picFrozen.Location = new System.Drawing.Point( 117, 0 );
			this.picFrozen.Name = "picFrozen";
			this.picFrozen.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picFrozen.Properties.Appearance.Options.UseBackColor = true;
			this.picFrozen.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picFrozen.Properties.ShowMenu = false;
			this.picFrozen.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picFrozen.Size = new System.Drawing.Size( 32, 32 );
			this.picFrozen.TabIndex = 2;
			// 
			// panelIncomplete
			// 
			this.panelIncomplete.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelIncomplete.Controls.Add( this.labelIncomplete );
			this.panelIncomplete.Controls.Add( this.picIncomplete );
			this.panelIncomplete.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelIncomplete.Location = new System.Drawing.Point( 0, 176 );
			this.panelIncomplete.Name = "panelIncomplete";
			this.panelIncomplete.Size = new System.Drawing.Size( 414, 32 );
			this.panelIncomplete.TabIndex = 9;
			// 
			// labelIncomplete
			// 
			this.labelIncomplete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelIncomplete.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelIncomplete.Appearance.Options.UseFont = true;
			this.labelIncomplete.Location = new System.Drawing.Point( 169, 8 );
			this.labelIncomplete.Name = "labelIncomplete";
			this.labelIncomplete.Size = new System.Drawing.Size( 128, 16 );
			this.labelIncomplete.TabIndex = 3;
			this.labelIncomplete.Text = "XX updates completed";
			// 
			// picIncomplete
			// 
			this.picIncomplete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picIncomplete.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.error_32;
			this.picIncomplete.Location = new System.Drawing.Point( 117, 0 );
			this.picIncomplete.Name = "picIncomplete";
			this.picIncomplete.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picIncomplete.Properties.Appearance.Options.UseBackColor = true;
			this.picIncomplete.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picIncomplete.Properties.ShowMenu = false;
			this.picIncomplete.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picIncomplete.Size = new System.Drawing.Size( 32, 32 );
			this.picIncomplete.TabIndex = 2;
			// 
			// panelWarning
			// 
			this.panelWarning.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelWarning.Controls.Add( this.picPending );
			this.panelWarning.Controls.Add( this.picFail );
			this.panelWarning.Controls.Add( this.picComplete );
			this.panelWarning.Controls.Add( this.labelWarnPend );
			this.panelWarning.Controls.Add( this.labelWarnFail );
			this.panelWarning.Controls.Add( this.labelWarnComplete );
			this.panelWarning.Controls.Add( this.picWarning );
			this.panelWarning.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWarning.Location = new System.Drawing.Point( 0, 112 );
			this.panelWarning.Name = "panelWarning";
			this.panelWarning.Size = new System.Drawing.Size( 414, 64 );
			this.panelWarning.TabIndex = 10;
			// 
			// picPending
			// 
			this.picPending.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picPending.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.pending_16;
			this.picPending.Location = new System.Drawing.Point( 169, 44 );
			this.picPending.Name = "picPending";
			this.picPending.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picPending.Properties.ReadOnly = true;
			this.picPending.Properties.ShowMenu = false;
			this.picPending.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picPending.ShowToolTips = false;
			this.picPending.Size = new System.Drawing.Size( 16, 16 );
			this.picPending.TabIndex = 8;
			// 
			// picFail
			// 
			this.picFail.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picFail.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.error_16;
			this.picFail.Location = new System.Drawing.Point( 169, 24 );
			this.picFail.Name = "picFail";
			this.picFail.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picFail.Properties.ReadOnly = true;
			this.picFail.Properties.ShowMenu = false;
			this.picFail.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picFail.ShowToolTips = false;
			this.picFail.Size = new System.Drawing.Size( 16, 16 );
			this.picFail.TabIndex = 7;
			// 
			// picComplete
			// 
			this.picComplete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picComplete.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.complete_16;
			this.picComplete.Location = new System.Drawing.Point( 169, 5 );
			this.picComplete.Name = "picComplete";
			this.picComplete.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picComplete.Properties.ReadOnly = true;
			this.picComplete.Properties.ShowMenu = false;
			this.picComplete.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picComplete.ShowToolTips = false;
			this.picComplete.Size = new System.Drawing.Size( 16, 16 );
			this.picComplete.TabIndex = 6;
			// 
			// labelWarnPend
			// 
			this.labelWarnPend.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWarnPend.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelWarnPend.Appearance.Options.UseFont = true;
			this.labelWarnPend.Location = new System.Drawing.Point( 191, 44 );
			this.labelWarnPend.Name = "labelWarnPend";
			this.labelWarnPend.Size = new System.Drawing.Size( 114, 16 );
			this.labelWarnPend.TabIndex = 5;
			this.labelWarnPend.Text = "XX updates pending";
			// 
			// labelWarnFail
			// 
			this.labelWarnFail.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWarnFail.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelWarnFail.Appearance.Options.UseFont = true;
			this.labelWarnFail.Location = new System.Drawing.Point( 191, 24 );
			this.labelWarnFail.Name = "labelWarnFail";
			this.labelWarnFail.Size = new System.Drawing.Size( 100, 16 );
			this.labelWarnFail.TabIndex = 4;
			this.labelWarnFail.Text = "XX updates failed";
			// 
			// labelWarnComplete
			// 
			this.labelWarnComplete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWarnComplete.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelWarnComplete.Appearance.Options.UseFont = true;
			this.labelWarnComplete.Location = new System.Drawing.Point( 191, 5 );
			this.labelWarnComplete.Name = "labelWarnComplete";
			this.labelWarnComplete.Size = new System.Drawing.Size( 128, 16 );
			this.labelWarnComplete.TabIndex = 3;
			this.labelWarnComplete.Text = "XX updates completed";
			// 
			// picWarning
			// 
			this.picWarning.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picWarning.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.warning_32;
			this.picWarning.Location = new System.Drawing.Point( 117, 15 );
			this.picWarning.Name = "picWarning";
			this.picWarning.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picWarning.Properties.Appearance.Options.UseBackColor = true;
			this.picWarning.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picWarning.Properties.ShowMenu = false;
			this.picWarning.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picWarning.Size = new System.Drawing.Size( 32, 32 );
			this.picWarning.TabIndex = 2;
			// 
			// panelComplete
			// 
			this.panelComplete.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelComplete.Controls.Add( this.labelCompleted );
			this.panelComplete.Controls.Add( this.picCompleted );
			this.panelComplete.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelComplete.Location = new System.Drawing.Point( 0, 80 );
			this.panelComplete.Name = "panelComplete";
			this.panelComplete.Size = new System.Drawing.Size( 414, 32 );
			this.panelComplete.TabIndex = 11;
			// 
			// labelCompleted
			// 
			this.labelCompleted.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelCompleted.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelCompleted.Appearance.Options.UseFont = true;
			this.labelCompleted.Location = new System.Drawing.Point( 169, 9 );
			this.labelCompleted.Name = "labelCompleted";
			this.labelCompleted.Size = new System.Drawing.Size( 128, 16 );
			this.labelCompleted.TabIndex = 1;
			this.labelCompleted.Text = "XX updates completed";
			// 
			// picCompleted
			// 
			this.picCompleted.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.picCompleted.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.complete_32;
			this.picCompleted.Location = new System.Drawing.Point( 117, 0 );
			this.picCompleted.Name = "picCompleted";
			this.picCompleted.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picCompleted.Properties.Appearance.Options.UseBackColor = true;
			this.picCompleted.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picCompleted.Properties.ShowMenu = false;
			this.picCompleted.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
			this.picCompleted.Size = new System.Drawing.Size( 32, 32 );
			this.picCompleted.TabIndex = 0;
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl2.Location = new System.Drawing.Point( 0, 0 );
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size( 414, 80 );
			this.panelControl2.TabIndex = 5;
			// 
			// panelSumStaged
			// 
			this.panelSumStaged.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelSumStaged.Appearance.Options.UseBackColor = true;
			this.panelSumStaged.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelSumStaged.Controls.Add( this.labelAddWorkspaces );
			this.panelSumStaged.Controls.Add( this.labelUpdateGroups );
			this.panelSumStaged.Controls.Add( this.labelUpdateUsers );
			this.panelSumStaged.Controls.Add( this.labelDelGroups );
			this.panelSumStaged.Controls.Add( this.labelDelUsers );
			this.panelSumStaged.Controls.Add( this.labelAddGroups );
			this.panelSumStaged.Controls.Add( this.labelAddUsers );
			this.panelSumStaged.Controls.Add( this.labelMovePubs );
			this.panelSumStaged.Controls.Add( this.labelUpdatePubs );
			this.panelSumStaged.Controls.Add( this.labelDelPubs );
			this.panelSumStaged.Controls.Add( this.labelAddPubs );
			this.panelSumStaged.Controls.Add( this.labelMoveDocs );
			this.panelSumStaged.Controls.Add( this.labelMoveFolders );
			this.panelSumStaged.Controls.Add( this.labelMove );
			this.panelSumStaged.Controls.Add( this.labelUpdateWorkspaces );
			this.panelSumStaged.Controls.Add( this.labelLrgstFile );
			this.panelSumStaged.Controls.Add( this.labelTtlFileSize );
			this.panelSumStaged.Controls.Add( this.labelTtlFiles );
			this.panelSumStaged.Controls.Add( this.labelLargestFile );
			this.panelSumStaged.Controls.Add( this.labelTotalSize );
			this.panelSumStaged.Controls.Add( this.labelTotalFiles );
			this.panelSumStaged.Controls.Add( this.labelDelDocs );
			this.panelSumStaged.Controls.Add( this.labelDelFolders );
			this.panelSumStaged.Controls.Add( this.labelUpdateDocs );
			this.panelSumStaged.Controls.Add( this.labelUpdateFolders );
			this.panelSumStaged.Controls.Add( this.labelAddDocs );
			this.panelSumStaged.Controls.Add( this.labelAddFolders );
			this.panelSumStaged.Controls.Add( this.labelDelete );
			this.panelSumStaged.Controls.Add( this.labelUpdate );
			this.panelSumStaged.Controls.Add( this.labelAdd );
			this.panelSumStaged.Location = new System.Drawing.Point( 12, 20 );
			this.panelSumStaged.Name = "panelSumStaged";
			this.panelSumStaged.Size = new System.Drawing.Size( 419, 298 );
			this.panelSumStaged.TabIndex = 0;
			this.panelSumStaged.Visible = false;
			// 
			// labelAddWorkspaces
			// 
			this.labelAddWorkspaces.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddWorkspaces.Location = new System.Drawing.Point( 89, 94 );
			this.labelAddWorkspaces.Name = "labelAddWorkspaces";
			this.labelAddWorkspaces.Size = new System.Drawing.Size( 67, 13 );
			this.labelAddWorkspaces.TabIndex = 29;
			this.labelAddWorkspaces.Text = "X Workspaces";
			// 
			// labelUpdateGroups
			// 
			this.labelUpdateGroups.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdateGroups.Location = new System.Drawing.Point( 89, 182 );
			this.labelUpdateGroups.Name = "labelUpdateGroups";
			this.labelUpdateGroups.Size = new System.Drawing.Size( 43, 13 );
			this.labelUpdateGroups.TabIndex = 28;
			this.labelUpdateGroups.Text = "X Groups";
			// 
			// labelUpdateUsers
			// 
			this.labelUpdateUsers.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdateUsers.Location = new System.Drawing.Point( 89, 199 );
			this.labelUpdateUsers.Name = "labelUpdateUsers";
			this.labelUpdateUsers.Size = new System.Drawing.Size( 36, 13 );
			this.labelUpdateUsers.TabIndex = 27;
			this.labelUpdateUsers.Text = "X Users";
			// 
			// labelDelGroups
			// 
			this.labelDelGroups.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelGroups.Location = new System.Drawing.Point( 323, 63 );
			this.labelDelGroups.Name = "labelDelGroups";
			this.labelDelGroups.Size = new System.Drawing.Size( 43, 13 );
			this.labelDelGroups.TabIndex = 26;
			this.labelDelGroups.Text = "X Groups";
			// 
			// labelDelUsers
			// 
			this.labelDelUsers.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelUsers.Location = new System.Drawing.Point( 323, 81 );
			this.labelDelUsers.Name = "labelDelUsers";
			this.labelDelUsers.Size = new System.Drawing.Size( 36, 13 );
			this.labelDelUsers.TabIndex = 25;
			this.labelDelUsers.Text = "X Users";
			// 
			// labelAddGroups
			// 
			this.labelAddGroups.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddGroups.Location = new System.Drawing.Point( 89, 60 );
			this.labelAddGroups.Name = "labelAddGroups";
			this.labelAddGroups.Size = new System.Drawing.Size( 43, 13 );
			this.labelAddGroups.TabIndex = 24;
			this.labelAddGroups.Text = "X Groups";
			// 
			// labelAddUsers
			// 
			this.labelAddUsers.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddUsers.Location = new System.Drawing.Point( 89, 78 );
			this.labelAddUsers.Name = "labelAddUsers";
			this.labelAddUsers.Size = new System.Drawing.Size( 36, 13 );
			this.labelAddUsers.TabIndex = 23;
			this.labelAddUsers.Text = "X Users";
			// 
			// labelMovePubs
			// 
			this.labelMovePubs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelMovePubs.Location = new System.Drawing.Point( 323, 135 );
			this.labelMovePubs.Name = "labelMovePubs";
			this.labelMovePubs.Size = new System.Drawing.Size( 65, 13 );
			this.labelMovePubs.TabIndex = 22;
			this.labelMovePubs.Text = "X Publications";
			// 
			// labelUpdatePubs
			// 
			this.labelUpdatePubs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdatePubs.Location = new System.Drawing.Point( 89, 131 );
			this.labelUpdatePubs.Name = "labelUpdatePubs";
			this.labelUpdatePubs.Size = new System.Drawing.Size( 65, 13 );
			this.labelUpdatePubs.TabIndex = 21;
			this.labelUpdatePubs.Text = "X Publications";
			// 
			// labelDelPubs
			// 
			this.labelDelPubs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelPubs.Location = new System.Drawing.Point( 323, 27 );
			this.labelDelPubs.Name = "labelDelPubs";
			this.labelDelPubs.Size = new System.Drawing.Size( 65, 13 );
			this.labelDelPubs.TabIndex = 20;
			this.labelDelPubs.Text = "X Publications";
			// 
			// labelAddPubs
			// 
			this.labelAddPubs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddPubs.Location = new System.Drawing.Point( 89, 25 );
			this.labelAddPubs.Name = "labelAddPubs";
			this.labelAddPubs.Size = new System.Drawing.Size( 65, 13 );
			this.labelAddPubs.TabIndex = 19;
			this.labelAddPubs.Text = "X Publications";
			// 
			// labelMoveDocs
			// 
			this.labelMoveDocs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelMoveDocs.Location = new System.Drawing.Point( 323, 153 );
			this.labelMoveDocs.Name = "labelMoveDocs";
			this.labelMoveDocs.Size = new System.Drawing.Size( 62, 13 );
			this.labelMoveDocs.TabIndex = 18;
			this.labelMoveDocs.Text = "X Documents";
			// 
			// labelMoveFolders
			// 
			this.labelMoveFolders.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelMoveFolders.Location = new System.Drawing.Point( 323, 117 );
			this.labelMoveFolders.Name = "labelMoveFolders";
			this.labelMoveFolders.Size = new System.Drawing.Size( 44, 13 );
			this.labelMoveFolders.TabIndex = 17;
			this.labelMoveFolders.Text = "X Folders";
			// 
			// labelMove
			// 
			this.labelMove.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelMove.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelMove.Appearance.Options.UseFont = true;
			this.labelMove.Appearance.Options.UseTextOptions = true;
			this.labelMove.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelMove.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelMove.Location = new System.Drawing.Point( 243, 117 );
			this.labelMove.Name = "labelMove";
			this.labelMove.Size = new System.Drawing.Size( 64, 16 );
			this.labelMove.TabIndex = 16;
			this.labelMove.Text = "Move:";
			// 
			// labelUpdateWorkspaces
			// 
			this.labelUpdateWorkspaces.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdateWorkspaces.Location = new System.Drawing.Point( 89, 165 );
			this.labelUpdateWorkspaces.Name = "labelUpdateWorkspaces";
			this.labelUpdateWorkspaces.Size = new System.Drawing.Size( 67, 13 );
			this.labelUpdateWorkspaces.TabIndex = 15;
			this.labelUpdateWorkspaces.Text = "X Workspaces";
			// 
			// labelLrgstFile
			// 
			this.labelLrgstFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelLrgstFile.Location = new System.Drawing.Point( 210, 242 );
			this.labelLrgstFile.Name = "labelLrgstFile";
			this.labelLrgstFile.Size = new System.Drawing.Size( 74, 13 );
			this.labelLrgstFile.TabIndex = 14;
			this.labelLrgstFile.Text = "Largest file size";
			// 
			// labelTtlFileSize
			// 
			this.labelTtlFileSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelTtlFileSize.Location = new System.Drawing.Point( 210, 226 );
			this.labelTtlFileSize.Name = "labelTtlFileSize";
			this.labelTtlFileSize.Size = new System.Drawing.Size( 62, 13 );
			this.labelTtlFileSize.TabIndex = 13;
			this.labelTtlFileSize.Text = "Total file size";
			// 
			// labelTtlFiles
			// 
			this.labelTtlFiles.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelTtlFiles.Location = new System.Drawing.Point( 210, 210 );
			this.labelTtlFiles.Name = "labelTtlFiles";
			this.labelTtlFiles.Size = new System.Drawing.Size( 94, 13 );
			this.labelTtlFiles.TabIndex = 12;
			this.labelTtlFiles.Text = "Total files to upload";
			// 
			// labelLargestFile
			// 
			this.labelLargestFile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelLargestFile.Appearance.Options.UseTextOptions = true;
			this.labelLargestFile.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelLargestFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelLargestFile.Location = new System.Drawing.Point( 114, 242 );
			this.labelLargestFile.Name = "labelLargestFile";
			this.labelLargestFile.Size = new System.Drawing.Size( 79, 13 );
			this.labelLargestFile.TabIndex = 11;
			this.labelLargestFile.Text = "X.X MB";
			// 
			// labelTotalSize
			// 
			this.labelTotalSize.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelTotalSize.Appearance.Options.UseTextOptions = true;
			this.labelTotalSize.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelTotalSize.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelTotalSize.Location = new System.Drawing.Point( 114, 226 );
			this.labelTotalSize.Name = "labelTotalSize";
			this.labelTotalSize.Size = new System.Drawing.Size( 79, 13 );
			this.labelTotalSize.TabIndex = 10;
			this.labelTotalSize.Text = "X.XX MB";
			// 
			// labelTotalFiles
			// 
			this.labelTotalFiles.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelTotalFiles.Appearance.Options.UseTextOptions = true;
			this.labelTotalFiles.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelTotalFiles.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelTotalFiles.Location = new System.Drawing.Point( 150, 210 );
			this.labelTotalFiles.Name = "labelTotalFiles";
			this.labelTotalFiles.Size = new System.Drawing.Size( 43, 13 );
			this.labelTotalFiles.TabIndex = 9;
			this.labelTotalFiles.Text = "X";
			// 
			// labelDelDocs
			// 
			this.labelDelDocs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelDocs.Location = new System.Drawing.Point( 323, 45 );
			this.labelDelDocs.Name = "labelDelDocs";
			this.labelDelDocs.Size = new System.Drawing.Size( 62, 13 );
			this.labelDelDocs.TabIndex = 8;
			this.labelDelDocs.Text = "X Documents";
			// 
			// labelDelFolders
			// 
			this.labelDelFolders.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelFolders.Location = new System.Drawing.Point( 323, 9 );
			this.labelDelFolders.Name = "labelDelFolders";
			this.labelDelFolders.Size = new System.Drawing.Size( 44, 13 );
			this.labelDelFolders.TabIndex = 7;
			this.labelDelFolders.Text = "X Folders";
			// 
			// labelUpdateDocs
			// 
			this.labelUpdateDocs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdateDocs.Location = new System.Drawing.Point( 89, 148 );
			this.labelUpdateDocs.Name = "labelUpdateDocs";
			this.labelUpdateDocs.Size = new System.Drawing.Size( 62, 13 );
			this.labelUpdateDocs.TabIndex = 6;
			this.labelUpdateDocs.Text = "X Documents";
			// 
			// labelUpdateFolders
			// 
			this.labelUpdateFolders.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdateFolders.Location = new System.Drawing.Point( 89, 115 );
			this.labelUpdateFolders.Name = "labelUpdateFolders";
			this.labelUpdateFolders.Size = new System.Drawing.Size( 44, 13 );
			this.labelUpdateFolders.TabIndex = 5;
			this.labelUpdateFolders.Text = "X Folders";
			// 
			// labelAddDocs
			// 
			this.labelAddDocs.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddDocs.Location = new System.Drawing.Point( 89, 42 );
			this.labelAddDocs.Name = "labelAddDocs";
			this.labelAddDocs.Size = new System.Drawing.Size( 62, 13 );
			this.labelAddDocs.TabIndex = 4;
			this.labelAddDocs.Text = "X Documents";
			// 
			// labelAddFolders
			// 
			this.labelAddFolders.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAddFolders.Location = new System.Drawing.Point( 89, 7 );
			this.labelAddFolders.Name = "labelAddFolders";
			this.labelAddFolders.Size = new System.Drawing.Size( 44, 13 );
			this.labelAddFolders.TabIndex = 3;
			this.labelAddFolders.Text = "X Folders";
			// 
			// labelDelete
			// 
			this.labelDelete.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelDelete.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelDelete.Appearance.Options.UseFont = true;
			this.labelDelete.Appearance.Options.UseTextOptions = true;
			this.labelDelete.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelDelete.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelDelete.Location = new System.Drawing.Point( 243, 9 );
			this.labelDelete.Name = "labelDelete";
			this.labelDelete.Size = new System.Drawing.Size( 65, 16 );
			this.labelDelete.TabIndex = 2;
			this.labelDelete.Text = "Delete:";
			// 
			// labelUpdate
			// 
			this.labelUpdate.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelUpdate.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelUpdate.Appearance.Options.UseFont = true;
			this.labelUpdate.Appearance.Options.UseTextOptions = true;
			this.labelUpdate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelUpdate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelUpdate.Location = new System.Drawing.Point( 13, 114 );
			this.labelUpdate.Name = "labelUpdate";
			this.labelUpdate.Size = new System.Drawing.Size( 65, 16 );
			this.labelUpdate.TabIndex = 1;
			this.labelUpdate.Text = "Update:";
			// 
			// labelAdd
			// 
			this.labelAdd.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelAdd.Appearance.Font = new System.Drawing.Font( "Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
			this.labelAdd.Appearance.Options.UseFont = true;
			this.labelAdd.Appearance.Options.UseTextOptions = true;
			this.labelAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelAdd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelAdd.Location = new System.Drawing.Point( 13, 7 );
			this.labelAdd.Name = "labelAdd";
			this.labelAdd.Size = new System.Drawing.Size( 63, 16 );
			this.labelAdd.TabIndex = 0;
			this.labelAdd.Text = "Add:";
			// 
			// xtraTabPgDetails
			// 
			this.xtraTabPgDetails.Controls.Add( this.gridCommands );
			this.xtraTabPgDetails.Controls.Add( this.panelControl1 );
			this.xtraTabPgDetails.Name = "xtraTabPgDetails";
			this.xtraTabPgDetails.Size = new System.Drawing.Size( 544, 321 );
			this.xtraTabPgDetails.Text = "Details";
			// 
			// gridCommands
			// 
			this.gridCommands.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridCommands.EmbeddedNavigator.Name = "";
			this.gridCommands.Location = new System.Drawing.Point( 0, 16 );
			this.gridCommands.MainView = this.gridDetails;
			this.gridCommands.Name = "gridCommands";
			this.gridCommands.Size = new System.Drawing.Size( 544, 305 );
			this.gridCommands.TabIndex = 2;
			this.gridCommands.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridDetails} );
			// 
			// gridDetails
			// 
			this.gridDetails.ActiveFilterEnabled = false;
			this.gridDetails.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStep,
            this.colDesc,
            this.colStatus,
            this.colStatus2} );
			this.gridDetails.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridDetails.GridControl = this.gridCommands;
			this.gridDetails.Name = "gridDetails";
			this.gridDetails.OptionsBehavior.Editable = false;
			this.gridDetails.OptionsBehavior.KeepFocusedRowOnUpdate = false;
			this.gridDetails.OptionsCustomization.AllowGroup = false;
			this.gridDetails.OptionsMenu.EnableColumnMenu = false;
			this.gridDetails.OptionsMenu.EnableFooterMenu = false;
			this.gridDetails.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridDetails.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridDetails.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridDetails.OptionsView.ShowGroupPanel = false;
			this.gridDetails.OptionsView.ShowIndicator = false;
			this.gridDetails.DoubleClick += new System.EventHandler( this.gridDetails_DoubleClick );
			this.gridDetails.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler( this.gridDetails_CustomDrawCell );
			this.gridDetails.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler( this.gridDetails_DragObjectOver );
			// 
			// colStep
			// 
			this.colStep.Caption = "Step";
			this.colStep.FieldName = "ID";
			this.colStep.Name = "colStep";
			this.colStep.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colStep.OptionsFilter.AllowAutoFilter = false;
			this.colStep.OptionsFilter.AllowFilter = false;
			this.colStep.Visible = true;
			this.colStep.VisibleIndex = 0;
			this.colStep.Width = 70;
			// 
			// colDesc
			// 
			this.colDesc.Caption = "Description";
			this.colDesc.FieldName = "DisplayName";
			this.colDesc.Name = "colDesc";
			this.colDesc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colDesc.OptionsFilter.AllowAutoFilter = false;
			this.colDesc.OptionsFilter.AllowFilter = false;
			this.colDesc.Visible = true;
			this.colDesc.VisibleIndex = 1;
			this.colDesc.Width = 296;
			// 
			// colStatus
			// 
			this.colStatus.Caption = "Status";
			this.colStatus.FieldName = "DisplayStatus";
			this.colStatus.Name = "colStatus";
			this.colStatus.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colStatus.OptionsFilter.AllowAutoFilter = false;
			this.colStatus.OptionsFilter.AllowFilter = false;
			this.colStatus.Visible = true;
			this.colStatus.VisibleIndex = 2;
			this.colStatus.Width = 204;
			// 
			// colStatus2
			// 
			this.colStatus2.Name = "colStatus2";
			this.colStatus2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.colStatus2.OptionsFilter.AllowAutoFilter = false;
			this.colStatus2.OptionsFilter.AllowFilter = false;
			this.colStatus2.Width = 71;
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add( this.labeLegend );
			this.panelControl1.Controls.Add( this.picLegendPend );
			this.panelControl1.Controls.Add( this.labelLegendPend );
			this.panelControl1.Controls.Add( this.picLegendInProg );
			this.panelControl1.Controls.Add( this.labelLegendInProg );
			this.panelControl1.Controls.Add( this.picLegendComplete );
			this.panelControl1.Controls.Add( this.labelLegendComplete );
			this.panelControl1.Controls.Add( this.picLegendWarn );
			this.panelControl1.Controls.Add( this.labelLegendWarn );
			this.panelControl1.Controls.Add( this.picLegendError );
			this.panelControl1.Controls.Add( this.labelLegendError );
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new System.Drawing.Point( 0, 0 );
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size( 544, 16 );
			this.panelControl1.TabIndex = 1;
			// 
			// labeLegend
			// 
			this.labeLegend.Dock = System.Windows.Forms.DockStyle.Right;
			this.labeLegend.Location = new System.Drawing.Point( 145, 0 );
			this.labeLegend.Name = "labeLegend";
			this.labeLegend.Size = new System.Drawing.Size( 39, 13 );
			this.labeLegend.TabIndex = 10;
			this.labeLegend.Text = "Legend:";
			// 
			// picLegendPend
			// 
			this.picLegendPend.Dock = System.Windows.Forms.DockStyle.Right;
			this.picLegendPend.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.pending_16;
			this.picLegendPend.Location = new System.Drawing.Point( 184, 0 );
			this.picLegendPend.Name = "picLegendPend";
			this.picLegendPend.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picLegendPend.Properties.Appearance.Options.UseBackColor = true;
			this.picLegendPend.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picLegendPend.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.picLegendPend.Properties.ShowMenu = false;
			this.picLegendPend.Size = new System.Drawing.Size( 30, 16 );
			this.picLegendPend.TabIndex = 9;
			// 
			// labelLegendPend
			// 
			this.labelLegendPend.Appearance.Options.UseTextOptions = true;
			this.labelLegendPend.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelLegendPend.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelLegendPend.Location = new System.Drawing.Point( 216, 0 );
			this.labelLegendPend.Name = "labelLegendPend";
			this.labelLegendPend.Padding = new System.Windows.Forms.Padding( 2, 0, 0, 0 );
			this.labelLegendPend.Size = new System.Drawing.Size( 40, 13 );
			this.labelLegendPend.TabIndex = 8;
			this.labelLegendPend.Text = "Pending";
			// 
			// picLegendInProg
			// 
			this.picLegendInProg.Dock = System.Windows.Forms.DockStyle.Right;
			this.picLegendInProg.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.inprogress_16;
			this.picLegendInProg.Location = new System.Drawing.Point( 254, 0 );
			this.picLegendInProg.Name = "picLegendInProg";
			this.picLegendInProg.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picLegendInProg.Properties.Appearance.Options.UseBackColor = true;
			this.picLegendInProg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picLegendInProg.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.picLegendInProg.Properties.ShowMenu = false;
			this.picLegendInProg.Size = new System.Drawing.Size( 30, 16 );
			this.picLegendInProg.TabIndex = 7;
			// 
			// labelLegendInProg
			// 
			this.labelLegendInProg.Appearance.Options.UseTextOptions = true;
			this.labelLegendInProg.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelLegendInProg.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelLegendInProg.Location = new System.Drawing.Point( 286, 0 );
			this.labelLegendInProg.Name = "labelLegendInProg";
			this.labelLegendInProg.Padding = new System.Windows.Forms.Padding( 2, 0, 0, 0 );
			this.labelLegendInProg.Size = new System.Drawing.Size( 57, 13 );
			this.labelLegendInProg.TabIndex = 6;
			this.labelLegendInProg.Text = "In progress";
			// 
			// picLegendComplete
			// 
			this.picLegendComplete.Dock = System.Windows.Forms.DockStyle.Right;
			this.picLegendComplete.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.complete_16;
			this.picLegendComplete.Location = new System.Drawing.Point( 341, 0 );
			this.picLegendComplete.Margin = new System.Windows.Forms.Padding( 10, 3, 10, 3 );
			this.picLegendComplete.Name = "picLegendComplete";
			this.picLegendComplete.Padding = new System.Windows.Forms.Padding( 10, 0, 10, 0 );
			this.picLegendComplete.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picLegendComplete.Properties.Appearance.Options.UseBackColor = true;
			this.picLegendComplete.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picLegendComplete.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.picLegendComplete.Properties.ShowMenu = false;
			this.picLegendComplete.Size = new System.Drawing.Size( 30, 16 );
			this.picLegendComplete.TabIndex = 5;
			// 
			// labelLegendComplete
			// 
			this.labelLegendComplete.Appearance.Options.UseTextOptions = true;
			this.labelLegendComplete.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelLegendComplete.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelLegendComplete.Location = new System.Drawing.Point( 373, 0 );
			this.labelLegendComplete.Name = "labelLegendComplete";
			this.labelLegendComplete.Padding = new System.Windows.Forms.Padding( 2, 0, 0, 0 );
			this.labelLegendComplete.Size = new System.Drawing.Size( 47, 13 );
			this.labelLegendComplete.TabIndex = 4;
			this.labelLegendComplete.Text = "Complete";
			// 
			// picLegendWarn
			// 
			this.picLegendWarn.Dock = System.Windows.Forms.DockStyle.Right;
			this.picLegendWarn.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.partial_16;
			this.picLegendWarn.Location = new System.Drawing.Point( 418, 0 );
			this.picLegendWarn.Name = "picLegendWarn";
			this.picLegendWarn.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picLegendWarn.Properties.Appearance.Options.UseBackColor = true;
			this.picLegendWarn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picLegendWarn.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.picLegendWarn.Properties.ShowMenu = false;
			this.picLegendWarn.Size = new System.Drawing.Size( 30, 16 );
			this.picLegendWarn.TabIndex = 3;
			// 
			// labelLegendWarn
			// 
			this.labelLegendWarn.Appearance.Options.UseTextOptions = true;
			this.labelLegendWarn.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelLegendWarn.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelLegendWarn.Location = new System.Drawing.Point( 450, 0 );
			this.labelLegendWarn.Name = "labelLegendWarn";
			this.labelLegendWarn.Padding = new System.Windows.Forms.Padding( 2, 0, 0, 0 );
			this.labelLegendWarn.Size = new System.Drawing.Size( 42, 13 );
			this.labelLegendWarn.TabIndex = 2;
			this.labelLegendWarn.Text = "Warning";
			// 
			// picLegendError
			// 
			this.picLegendError.Dock = System.Windows.Forms.DockStyle.Right;
			this.picLegendError.EditValue = Lanvivio.Client.WSBUpdater.Properties.Resources.error_16;
			this.picLegendError.Location = new System.Drawing.Point( 490, 0 );
			this.picLegendError.Name = "picLegendError";
			this.picLegendError.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.picLegendError.Properties.Appearance.Options.UseBackColor = true;
			this.picLegendError.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picLegendError.Properties.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
			this.picLegendError.Properties.ShowMenu = false;
			this.picLegendError.Size = new System.Drawing.Size( 30, 16 );
			this.picLegendError.TabIndex = 1;
			// 
			// labelLegendError
			// 
			this.labelLegendError.Appearance.Options.UseTextOptions = true;
			this.labelLegendError.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelLegendError.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelLegendError.Location = new System.Drawing.Point( 520, 0 );
			this.labelLegendError.Name = "labelLegendError";
			this.labelLegendError.Size = new System.Drawing.Size( 24, 13 );
			this.labelLegendError.TabIndex = 0;
			this.labelLegendError.Text = "Error";
			// 
			// UpdateDetailsView
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Controls.Add( this.xtraTabDetails );
			this.Name = "UpdateDetailsView";
			this.Size = new System.Drawing.Size( 553, 352 );
			( (System.ComponentModel.ISupportInitialize)( this.xtraTabDetails ) ).EndInit();
			this.xtraTabDetails.ResumeLayout( false );
			this.OptionsTabPage.ResumeLayout( false );
			this.xtraTabPgSummary.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.panelSumProgress ) ).EndInit();
			this.panelSumProgress.ResumeLayout( false );
			this.panelSumProgress.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.progressTotal.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelSumCompleted ) ).EndInit();
			this.panelSumCompleted.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.panelTotals ) ).EndInit();
			this.panelTotals.ResumeLayout( false );
			this.panelTotals.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.panelFrozen ) ).EndInit();
			this.panelFrozen.ResumeLayout( false );
			this.panelFrozen.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picFrozen.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelIncomplete ) ).EndInit();
			this.panelIncomplete.ResumeLayout( false );
			this.panelIncomplete.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picIncomplete.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelWarning ) ).EndInit();
			this.panelWarning.ResumeLayout( false );
			this.panelWarning.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picPending.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picFail.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picComplete.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picWarning.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelComplete ) ).EndInit();
			this.panelComplete.ResumeLayout( false );
			this.panelComplete.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picCompleted.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelControl2 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelSumStaged ) ).EndInit();
			this.panelSumStaged.ResumeLayout( false );
			this.panelSumStaged.PerformLayout();
			this.xtraTabPgDetails.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.gridCommands ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.gridDetails ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.panelControl1 ) ).EndInit();
			this.panelControl1.ResumeLayout( false );
			this.panelControl1.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendPend.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendInProg.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendComplete.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendWarn.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.picLegendError.Properties ) ).EndInit();
			this.ResumeLayout( false );

			}

		#endregion

		private DevExpress.XtraTab.XtraTabControl xtraTabDetails;
		private DevExpress.XtraTab.XtraTabPage xtraTabPgSummary;
		private DevExpress.XtraTab.XtraTabPage xtraTabPgDetails;
		private DevExpress.XtraEditors.PanelControl panelSumStaged;
		private DevExpress.XtraEditors.LabelControl labelDelete;
		private DevExpress.XtraEditors.LabelControl labelUpdate;
		private DevExpress.XtraEditors.LabelControl labelAdd;
		private DevExpress.XtraEditors.LabelControl labelLrgstFile;
		private DevExpress.XtraEditors.LabelControl labelTtlFileSize;
		private DevExpress.XtraEditors.LabelControl labelTtlFiles;
		private DevExpress.XtraEditors.LabelControl labelLargestFile;
		private DevExpress.XtraEditors.LabelControl labelTotalSize;
		private DevExpress.XtraEditors.LabelControl labelTotalFiles;
		private DevExpress.XtraEditors.LabelControl labelDelDocs;
		private DevExpress.XtraEditors.LabelControl labelDelFolders;
		private DevExpress.XtraEditors.LabelControl labelUpdateDocs;
		private DevExpress.XtraEditors.LabelControl labelUpdateFolders;
		private DevExpress.XtraEditors.LabelControl labelAddDocs;
		private DevExpress.XtraEditors.LabelControl labelAddFolders;
		private DevExpress.XtraEditors.PanelControl panelSumProgress;
		private DevExpress.XtraEditors.LabelControl labelCurCommand;
		private DevExpress.XtraEditors.LabelControl labelCurUpload;
		private DevExpress.XtraEditors.LabelControl labelTotalComplete;
		private DevExpress.XtraEditors.ProgressBarControl progressTotal;
		private DevExpress.XtraEditors.LabelControl labelTotalProg;
		private DevExpress.XtraEditors.PanelControl panelSumCompleted;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraGrid.GridControl gridCommands;
		private DevExpress.XtraGrid.Views.Grid.GridView gridDetails;
		private DevExpress.XtraGrid.Columns.GridColumn colStep;
		private DevExpress.XtraGrid.Columns.GridColumn colDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colStatus;
		private DevExpress.XtraGrid.Columns.GridColumn colStatus2;
		private DevExpress.XtraEditors.PictureEdit picLegendError;
		private DevExpress.XtraEditors.LabelControl labelLegendError;
		private DevExpress.XtraEditors.PictureEdit picLegendInProg;
		private DevExpress.XtraEditors.LabelControl labelLegendInProg;
		private DevExpress.XtraEditors.PictureEdit picLegendComplete;
		private DevExpress.XtraEditors.LabelControl labelLegendComplete;
		private DevExpress.XtraEditors.PictureEdit picLegendWarn;
		private DevExpress.XtraEditors.LabelControl labelLegendWarn;
		private DevExpress.XtraEditors.LabelControl labeLegend;
		private DevExpress.XtraEditors.PictureEdit picLegendPend;
		private DevExpress.XtraEditors.LabelControl labelLegendPend;
		private DevExpress.XtraEditors.PanelControl panelTotals;
		private DevExpress.XtraEditors.LabelControl labelTotals;
		private DevExpress.XtraEditors.PanelControl panelFrozen;
		private DevExpress.XtraEditors.LabelControl labelFrozen;
		private DevExpress.XtraEditors.PictureEdit picFrozen;
		private DevExpress.XtraEditors.PanelControl panelIncomplete;
		private DevExpress.XtraEditors.LabelControl labelIncomplete;
		private DevExpress.XtraEditors.PictureEdit picIncomplete;
		private DevExpress.XtraEditors.PanelControl panelWarning;
		private DevExpress.XtraEditors.LabelControl labelWarnComplete;
		private DevExpress.XtraEditors.PictureEdit picWarning;
		private DevExpress.XtraEditors.PanelControl panelComplete;
		private DevExpress.XtraEditors.LabelControl labelCompleted;
		private DevExpress.XtraEditors.PictureEdit picCompleted;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.LabelControl labelUpdateWorkspaces;
		private DevExpress.XtraEditors.LabelControl labelMoveDocs;
		private DevExpress.XtraEditors.LabelControl labelMoveFolders;
		private DevExpress.XtraEditors.LabelControl labelMove;
		private DevExpress.XtraEditors.LabelControl labelWarnPend;
		private DevExpress.XtraEditors.LabelControl labelWarnFail;
		private DevExpress.XtraEditors.PictureEdit picComplete;
		private DevExpress.XtraEditors.PictureEdit picPending;
		private DevExpress.XtraEditors.PictureEdit picFail;
		private DevExpress.XtraEditors.LabelControl labelMovePubs;
		private DevExpress.XtraEditors.LabelControl labelUpdatePubs;
		private DevExpress.XtraEditors.LabelControl labelDelPubs;
		private DevExpress.XtraEditors.LabelControl labelAddPubs;
		private DevExpress.XtraEditors.LabelControl labelAddGroups;
		private DevExpress.XtraEditors.LabelControl labelAddUsers;
		private DevExpress.XtraEditors.LabelControl labelDelGroups;
		private DevExpress.XtraEditors.LabelControl labelDelUsers;
		private DevExpress.XtraEditors.LabelControl labelUpdateGroups;
		private DevExpress.XtraEditors.LabelControl labelUpdateUsers;
		private DevExpress.XtraEditors.LabelControl labelAddWorkspaces;
		private DevExpress.XtraTab.XtraTabPage OptionsTabPage;
		private Lanvivio.Client.WSBUpdater.UpdatePermission.UpdatePermissionView updatePermissionView1;
		}
	}
