namespace Lanvivio.Client.FileSplit.UI.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;

    public class RenameControl : XtraForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private LayoutControl createViewLayoutControl;
        private LayoutControlGroup layoutControlGroup1;
        private TextEdit newItemTextEdit;
        private LayoutControlItem newItemLayout;
        private SimpleButton createItemButton;

        private bool validNewName;
        private bool isLoading;
        private string newName;
        private bool isNewitem;
        private LayoutControlItem layoutControlItem1;
        private SimpleButton cancelCreateButton;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem1;
        private ToolTipController newNametoolTipController;
        private ImageCollection imageCollection1;

        public event System.EventHandler<System.EventArgs> ValidateName;
        public event System.EventHandler<System.EventArgs> ValidatePostingName;
        public RenameControl()
        {
            InitializeComponent();
            this.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Title;
            this.cancelCreateButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Cancel;
            this.newItemLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_NewName;
            this.createItemButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Rename;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsNewitem
        {
            get
            {
                return this.isNewitem;
            }

            set
            {
                this.isNewitem = value;
                if (isNewitem)
                {
                    this.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_SaveTitle;
                    this.cancelCreateButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Cancel;
                    this.newItemLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_ProvideName;
                    this.createItemButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Save;
                    this.createItemButton.Enabled = false;
                }
                else
                {
                    this.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Title;
                    this.cancelCreateButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Cancel;
                    this.newItemLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_NewName;
                    this.createItemButton.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_Rename;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string NewName
        {
            get
            {
                return this.newName;
            }

            set
            {
                this.isLoading = true;
                this.newItemTextEdit.EditValue = value;
                this.isLoading = false;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool NewNameValid
        {
            set
            {
                this.createItemButton.Enabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool RenameButtonEvent
        {
            set
            {
                if (value)
                {
                    this.createItemButton.Click += new System.EventHandler(this.CreateClicked);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void ShowBubble(string message, string title)
        {
            this.validNewName = false;
            this.ShowSuperTip(message, title);
        }

        private void CreateClicked(object sender, System.EventArgs e)
        {
            this.validNewName = true;
            this.newNametoolTipController.HideHint();
            if (!isLoading && this.ValidateName != null)
            {
                this.ValidateName(this, System.EventArgs.Empty);
            }

            if (!createItemButton.Enabled || !this.validNewName)
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }

        private void newItemTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            this.validNewName = true;
            this.newName = e.NewValue as string;
            this.newNametoolTipController.HideHint();
            if (!isLoading && this.ValidateName != null)
            {
                this.ValidateName(this, System.EventArgs.Empty);
            }

            this.createItemButton.Enabled = this.validNewName;
        }

        private void ShowSuperTip(string message, string title)
        {
            ToolTipTitleItem titleItem = new ToolTipTitleItem();
            titleItem.Text = title;
            ToolTipItem textItem = new ToolTipItem();
            textItem.Text = message;
            titleItem.Image = Properties.Resources.error;
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            SuperToolTip super = new SuperToolTip();
            super.Items.Add(titleItem);
            super.Items.Add(textItem);
            args.SuperTip = super;
            args.ToolTipType = ToolTipType.SuperTip;
            this.newNametoolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            this.newNametoolTipController.CloseOnClick = DefaultBoolean.True;
            System.Drawing.Point point = new Point(this.newItemTextEdit.Location.X, this.newItemTextEdit.Location.Y + this.newItemTextEdit.Height);
            this.newNametoolTipController.ShowHint(args, this.newItemTextEdit.PointToScreen(point));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameControl));
            this.createViewLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.cancelCreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.newItemTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createItemButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.newItemLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.newNametoolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.createViewLayoutControl)).BeginInit();
            this.createViewLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.newItemTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newItemLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.SuspendLayout();
            // 
            // createViewLayoutControl
            // 
            this.createViewLayoutControl.Controls.Add(this.cancelCreateButton);
            this.createViewLayoutControl.Controls.Add(this.newItemTextEdit);
            this.createViewLayoutControl.Controls.Add(this.createItemButton);
            this.createViewLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.createViewLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.createViewLayoutControl.Name = "createViewLayoutControl";
            this.createViewLayoutControl.Root = this.layoutControlGroup1;
            this.createViewLayoutControl.Size = new System.Drawing.Size(402, 91);
            this.createViewLayoutControl.TabIndex = 0;
            this.createViewLayoutControl.Text = "layoutControl1";
            // 
            // cancelCreateButton
            // 
            this.cancelCreateButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelCreateButton.Location = new System.Drawing.Point(207, 63);
            this.cancelCreateButton.Name = "cancelCreateButton";
            this.cancelCreateButton.Size = new System.Drawing.Size(90, 22);
            this.cancelCreateButton.StyleController = this.createViewLayoutControl;
            this.cancelCreateButton.TabIndex = 7;
            this.cancelCreateButton.Text = "Cancel";
            // 
            // newItemTextEdit
            // 
            this.newItemTextEdit.Location = new System.Drawing.Point(7, 32);
            this.newItemTextEdit.Name = "newItemTextEdit";
            this.newItemTextEdit.Properties.MaxLength = 60;
            this.newItemTextEdit.Size = new System.Drawing.Size(389, 20);
            this.newItemTextEdit.StyleController = this.createViewLayoutControl;
            this.newItemTextEdit.TabIndex = 5;
            this.newItemTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.newItemTextEdit_EditValueChanging);
            // 
            // createItemButton
            // 
            this.createItemButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.createItemButton.Enabled = false;
            this.createItemButton.Location = new System.Drawing.Point(308, 63);
            this.createItemButton.Name = "createItemButton";
            this.createItemButton.Size = new System.Drawing.Size(88, 22);
            this.createItemButton.StyleController = this.createViewLayoutControl;
            this.createItemButton.TabIndex = 6;
            this.createItemButton.Text = "Rename";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.newItemLayout,
            this.emptySpaceItem1,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(402, 91);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // newItemLayout
            // 
            this.newItemLayout.Control = this.newItemTextEdit;
            this.newItemLayout.CustomizationFormText = "layoutControlItem2";
            this.newItemLayout.Location = new System.Drawing.Point(0, 0);
            this.newItemLayout.Name = "newItemLayout";
            this.newItemLayout.Size = new System.Drawing.Size(400, 56);
            this.newItemLayout.Text = Lanvivio.Client.FileSplit.UI.Properties.Resources.RC_NewName;
            this.newItemLayout.TextLocation = DevExpress.Utils.Locations.Top;
            this.newItemLayout.TextSize = new System.Drawing.Size(51, 20);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 56);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(200, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.cancelCreateButton;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(200, 56);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(101, 33);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(101, 33);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(101, 33);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.createItemButton;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(301, 56);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(99, 33);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(99, 33);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(99, 33);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // newNametoolTipController
            // 
            this.newNametoolTipController.ImageIndex = 0;
            this.newNametoolTipController.ImageList = this.imageCollection1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // RenameControl
            // 
            this.AcceptButton = this.createItemButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 91);
            this.ControlBox = false;
            this.Controls.Add(this.createViewLayoutControl);
            this.Name = "RenameControl";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.newNametoolTipController.SetSuperTip(this, null);
            this.Text = "Rename Posting setting";
            ((System.ComponentModel.ISupportInitialize)(this.createViewLayoutControl)).EndInit();
            this.createViewLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.newItemTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newItemLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
