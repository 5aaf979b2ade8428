/*
 * Shows a modal DevExpress dialog that reports a failed save and lets the user choose a different
 * folder for a workspace or a report file. The constructor builds the controls and creates a
 * presenter bound to this view. A caller sets FormType, then calls ShowHandleError, which fills
 * the three message boxes from the error code and runs ShowDialog; the Load handler then sets the
 * localized captions. Both steps read m_pathType, so FormType must be set before ShowHandleError.
 * PromptSaveWorkspace is a separate question box that does not show this form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using ILResources = Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.BaseUI.SetPathView
{
    public class SetPathView : DevExpress.XtraEditors.XtraForm, ISetPathView, IView
    {        
        /// <summary>
        /// The one presenter for this view, created in the constructor and exposed read-only
        /// through Presenter.
        /// </summary>
        private SetPathPresenter m_presenter;
        /// <summary>
        /// Picks the wording used for messages, the browse description and the checkbox caption; it
        /// does not change which controls are shown.
        /// </summary>
        public enum PathType
        {
            WorkspacePath = 0,ReportFilePath = 1
        };
        /// <summary>
        /// Unless FormType is set, the form uses the workspace wording.
        /// </summary>
        private PathType m_pathType = PathType.WorkspacePath;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.MemoEdit memoErrorMesssage;
        private DevExpress.XtraEditors.MemoEdit memoErrorAddMsg;
        private DevExpress.XtraEditors.MemoEdit memoSaveMsg;
        private DevExpress.XtraEditors.LabelControl labelSaveIn;
        private DevExpress.XtraEditors.ComboBoxEdit comboSaveFolder;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.CheckEdit checkSaveFuture;
        private DevExpress.XtraEditors.SimpleButton simpleSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        public SetPathView()
        {
            InitializeComponent();
            // Created after InitializeComponent, with a reference back to this view.
            m_presenter = new SetPathPresenter(this);
        }

        public SetPathPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        public DialogResult PromptSaveWorkspace(IWorkspace workspace, bool noCancelBtn)
        {
            // noCancelBtn true gives Yes/No, false gives Yes/No/Cancel; the workspace name fills
            // the placeholder in the resource string, so a null workspace throws here.
            MessageBoxButtons btn = noCancelBtn ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel;
            return ILMessageBox.Show(string.Format(ILResources.ILResources.GetString("SPV_SaveChanges"), workspace.getName()),
                ILResources.ILResources.ILWorkspaceBuilder, btn, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK, which the Save button sets; both out
        /// values are assigned on every path.
        /// </summary>
        public bool ShowHandleError(string errorCode, out string folder, out bool saveParam)
        {
            switch (errorCode)
            {
                // These four codes share one access-error text with no extra line.
                case "IL_2_9_3":
                case "IL_2_9_4":
                case "IL_2_9_5":
                case "IL_2_9_7":
                    memoErrorMesssage.Text = ILResources.ILResources.GetString("SPV_AccessError");
                    memoErrorAddMsg.Text = "";
                    memoSaveMsg.Text = ILResources.ILResources.GetString("SPV_SaveMsg");

                    break;

                // These two codes add a second line whose text depends on the path type.
                case "IL_2_9_1":
                case "IL_2_9_2":
                    memoErrorMesssage.Text = ILResources.ILResources.GetString("SPV_NotFoundError");
                    if (m_pathType == PathType.WorkspacePath)
                    {     
                        memoErrorAddMsg.Text = ILResources.ILResources.GetString("SPV_DiskNotFound");
                    }
                    else
                    {
                        memoErrorAddMsg.Text = ILResources.ILResources.GetString("SPV_DiskNotFoundReport");
                    }
                    memoSaveMsg.Text = ILResources.ILResources.GetString("SPV_SaveMsg");
                    break;
                // Here both the main message and the save hint differ from the other cases, and
                // the extra line comes from the SPV_1MBReq resource.
                case "IL_2_9_6":
                    if (m_pathType == PathType.WorkspacePath)
                    {
                        memoErrorMesssage.Text = ILResources.ILResources.GetString("SPV_NotEnoughMemError");
                    }
                    else
                    {       
                        memoErrorMesssage.Text = ILResources.ILResources.GetString("SPV_NotEnoughMemErrorReport");
                    }
                    memoErrorAddMsg.Text = ILResources.ILResources.GetString("SPV_1MBReq");
                    memoSaveMsg.Text = ILResources.ILResources.GetString("SPV_DelItemsSaveMsg");
                    break;
                // An unknown code is shown as the raw code string, so the dialog still opens with
                // some message.
                default:
                    memoErrorMesssage.Text = errorCode;
                    memoErrorAddMsg.Text = "";
                    memoSaveMsg.Text = ILResources.ILResources.GetString("SPV_SaveMsg");
                    break;
            }

            // The skin name is compared without regard to case; under that skin the main message
            // gets the theme's transparent back color.
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0)
                memoErrorMesssage.BackColor = Theme.TransparentBackColor;

            // Load fires on this first ShowDialog, so the captions are set after the messages
            // above.
            if (DialogResult.OK == ShowDialog())
            {
                // The folder is whatever text the combo holds, typed or browsed; it is not checked
                // here.
                folder = comboSaveFolder.Text;
                saveParam = checkSaveFuture.Checked;
                return true;
            }

            // Cancel or closing the window gives an empty folder and false.
            folder = string.Empty;
            saveParam = false;
            return false;
        }

        public PathType FormType
        {
            get
            {
                return m_pathType;
            }
            set
            {
                m_pathType = value;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlgFolderBrowser = new FolderBrowserDialog();
            // Only the dialog description changes with the path type.
            if (m_pathType == PathType.WorkspacePath)
                dlgFolderBrowser.Description = ILResources.ILResources.GetString("SPV_BrowseFolder");
            else
                dlgFolderBrowser.Description = ILResources.ILResources.GetString("SPV_BrowseReportPath");
            // The tree starts at My Computer, and the user may create a new folder.
            dlgFolderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;
            dlgFolderBrowser.ShowNewFolderButton = true;
            if (DialogResult.OK == dlgFolderBrowser.ShowDialog(this))
            {
                string sPath = dlgFolderBrowser.SelectedPath;
                // The selected path goes through CommonUtilities.GetFullPathIO before it fills the
                // combo; if the user cancels, the combo is left unchanged.
                comboSaveFolder.Text = CommonUtilities.GetFullPathIO(sPath);
            }
        }

        private void SaveWorkspaceView_Load(object sender, EventArgs e)
        {
            pictureEdit1.Image = SystemIcons.Error.ToBitmap();
            this.Text = ILResources.ILResources.ILWorkspaceBuilder;
            labelSaveIn.Text = ILResources.ILResources.GetString("SPV_SavedIn");
            btnBrowse.Text = ILResources.ILResources.GetString("SPV_Browse");
            // The checkbox caption changes with the path type, so FormType must be set before the
            // form loads.
            if (m_pathType == PathType.WorkspacePath)
            {     
                checkSaveFuture.Text = ILResources.ILResources.GetString("SPV_SaveFutureChanges");
            }
            else
            {
                checkSaveFuture.Text = ILResources.ILResources.GetString("SPV_SaveFutureReportChanges");
            }
            simpleSave.Text = ILResources.ILResources.GetString("SPV_Save");
            btnCancel.Text = ILResources.ILResources.GetString("SPV_Cancel");
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only disposing is true releases the component container; the base call runs in both
            // cases.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.memoErrorMesssage = new DevExpress.XtraEditors.MemoEdit();
            this.memoErrorAddMsg = new DevExpress.XtraEditors.MemoEdit();
            this.memoSaveMsg = new DevExpress.XtraEditors.MemoEdit();
            this.labelSaveIn = new DevExpress.XtraEditors.LabelControl();
            this.comboSaveFolder = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.checkSaveFuture = new DevExpress.XtraEditors.CheckEdit();
            this.simpleSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoErrorMesssage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoErrorAddMsg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveMsg.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSaveFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSaveFuture.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(12, 12);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(32, 32);
            this.pictureEdit1.TabIndex = 0;
            // 
            // memoErrorMesssage
            // 
            this.memoErrorMesssage.EditValue = "Local Disk (C:) does not have enough free space to save this workspace.";
            this.memoErrorMesssage.Location = new System.Drawing.Point(64, 12);
            this.memoErrorMesssage.Name = "memoErrorMesssage";
            this.memoErrorMesssage.Properties.AllowFocused = false;
            this.memoErrorMesssage.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.memoErrorMesssage.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoErrorMesssage.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.memoErrorMesssage.Properties.Appearance.Options.UseBackColor = true;
            this.memoErrorMesssage.Properties.Appearance.Options.UseFont = true;
            this.memoErrorMesssage.Properties.Appearance.Options.UseForeColor = true;
            this.memoErrorMesssage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoErrorMesssage.Properties.ReadOnly = true;
            this.memoErrorMesssage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoErrorMesssage.Size = new System.Drawing.Size(365, 36);
            this.memoErrorMesssage.TabIndex = 1;
            this.memoErrorMesssage.TabStop = false;
            // 
            // memoErrorAddMsg
            // 
            this.memoErrorAddMsg.EditValue = "memoErrorAddMsg";
            this.memoErrorAddMsg.Location = new System.Drawing.Point(64, 70);
            this.memoErrorAddMsg.Name = "memoErrorAddMsg";
            this.memoErrorAddMsg.Properties.AllowFocused = false;
            this.memoErrorAddMsg.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.memoErrorAddMsg.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoErrorAddMsg.Properties.Appearance.Options.UseBackColor = true;
            this.memoErrorAddMsg.Properties.Appearance.Options.UseFont = true;
            this.memoErrorAddMsg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoErrorAddMsg.Properties.ReadOnly = true;
            this.memoErrorAddMsg.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoErrorAddMsg.Size = new System.Drawing.Size(365, 32);
            this.memoErrorAddMsg.TabIndex = 2;
            this.memoErrorAddMsg.TabStop = false;
            // 
            // memoSaveMsg
            // 
            this.memoSaveMsg.EditValue = "memoSaveMsg";
            this.memoSaveMsg.Location = new System.Drawing.Point(64, 108);
            this.memoSaveMsg.Name = "memoSaveMsg";
            this.memoSaveMsg.Properties.AllowFocused = false;
            this.memoSaveMsg.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.memoSaveMsg.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.memoSaveMsg.Properties.Appearance.Options.UseBackColor = true;
            this.memoSaveMsg.Properties.Appearance.Options.UseFont = true;
            this.memoSaveMsg.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.memoSaveMsg.Properties.ReadOnly = true;
            this.memoSaveMsg.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memoSaveMsg.Size = new System.Drawing.Size(365, 32);
            this.memoSaveMsg.TabIndex = 3;
            this.memoSaveMsg.TabStop = false;
            // 
            // labelSaveIn
            // 
            this.labelSaveIn.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSaveIn.Appearance.Options.UseFont = true;
            this.labelSaveIn.Location = new System.Drawing.Point(64, 163);
            this.labelSaveIn.Name = "labelSaveIn";
            this.labelSaveIn.Size = new System.Drawing.Size(39, 13);
            this.labelSaveIn.TabIndex = 4;
            this.labelSaveIn.Text = "Save in:";
            // 
            // comboSaveFolder
            // 
            this.comboSaveFolder.Location = new System.Drawing.Point(117, 160);
            this.comboSaveFolder.Name = "comboSaveFolder";
            this.comboSaveFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSaveFolder.Size = new System.Drawing.Size(214, 20);
            this.comboSaveFolder.TabIndex = 5;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(345, 159);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(84, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // checkSaveFuture
            // 
            this.checkSaveFuture.Location = new System.Drawing.Point(117, 188);
            this.checkSaveFuture.Name = "checkSaveFuture";
            this.checkSaveFuture.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.checkSaveFuture.Properties.Appearance.Options.UseBackColor = true;
            this.checkSaveFuture.Properties.Caption = "Save all future local workspace copies in this location";
            this.checkSaveFuture.Size = new System.Drawing.Size(276, 20);
            this.checkSaveFuture.TabIndex = 7;
            // 
            // simpleSave
            // 
            this.simpleSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.simpleSave.Location = new System.Drawing.Point(264, 225);
            this.simpleSave.Name = "simpleSave";
            this.simpleSave.Size = new System.Drawing.Size(75, 23);
            this.simpleSave.TabIndex = 8;
            this.simpleSave.Text = "Save";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(354, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            // 
            // SetPathView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(458, 264);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.simpleSave);
            this.Controls.Add(this.checkSaveFuture);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.comboSaveFolder);
            this.Controls.Add(this.labelSaveIn);
            this.Controls.Add(this.memoSaveMsg);
            this.Controls.Add(this.memoErrorAddMsg);
            this.Controls.Add(this.memoErrorMesssage);
            this.Controls.Add(this.pictureEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPathView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Workspace Builder";
            this.Load += new System.EventHandler(this.SaveWorkspaceView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoErrorMesssage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoErrorAddMsg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoSaveMsg.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSaveFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkSaveFuture.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }	
}
