/*
 * A DevExpress user control where the user enters a name for a new distribution and picks one of
 * three distribution types from a radio group. It keeps no validation logic of its own. It
 * re-raises the name editor's changing and changed events, and the radio group's selection change,
 * as its own events, each with empty arguments. Listeners then read NewDistributionName or
 * NewDistributionType and push results back through ErrorMessage and ValidName. ValidateInput only
 * reports the last ValidName value, so ValidName must be set before it is called. Until then the
 * flag is false and validation fails.
 */
namespace Lanvivio.Client.FileSplit.UI.Views
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;

    using Lanvivio.Client.FileSplit.UI.Presenters;

    using Lanvivio.Client.FileSplit.UI.Properties;
    using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
    using Lanvivio.Common.Utilities;

    /// <summary>
    /// Page for creating a new distribution.
    /// </summary>
    public class NewDistributionControl : XtraUserControl
    {
        #region Private fields
        /// <summary>
        /// Holds the action state for the code behind.
        /// </summary>
        private DistributionAction currentAction;

        /// <summary>
        /// The new distribution type
        /// </summary>
        private DistributionType newDistributionType;

        /// <summary>
        /// The new distribution name.
        /// </summary>
        private string newDistributionName;

        /// <summary>
        /// Tracks whether the name has passed the validation checks.
        /// </summary>
        private bool validName;

        /// <summary>
        /// The component container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// All controls and layout items below are created and positioned by InitializeComponent.
        /// Each LayoutControlItem places one control inside newDistribViewLayout.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl distribNameLabel;
        private DevExpress.XtraLayout.LayoutControl newDistribViewLayout;
        private DevExpress.XtraEditors.RadioGroup distribTypeRadioGroup;
        private DevExpress.XtraEditors.TextEdit newNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup newDistribLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem distribNameLabelLayout;
        private DevExpress.XtraLayout.LayoutControlItem distribNameLayout;
        private DevExpress.XtraLayout.LayoutControlItem createLayout;
        private DevExpress.XtraLayout.LayoutControlItem distribTypeLayout;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider newDistribErrorProvider;
        private DevExpress.XtraEditors.LabelControl headerLabel;
        private DevExpress.XtraEditors.LabelControl createOptionsLabel;
        private DevExpress.XtraLayout.LayoutControlItem createOptionsLabelLayout;
        private DevExpress.XtraLayout.LayoutControlItem headerLabelLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton createButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceCancelCreate;
        private DevExpress.XtraLayout.LayoutControlItem createButtonLayout;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonLayout;
        private DevExpress.XtraEditors.LabelControl requiredLabel;
        private DevExpress.XtraLayout.LayoutControlItem requiredLabelLayout;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        #endregion Private fields

        #region Public Events
        /// <summary>
        /// The new name for the distribution has been changed.
        /// </summary>
        public event EventHandler<EventArgs> NewNameChanged;

        /// <summary>
        /// The new name for the distribution is being changed.
        /// </summary>
        public event EventHandler<EventArgs> NewNameChanging;

        /// <summary>
        /// The new distribution type has been changed.
        /// </summary>
        public event EventHandler<EventArgs> DistributionTypeChanged;
        #endregion Public Events

        #region Public Properties
        /// <summary>
        /// Sets the error message shown beside the name.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            set
            {
                // Attaches the text to the name editor only. Other controls on the provider are
                // not touched.
                this.newDistribErrorProvider.SetError(this.newNameTextEdit, value);
            }
        }

        /// <summary>
        /// Sets a value indicating whether the name has passed the validation checks.
        /// </summary>
        /// <value><c>true</c> if the name passed validation checks; otherwise, <c>false</c>.</value>
        public bool ValidName
        {
            set
            {
                // Setting false neither adds nor removes an error. Any error text comes only from
                // ErrorMessage.
                this.validName = value;

                if (this.validName)
                {
                    // Clears every error held by the provider, including the one set on the name
                    // editor through ErrorMessage.
                    this.newDistribErrorProvider.ClearErrors();
                }
            }
        }
        #endregion Public Properties

        #region Constructor
        /// <summary>
        /// Initialises a new instance of the <see cref="NewDistributionControl"/> class.
        /// </summary>
        public NewDistributionControl()
        {
            this.InitializeComponent();
            // Turns off the layout control's runtime customization menu so users cannot rearrange
            // the designed layout.
            this.newDistribViewLayout.AllowCustomizationMenu = false;
        }
        #endregion

        #region Public Accessors.
        /// <summary>
        /// Gets or sets the current action of the form.
        /// </summary>
        /// <value>The current action display mode.</value>
        public DistributionAction CurrentAction
        {
            get { return this.currentAction; }
            // ValidateInput overwrites this value with CreateDistribution every time it runs.
            set { this.currentAction = value; }
        }

        /// <summary> Gets the new distribution type.</summary>
        public DistributionType NewDistributionType
        {
            get
            {
                // Recomputed from the radio group's current selection on every read.
                return this.GetDistributionType();
            }
        }

        /// <summary> Gets the new distribution name.</summary>
        public string NewDistributionName
        {
            get
            {
                // Reads the editor's text at the moment of the call, so listeners of
                // NewNameChanged see the updated value.
                return this.newNameTextEdit.Text;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clicker for the create button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void createButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets the distribution type.
        /// </summary>
        /// <returns>the distribution type.</returns>
        private DistributionType GetDistributionType()
        {
            // Starts at the enum's zero value. If SelectedIndex matches none of the cases, for
            // example -1 when nothing is selected, that zero value is returned.
            DistributionType newDistributionType = 0;
            // Relies on the order of the radio items added in InitializeComponent. For example,
            // the second item has index 1 and maps to FlatFile. Reordering the items changes which
            // type each option produces.
            switch (this.distribTypeRadioGroup.SelectedIndex)
            {
                case 0:
                    newDistributionType = DistributionType.SpreadSheet;
                    break;
                case 1:
                    newDistributionType = DistributionType.FlatFile;
                    break;
                case 2:
                    newDistributionType = DistributionType.Custom;
                    break;
            }

            return newDistributionType;
        }

        /// <summary>
        /// Validates the distribution name selection.
        /// </summary>
        /// <returns>True if the distribution name is valid, False otherwise.</returns>
        public bool ValidateInput()
        {
            // Set before the check, so CurrentAction becomes CreateDistribution even when
            // validation then fails.
            this.CurrentAction = DistributionAction.CreateDistribution;

            // Only the flag supplied through ValidName is consulted. The name text itself is not
            // inspected here.
            if (!this.validName)
            {
                return false;
            }

            return true;
        }
        #endregion Public Methods

        #region Events
        /// <summary>
        /// The new name has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void newNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // With no subscribers nothing happens. Listeners get EventArgs.Empty and must read
            // NewDistributionName for the new value.
            if (this.NewNameChanged != null)
            {
                this.NewNameChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The new name is changing.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void newNameTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Raised before the editor commits the new value. The ChangingEventArgs is not passed
            // on, so listeners see neither the proposed value nor the Cancel flag.
            if (this.NewNameChanging != null)
            {
                this.NewNameChanging(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The distribution type has changed.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void distribTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised on every selection change. Listeners read NewDistributionType to get the
            // mapped enum value.
            if (this.DistributionTypeChanged != null)
            {
                this.DistributionTypeChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Do any custom control load behaviour.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void NewDistributionControl_Load(object sender, EventArgs e)
        {
            // Runs on Load, after InitializeComponent has applied the designer resources, so these
            // texts replace any applied there. The radio item captions are set separately in
            // InitializeComponent.
            this.distribNameLabel.Text = Resources.NDV_DistribName;
            this.createOptionsLabel.Text = Resources.NDV_CreateOptions;
            this.cancelButton.Text = Resources.NDV_Cancel;
            this.createButton.Text = Resources.NDV_Create;
            this.requiredLabel.Text = Resources.NDV_Required;
            this.headerLabel.Text = Resources.NDV_Title;
        }
        #endregion Events

        #region Component Designer generated code
        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">True, if managed resources should be disposed; otherwise, False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                // components owns the error provider, which is constructed with it as its
                // container, so the provider is disposed here.
                this.components.Dispose();
            }

            // The base call disposes the child controls, including the layout control and the
            // editors it hosts.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDistributionControl));
            this.distribNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.newDistribViewLayout = new DevExpress.XtraLayout.LayoutControl();
            this.requiredLabel = new DevExpress.XtraEditors.LabelControl();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.createButton = new DevExpress.XtraEditors.SimpleButton();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.distribTypeRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.createOptionsLabel = new DevExpress.XtraEditors.LabelControl();
            this.newNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.createLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.newDistribLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.distribNameLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.headerLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.createOptionsLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.distribTypeLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceCancelCreate = new DevExpress.XtraLayout.EmptySpaceItem();
            this.createButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.requiredLabelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.distribNameLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.newDistribErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.newDistribViewLayout)).BeginInit();
            this.newDistribViewLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createOptionsLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceCancelCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.createButtonLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredLabelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // distribNameLabel
            // 
            this.distribNameLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.distribNameLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.distribNameLabel.Appearance.Options.UseFont = true;
            this.distribNameLabel.Appearance.Options.UseForeColor = true;
            this.distribNameLabel.Appearance.Options.UseTextOptions = true;
            this.distribNameLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.distribNameLabel, "distribNameLabel");
            this.distribNameLabel.Name = "distribNameLabel";
            this.distribNameLabel.StyleController = this.newDistribViewLayout;
            // 
            // newDistribViewLayout
            // 
            this.newDistribViewLayout.Controls.Add(this.requiredLabel);
            this.newDistribViewLayout.Controls.Add(this.cancelButton);
            this.newDistribViewLayout.Controls.Add(this.createButton);
            this.newDistribViewLayout.Controls.Add(this.distribNameLabel);
            this.newDistribViewLayout.Controls.Add(this.headerLabel);
            this.newDistribViewLayout.Controls.Add(this.distribTypeRadioGroup);
            this.newDistribViewLayout.Controls.Add(this.createOptionsLabel);
            this.newDistribViewLayout.Controls.Add(this.newNameTextEdit);
            resources.ApplyResources(this.newDistribViewLayout, "newDistribViewLayout");
            this.newDistribViewLayout.HiddenItems.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.createLayout});
            this.newDistribViewLayout.Name = "newDistribViewLayout";
            this.newDistribViewLayout.Root = this.newDistribLayoutControlGroup;
            // 
            // requiredLabel
            // 
            this.requiredLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.requiredLabel.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.requiredLabel, "requiredLabel");
            this.requiredLabel.Name = "requiredLabel";
            this.requiredLabel.StyleController = this.newDistribViewLayout;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.StyleController = this.newDistribViewLayout;
            // 
            // createButton
            // 
            resources.ApplyResources(this.createButton, "createButton");
            this.createButton.Name = "createButton";
            this.createButton.StyleController = this.newDistribViewLayout;
            // 
            // headerLabel
            // 
            this.headerLabel.Appearance.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            this.headerLabel.Appearance.Options.UseBackColor = true;
            this.headerLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.headerLabel, "headerLabel");
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.StyleController = this.newDistribViewLayout;
            // 
            // distribTypeRadioGroup
            // 
            resources.ApplyResources(this.distribTypeRadioGroup, "distribTypeRadioGroup");
            this.distribTypeRadioGroup.Name = "distribTypeRadioGroup";
            this.distribTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.distribTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.distribTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.distribTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("distribTypeRadioGroup.Properties.Items"))), Resources.NDV_TempleExcel),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("distribTypeRadioGroup.Properties.Items1"))), Resources.NDV_PdfTextualSearch),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("distribTypeRadioGroup.Properties.Items2"))), Resources.NDV_PdfDelimiter)});
            this.distribTypeRadioGroup.StyleController = this.newDistribViewLayout;
            this.distribTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.distribTypeRadioGroup_SelectedIndexChanged);
            // 
            // createOptionsLabel
            // 
            this.createOptionsLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.createOptionsLabel.Appearance.ForeColor = System.Drawing.Color.Red;
            this.createOptionsLabel.Appearance.Options.UseFont = true;
            this.createOptionsLabel.Appearance.Options.UseForeColor = true;
            this.createOptionsLabel.Appearance.Options.UseTextOptions = true;
            this.createOptionsLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.createOptionsLabel, "createOptionsLabel");
            this.createOptionsLabel.Name = "createOptionsLabel";
            this.createOptionsLabel.StyleController = this.newDistribViewLayout;
            // 
            // newNameTextEdit
            // 
            resources.ApplyResources(this.newNameTextEdit, "newNameTextEdit");
            this.newNameTextEdit.Name = "newNameTextEdit";
            this.newNameTextEdit.StyleController = this.newDistribViewLayout;
            this.newNameTextEdit.EditValueChanged += new System.EventHandler(this.newNameTextEdit_EditValueChanged);
            this.newNameTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.newNameTextEdit_EditValueChanging);
            // 
            // createLayout
            // 
            resources.ApplyResources(this.createLayout, "createLayout");
            this.createLayout.Location = new System.Drawing.Point(315, 24);
            this.createLayout.MinSize = new System.Drawing.Size(1, 1);
            this.createLayout.Name = "createLayout";
            this.createLayout.Size = new System.Drawing.Size(110, 33);
            this.createLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.createLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createLayout.TextToControlDistance = 0;
            this.createLayout.TextVisible = false;
            // 
            // newDistribLayoutControlGroup
            // 
            resources.ApplyResources(this.newDistribLayoutControlGroup, "newDistribLayoutControlGroup");
            this.newDistribLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.distribNameLabelLayout,
            this.headerLabelLayout,
            this.emptySpaceItem1,
            this.createOptionsLabelLayout,
            this.emptySpaceItem4,
            this.distribTypeLayout,
            this.emptySpaceCancelCreate,
            this.createButtonLayout,
            this.cancelButtonLayout,
            this.requiredLabelLayout,
            this.distribNameLayout,
            this.emptySpaceItem2});
            this.newDistribLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.newDistribLayoutControlGroup.Name = "newDistribLayoutControlGroup";
            this.newDistribLayoutControlGroup.Size = new System.Drawing.Size(480, 250);
            this.newDistribLayoutControlGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.newDistribLayoutControlGroup.TextVisible = false;
            // 
            // distribNameLabelLayout
            // 
            this.distribNameLabelLayout.Control = this.distribNameLabel;
            this.distribNameLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.distribNameLabelLayout, "distribNameLabelLayout");
            this.distribNameLabelLayout.Location = new System.Drawing.Point(0, 59);
            this.distribNameLabelLayout.MinSize = new System.Drawing.Size(56, 24);
            this.distribNameLabelLayout.Name = "distribNameLabelLayout";
            this.distribNameLabelLayout.Size = new System.Drawing.Size(137, 31);
            this.distribNameLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.distribNameLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.distribNameLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribNameLabelLayout.TextToControlDistance = 0;
            this.distribNameLabelLayout.TextVisible = false;
            // 
            // headerLabelLayout
            // 
            this.headerLabelLayout.Control = this.headerLabel;
            this.headerLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            resources.ApplyResources(this.headerLabelLayout, "headerLabelLayout");
            this.headerLabelLayout.Location = new System.Drawing.Point(0, 0);
            this.headerLabelLayout.MinSize = new System.Drawing.Size(238, 29);
            this.headerLabelLayout.Name = "headerLabelLayout";
            this.headerLabelLayout.Size = new System.Drawing.Size(478, 29);
            this.headerLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.headerLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.headerLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.headerLabelLayout.TextToControlDistance = 0;
            this.headerLabelLayout.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            resources.ApplyResources(this.emptySpaceItem1, "emptySpaceItem1");
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 29);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(478, 30);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // createOptionsLabelLayout
            // 
            this.createOptionsLabelLayout.Control = this.createOptionsLabel;
            this.createOptionsLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            resources.ApplyResources(this.createOptionsLabelLayout, "createOptionsLabelLayout");
            this.createOptionsLabelLayout.Location = new System.Drawing.Point(0, 90);
            this.createOptionsLabelLayout.MinSize = new System.Drawing.Size(105, 24);
            this.createOptionsLabelLayout.Name = "createOptionsLabelLayout";
            this.createOptionsLabelLayout.Size = new System.Drawing.Size(137, 29);
            this.createOptionsLabelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createOptionsLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.createOptionsLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createOptionsLabelLayout.TextToControlDistance = 0;
            this.createOptionsLabelLayout.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            resources.ApplyResources(this.emptySpaceItem4, "emptySpaceItem4");
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 119);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(137, 72);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // distribTypeLayout
            // 
            this.distribTypeLayout.Control = this.distribTypeRadioGroup;
            resources.ApplyResources(this.distribTypeLayout, "distribTypeLayout");
            this.distribTypeLayout.Location = new System.Drawing.Point(137, 90);
            this.distribTypeLayout.MinSize = new System.Drawing.Size(61, 34);
            this.distribTypeLayout.Name = "distribTypeLayout";
            this.distribTypeLayout.Size = new System.Drawing.Size(293, 101);
            this.distribTypeLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.distribTypeLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.distribTypeLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribTypeLayout.TextToControlDistance = 0;
            this.distribTypeLayout.TextVisible = false;
            // 
            // emptySpaceCancelCreate
            // 
            resources.ApplyResources(this.emptySpaceCancelCreate, "emptySpaceCancelCreate");
            this.emptySpaceCancelCreate.Location = new System.Drawing.Point(79, 215);
            this.emptySpaceCancelCreate.MinSize = new System.Drawing.Size(110, 30);
            this.emptySpaceCancelCreate.Name = "emptySpaceCancelCreate";
            this.emptySpaceCancelCreate.Size = new System.Drawing.Size(320, 33);
            this.emptySpaceCancelCreate.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceCancelCreate.TextSize = new System.Drawing.Size(0, 0);
            // 
            // createButtonLayout
            // 
            this.createButtonLayout.Control = this.createButton;
            resources.ApplyResources(this.createButtonLayout, "createButtonLayout");
            this.createButtonLayout.Location = new System.Drawing.Point(399, 215);
            this.createButtonLayout.MaxSize = new System.Drawing.Size(79, 33);
            this.createButtonLayout.MinSize = new System.Drawing.Size(79, 33);
            this.createButtonLayout.Name = "createButtonLayout";
            this.createButtonLayout.Size = new System.Drawing.Size(79, 33);
            this.createButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.createButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.createButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.createButtonLayout.TextToControlDistance = 0;
            this.createButtonLayout.TextVisible = false;
            // 
            // cancelButtonLayout
            // 
            this.cancelButtonLayout.Control = this.cancelButton;
            resources.ApplyResources(this.cancelButtonLayout, "cancelButtonLayout");
            this.cancelButtonLayout.Location = new System.Drawing.Point(0, 215);
            this.cancelButtonLayout.MaxSize = new System.Drawing.Size(79, 33);
            this.cancelButtonLayout.MinSize = new System.Drawing.Size(79, 33);
            this.cancelButtonLayout.Name = "cancelButtonLayout";
            this.cancelButtonLayout.Size = new System.Drawing.Size(79, 33);
            this.cancelButtonLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelButtonLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelButtonLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonLayout.TextToControlDistance = 0;
            this.cancelButtonLayout.TextVisible = false;
            // 
            // requiredLabelLayout
            // 
            this.requiredLabelLayout.Control = this.requiredLabel;
            this.requiredLabelLayout.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            resources.ApplyResources(this.requiredLabelLayout, "requiredLabelLayout");
            this.requiredLabelLayout.Location = new System.Drawing.Point(0, 191);
            this.requiredLabelLayout.Name = "requiredLabelLayout";
            this.requiredLabelLayout.Size = new System.Drawing.Size(478, 24);
            this.requiredLabelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.requiredLabelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.requiredLabelLayout.TextToControlDistance = 0;
            this.requiredLabelLayout.TextVisible = false;
            // 
            // distribNameLayout
            // 
            this.distribNameLayout.Control = this.newNameTextEdit;
            this.distribNameLayout.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            resources.ApplyResources(this.distribNameLayout, "distribNameLayout");
            this.distribNameLayout.Location = new System.Drawing.Point(137, 59);
            this.distribNameLayout.MinSize = new System.Drawing.Size(61, 31);
            this.distribNameLayout.Name = "distribNameLayout";
            this.distribNameLayout.Size = new System.Drawing.Size(293, 31);
            this.distribNameLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.distribNameLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.distribNameLayout.TextSize = new System.Drawing.Size(0, 0);
            this.distribNameLayout.TextToControlDistance = 0;
            this.distribNameLayout.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            resources.ApplyResources(this.emptySpaceItem2, "emptySpaceItem2");
            this.emptySpaceItem2.Location = new System.Drawing.Point(430, 59);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(48, 132);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // newDistribErrorProvider
            // 
            this.newDistribErrorProvider.ContainerControl = this;
            // 
            // NewDistributionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.newDistribViewLayout);
            this.Name = "NewDistributionControl";
            this.Load += new System.EventHandler(this.NewDistributionControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.newDistribViewLayout)).EndInit();
            this.newDistribViewLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.headerLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createOptionsLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribTypeLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceCancelCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.createButtonLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.requiredLabelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distribNameLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribErrorProvider)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }
}
