/*
 * A DevExpress user control that lays out a form of distribution-setting editors, with check
 * boxes, text fields, a date, look-ups and the Browse, Save and Go buttons. It shows or hides the
 * local-path row as the save-locally box is toggled. It raises ProcessAction each time
 * CurrentAction is assigned, including once on load when it is set to DiasbleEdit, so a listener
 * can react to the chosen action. The constructor must run InitializeComponent before any handler
 * touches the control fields. Dispose releases the components container along with the base
 * control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraDataLayout;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class LocalSettingsView : DevExpress.XtraEditors.XtraUserControl
    {
        #region class level veriables
        /// <summary>
        /// Backing store for CurrentAction; the shown code writes it only inside the property
        /// setter, which is what makes every assignment raise ProcessAction.
        /// </summary>
        private Common.DataClasses.DistributionSettingsAction currentAction;

        /// <summary>
        /// Container released in Dispose; it can be null, which is why Dispose checks it before
        /// calling into it.
        /// </summary>
        private IContainer components;
        private DataLayoutControl SettingsDataLayout;
        private LayoutControlGroup layoutControlGroup1;
        private BindingSource distributionSettingsUIObjectBindingSource;
        private TextEdit IdTextEdit;
        private TextEdit NameTextEdit;
        private CheckEdit IsDefaultCheckEdit;
        private CheckEdit IsCreateGroupCheckEdit;
        private CheckEdit IsCreateFolderCheckEdit;
        private TextEdit SendAlertOptionTextEdit;
        private CheckEdit PreventSavingCheckEdit;
        private CheckEdit PreventPrintingCheckEdit;
        private DateEdit EffectiveDateDateEdit;
        private TextEdit PermissionTextEdit;
        private CheckEdit UploadCheckEdit;
        private LookUpEdit LocalPathLookUpEdit;
        private CheckEdit IsSaveLocallyCheckEdit;
        private CheckEdit FileNameUseMapingColumnCheckEdit;
        private TextEdit FileNameBeforeMappingColumnTextTextEdit;
        private TextEdit FileNameAfterMappingColumnTextTextEdit;
        private CheckEdit FolderNameUseMapingColumnCheckEdit;
        private TextEdit FolderNameBeforeMappingColumnTextTextEdit;
        private TextEdit FolderNameAfterMappingColumnTextTextEdit;
        private CheckEdit GroupUseMapingColumnCheckEdit;
        private TextEdit GroupBeforeMappingColumnTextTextEdit;
        private TextEdit GroupAfterMappingColumnTextTextEdit;
        private CheckEdit PublicationUseMapingColumnCheckEdit;
        private TextEdit PublicationBeforeMappingColumnTextTextEdit;
        private TextEdit PublicationAfterMappingColumnTextTextEdit;
        private TextEdit boIDTextEdit;
        private TextEdit boNameTextEdit;
        private TextEdit FolderNameTextEdit;
        private TextEdit FolderIDTextEdit;
        private LayoutControlItem ItemForId;
        private LayoutControlItem ItemForName;
        private LayoutControlItem ItemForboID;
        private LayoutControlItem ItemForboName;
        private LayoutControlItem ItemForFolderID;
        private LayoutControlItem ItemForIsDefault;
        private LayoutControlItem ItemForIsCreateGroup;
        private LayoutControlItem ItemForIsCreateFolder;
        private LayoutControlItem ItemForSendAlertOption;
        private LayoutControlItem ItemForPreventSaving;
        private LayoutControlItem ItemForPreventPrinting;
        private LayoutControlItem ItemForEffectiveDate;
        private LayoutControlItem ItemForPermission;
        private LayoutControlItem ItemForUpload;
        private LayoutControlItem ItemForLocalPath;
        private LayoutControlItem ItemForIsSaveLocally;
        private LayoutControlItem ItemForFolderNameUseMapingColumn;
        private LayoutControlItem ItemForFolderNameBeforeMappingColumnText;
        private LayoutControlItem ItemForFolderNameAfterMappingColumnText;
        private LayoutControlItem ItemForGroupUseMapingColumn;
        private LayoutControlItem ItemForGroupBeforeMappingColumnText;
        private LayoutControlItem ItemForGroupAfterMappingColumnText;
        private LayoutControlItem ItemForPublicationUseMapingColumn;
        private LayoutControlItem ItemForPublicationBeforeMappingColumnText;
        private LayoutControlItem ItemForPublicationAfterMappingColumnText;
        private LayoutControlItem ItemForFolderName;
        private ImageComboBoxEdit WorkspaceComboBox;
        private LayoutControlItem ItemForWorkspaceComboBox;
        private EmptySpaceItem emptySpaceItem1;
        private EmptySpaceItem emptySpaceItem2;
        private EmptySpaceItem emptySpaceItem3;
        private LabelControl SettingsLabel;
        private EmptySpaceItem emptySpaceItem7;
        private EmptySpaceItem emptySpaceItem6;
        private LayoutControlItem ItemForSettingsHeader;
        private LabelControl NamingConventionsLabel;
        private EmptySpaceItem emptySpaceItem8;
        private LayoutControlItem ItemNamingConventions;
        private EmptySpaceItem emptySpaceItem10;
        private EmptySpaceItem emptySpaceItem11;
        private LabelControl AttributesLabel;
        private LayoutControlItem ItemAttributesHeader;
        private LabelControl BeforeTextLabel;
        private LabelControl UseUniqueIdentifierLabel;
        private LabelControl AfterTextLabel;
        private LayoutControlItem ItemForTextAfterUniqueIdentifier;
        private LayoutControlItem ItemForUseUniqueIdentifier;
        private LayoutControlItem ItemForTextBeforeUniqueIdentifier;
        private EmptySpaceItem emptySpaceItem12;
        private LabelControl ProtectionLabel;
        private LayoutControlItem ItemForProtection;
        private EmptySpaceItem emptySpaceItem13;
        private EmptySpaceItem emptySpaceItem5;
        private EmptySpaceItem emptySpaceItem14;
        private EmptySpaceItem emptySpaceItem15;
        private EmptySpaceItem emptySpaceItem16;
        private EmptySpaceItem emptySpaceItem17;
        private PictureEdit NamingConventionsPictureEdit;
        private LayoutControlItem ItemNamingConventionsHelp;
        private PictureEdit FolderHelpPictureEdit;
        private LayoutControlItem ItemForFolderHelpPicture;
        private ImageComboBoxEdit SettingsCombo;
        private SimpleButton BrowseButton;
        private LayoutControlItem ItemForBrowseButton;
        private LayoutControlItem ItemForDistributionSettings;
        private EmptySpaceItem emptySpaceItem18;
        private SimpleButton SaveButton;
        private SimpleButton GoButton;
        private LayoutControlItem ItemForGoButton;
        private LayoutControlItem ItemForSaveDistributionSetting;
        private LayoutControlGroup IdentifierHeaderGroup;
        private LayoutControlGroup layoutControlGroup2;
        private EmptySpaceItem emptySpaceItem19;
        private EmptySpaceItem emptySpaceItem23;
        private EmptySpaceItem emptySpaceItem22;
        private EmptySpaceItem emptySpaceItem24;
        private EmptySpaceItem emptySpaceItem25;
        private LayoutControlItem ItemForFileNameUseMapingColumn;
        private LayoutControlItem ItemForFileNameBeforeMappingColumnText;
        private LayoutControlItem ItemForFileNameAfterMappingColumnText;
        private EmptySpaceItem emptySpaceItem21;
        private EmptySpaceItem emptySpaceItem20;
        private EmptySpaceItem emptySpaceItem26;
        private LayoutControlGroup FileNameIdentifierGroup;
        private EmptySpaceItem emptySpaceItem27;
        private EmptySpaceItem emptySpaceItem28;
        private EmptySpaceItem emptySpaceItem29;
        private EmptySpaceItem emptySpaceItem4;
        private LayoutControlGroup FileNameIdentifierGroup2;
        private EmptySpaceItem emptySpaceItem35;
        private EmptySpaceItem emptySpaceItem32;
        private LayoutControlGroup FolderNameIdentifierGroup;
        private EmptySpaceItem emptySpaceItem34;
        private EmptySpaceItem emptySpaceItem31;
        private EmptySpaceItem emptySpaceItem30;
        private EmptySpaceItem emptySpaceItem33;
        private EmptySpaceItem emptySpaceItem36;
        private LayoutControlGroup PublicationIdentifierGroup;
        private LayoutControlGroup CreateGroupControlGroup;
        private EmptySpaceItem emptySpaceItem9;
        private LayoutControlGroup CreateFolderGroup;
        private LayoutControlGroup GroupIdentifierGroup;

        /// <summary>
        /// Carries no payload of its own, since it is raised with EventArgs.Empty, so a handler
        /// learns the requested action by reading CurrentAction from the sending view.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        #endregion

        /// <summary>
        /// The editor, label and layout fields stay null until InitializeComponent runs, so nothing
        /// in the class can use them before this call.
        /// </summary>
        public LocalSettingsView()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// Ties the local-path row to the save-locally box: checked gives Always, unchecked gives
        /// Never, so unticking hides ItemForLocalPath. The value in LocalPathLookUpEdit is not
        /// cleared here, so a path chosen earlier is still held while the row is hidden.
        /// </summary>
        private void IsSaveLocallyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (IsSaveLocallyCheckEdit.Checked)
            {
                ItemForLocalPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                ItemForLocalPath.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Goes through the property rather than the field, so a handler subscribed before the
        /// control loads receives one ProcessAction call with DiasbleEdit as the starting state.
        /// </summary>
        private void LocalSettingsView_Load(object sender, EventArgs e)
        {
            CurrentAction = DistributionSettingsAction.DiasbleEdit;
        }

        /// <summary>
        /// The value a ProcessAction handler reads to decide what to do; assigning it is the way to
        /// request an action from outside the view.
        /// </summary>
        public DistributionSettingsAction CurrentAction
        {
            get
            {
                return currentAction;
            }
            // There is no equality check, so assigning the same action twice raises ProcessAction
            // twice; a caller that re-sets the current value still triggers its handlers.
            set
            {
                // The field is stored before the event is raised, so a handler that reads
                // CurrentAction sees the new action, not the previous one.
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// Invokes every subscriber synchronously on the calling thread with this view as sender;
        /// the setter resumes only after all handlers return.
        /// </summary>
        private void RequestProcessAction()
        {
            // With no subscribers the delegate is null, and this check skips the call instead of
            // throwing a NullReferenceException.
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        private void NamingConventionsPictureEdit_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, where disposing is true;
            // from a finalizer they are left alone because they may already have been finalized.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called in every case, so the control's own handle and child controls are released
            // whether or not a components container exists.
            base.Dispose(disposing);
        }
    }
}
