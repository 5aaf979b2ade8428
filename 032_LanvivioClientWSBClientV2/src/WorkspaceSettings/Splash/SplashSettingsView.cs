/*
 * Hosts the splash-screen settings editor: a show-option combo, an image picker, private and
 * public note editors, a button-type combo and a preview-type combo with a Preview button. The
 * constructor builds the controls, fills the combos with enum values and localized captions, then
 * creates a SplashSettingsPresenter bound to this view. Every user change, in the image control or
 * in an editor, is recorded by assigning CurrentAction, whose setter raises ProcessAction; a
 * listener reads CurrentAction and the Exchange*, note and image properties to learn what changed.
 * Save validity coming from the image control is passed on through ValidateSplashSettingsSave.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
    public partial class SplashSettingsView : UserControl, ISplashSettingsView
    {
        #region Members
        /// <summary>
        /// Created in the constructor with this view, after InitializeView has wired the
        /// image-control events.
        /// </summary>
        private SplashSettingsPresenter presenter;
        /// <summary>
        /// Holds the kind of the last change; it stays UnKnown until the first CurrentAction
        /// assignment.
        /// </summary>
        private SplashSettingsAction currentAction = SplashSettingsAction.UnKnown;
        /// <summary>
        /// Read only by ResetPublicNoteVisibility. Until HidePublicNote is assigned, the designer
        /// layout applies, with both notes shown.
        /// </summary>
        private bool hidePublicNote;
        bool isEnableSave = false;
        #endregion Members

        #region Event Handler
        /// <summary>
        /// Raised on every CurrentAction assignment, including when the new value equals the old
        /// one.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        /// <summary>
        /// A public delegate field rather than an event, so outside code can assign or invoke it
        /// directly. It receives the save-validity status from OnValidateSave.
        /// </summary>
        public EventHandler<StatusEventArgs> ValidateSplashSettingsSave;
        #endregion Event Handler

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SplashSettingsView()
        {
            // Must run first, because InitializeView fills the combos and captions that
            // InitializeComponent creates.
            InitializeComponent();
            InitializeView();
            presenter = new SplashSettingsPresenter(this);
            // Turns off the layout control's runtime customization menu, so users cannot rearrange
            // the fixed note and combo layout.
            this.SplashSettingLayoutControl.AllowCustomizationMenu = false;
        }
        #endregion Constructor

        #region Private Methods
        /// <summary>
        /// Init View
        /// </summary>
        private void InitializeView()
        {
            // Subscribes to the image control's events so that image changes and validation
            // requests pass through this view.
            if (this.SplashImageControl != null)
            {
                this.SplashImageControl.ImagePathChanged += OnImagePathChanged;
                this.SplashImageControl.ImageUrlChanged += OnImageUrlChanged;
                this.SplashImageControl.ValidateURL += OnValidateURL;
                this.SplashImageControl.ValidateSave += OnValidateSave;
            }
            
            OptionsLabel.Text = Properties.Resources.SSV_Options;
            this.SpashOptionComboEdit.Properties.Items.Clear();
            // Each combo item shows a localized caption but stores the enum itself as its value.
            // This is why the Exchange* getters can cast EditValue straight back to the enum.
            this.SpashOptionComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SplashOptionsType.Everytime), SplashOptionsType.Everytime));
            this.SpashOptionComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SplashOptionsType.Once), SplashOptionsType.Once));
            this.SpashOptionComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SplashOptionsType.Never), SplashOptionsType.Never));
            this.SplashButtonTypeComboEdit.Properties.Items.Clear();
            this.SplashButtonTypeComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SplashButtonType.Agree), SplashButtonType.Agree));
            this.SplashButtonTypeComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString(SplashButtonType.Continue), SplashButtonType.Continue));
            this.PreviewTypeComboEdit.Properties.Items.Clear();
            // Preview-type captions come from this assembly's resources, not from
            // ILResources.GetEnumString.
            this.PreviewTypeComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.PreviewType_Private, PreviewType.Private));
            this.PreviewTypeComboEdit.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.PreviewType_Public, PreviewType.Public));
            

            this.PreviewButton.Text = Resources.SSV_Preview;
            this.ButtonTypeLabel.Text = Resources.SSV_ButtonLabel;
            this.PublicNoteCharacterLimitLabel.Text = Resources.SSV_PublicNoteLimit;
            this.PrivateNoteCharacterLimitLabel.Text = Resources.SSV_PrivateNoteLimit;
            this.PreviewTypeLabel.Text = Resources.SSV_PreviewLabel;
            
        }

        private void OnImageUrlChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.ImageUrlChange;
        }

        private void OnValidateURL(object sender, StatusEventArgs e)
        {
            // Stores the sender in the SplashImageControl field before reading it, so the URL
            // checked is the one from the control that asked.
            this.SplashImageControl = sender as FooterImageControl;
            // The validation result goes back to the caller through the same StatusEventArgs
            // instance.
            e.Status = CommonUtilities.IsValidURL(SplashImageControl.ImageURL);
        }

        private void OnValidateSave(object sender, StatusEventArgs e)
        {
            // Caches the latest status before forwarding it.
            isEnableSave = e.Status;
            if (ValidateSplashSettingsSave != null)
            {
                // Forwards a new StatusEventArgs with this view as sender, rather than passing on
                // the image control's argument object.
                StatusEventArgs s = new StatusEventArgs();
                s.Status = e.Status;
                ValidateSplashSettingsSave(this,s);
            }
        }

        private void OnImagePathChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.ImagePathChange;
        }

        private void RequestProcessAction()
        {
            // The null check keeps the setter from throwing when nobody has subscribed yet.
            if (this.ProcessAction != null)
                ProcessAction(this, EventArgs.Empty);
        }

        private void SpashOptionComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.SplashTypeChange;
        } 
        #endregion Private Methods 

        #region Properties
        /// <summary>
        /// Write-only property that toggles only the Preview button. The combos and note editors
        /// keep their state.
        /// </summary>
        public bool EnableSplashSettings 
        { 
            set 
            {
                if (value)
                    this.PreviewButton.Enabled = true;
                else
                    this.PreviewButton.Enabled = false;
            } 
        }
        /// <summary>
        /// Enables or disables the image control and the whole layout (notes, button and preview
        /// combos, Preview button). The show-option combo sits outside both, so it stays usable.
        /// </summary>
        public bool EnableSplashControls 
        {     
            set 
            {
                this.SplashImageControl.Enabled = value;
                this.SplashSettingLayoutControl.Enabled = value;
            } 
        }
        public string ImagePath
        {
            get
            {
                return this.SplashImageControl.ImagePath;
            }
            set
            {
                this.SplashImageControl.ImagePath = value;
            }
        }
        public string ImageURL
        {
            get
            {
                return this.SplashImageControl.ImageURL;
            }
            set
            {
                this.SplashImageControl.ImageURL = value;
            }
        }
        public SplashOptionsType ExchangeSplashType
        {
            get
            {
                // Unboxes EditValue, which holds the SplashOptionsType stored by the matching
                // combo item.
                return (SplashOptionsType)this.SpashOptionComboEdit.EditValue;
            }
            set
            {
                this.SpashOptionComboEdit.EditValue = (SplashOptionsType)value;
            }
        }
        public SplashButtonType ExchangeSplashButtonType
        {
            get
            {
                return (SplashButtonType)this.SplashButtonTypeComboEdit.EditValue;
            }
            set
            {
                this.SplashButtonTypeComboEdit.EditValue = (SplashButtonType)value;
            }
        }
        public PreviewType ExchangePreviewType
        {
            get
            {
                // Falls back to Public when nothing is selected. For example, before any value is
                // assigned, EditValue is null and the getter returns PreviewType.Public.
                return ((PreviewTypeComboEdit.EditValue == null) ? PreviewType.Public : (PreviewType)this.PreviewTypeComboEdit.EditValue);
            }
            set
            {
                this.PreviewTypeComboEdit.EditValue = value;
            }
        }
        public string PrivateTextNote
        {
            get
            {
                // Returns whatever the editor shows, including the designer placeholder text if no
                // value was ever assigned. Length is capped at 35000 by the editor's MaxLength.
                return this.PrivateNoteMemoEdit.Text;
            }
            set
            {
                this.PrivateNoteMemoEdit.Text = value;
            }
        }
        public string PublicTextNote
        {
            get
            {
                return this.PublicNoteMemoEdit.Text;
            }
            set
            {
                this.PublicNoteMemoEdit.Text = value;
            }
        }
        public SplashSettingsAction CurrentAction 
        {
            get
            {
                return this.currentAction;
            }
            // The setter is private, so only this view's handlers record actions. Every assignment
            // also notifies listeners through RequestProcessAction.
            private set
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }
        /// <summary>
        /// Write-only property. Each assignment re-applies the layout at once.
        /// </summary>
        public bool HidePublicNote 
        {
            set 
            {
                hidePublicNote = value;
                ResetPublicNoteVisibility();
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Switches between a single-note layout and a two-note layout by setting the visibility of
        /// the layout items.
        /// </summary>
        private void ResetPublicNoteVisibility()
        {
            // Despite the flag name, in this branch the public note editor stays visible under the
            // generic note caption. The private note editor, its label, its limit label and
            // spacers, and the preview-type combo and label are hidden.
            if (hidePublicNote)
            {
                this.ItemPublicNoteMemoEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.PublicNoteLabel.Text = Resources.SSV_Note;
                this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItem20.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.EmptySpaceItemBelowPrivateNote.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.layoutControlItem21.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.EmptySpaceItemBeforePrivateNoteLimit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.EmptySpaceItemAfterPrivateNoteLimit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ItemForPreviewType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ItemForPreviewTypeLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                // This branch shows both notes with their own captions and restores the
                // preview-type selector.
                this.ItemPublicNoteMemoEdit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.PrivateNoteLabel.Text = Resources.SSV_PrivateNote;
                this.PublicNoteLabel.Text = Resources.SSV_PublicNote;
                this.layoutControlItem2.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.layoutControlItem20.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.EmptySpaceItemBelowPrivateNote.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.layoutControlItem21.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.EmptySpaceItemBeforePrivateNoteLimit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.EmptySpaceItemAfterPrivateNoteLimit.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemForPreviewType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                this.ItemForPreviewTypeLabel.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            // The Preview button is shown in both layouts.
            this.ItemForPreviewButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }

        /// <summary>
        /// Show an error message to the user
        /// </summary>
        /// <param name="title">The message title</param>
        /// <param name="message">The message content</param>
        public void ShowErrorMessage(string title, string message)
        {

            // Shows a modal error box with a single OK button. The caption argument is the
            // workspace-builder resource string, and the title parameter is passed separately.
            ILMessageBox.Show(message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, title,
                              MessageBoxButtons.OK, MessageBoxIcon.Error, new string[] { Lanvivio.Common.ILResources.ILResources.MB_BtnOk });
        }
        /// <summary>
        /// Setter suppress any changes if this view is display not in editable mode
        /// </summary>
        public bool AllowChanges
        {
            set
            {
                // Disables the whole user control, and with it every child control.
                this.Enabled = value;
            }
        }

        #endregion
        
        #region Control Events

        private void PrivateNoteMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            // EditValueChanged fires on programmatic text assignment as well as typing, so setting
            // PrivateTextNote also raises ProcessAction.
            this.CurrentAction = SplashSettingsAction.PrivateNoteChange;
        }

        private void PublicNoteMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.PublicNoteChange;
        }
        private void PreviewButton_Click(object sender, EventArgs e)
        {
            // The preview itself is not opened here. The listener reacts to ShowPreview and calls
            // one of the ShowPreview methods below.
            this.CurrentAction = SplashSettingsAction.ShowPreview;   
        }

        #endregion

        public void ShowPreview(WorkspaceAgreementData wad, string workspaceName)
        {
            // Opens the agreement form modally, owned by the parent control, using the form's
            // default button and control-box settings.
            AcceptAgreeForm form = new AcceptAgreeForm(wad, workspaceName);
            form.ShowDialog(this.Parent);
        }

        public void ShowPreview(WorkspaceAgreementData wad, string workspaceName,bool showControlBox, bool isAgreeButtonEnabled, bool isCancelButtonEnabled)
        {
            // Same as the overload above, but the caller decides whether the control box, the
            // agree button and the cancel button are available.
            AcceptAgreeForm form = new AcceptAgreeForm(wad, workspaceName, showControlBox, isAgreeButtonEnabled, isCancelButtonEnabled);
            form.ShowDialog(this.Parent);
        }

        private void PreviewTypeComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.PreviewTypeChange;
        }

        private void SplashButtonTypeComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.CurrentAction = SplashSettingsAction.SplashButtonTypeChange;
        }

        private void SplashImageControl_Load(object sender, EventArgs e)
        {
            FooterImageControl ic = null;
            ic = (FooterImageControl)sender;
            // When neither a local path nor a URL is set, the image control is kept at 25 pixels
            // high, the same height the designer gives it.
            if (string.IsNullOrEmpty(ic.ImagePath) && string.IsNullOrEmpty(ic.ImageURL))
            {
                ic.Height = 25;
            }
        }
    }
}
