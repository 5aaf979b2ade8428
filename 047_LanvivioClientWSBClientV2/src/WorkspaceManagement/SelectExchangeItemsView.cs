using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.WSBClientV2.WorkspaceTree;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.WSBClientV2.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public partial class SelectExchangeItemsView : Lanvivio.Client.BaseUI.BaseProgressNotificationForm, ICopyExchangeWizardView
    {

        #region Private Fields

        /// <summary>
        /// The parent form is the view for Copy Exchange form and the dialog is opened
        /// from this form. 
        /// </summary>
        private Control parentForm;
        /// <summary>
        /// Object of the Presenter for this view. The presenter handles all the operations such as handling
        /// user input, populating data in the view ( using the populate methods).
        /// </summary>
        private SelectExchangeItemsPresenter presenter;
       /// <summary>
        /// Current actio being performed on the view. The action change automatically when user advances to
        /// next tab or chooses other buttons on the form.
        /// </summary>
        private CopyExchangeWizardAction currentAction;

        /// <summary>
        /// holds the checkbox inside the header column for 'Select all users'.
        /// </summary>
        private RepositoryItemCheckEdit allUsersCheckEdit;

        /// <summary>
        /// holds the checkbox inside the header column for 'Select all groups'
        /// </summary>
        private RepositoryItemCheckEdit allGroupsCheckEdit;

        private string refreshcountMessage;

        private WorkspaceUserGroupType selectedExchangeGroupType;
        private WorkspaceUserRoleType selectedExchangeUserRoleType;
        private bool allGroupsSelected;
        private bool allUsersSelected;
        private bool groupsSelectionValid;
        private bool usersSelectionValid;
        private WorkspaceCloningOptionType editOptionType;

        #endregion Private Fields

        #region Designer Fields

        private DevExpress.XtraLayout.LayoutControl CopyExchangeLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup CopyExchangeLayoutControlGroup;
        private DevExpress.XtraTab.XtraTabControl CopyExchangeWizardTabControl;
        private DevExpress.XtraTab.XtraTabPage SelectContentTabPage;
        private DevExpress.XtraTab.XtraTabPage SelectGroupsTabPage;
        private DevExpress.XtraTab.XtraTabPage SelectBusinessProcesses;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCopyExchangeWizardTabControl;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeDesc;
        private DevExpress.XtraLayout.LayoutControlItem SelectExchangeLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem ExchangeItemsListLayoutItem;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private System.Windows.Forms.BindingSource uICloneOptionFieldColumnBindingSource;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForNextButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForCancelButton;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraLayout.LayoutControl ContentSelectionLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControl GroupsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControl BizProcessSelectionLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.Utils.ImageCollection typeImageList;
        private System.Windows.Forms.BindingSource uIContentItemBindingSource;
        private DevExpress.XtraTreeList.TreeList treeList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn5;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn7;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.Utils.ImageCollection imagesGroups;
        private System.Windows.Forms.Panel InformationPanel;
        private DevExpress.XtraEditors.LabelControl labelControl_Info;
        private DevExpress.XtraLayout.LayoutControlItem ItemForInformationPanel;
        private DevExpress.XtraGrid.GridControl GroupsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView GroupsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn ColGroupTitle;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupSelectedForCloning;
        private RepositoryItemCheckEdit SelectGroupCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraGrid.GridControl BizProcessGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView BizProcessGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn colBizProcTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcIsSelected;
        private RepositoryItemCheckEdit SelectBizProcCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private RepositoryItemHyperLinkEdit EditCustomFieldPermissionsButtonEdit;
        private RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn ColGroupType;
        private DevExpress.XtraGrid.Columns.GridColumn colBizProcStatus;
        private DevExpress.XtraTreeList.TreeList ContentsTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn titleColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colObject;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSelectedForClone;
        private RepositoryItemTextEdit titleEditor;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private RepositoryItemCheckEdit CloneSelectionCheckEdit;
        private DevExpress.XtraTab.XtraTabPage SelectUsersTabPage;
        private DevExpress.XtraGrid.GridControl UsersGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView UsersGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserOrder;
        private DevExpress.XtraGrid.Columns.GridImageColumn ColUserTitle;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserSelectedForCloning;
        private RepositoryItemCheckEdit UserSelectedForCloningCheckEdit;
        private DevExpress.XtraGrid.Columns.GridColumn ColUserRole;
        private System.Windows.Forms.BindingSource uIUserSelectionItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colOrganizationName;
        private DevExpress.XtraGrid.Columns.GridColumn colPhoneNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private RepositoryItemImageComboBox GroupTypeImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn colIsKeyContact;
        private RepositoryItemImageComboBox UserRoleImageComboBox;
        private DevExpress.XtraEditors.PanelControl BatchErrorsPanel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBatchErrors;
        private System.Windows.Forms.LinkLabel AssignBatchValueLinkLabel;
        private DevExpress.XtraEditors.LabelControl AssignBatchInfoLabel;
        private DevExpress.XtraEditors.LabelControl ErrorMessageLabel;
        private DevExpress.XtraEditors.LabelControl ItemCountLabel;
        private DevExpress.XtraEditors.CheckEdit FilterUnAssignedCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForUserCount;
        private DevExpress.Utils.ToolTipController GridToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn ColSelectedForCloning;
        private DevExpress.XtraTab.XtraTabPage SettingsTabPage;
        private DevExpress.XtraGrid.GridControl SettingsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView SettingsGridView;
        private System.Windows.Forms.BindingSource uIExchangeSettingCloneItemBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colSettingName;
        private DevExpress.XtraGrid.Columns.GridColumn colCopyStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colNotCopiedReason;
        private DevExpress.XtraEditors.PictureEdit pictureEdit2;
        private DevExpress.XtraEditors.CheckEdit chkSendWelcomeAlert;
        private DevExpress.XtraLayout.LayoutControlItem sendWelcomeAlertLayout;

        #endregion Designer Fields

        #region Constructor
        /// <summary>
        /// Constructor for the view. Performs all the UI intialization
        /// </summary>
        /// <param name="parentForm">The parent form over which the wizard is displayed.</param>
        public SelectExchangeItemsView(Control parentForm)
        {
            InitializeComponent();
            // Used as the owner window when the dialog is shown modally.
            this.parentForm = parentForm;
            // initialize the presenter
            this.presenter = new SelectExchangeItemsPresenter(this);
            // force initialize the tree 
            ContentsTree.ForceInitialize();

            // The caption is empty so that only the centered check box appears in the column
            // header.
            this.allUsersCheckEdit = new RepositoryItemCheckEdit();
            this.allUsersCheckEdit.Caption = String.Empty;
            this.allUsersCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            this.allGroupsCheckEdit = new RepositoryItemCheckEdit();
            this.allGroupsCheckEdit.Caption = String.Empty;
            this.allGroupsCheckEdit.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;

            // Hide the horizontal line when row is focused
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            // The focused row is highlighted as a whole, with no cell highlight and no focus
            // rectangle, while both sets of grid lines stay visible.
            this.UsersGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.UsersGridView.OptionsView.ShowHorzLines = true;
            this.UsersGridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.UsersGridView.OptionsView.ShowVertLines = true;

            // Hide the horizontal line when row is focused
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GroupsGridView.OptionsSelection.EnableAppearanceFocusedRow = true;
            this.GroupsGridView.OptionsView.ShowHorzLines = true;
            this.GroupsGridView.FocusRectStyle = DrawFocusRectStyle.None;
            this.GroupsGridView.OptionsView.ShowVertLines = true;
            // Runs after InitializeComponent because it sets captions and images on controls
            // created there.
            this.InitResources();
        }

        private void InitResources()
        {
            // LoadImages appends to the image lists, so each call adds another full set.
            LoadImages();

            // Process the strings for Exchange Groups Pane
            this.ColGroupTitle.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_GroupName;
            this.ColGroupType.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_GroupType;

            //BizProc tab
            this.colBizProcTitle.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_ProcessName;
            this.colBizProcStatus.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_Status;

            // Process the texts for the buttons Save and Cancel
            this.CancelButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_Cancel;
            this.SaveButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_Save;

            //Process the strings of Group pane top right.
            this.AssignBatchValueLinkLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_AssignInBatchLink;
            this.AssignBatchInfoLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_AssignInfo;


            //process strings for permissions pane
            this.colSettingName.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_SettingName;
            this.colCopyStatus.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_CopyStatus;
            this.colNotCopiedReason.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_NotCopiedReason;

            //resources for the Send Welcome Alerts checkBox
            this.chkSendWelcomeAlert.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_SendWelcomeAlerts;
        }

        private void LoadImages()
        {
            // load the EDocument image list
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.Workspace5x);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.WorkspaceArc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.securedarcworkspace);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.Publication);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.PublicationDelete);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.NewPlaceholder);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.FolderClosed);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.FolderOpen);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.FolderClosedDelete);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.FolderOpenDelete);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.sharepoint_icon);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.ImageDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.TextDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.VideoDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.ZipDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.ExcelDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.FlashDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.PdfDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.PowerPtDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.ProjectDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.VisioDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.WordDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.XmlDoc);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.Document);

            // For Secure CAS Html
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledWorkspace);
            this.typeImageList.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledSecuredArcWorkspace);

            //Image list for groups
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupWrkspc);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupWrkspcAdd);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupWrkspcDel);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupWrkspcMod);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupBuyer);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupBuyerAdd);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupBuyerDel);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupBuyerMod);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupCollab);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupCollabAdd);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupCollabDel);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.GroupCollabMod);

            // These follow the twelve group images, so they sit at indexes 12 to 16. Adding images
            // before them moves them.
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.WorkspaceArc);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.Workspace5x);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.securedarcworkspace);

            // For Secure CAS Html
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledWorkspace);
            this.imagesGroups.Images.Add(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledSecuredArcWorkspace);

            // The user grid column captions are set here. The role, organization, phone and email
            // captions come from ILResources keys instead of the project resources.
            this.ColUserTitle.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.FSV_NameCol;


            this.ColUserRole.Caption = ILResources.GetString("ILField_Role");
            this.colOrganizationName.Caption = ILResources.GetString("ILField_Organization");
            this.colPhoneNumber.Caption = ILResources.GetString("ILField_Phone");
            this.colEmailAddress.Caption = ILResources.GetString("ILField_EMail");
        }

        #endregion

        #region ICopyExchangeWizardView Members

        /// <summary>
        /// Called by the presenter to show the view
        /// </summary>
        /// <returns>true of the form is closed in an OK state</returns>
        public bool ShowCopyExchangeWizardView()
        {
            // The form instance is reused for each call. Clearing both filters and the unassigned
            // checkbox stops a filter from a previous showing from hiding rows when the dialog
            // opens again.
            this.GroupsGridView.ActiveFilter.NonColumnFilter = "";
            this.UsersGridView.ActiveFilter.NonColumnFilter = "";
            this.FilterUnAssignedCheckEdit.Checked = false;
            // A window closed while minimized or maximized would otherwise reopen in that state.
            if (this.WindowState != FormWindowState.Normal)
                this.WindowState = FormWindowState.Normal;
            // Only DialogResult.OK counts as accepted. Cancel and closing the window both return
            // false.
            return (this.ShowDialog(parentForm) == DialogResult.OK);
        }

        /// <summary>
        /// Method is used by the presenter to display any error messages if needed.
        /// </summary>
        /// <param name="message">message to be displayed in the message box</param>
        public void ShowErrorMessage(string message)
        {
            // Modal error box with the ILWorkspaceBuilder caption and a single OK button.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Property set by the presenter to notify the current action being performed on the view
        /// </summary>
        public Lanvivio.Client.ClientCommon.CopyExchangeWizardAction CurrentAction
        {
            // Every assignment raises ProcessAction, even when the value has not changed. A
            // handler that sets CurrentAction again will raise the event again.
            set
            {
                currentAction = value;
                RequestProcessAction();
            }
            get { return currentAction; }
        }

        /// <summary>
        /// This event handler is invoked when user performs any action and notifies the presenter to process it.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Method raises the event so that the presenter can handle it
        /// </summary>
        private void RequestProcessAction()
        {
            // With no subscribers, nothing happens and the action is only stored.
            if (ProcessAction != null)
                ProcessAction(this, EventArgs.Empty);
        }

        /// <summary>
        /// Property set by the presenter to enable/disable the "Create" button
        /// on the 'Select Users' screen
        /// </summary>
        public bool AllowCreate
        {
            // Write-only. Only the enabled state of the Save button is affected.
            set { this.SaveButton.Enabled = value; }
        }
        /// <summary>
        /// Notify the view to show/hide errors in the resolve UI when trying to map
        /// group ids.
        /// </summary>
        public bool ShowGroupSelectionErrors
        {
            set
            {
                // Switching the errors off also clears the unassigned-only filter, so rows are not
                // left filtered while the error panel is hidden.
                if (value == false)
                {
                    this.FilterUnAssignedCheckEdit.Checked = false;
                }

                // The groups and users properties drive the same error panel, so whichever is set
                // last decides whether it is visible. The count row is shown in either case.
                this.ItemForBatchErrors.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }
        /// <summary>
        /// Notify the view to show/hide errors in the resolve UI when trying to map
        /// user ids.
        /// </summary>
        public bool ShowUserSelectionErrors
        {
            set
            {
                // Same rule as for groups: hiding the errors also clears the unassigned-only
                // filter.
                if (value == false)
                {
                    this.FilterUnAssignedCheckEdit.Checked = false;
                }
                this.ItemForBatchErrors.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                this.ItemForUserCount.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }
        /// <summary>
        /// The 'apply to all groups' group type selected by the user when he selects all
        /// the groups as a batch edit.
        /// </summary>
        public WorkspaceUserGroupType SelectedExchangeGroupType
        {
            get { return this.selectedExchangeGroupType; }
        }

        /// <summary>
        /// The 'apply to all users' role type selected by the user when he selects all
        /// the users as a batch edit
        /// </summary>
        public WorkspaceUserRoleType SelectedExchangeUserRoleType
        {
            get { return this.selectedExchangeUserRoleType; }
        }
        /// <summary>
        /// boolean to determine if unassigned only items should be displayed on the groups
        /// or users tabs after order has already been done
        /// </summary>
        public bool FilterUnAssignedItems
        {
            // Read straight from the checkbox, so it always reflects what is shown on screen.
            get { return this.FilterUnAssignedCheckEdit.Checked; }
        }
        /// <summary>
        /// The list of group types the user can choose from.
        /// Used to populate the combobox.
        /// </summary>
        public ICollection<WorkspaceUserGroupType> ExchangeGroupTypes
        {
            set
            {
                // Cleared first so that each assignment replaces the list. A null or empty
                // collection leaves the combobox with no items.
                this.GroupTypeImageComboBox.Items.Clear();
                if (value != null && value.Count > 0)
                    foreach (WorkspaceUserGroupType g in value)
                    {
                        // The shown text is the localized enum name, and the stored value is the
                        // enum itself.
                        this.GroupTypeImageComboBox.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(g), g));
                    }
            }
        }
        /// <summary>
        /// The list of user roles the user can choose from.
        /// Used to populate the combobox.
        /// </summary>
        public ICollection<WorkspaceUserRoleType> ExchangeUserRoleTypes
        {
            set
            {
                // Cleared first, as for group types. A null or empty collection leaves no roles to
                // choose from.
                this.UserRoleImageComboBox.Items.Clear();
                if (value != null && value.Count > 0)
                    foreach (WorkspaceUserRoleType g in value)
                    {
                        this.UserRoleImageComboBox.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(g), g));
                    }
            }
        }

        public bool SendWelcomeAlertForUsers
        {
            get { return this.chkSendWelcomeAlert.Checked; }
            set
            {
                this.chkSendWelcomeAlert.Checked = value;
            }
        }

        public bool ShowSendWelcomeAlertsForUsers
        {
            get
            {
                // Only Always counts as shown. Any other layout visibility reads as false.
                if (this.sendWelcomeAlertLayout.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                    return true;
                else
                    return false;
            }
            set
            {
                this.sendWelcomeAlertLayout.Visibility = value ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        #endregion

        #region IExchangeContentsView Members
        /// <summary>
        /// Call by the presenter to populate the contents into the view. Should be called after the view is
        /// initalized.
        /// </summary>
        public UIContentList FlatContentUIList
        {
            set
            {
                // The data source is assigned between BeginUnboundLoad and EndUnboundLoad, and
                // RefreshDataSource then makes the tree rebuild its nodes from the new list.
                this.ContentsTree.BeginUnboundLoad();
                this.ContentsTree.DataSource = value;
                this.ContentsTree.EndUnboundLoad();
                this.ContentsTree.RefreshDataSource();
            }
        }

        /// <summary>
        /// Call by the presenter to populate the groups in the view.
        /// </summary>
        public UIContentList UIGroupList
        {
            set
            {
                this.GroupsGrid.DataSource = value;
                // Refreshed after the new rows are bound, so the count matches the list that was
                // just assigned.
                this.RefreshGridCount(this.GroupsGridView);
            }
        }

        /// <summary>
        /// Call by the presenter to populate the user in the view.
        /// </summary>
        public List<UIUserSelectionItem> UIUserList
        {
            set
            {
                this.UsersGridControl.DataSource = value;
                // Same as for groups: the count is updated only after the new user list is bound.
                this.RefreshGridCount(this.UsersGridView);
            }
        }

        /// <summary>
        /// Call by the presenter to populate the exchange settings in the Copy Permissions tab.
        /// </summary>
        public List<UIExchangeSettingCloneItem> UIExchangeSettingsList
        {
            set
            {
                // This grid and the business process grid do not update the item count.
                this.SettingsGridControl.DataSource = value;
            }
        }

        /// <summary>
        /// Call by the presenter to populate the business processes in the view.
        /// </summary>
        public UIContentList UIBusinessProcessList
        {
            set
            {
                this.BizProcessGridControl.DataSource = value;
            }
        }

        #endregion

        private void detailGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // This handler is shared by several grid views. Any other sender, and rows that are
            // not UIContentItem, keep the grid's default drawing.
            GridView view = sender as GridView;
            if (view == null)
                return;
            UIContentItem row = view.GetRow(e.RowHandle) as UIContentItem;
            if (row == null)
                return;

            // The Title column is matched by field name rather than by column instance, so this
            // applies to the Title column of every grid that shares this handler.
            if (String.Compare(e.Column.FieldName, "Title") == 0)
            {
                Rectangle rectangle = e.Bounds;
                Image displayImage = Lanvivio.Client.WSBClientV2.Common.DisplayTypes.GetDisplayTypeImage(row.Type);
                // Everyone groups skip the group icon set and fall through to the generic
                // display-type image below.
                if (row.Type == "WorkspaceUserGroup" && row.DisplayType != (int)WorkspaceUserGroupType.UNKNOWN)
                {
                    // Picks the group icon from imagesGroups, which LoadImages fills in blocks of
                    // four per group type, so the index is DisplayType * 4 plus a status slot
                    // (Added 1, Modified 2, Deleted 3, anything else 0). For example, DisplayType
                    // 2 with status Added gives 2 * 4 + 1 = 9. DisplayType must stay small enough
                    // for the index to fall inside the images added there.
                    int offset = (int)row.DisplayType * 4 +
                        (row.DisplayStatus == ChangeStatus.Added ? 1 :
                        (row.DisplayStatus == ChangeStatus.Updated ? 2 :
                        (row.DisplayStatus == ChangeStatus.Deleted ? 3 : 0)));
                    // The icon is drawn at the cell's top-left corner at the image's own size.
                    e.Graphics.DrawImage(this.imagesGroups.Images[offset], e.Bounds.Location);
                }
                else if (row.Type != null && row.Type != "Arc")  //extra image not needed for Arcs.
                {
                    e.Graphics.DrawImage(displayImage, e.Bounds.Location);
                }

                // Moves the text 28 pixels to the right to leave room for the icon drawn above.
                // The condition matches both drawing branches, so Arc rows and rows with a null
                // Type keep their text at the cell's left edge.
                if (row.Type != null && row.Type != "Arc")  //extra image not needed for Arcs.
                {
                    rectangle.Width -= 28;
                    rectangle.X += 28;
                }
                e.Appearance.DrawString(e.Cache, e.DisplayText, rectangle);
                // Marks the cell as drawn so the grid does not also paint its default text over
                // the icon.
                e.Handled = true;
            }
            else if (e.Column == ColGroupType)
            {
                // Everyone is treated as "no group type chosen" and is shown as the not-assigned
                // text in red. Handled stays false, so the grid draws the replaced text and colour
                // itself.
                if (row.DisplayType == (int)WorkspaceUserGroupType.UNKNOWN)
                {
                    // if user type is NONE - show red colored value to indicate the user
                    // should provide a value here.
                    e.DisplayText = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_NotAssigned;
                    e.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.DisplayText = ILResources.GetEnumString((WorkspaceUserGroupType)row.DisplayType);
                }
            }
            else if (e.Column == this.colIsKeyContact)
            {
                UIUserSelectionItem user = row as UIUserSelectionItem;
                if (user != null && user.IsKeyContact)
                {
                    e.Graphics.DrawImage(Lanvivio.Client.WSBClientV2.Properties.Resources.KeyContact, e.Bounds.Location);
                }
                // Set even when the user is not a key contact, so the cell's bound value is never
                // drawn as text. Only the icon or nothing shows.
                e.Handled = true;
            }
            else if (e.Column == ColUserRole)
            {
                UIUserSelectionItem user = row as UIUserSelectionItem;

                // If the row is not a UIUserSelectionItem, the display text is left as the grid
                // produced it.
                if (user != null && user.UserRole == WorkspaceUserRoleType.None)
                {
                    // if user role is NONE - show red colored value to indicate the user
                    // should provide a value here.
                    e.DisplayText = Lanvivio.Client.WSBClientV2.Properties.Resources.SEIV_NotAssigned;
                    e.Appearance.ForeColor = Color.Red;
                }
                else
                {
                    if (user != null)
                    {
                        e.DisplayText = ILResources.GetEnumString(user.UserRole);
                    }
                }
            }
            // The following code will only work for gridviews with master-detail datamembers
            if (e.Column.VisibleIndex == 0 && view.IsMasterRowEmpty(e.RowHandle))
            {
                GridCellInfo gridCellInfo = e.Cell as GridCellInfo;
                if (gridCellInfo != null)
                {
                    gridCellInfo.CellButtonRect = Rectangle.Empty;
                }
            }
        }
    }
}
