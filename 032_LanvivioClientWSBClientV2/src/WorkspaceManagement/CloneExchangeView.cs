/*
 * Runs a modal dialog for cloning an exchange. The user enters a new name, a description and a
 * host, picks a template, and ticks which cloning options to copy. Each user interaction sets a
 * CloningAction through CurrentAction and raises ProcessAction synchronously to the
 * CloneExchangePresenter built in the constructor. That presenter reads the view's properties and
 * pushes back lists, validation flags and error tips. Create works in two steps: the first press
 * locks the inputs and reveals Edit, and the second runs a final name check, closing with OK only
 * if no handler marked the name invalid. The options grid draws and edits each row according to
 * its CloningOptionUIObject flags, and clicking an editable row's link records that row before
 * raising EditSelections.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.WSBClientV2.WorkspaceList;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
  
    /// <summary>
    /// Its interface members mostly read or write the editor controls directly rather than cached
    /// copies, so a value read while an action is being handled reflects the control at that
    /// moment.
    /// </summary>
    public class CloneExchangeView : BaseProgressNotificationForm, ICloneExchangeView
    {
        /// <summary>
        /// Owner passed to ShowDialog; with StartPosition CenterParent the dialog opens centered
        /// over it.
        /// </summary>
        private Control parentForm;

        /// <summary>
        /// Created once in the constructor with this view and never replaced.
        /// </summary>
        private CloneExchangePresenter presenter;

        /// <summary>
        /// Last action set through CurrentAction; ProcessAction handlers read it back to learn what
        /// triggered the event.
        /// </summary>
        private CloningAction currentAction;
        /// <summary>
        /// Bound to the options grid and returned as is by CloningOptions, so reading the property
        /// yields the same rows whose Selected values the check box edits in place.
        /// </summary>
        private ICollection<CloningOptionUIObject> cloningOptions;

        /// <summary>
        /// True blocks the final Create step. It is set on opening, on an empty name and by
        /// ShowExchangeNameErrorMessage, and cleared when a non-empty name is typed and just before
        /// the final check.
        /// </summary>
        private bool invalidExchangeName;
        /// <summary>
        /// Set from the host text's emptiness before ValidateHostName is raised, and by
        /// ShowHostNameErrorMessage; exposed read-only.
        /// </summary>
        private bool invalidHostName;
        /// <summary>
        /// False while the form is editable; true after the first Create press, when inputs are
        /// locked and the next press commits.
        /// </summary>
        private bool confirmation;
        /// <summary>
        /// Cleared before ValidateExchangeDescription is raised; if a handler calls
        /// ShowExchangeDescriptionErrorMessage meanwhile, it turns true and the pending description
        /// edit is cancelled.
        /// </summary>
        private bool invalidExchangeDescription;

        /// <summary>
        /// Created by CreateCopyExchangeWizardView with this form as its argument.
        /// </summary>
        private SelectExchangeItemsView copyExchangeWizardView;

        /// <summary>
        /// Captured from the clicked row in ListOptionsGridView_MouseDown before EditSelections is
        /// raised, so handlers can read which option is being edited.
        /// </summary>
        private WorkspaceCloningOptionType editOptionType;
        private CloningOptionUIObject editOption;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl CloneExchangeLayout;
        private DevExpress.XtraLayout.LayoutControlGroup CloneExchangeLayoutGroup;
        private DevExpress.XtraEditors.ImageComboBoxEdit CloningExchangeLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem SelectExchangeLayoutItem;
        private DevExpress.XtraGrid.GridControl ListOptionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView ListOptionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn colActive;
        private DevExpress.XtraGrid.Columns.GridColumn colFieldName;
        private DevExpress.XtraLayout.LayoutControlItem ExchangeItemsListLayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
        private DevExpress.XtraEditors.SimpleButton CreateButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        /// <summary>
        /// Small images for the exchange combo: loaded from the resource stream in
        /// InitializeComponent, then two more are appended in InitResources; GetImageIndex picks
        /// among them.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraGrid.Columns.GridColumn colOptionName;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.BindingSource uICloneOptionFieldColumnBindingSource;
        private DevExpress.XtraEditors.TextEdit WorkspaceTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ItemForWorkspaceName;
        private DevExpress.XtraEditors.MemoEdit ExchangeDescMemo;
        private DevExpress.XtraLayout.LayoutControlItem ItemForExchangeDesc;
        /// <summary>
        /// Shows the error super tips built by ShowSuperTip; its hint is hidden when the dialog
        /// closes.
        /// </summary>
        private DevExpress.Utils.ToolTipController renameToolTipController;
        private DevExpress.XtraGrid.Columns.GridColumn colCloneOptionsSelection;
        /// <summary>
        /// Has no FieldName, so the cell handlers compare the column reference as well as the field
        /// name.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colIsEditable;
        /// <summary>
        /// MouseDown compares a column's editor with this instance to detect a click in the link
        /// column.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit EditSelectionsHyperLinkEdit;
        private DevExpress.XtraEditors.SimpleButton EditButton;
        private DevExpress.XtraLayout.LayoutControlItem ItemForEditButton;
        private DevExpress.XtraEditors.LabelControl ExchangeSettingsLabel;
        private DevExpress.XtraEditors.LabelControl SelectItemsLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForSelectItemsLabel;
        private DevExpress.XtraLayout.LayoutControlItem ItemForActivityHistoryLabel;
        private DevExpress.XtraEditors.TextEdit HostTextEdit;
        private DevExpress.XtraEditors.LabelControl OrganizationLabel;
        private DevExpress.XtraEditors.LabelControl BusinessGroupLabel;
        private DevExpress.XtraEditors.LookUpEdit TemplateLookUpEdit;
        private System.Windows.Forms.BindingSource uIWorkspaceTemplateItemBindingSource;
        private DevExpress.XtraLayout.LayoutControlItem ItemForTemplate;
        private DevExpress.XtraLayout.LayoutControlItem ItemForBusinessGroup;
        private DevExpress.XtraLayout.LayoutControlItem ItemForOrganizationName;
        private DevExpress.XtraLayout.LayoutControlItem ItemForHost;
        private DevExpress.XtraGrid.Columns.GridColumn colHasErrors;
        private DevExpress.Utils.ToolTipController GridToolTipController;
        private DevExpress.XtraEditors.HyperLinkEdit DetailsHyperLink;
        private DevExpress.XtraLayout.LayoutControlItem ItemForDetailsLink;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraEditors.LabelControl OptionsCheckBoxMessageLabel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;

        /// <summary>
        /// InitializeComponent must run first because InitResources writes to the controls it
        /// creates; the presenter is built last, once the controls exist and are localized.
        /// </summary>
        public CloneExchangeView(Control parentForm)
        {
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            this.presenter = new CloneExchangePresenter(this);
        }

       
        /// <summary>
        /// Replaces the designer's placeholder texts with resource strings and finishes the setup
        /// that the designer code does not express.
        /// </summary>
        private void InitResources()
        {
            this.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Title;
            this.SelectExchangeLayoutItem.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_SelectExchange;
            this.SelectItemsLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_SelectItemsLabel;
            this.ItemForExchangeDesc.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_ExchDesc;
            this.ItemForWorkspaceName.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_WorkspaceName;
            this.CreateButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Create;
            this.CancelButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Cancel;
            this.EditButton.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Edit;
            this.CloneExchangeLayout.AllowCustomizationMenu = false; 


            // The combo only displays the source exchange; its selection is set from code through
            // ClonableExchanges.
            this.CloningExchangeLookUpEdit.Properties.AllowFocused = false;
            this.CloningExchangeLookUpEdit.Properties.ReadOnly = true;
            this.ExchangeSettingsLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_ExchangeSettingsMessage;
            this.DetailsHyperLink.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_ExchangeSettingsDetails;
            this.ItemForTemplate.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_SelectTemplate;
            this.ItemForHost.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_Host;
            this.ItemForBusinessGroup.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_BusinessGroup;
            this.ItemForOrganizationName.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_OrganizationName;
            this.OptionsCheckBoxMessageLabel.Text = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_ExchangeOptionsMessage;

           // Captions are matched by FieldName, so a lookup column whose field name differs from
           // these two keeps its designer caption.
           if ((this.TemplateLookUpEdit.Properties.Columns != null)
                &&(this.TemplateLookUpEdit.Properties.Columns.Count > 0))
           {
               foreach (LookUpColumnInfo columninfo in this.TemplateLookUpEdit.Properties.Columns)
               {
                   if (columninfo != null)
                   {
                       if (columninfo.FieldName == "TemplateName")
                       {
                          columninfo.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_TemplateName;
                       }
                       if (columninfo.FieldName == "BusinessGroupName")
                       {
                           columninfo.Caption = Lanvivio.Client.WSBClientV2.Properties.Resources.CWV_BusinessGroupName;
                       }
                   }
               }
           }
           

            // Appended after the streamed images, so their indexes follow those already in the
            // collection.
            this.imageCollection1.AddImage(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledWorkspace);
            this.imageCollection1.AddImage(Lanvivio.Client.WSBClientV2.Properties.Resources.HtmlEnabledSecuredArcWorkspace); 
           
        }

        /// <summary>
        /// Rebuilds the combo. Each non-null item shows its Name and keeps the UIWorkspaceItem
        /// itself as the value, so CurrentExchange can cast EditValue back; a null list leaves the
        /// combo empty.
        /// </summary>
        private void UpdateExchangeItemsImageComboEdit(ICollection<UIWorkspaceItem> exchangeUIItems)
        {
            this.CloningExchangeLookUpEdit.Properties.Items.Clear();
            if (exchangeUIItems == null) return;

            foreach (UIWorkspaceItem uiItem in exchangeUIItems)
            {
                if (uiItem != null)
                {
                    this.CloningExchangeLookUpEdit.Properties.Items.Add(new ImageComboBoxItem(uiItem.Name, uiItem, this.GetImageIndex(uiItem.Type)));
                }
            }
        }

        /// <summary>
        /// Maps a type to an image index through its integer value: ArcSecure and ArcHTMLViewSecure
        /// use one less than their value, and every other type uses its value unchanged. A type
        /// valued 5 maps to 4 if it is one of those two, otherwise to 5.
        /// </summary>
        private int GetImageIndex(ExchangeItemTypes type)
        {
            if (type == ExchangeItemTypes.ArcSecure || type == ExchangeItemTypes.ArcHTMLViewSecure)
                return (int)type - 1;
            else
            return (int)type;
         }

        #region ICloneExchangeView Members
        /// <summary>
        /// sets the exchanges to which clone can be performed.
        /// </summary>
        public ICollection<UIWorkspaceItem> ClonableExchanges
        {
            set
            {
                // Selecting the first entry can change the selected index, in which case
                // CloningExchangeLookUpEdit_SelectedIndexChanged raises ExchangeSelected before
                // this setter returns.
                this.UpdateExchangeItemsImageComboEdit(value);
                this.CloningExchangeLookUpEdit.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// if the name of the exchange is valid or not.
        /// </summary>
        public bool InvalidExchangeName
        {
            get
            {
                return this.invalidExchangeName;
            }
            set
            {
                this.invalidExchangeName = value;
            }
        }

        /// <summary>
        /// if the host is valid or not.
        /// </summary>
        public bool InvalidHostName
        {
            get
            {
                return this.invalidHostName;
            }
        }

        /// <summary>
        /// sets the cloning options.
        /// </summary>
        public ICollection<CloningOptionUIObject> CloningOptions
        {
            get
            {
                return this.cloningOptions;
            }

            set
            {
                this.cloningOptions = value;
                // Keeps the focused row position across the rebind: with row 3 focused, a new list
                // of 5 rows keeps row 3, while a list of 2 rows, or an empty or null one, falls
                // back to row 0.
                int selectedItem = this.ListOptionsGridView.FocusedRowHandle;
                this.ListOptionsGrid.DataSource = this.cloningOptions;
                // Forces the grid to re-read rows even when the same collection instance is
                // assigned again after its items changed.
                this.ListOptionsGrid.RefreshDataSource();
                if (selectedItem >= 0 && selectedItem < this.ListOptionsGridView.RowCount)
                {
                    this.ListOptionsGridView.FocusedRowHandle = selectedItem;
                }
                else
                {
                    this.ListOptionsGridView.FocusedRowHandle = 0;
                }
            }
        }

        /// <summary>
        /// Shows clone exchange dialog.
        /// </summary>
        /// <returns></returns>
        public bool ShowCloneExchangeView()
        {
            // Resets the form to its editable first step each time it is shown, so state from an
            // earlier showing does not carry over.
            this.WorkspaceTextEdit.EditValue = string.Empty;
            this.WorkspaceTextEdit.Text = string.Empty;
            this.ExchangeDescMemo.Text = string.Empty;

            // Template-derived fields are cleared only when no template is selected; a template
            // chosen earlier keeps its host, business group and organization.
            if (this.TemplateLookUpEdit == null || this.TemplateLookUpEdit.EditValue == string.Empty)
            {
                this.HostTextEdit.Text = string.Empty;
                this.BusinessGroupLabel.Text = string.Empty;
                this.OrganizationLabel.Text = string.Empty;
            }

            // The name counts as invalid and Create stays disabled until a non-empty name is
            // typed; re-enabling is left to AllowCreate.
            this.invalidExchangeName = true;
            this.WorkspaceTextEdit.Enabled = true;
            this.ExchangeDescMemo.Enabled = true;
            this.HostTextEdit.Enabled = true;
            this.TemplateLookUpEdit.Enabled = true;
            this.colIsEditable.Visible = true;
            this.UpdateGridBackColor(Color.White);
            this.ListOptionsGrid.Enabled = true;
            this.ListOptionsGridView.OptionsBehavior.Editable = true;
            this.AllowCreate = false;
            this.confirmation = false;
            this.ItemForEditButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            
            this.WindowState = FormWindowState.Normal;

            // Blocks until the dialog closes: OK comes only from the final step of
            // createButtonAction, and Cancel comes from CancelButton, whose DialogResult is
            // Cancel.
            DialogResult dialogResult = this.ShowDialog(this.parentForm);
            // An error tip may still be showing when the dialog closes, so it is hidden here.
            if(this.renameToolTipController!=null)
                this.renameToolTipController.HideHint();
            return dialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Shows the error message on top of the given dialog.
        /// </summary>
        /// <param name="caption">Caption</param>
        /// <param name="message">error message to show</param>
        /// <param name="isError">if it is error then false otherwise true (warning)</param>
        public void ShowErrorMessage(string caption, string message, bool isError)
        {
            // An empty or null caption falls back to ILWorkspaceBuilder; isError picks the error
            // icon, otherwise the warning icon.
            ILMessageBox.Show(message, string.IsNullOrEmpty(caption) ? ILResources.ILWorkspaceBuilder : caption, MessageBoxButtons.OK, isError ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
        }

        public void ShowErrorMessage(string caption, string title, string message)
        {
            // Adds a title and a single OK button label, and always uses the error icon.
            ILMessageBox.Show(message, string.IsNullOrEmpty(caption) ? ILResources.ILWorkspaceBuilder : caption, title, MessageBoxButtons.OK, MessageBoxIcon.Error, new string[] { ILResources.MB_BtnOk });
        }

        /// <summary>
        /// Gets and produces the cloning action.
        /// </summary>
        public CloningAction CurrentAction
        {
            get 
            {
                return this.currentAction;
            }

            set 
            {
                // The field is set before the event so handlers see the new value. The raise is
                // synchronous, so code here that runs after a set, such as the flag check in
                // createButtonAction, sees any flags the handlers changed.
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// An action has to be applied. This action can be produced by setting the property CloningAction or UserActionOption
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Request the applying of the CloningAction. 
        /// </summary>
        private void RequestProcessAction()
        {
            // With no subscriber the action is dropped and nothing happens.
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// gets the exchange which is seleted for cloning.
        /// </summary>
        public UIWorkspaceItem CurrentExchange
        {
            get 
            {
                // Null when nothing is selected or the value is not a UIWorkspaceItem.
                return this.CloningExchangeLookUpEdit.EditValue as UIWorkspaceItem;
            }
        }

        /// <summary>
        /// gets the new exchange name.
        /// </summary>
        public string NewExchangeName
        {
            get
            {
                // Trimmed on both read and write, so padding never counts: "  a " reads back as
                // "a".
                return this.WorkspaceTextEdit.Text.Trim();
            }
            set
            {
                this.WorkspaceTextEdit.Text = value.Trim();
            }
        }

        public string NewExchangeDescription
       {
           get
           {
               // Returned untrimmed, unlike the name.
               return this.ExchangeDescMemo.Text;
           }
           set
           {
               this.ExchangeDescMemo.Text = value;
           }
        }

       public string ExchangeHostName
       {
           get
           {
               return this.HostTextEdit.Text;
           }
       }

        /// <summary>
        /// Sets the exchange name max length.
        /// </summary>
        public int ExchangeNameMaxLength
        {
            set
            {
                // Overrides the designer's limit of 100.
                this.WorkspaceTextEdit.Properties.MaxLength = value;
            }
        }

        /// <summary>
        /// Sets the exchange description max length.
        /// </summary>
        public int ExchangeDescriptionMaxLength
        {
            set
            {
                // Overrides the designer's limit of 1000.
                this.ExchangeDescMemo.Properties.MaxLength = value;
            }
        }

        /// <summary>
        /// Sets the error message for the selected exchange.
        /// </summary>
        /// <param name="errorMessage"></param>
        public void ShowExchangeNameErrorMessage(string errorMessage)
        {
            // The flag is set before the tip so that a final Create check waiting on this call
            // keeps the dialog open.
            this.invalidExchangeName = true;
            this.ShowSuperTip(errorMessage, this.WorkspaceTextEdit);
        }

        public bool AllowCreate
        {
            set
            {
                // Write-only; WorkspaceTextEdit_EditValueChanging also disables the button
                // directly when the name is emptied.
                this.CreateButton.Enabled = value;
            }
        }
        public void ShowExchangeDescriptionErrorMessage(string errorMessage)
        {
            // The flag is read right after the raise in ExchangeDescMemo_EditValueChanging to
            // cancel the edit that caused the error.
            this.invalidExchangeDescription = true;
            this.ShowSuperTip(errorMessage, this.ExchangeDescMemo);
        }
        #endregion
        private void CloningExchangeLookUpEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection change, including one made from code, becomes an ExchangeSelected
            // action.
            this.CurrentAction = CloningAction.ExchangeSelected;
        }

        /// <summary>
        /// Recolors only the Row, EvenRow, OddRow and Empty appearances, matched by name: white in
        /// edit mode, transparent while confirming.
        /// </summary>
        private void UpdateGridBackColor(Color bkColor)
        {
            foreach (DevExpress.Utils.AppearanceObject aObj in this.ListOptionsGridView.Appearance)
            {
                if (aObj.Name == "Row" || aObj.Name == "EvenRow" || aObj.Name == "OddRow" || aObj.Name == "Empty")
                {
                    aObj.BackColor = bkColor;
                }
            }
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            this.createButtonAction();
        }

        /// <summary>
        /// First press: locks the name, description, host, template and grid, hides the link column
        /// and shows Edit, then returns without closing. Second press: runs the final name check
        /// and closes only if it passes.
        /// </summary>
        private void createButtonAction()
        {
            if (!this.confirmation)
            {
                this.WorkspaceTextEdit.Enabled = false;
                this.ExchangeDescMemo.Enabled = false;
                this.colIsEditable.Visible = false;
                this.UpdateGridBackColor(Color.Transparent);
                this.ListOptionsGrid.Enabled = false;
                this.confirmation = true;
                this.HostTextEdit.Enabled = false;
                this.TemplateLookUpEdit.Enabled = false;
                this.ItemForEditButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                return;
            }

            // Cleared before the action so that only a handler reporting a problem, via
            // ShowExchangeNameErrorMessage, can keep the dialog open.
            this.invalidExchangeName = false;
            this.CurrentAction = CloningAction.ExchangeNameChange;
            if (!this.invalidExchangeName)
                this.DialogResult = DialogResult.OK;
        }

        private void WorkspaceTextEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Tests the incoming value, because the edit has not been committed yet when this
            // event fires.
            if (!string.IsNullOrEmpty(e.NewValue as string))
            {
                this.invalidExchangeName = false;
                this.CurrentAction = CloningAction.ExchangeNameChange;
            }
            else
            { 
                this.invalidExchangeName = true;  // don't allow to delete all characters 				
                // Create is disabled at once, without raising an action, since an empty name can
                // never pass.
                this.CreateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a super tip with the ILWorkspaceBuilder title, the error image and the message,
        /// and shows it below-left of the mouse pointer; a click closes it.
        /// </summary>
        private void ShowSuperTip(string message, Control editControl)
        {
            string title = ILResources.ILWorkspaceBuilder;
            ToolTipTitleItem toolTipTitleItem = new ToolTipTitleItem();
            ToolTipItem toolTipMessageItem = new ToolTipItem();

            toolTipTitleItem.Text = title;
            toolTipMessageItem.Text = message;
            toolTipTitleItem.Image = Lanvivio.Client.WSBClientV2.Properties.Resources.error;
            ToolTipControllerShowEventArgs args = new ToolTipControllerShowEventArgs();
            SuperToolTip newSuperTip = new SuperToolTip();
            newSuperTip.Items.Add(toolTipTitleItem);
            newSuperTip.Items.Add(toolTipMessageItem);
            args.SuperTip = newSuperTip;
            args.ToolTipType = ToolTipType.SuperTip;
            this.renameToolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            this.renameToolTipController.CloseOnClick = DefaultBoolean.True;
            this.renameToolTipController.ShowHint(args, Cursor.Position);
        }

        private void ExchangeDescMemo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NewValue as string))
            {
                this.invalidExchangeDescription = false;
                this.CurrentAction = CloningAction.ValidateExchangeDescription;
                // Read after the synchronous action, so the edit is rejected only if a handler
                // reported the description as invalid; an empty value is accepted without any
                // check.
                e.Cancel = this.invalidExchangeDescription;
            }
        }

        private void ListOptionsGrid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the grid follows the same two-step path as a Create click, and only while
            // Create is enabled.
            if (e.KeyCode == Keys.Return && this.CreateButton.Enabled == true)
            {
                this.createButtonAction();
            } 
        }

        private void NotifyEditComplete(object sender, EventArgs e)
        {
           // Commits the check box value to the bound row as soon as it toggles, instead of
           // waiting for the cell to lose focus.
           this.ListOptionsGridView.PostEditor();
        }

        public void CreateCopyExchangeWizardView()
        {
            // Each call replaces any view created earlier.
            this.copyExchangeWizardView = new SelectExchangeItemsView(this);
        }
        
        public Lanvivio.Common.WorkspaceCloningOptionType EditOptionType
        {
            get
            {
                return this.editOptionType;
            }
        }

        public CloningOptionUIObject EditOption
        {
            get
            {
                return this.editOption;
            }
        }

        /// <summary>
        /// Chooses an editor per row: the link editor only for editable options and the check box
        /// only for enabled ones; other rows get null.
        /// </summary>
        private void ListOptionsGridView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            CloningOptionUIObject option = view.GetRow(e.RowHandle) as CloningOptionUIObject;
            if (option == null) return;

            if (e.Column == this.colIsEditable || e.Column.FieldName == "IsEditable")
            {
                if (option.IsEditable)
                {
                    e.RepositoryItem = this.EditSelectionsHyperLinkEdit;
                }
                else
                {
                    e.RepositoryItem = null;
                }
            }

            else if (e.Column == this.colSelected)
            {
                if (option.IsEnabled)
                {
                    e.RepositoryItem = this.repositoryItemCheckEdit1;
                }
                else
                {
                    e.RepositoryItem = null;
                }
            }
        }

        private void ListOptionsGridView_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            // Rejects a column drop at a negative position, so columns cannot be dragged out of
            // the header.
            if (e.DragObject is GridColumn && e.DropInfo.Index < 0)
                e.DropInfo.Valid = false;
        }

        private void ListOptionsGridView_MouseDown(object sender, MouseEventArgs e)
        {
            // Handles left clicks only; the click must land in a cell whose column editor is the
            // link editor.
            if (e.Button != MouseButtons.Left) return;

            GridView view = sender as GridView;

            if (view == null) return;

            GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

            if (hitInfo.InRowCell)
            {
                if (hitInfo.Column.ColumnEdit == this.EditSelectionsHyperLinkEdit)
                {
                    CloningOptionUIObject option = view.GetRow(hitInfo.RowHandle) as CloningOptionUIObject;
                    // Assigned even when the row is not a CloningOptionUIObject, so EditOption can
                    // be null after such a click.
                    this.editOption = option;
                    if (option != null)
                    {
                        this.editOptionType = option.OptionType;
                        if (option.IsEditable)
                        {
                            // The grid is disabled and the wait cursor shown while EditSelections
                            // is handled synchronously, then both are restored.
                            this.Cursor = Cursors.WaitCursor;
                            this.ListOptionsGrid.Enabled = false;
                            this.CurrentAction = CloningAction.EditSelections;
                            this.ListOptionsGrid.Enabled = true;
                            this.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the editor from opening on the focused row when its option is disabled; a row that
        /// is not an option is left alone.
        /// </summary>
        private void ListOptionsGridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            CloningOptionUIObject option = view.GetRow(view.FocusedRowHandle) as CloningOptionUIObject;
            if (option != null)
            {
                e.Cancel = !option.IsEnabled;
            }
        }

        /// <summary>
        /// Overrides painting for three columns; all others draw normally.
        /// </summary>
        private void ListOptionsGridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            CloningOptionUIObject option = view.GetRow(e.RowHandle) as CloningOptionUIObject;
            if (option != null)
            {
                if (e.Column == this.colIsEditable || e.Column.FieldName == "IsEditable")
                {
                    if (option.IsEditable)
                    {
                        // The literal "ALL" shows the Select text, and any other value shows Edit;
                        // non-editable rows show nothing.
                        if (option.CloneOptionsSelection == "ALL")
                            e.DisplayText = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Select;
                        else
                            e.DisplayText = Lanvivio.Client.WSBClientV2.Properties.Resources.CEV_Edit;
                        
                    }
                    else
                    {
                        e.DisplayText = string.Empty;
                    }
                }
                else if (e.Column == this.colHasErrors)
                {
                    if (option.HasErrors)
                    {
                        // The warning image is drawn at its own size, 2 pixels below the cell's
                        // top-left corner.
                        e.Graphics.DrawImage(Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP, e.Bounds.Location.X, e.Bounds.Location.Y + 2, Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP.Width, Lanvivio.Client.WSBClientV2.Properties.Resources.warningPvP.Height);
                    }
                  
                    // Always handled, so the underlying boolean value is never painted, with or
                    // without errors.
                    e.Handled = true;

                }
                else if (e.Column == this.colSelected)
                {
                    if (!option.IsEnabled)
                    {
                        // Disabled rows get a static disabled check box image 1 pixel in from the
                        // left; enabled rows fall through to the normal check box.
                        e.Graphics.DrawImage(Lanvivio.Client.WSBClientV2.Properties.Resources.DisabledCheckBox, e.Bounds.Location.X+1, e.Bounds.Location.Y, Lanvivio.Client.WSBClientV2.Properties.Resources.DisabledCheckBox.Width, Lanvivio.Client.WSBClientV2.Properties.Resources.DisabledCheckBox.Height);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the first Create press: unlocks the inputs, shows the link column, restores the
        /// white grid and hides Edit again.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            this.WorkspaceTextEdit.Enabled = true;
            this.ExchangeDescMemo.Enabled = true;
            this.HostTextEdit.Enabled = true;
            this.TemplateLookUpEdit.Enabled = true;
            this.colIsEditable.Visible = true;
            this.ListOptionsGrid.Enabled = true;
            this.UpdateGridBackColor(Color.White);
            this.confirmation = false;
            this.ItemForEditButton.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        private void TemplateLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The wait cursor covers the synchronous AssignTemplate handling.
            this.Cursor = Cursors.WaitCursor;
            this.CurrentAction = CloningAction.AssignTemplate;
            this.Cursor = Cursors.Default;

             // Copies the template's host, business group and organization into the form. If the
             // host text changes, HostTextEdit_EditValueChanged then raises ValidateHostName, so
             // that action follows AssignTemplate.
             UIWorkspaceTemplateItem selectedWorkspaceTemplate = this.TemplateLookUpEdit.EditValue as UIWorkspaceTemplateItem;
                 if (selectedWorkspaceTemplate != null)
                 {
                     this.HostTextEdit.Text = selectedWorkspaceTemplate.Host;
                     this.BusinessGroupLabel.Text = selectedWorkspaceTemplate.BusinessGroupName;
                     this.OrganizationLabel.Text = selectedWorkspaceTemplate.OrganizationName;
                 }
        }

        private void HostTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The empty-host flag is set before raising, so handlers can read it through
            // InvalidHostName.
            this.invalidHostName = string.IsNullOrEmpty(this.HostTextEdit.Text) ? true : false;
            this.CurrentAction = CloningAction.ValidateHostName;
        }

        public void ShowHostNameErrorMessage(string errorMessage)
        {
            // Marks the host invalid and shows the tip near the pointer.
            this.invalidHostName= true;
            this.ShowSuperTip(errorMessage, this.HostTextEdit);
        }

       public ICollection<UIWorkspaceTemplateItem> ExchangeTemplates
        {
            set 
            {
                this.TemplateLookUpEdit.Properties.DataSource = value;
                // Sorts on the first lookup column, which the designer defines as TemplateName.
                this.TemplateLookUpEdit.Properties.SortColumnIndex = 0;
            }
        }

        public UIWorkspaceTemplateItem SelectedTemplate
        {
          get
            {
                return this.TemplateLookUpEdit.EditValue as UIWorkspaceTemplateItem;
            }

          set
            {
                // Null clears the selection with an empty string. A changed value also fires
                // TemplateLookUpEdit_EditValueChanged, which raises AssignTemplate.
                if (value != null)
                {
                    this.TemplateLookUpEdit.EditValue = value;
                }
                else
                {
                    this.TemplateLookUpEdit.EditValue = "";
                }

                // Copies the template fields here as well; after a null assignment they keep their
                // previous text.
                UIWorkspaceTemplateItem selectedWorkspaceTemplate = this.TemplateLookUpEdit.EditValue as UIWorkspaceTemplateItem;
                if (selectedWorkspaceTemplate != null)
                {
                    this.HostTextEdit.Text = selectedWorkspaceTemplate.Host;
                    this.BusinessGroupLabel.Text = selectedWorkspaceTemplate.BusinessGroupName;
                    this.OrganizationLabel.Text = selectedWorkspaceTemplate.OrganizationName;
                }
            }
        }

        private void GridToolTipController_BeforeShow(object sender, ToolTipControllerShowEventArgs e)
        {
            // disable tooltips for scroll bar
            e.Show = e.SelectedObject != "ViewScrollBar";
        }

        private void DetailsHyperLink_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The link raises an action only; whatever it shows is left to the ProcessAction
            // handlers.
            this.CurrentAction = CloningAction.ShowExchangeSettingsCopyStatus;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which owns the tooltip controllers, the image
            // collection and both binding sources, before the base form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout, grid and editors and wires the event handlers used above. The texts
        /// and length limits set here are placeholders that InitResources and the max-length
        /// setters replace. Grid columns appear in the order HasErrors, Selected, OptionName,
        /// CloneOptionsSelection, IsEditable.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneExchangeView));
            this.CloneExchangeLayout = new DevExpress.XtraLayout.LayoutControl();
            this.DetailsHyperLink = new DevExpress.XtraEditors.HyperLinkEdit();
            this.HostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.OrganizationLabel = new DevExpress.XtraEditors.LabelControl();
            this.BusinessGroupLabel = new DevExpress.XtraEditors.LabelControl();
            this.ExchangeSettingsLabel = new DevExpress.XtraEditors.LabelControl();
            this.SelectItemsLabel = new DevExpress.XtraEditors.LabelControl();
            this.ExchangeDescMemo = new DevExpress.XtraEditors.MemoEdit();
            this.WorkspaceTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.OptionsCheckBoxMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.ListOptionsGrid = new DevExpress.XtraGrid.GridControl();
            this.uICloneOptionFieldColumnBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ListOptionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colHasErrors = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOptionName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCloneOptionsSelection = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsEditable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EditSelectionsHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.GridToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.CreateButton = new DevExpress.XtraEditors.SimpleButton();
            this.CloningExchangeLookUpEdit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.EditButton = new DevExpress.XtraEditors.SimpleButton();
            this.TemplateLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.uIWorkspaceTemplateItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.CloneExchangeLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ExchangeItemsListLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ItemForWorkspaceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForExchangeDesc = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForEditButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForSelectItemsLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForActivityHistoryLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForTemplate = new DevExpress.XtraLayout.LayoutControlItem();
            this.SelectExchangeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForBusinessGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForOrganizationName = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForHost = new DevExpress.XtraLayout.LayoutControlItem();
            this.ItemForDetailsLink = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.renameToolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.CloneExchangeLayout)).BeginInit();
            this.CloneExchangeLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeDescMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditSelectionsHyperLinkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloningExchangeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemplateLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceTemplateItemBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneExchangeLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEditButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectItemsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForActivityHistoryLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBusinessGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOrganizationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDetailsLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            this.SuspendLayout();
            // 
            // CloneExchangeLayout
            // 
            this.CloneExchangeLayout.Controls.Add(this.DetailsHyperLink);
            this.CloneExchangeLayout.Controls.Add(this.HostTextEdit);
            this.CloneExchangeLayout.Controls.Add(this.OrganizationLabel);
            this.CloneExchangeLayout.Controls.Add(this.BusinessGroupLabel);
            this.CloneExchangeLayout.Controls.Add(this.ExchangeSettingsLabel);
            this.CloneExchangeLayout.Controls.Add(this.SelectItemsLabel);
            this.CloneExchangeLayout.Controls.Add(this.ExchangeDescMemo);
            this.CloneExchangeLayout.Controls.Add(this.WorkspaceTextEdit);
            this.CloneExchangeLayout.Controls.Add(this.CancelButton);
            this.CloneExchangeLayout.Controls.Add(this.OptionsCheckBoxMessageLabel);
            this.CloneExchangeLayout.Controls.Add(this.ListOptionsGrid);
            this.CloneExchangeLayout.Controls.Add(this.CreateButton);
            this.CloneExchangeLayout.Controls.Add(this.CloningExchangeLookUpEdit);
            this.CloneExchangeLayout.Controls.Add(this.EditButton);
            this.CloneExchangeLayout.Controls.Add(this.TemplateLookUpEdit);
            this.CloneExchangeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CloneExchangeLayout.Location = new System.Drawing.Point(0, 0);
            this.CloneExchangeLayout.Name = "CloneExchangeLayout";
            this.CloneExchangeLayout.Root = this.CloneExchangeLayoutGroup;
            this.CloneExchangeLayout.Size = new System.Drawing.Size(592, 600);
            this.CloneExchangeLayout.TabIndex = 0;
            this.CloneExchangeLayout.Text = "layoutControl1";
            // 
            // DetailsHyperLink
            // 
            this.DetailsHyperLink.EditValue = "details";
            this.DetailsHyperLink.Location = new System.Drawing.Point(283, 342);
            this.DetailsHyperLink.Margin = new System.Windows.Forms.Padding(0);
            this.DetailsHyperLink.Name = "DetailsHyperLink";
            this.DetailsHyperLink.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.DetailsHyperLink.Properties.Appearance.Options.UseBackColor = true;
            this.DetailsHyperLink.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DetailsHyperLink.Size = new System.Drawing.Size(56, 18);
            this.DetailsHyperLink.StyleController = this.CloneExchangeLayout;
            this.DetailsHyperLink.TabIndex = 19;
            this.DetailsHyperLink.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.DetailsHyperLink_OpenLink);
            // 
            // HostTextEdit
            // 
            this.HostTextEdit.Location = new System.Drawing.Point(130, 289);
            this.HostTextEdit.Name = "HostTextEdit";
            this.HostTextEdit.Properties.MaxLength = 49;
            this.HostTextEdit.Size = new System.Drawing.Size(456, 20);
            this.HostTextEdit.StyleController = this.CloneExchangeLayout;
            this.HostTextEdit.TabIndex = 18;
            this.HostTextEdit.EditValueChanged += new System.EventHandler(this.HostTextEdit_EditValueChanged);
            // 
            // OrganizationLabel
            // 
            this.OrganizationLabel.Location = new System.Drawing.Point(130, 265);
            this.OrganizationLabel.Name = "OrganizationLabel";
            this.OrganizationLabel.Size = new System.Drawing.Size(456, 13);
            this.OrganizationLabel.StyleController = this.CloneExchangeLayout;
            this.OrganizationLabel.TabIndex = 17;
            // 
            // BusinessGroupLabel
            // 
            this.BusinessGroupLabel.Location = new System.Drawing.Point(130, 241);
            this.BusinessGroupLabel.Name = "BusinessGroupLabel";
            this.BusinessGroupLabel.Size = new System.Drawing.Size(456, 13);
            this.BusinessGroupLabel.StyleController = this.CloneExchangeLayout;
            this.BusinessGroupLabel.TabIndex = 16;
            // 
            // ExchangeSettingsLabel
            // 
            this.ExchangeSettingsLabel.Location = new System.Drawing.Point(7, 344);
            this.ExchangeSettingsLabel.Name = "ExchangeSettingsLabel";
            this.ExchangeSettingsLabel.Size = new System.Drawing.Size(271, 13);
            this.ExchangeSettingsLabel.StyleController = this.CloneExchangeLayout;
            this.ExchangeSettingsLabel.TabIndex = 15;
            this.ExchangeSettingsLabel.Text = "activity history will not be copied to your new exchange.";
            // 
            // SelectItemsLabel
            // 
            this.SelectItemsLabel.Location = new System.Drawing.Point(7, 320);
            this.SelectItemsLabel.Name = "SelectItemsLabel";
            this.SelectItemsLabel.Size = new System.Drawing.Size(160, 13);
            this.SelectItemsLabel.StyleController = this.CloneExchangeLayout;
            this.SelectItemsLabel.TabIndex = 14;
            this.SelectItemsLabel.Text = "select items that will be copied:";
            // 
            // ExchangeDescMemo
            // 
            this.ExchangeDescMemo.Location = new System.Drawing.Point(7, 88);
            this.ExchangeDescMemo.Name = "ExchangeDescMemo";
            this.ExchangeDescMemo.Properties.MaxLength = 1000;
            this.ExchangeDescMemo.Size = new System.Drawing.Size(579, 82);
            this.ExchangeDescMemo.StyleController = this.CloneExchangeLayout;
            this.ExchangeDescMemo.TabIndex = 13;
            this.ExchangeDescMemo.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ExchangeDescMemo_EditValueChanging);
            // 
            // WorkspaceTextEdit
            // 
            this.WorkspaceTextEdit.Location = new System.Drawing.Point(7, 32);
            this.WorkspaceTextEdit.Name = "WorkspaceTextEdit";
            this.WorkspaceTextEdit.Properties.MaxLength = 100;
            this.WorkspaceTextEdit.Size = new System.Drawing.Size(579, 20);
            this.WorkspaceTextEdit.StyleController = this.CloneExchangeLayout;
            this.WorkspaceTextEdit.TabIndex = 12;
            this.WorkspaceTextEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.WorkspaceTextEdit_EditValueChanging);
            // 
            // CancelButton
            // 
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(242, 572);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(101, 22);
            this.CancelButton.StyleController = this.CloneExchangeLayout;
            this.CancelButton.TabIndex = 11;
            this.CancelButton.Text = "cancel";
            // 
            // OptionsCheckBoxMessageLabel
            // 
            this.OptionsCheckBoxMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.OptionsCheckBoxMessageLabel.Location = new System.Drawing.Point(7, 367);
            this.OptionsCheckBoxMessageLabel.Name = "OptionsCheckBoxMessageLabel";
            this.OptionsCheckBoxMessageLabel.Size = new System.Drawing.Size(581, 26);
            this.OptionsCheckBoxMessageLabel.StyleController = this.CloneExchangeLayout;
            this.OptionsCheckBoxMessageLabel.TabIndex = 14;
            this.OptionsCheckBoxMessageLabel.Text = "that checking items in the list means they will be copied from the source exchange. Leaving them unchecked means they will be inherited from the selected template";
            // 
            // ListOptionsGrid
            // 
            this.ListOptionsGrid.AllowDrop = true;
            this.ListOptionsGrid.DataSource = this.uICloneOptionFieldColumnBindingSource;
            this.ListOptionsGrid.EmbeddedNavigator.Name = "";
            this.ListOptionsGrid.Location = new System.Drawing.Point(7, 402);
            this.ListOptionsGrid.MainView = this.ListOptionsGridView;
            this.ListOptionsGrid.Name = "ListOptionsGrid";
            this.ListOptionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.EditSelectionsHyperLinkEdit});
            this.ListOptionsGrid.Size = new System.Drawing.Size(579, 159);
            this.ListOptionsGrid.TabIndex = 6;
            this.ListOptionsGrid.ToolTipController = this.GridToolTipController;
            this.ListOptionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ListOptionsGridView});
            this.ListOptionsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListOptionsGrid_KeyDown);
            // 
            // uICloneOptionFieldColumnBindingSource
            // 
            this.uICloneOptionFieldColumnBindingSource.DataSource = typeof(Lanvivio.Client.ClientCommon.CloningOptionUIObject);
            // 
            // ListOptionsGridView
            // 
            this.ListOptionsGridView.ActiveFilterEnabled = false;
            this.ListOptionsGridView.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.ListOptionsGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.ListOptionsGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.ListOptionsGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.ListOptionsGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ListOptionsGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.ListOptionsGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.ListOptionsGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.ListOptionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colHasErrors,
            this.colSelected,
            this.colOptionName,
            this.colCloneOptionsSelection,
            this.colIsEditable});
            this.ListOptionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ListOptionsGridView.GridControl = this.ListOptionsGrid;
            this.ListOptionsGridView.Name = "ListOptionsGridView";
            this.ListOptionsGridView.OptionsCustomization.AllowGroup = false;
            this.ListOptionsGridView.OptionsCustomization.AllowRowSizing = true;
            this.ListOptionsGridView.OptionsDetail.ShowDetailTabs = false;
            this.ListOptionsGridView.OptionsDetail.SmartDetailExpand = false;
            this.ListOptionsGridView.OptionsFilter.AllowFilterEditor = false;
            this.ListOptionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ListOptionsGridView.OptionsView.ShowColumnHeaders = false;
            this.ListOptionsGridView.OptionsView.ShowDetailButtons = false;
            this.ListOptionsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.ListOptionsGridView.OptionsView.ShowGroupPanel = false;
            this.ListOptionsGridView.OptionsView.ShowIndicator = false;
            this.ListOptionsGridView.OptionsView.ShowVertLines = false;
            this.ListOptionsGridView.ScrollStyle = DevExpress.XtraGrid.Views.Grid.ScrollStyleFlags.None;
            this.ListOptionsGridView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.ListOptionsGridView_CustomRowCellEditForEditing);
            this.ListOptionsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ListOptionsGridView_CustomDrawCell);
            this.ListOptionsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListOptionsGridView_MouseDown);
            this.ListOptionsGridView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(this.ListOptionsGridView_DragObjectOver);
            this.ListOptionsGridView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.ListOptionsGridView_ShowingEditor);
            // 
            // colHasErrors
            // 
            this.colHasErrors.FieldName = "HasErrors";
            this.colHasErrors.Name = "colHasErrors";
            this.colHasErrors.OptionsColumn.AllowEdit = false;
            this.colHasErrors.OptionsColumn.ReadOnly = true;
            this.colHasErrors.OptionsColumn.ShowCaption = false;
            this.colHasErrors.Visible = true;
            this.colHasErrors.VisibleIndex = 0;
            this.colHasErrors.Width = 21;
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Selection";
            this.colSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 1;
            this.colSelected.Width = 50;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = "";
            this.repositoryItemCheckEdit1.GlyphAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.NotifyEditComplete);
            // 
            // colOptionName
            // 
            this.colOptionName.Caption = "OptionName";
            this.colOptionName.FieldName = "OptionName";
            this.colOptionName.Name = "colOptionName";
            this.colOptionName.OptionsColumn.AllowEdit = false;
            this.colOptionName.Visible = true;
            this.colOptionName.VisibleIndex = 2;
            this.colOptionName.Width = 342;
            // 
            // colCloneOptionsSelection
            // 
            this.colCloneOptionsSelection.Caption = "CloneOptionsSelection";
            this.colCloneOptionsSelection.FieldName = "CloneOptionsSelection";
            this.colCloneOptionsSelection.Name = "colCloneOptionsSelection";
            this.colCloneOptionsSelection.OptionsColumn.AllowEdit = false;
            this.colCloneOptionsSelection.OptionsColumn.ReadOnly = true;
            this.colCloneOptionsSelection.Visible = true;
            this.colCloneOptionsSelection.VisibleIndex = 3;
            this.colCloneOptionsSelection.Width = 78;
            // 
            // colIsEditable
            // 
            this.colIsEditable.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
            this.colIsEditable.AppearanceCell.Options.UseFont = true;
            this.colIsEditable.ColumnEdit = this.EditSelectionsHyperLinkEdit;
            this.colIsEditable.Name = "colIsEditable";
            this.colIsEditable.OptionsColumn.AllowEdit = false;
            this.colIsEditable.Visible = true;
            this.colIsEditable.VisibleIndex = 4;
            this.colIsEditable.Width = 84;
            // 
            // EditSelectionsHyperLinkEdit
            // 
            this.EditSelectionsHyperLinkEdit.AutoHeight = false;
            this.EditSelectionsHyperLinkEdit.Name = "EditSelectionsHyperLinkEdit";
            // 
            // GridToolTipController
            // 
            this.GridToolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.GridToolTipController_BeforeShow);
            // 
            // CreateButton
            // 
            this.CreateButton.Location = new System.Drawing.Point(468, 572);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(89, 22);
            this.CreateButton.StyleController = this.CloneExchangeLayout;
            this.CreateButton.TabIndex = 10;
            this.CreateButton.Text = "create";
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // CloningExchangeLookUpEdit
            // 
            this.CloningExchangeLookUpEdit.Location = new System.Drawing.Point(130, 181);
            this.CloningExchangeLookUpEdit.Name = "CloningExchangeLookUpEdit";
            this.CloningExchangeLookUpEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.CloningExchangeLookUpEdit.Properties.Appearance.Options.UseBackColor = true;
            this.CloningExchangeLookUpEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.CloningExchangeLookUpEdit.Properties.SmallImages = this.imageCollection1;
            this.CloningExchangeLookUpEdit.Size = new System.Drawing.Size(456, 18);
            this.CloningExchangeLookUpEdit.StyleController = this.CloneExchangeLayout;
            this.CloningExchangeLookUpEdit.TabIndex = 5;
            this.CloningExchangeLookUpEdit.SelectedIndexChanged += new System.EventHandler(this.CloningExchangeLookUpEdit_SelectedIndexChanged);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // EditButton
            // 
            this.EditButton.Location = new System.Drawing.Point(354, 572);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(103, 22);
            this.EditButton.StyleController = this.CloneExchangeLayout;
            this.EditButton.TabIndex = 10;
            this.EditButton.Text = "Edit...";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // TemplateLookUpEdit
            // 
            this.TemplateLookUpEdit.EditValue = "";
            this.TemplateLookUpEdit.Location = new System.Drawing.Point(130, 210);
            this.TemplateLookUpEdit.Name = "TemplateLookUpEdit";
            this.TemplateLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TemplateLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TemplateName", "TemplateName", 90, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BusinessGroupName", "BusinessGroupName", 103, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Near)});
            this.TemplateLookUpEdit.Properties.DataSource = this.uIWorkspaceTemplateItemBindingSource;
            this.TemplateLookUpEdit.Properties.DisplayMember = "TemplateName";
            this.TemplateLookUpEdit.Size = new System.Drawing.Size(456, 20);
            this.TemplateLookUpEdit.StyleController = this.CloneExchangeLayout;
            this.TemplateLookUpEdit.TabIndex = 4;
            this.TemplateLookUpEdit.EditValueChanged += new System.EventHandler(this.TemplateLookUpEdit_EditValueChanged);
            // 
            // uIWorkspaceTemplateItemBindingSource
            // 
            this.uIWorkspaceTemplateItemBindingSource.DataSource = typeof(UIWorkspaceTemplateItem);
            // 
            // CloneExchangeLayoutGroup
            // 
            this.CloneExchangeLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.CloneExchangeLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ExchangeItemsListLayoutItem,
            this.layoutControlItem6,
            this.emptySpaceItem4,
            this.emptySpaceItem6,
            this.ItemForWorkspaceName,
            this.ItemForExchangeDesc,
            this.layoutControlItem5,
            this.ItemForEditButton,
            this.ItemForSelectItemsLabel,
            this.ItemForActivityHistoryLabel,
            this.ItemForTemplate,
            this.SelectExchangeLayoutItem,
            this.ItemForBusinessGroup,
            this.ItemForOrganizationName,
            this.ItemForHost,
            this.ItemForDetailsLink,
            this.emptySpaceItem7,
            this.layoutControlItem7});
            this.CloneExchangeLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.CloneExchangeLayoutGroup.Name = "CloneExchangeLayoutGroup";
            this.CloneExchangeLayoutGroup.Size = new System.Drawing.Size(592, 600);
            this.CloneExchangeLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.CloneExchangeLayoutGroup.Text = "CloneExchangeLayoutGroup";
            this.CloneExchangeLayoutGroup.TextVisible = false;
            // 
            // ExchangeItemsListLayoutItem
            // 
            this.ExchangeItemsListLayoutItem.Control = this.ListOptionsGrid;
            this.ExchangeItemsListLayoutItem.CustomizationFormText = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.Location = new System.Drawing.Point(0, 395);
            this.ExchangeItemsListLayoutItem.Name = "ExchangeItemsListLayoutItem";
            this.ExchangeItemsListLayoutItem.Size = new System.Drawing.Size(590, 170);
            this.ExchangeItemsListLayoutItem.Text = "Select items that will be copied:";
            this.ExchangeItemsListLayoutItem.TextLocation = DevExpress.Utils.Locations.Top;
            this.ExchangeItemsListLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.ExchangeItemsListLayoutItem.TextToControlDistance = 0;
            this.ExchangeItemsListLayoutItem.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.CancelButton;
            this.layoutControlItem6.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem6.Location = new System.Drawing.Point(235, 565);
            this.layoutControlItem6.MaxSize = new System.Drawing.Size(112, 33);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(112, 33);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(112, 33);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.Text = "layoutControlItem6";
            this.layoutControlItem6.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextToControlDistance = 0;
            this.layoutControlItem6.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 565);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(235, 33);
            this.emptySpaceItem4.Text = "emptySpaceItem4";
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(561, 565);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(29, 33);
            this.emptySpaceItem6.Text = "emptySpaceItem6";
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForWorkspaceName
            // 
            this.ItemForWorkspaceName.Control = this.WorkspaceTextEdit;
            this.ItemForWorkspaceName.CustomizationFormText = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Location = new System.Drawing.Point(0, 0);
            this.ItemForWorkspaceName.Name = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.Size = new System.Drawing.Size(590, 56);
            this.ItemForWorkspaceName.Text = "ItemForWorkspaceName";
            this.ItemForWorkspaceName.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForWorkspaceName.TextSize = new System.Drawing.Size(118, 20);
            // 
            // ItemForExchangeDesc
            // 
            this.ItemForExchangeDesc.Control = this.ExchangeDescMemo;
            this.ItemForExchangeDesc.CustomizationFormText = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Location = new System.Drawing.Point(0, 56);
            this.ItemForExchangeDesc.Name = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.Size = new System.Drawing.Size(590, 118);
            this.ItemForExchangeDesc.Text = "ItemForExchangeDesc";
            this.ItemForExchangeDesc.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForExchangeDesc.TextSize = new System.Drawing.Size(118, 20);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.CreateButton;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new System.Drawing.Point(461, 565);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(100, 33);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(100, 33);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(100, 33);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.Text = "layoutControlItem5";
            this.layoutControlItem5.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextToControlDistance = 0;
            this.layoutControlItem5.TextVisible = false;
            // 
            // ItemForEditButton
            // 
            this.ItemForEditButton.Control = this.EditButton;
            this.ItemForEditButton.CustomizationFormText = "ItemForEditButton";
            this.ItemForEditButton.Location = new System.Drawing.Point(347, 565);
            this.ItemForEditButton.MaxSize = new System.Drawing.Size(114, 33);
            this.ItemForEditButton.MinSize = new System.Drawing.Size(114, 33);
            this.ItemForEditButton.Name = "ItemForEditButton";
            this.ItemForEditButton.Size = new System.Drawing.Size(114, 33);
            this.ItemForEditButton.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForEditButton.Text = "ItemForEditButton";
            this.ItemForEditButton.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForEditButton.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForEditButton.TextToControlDistance = 0;
            this.ItemForEditButton.TextVisible = false;
            // 
            // ItemForSelectItemsLabel
            // 
            this.ItemForSelectItemsLabel.Control = this.SelectItemsLabel;
            this.ItemForSelectItemsLabel.CustomizationFormText = "ItemForSelectItemsLabel";
            this.ItemForSelectItemsLabel.Location = new System.Drawing.Point(0, 313);
            this.ItemForSelectItemsLabel.Name = "ItemForSelectItemsLabel";
            this.ItemForSelectItemsLabel.Size = new System.Drawing.Size(590, 24);
            this.ItemForSelectItemsLabel.Text = "ItemForSelectItemsLabel";
            this.ItemForSelectItemsLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSelectItemsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSelectItemsLabel.TextToControlDistance = 0;
            this.ItemForSelectItemsLabel.TextVisible = false;
            // 
            // ItemForActivityHistoryLabel
            // 
            this.ItemForActivityHistoryLabel.Control = this.ExchangeSettingsLabel;
            this.ItemForActivityHistoryLabel.CustomizationFormText = "ItemForActivityHistoryLabel";
            this.ItemForActivityHistoryLabel.Location = new System.Drawing.Point(0, 337);
            this.ItemForActivityHistoryLabel.Name = "ItemForActivityHistoryLabel";
            this.ItemForActivityHistoryLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 5, 0);
            this.ItemForActivityHistoryLabel.Size = new System.Drawing.Size(279, 25);
            this.ItemForActivityHistoryLabel.Text = "ItemForActivityHistoryLabel";
            this.ItemForActivityHistoryLabel.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForActivityHistoryLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForActivityHistoryLabel.TextToControlDistance = 0;
            this.ItemForActivityHistoryLabel.TextVisible = false;
            // 
            // ItemForTemplate
            // 
            this.ItemForTemplate.Control = this.TemplateLookUpEdit;
            this.ItemForTemplate.CustomizationFormText = "Template :";
            this.ItemForTemplate.Location = new System.Drawing.Point(0, 203);
            this.ItemForTemplate.Name = "ItemForTemplate";
            this.ItemForTemplate.Size = new System.Drawing.Size(590, 31);
            this.ItemForTemplate.Text = "Template :";
            this.ItemForTemplate.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForTemplate.TextSize = new System.Drawing.Size(118, 20);
            // 
            // SelectExchangeLayoutItem
            // 
            this.SelectExchangeLayoutItem.Control = this.CloningExchangeLookUpEdit;
            this.SelectExchangeLayoutItem.CustomizationFormText = "Select exchange:";
            this.SelectExchangeLayoutItem.Location = new System.Drawing.Point(0, 174);
            this.SelectExchangeLayoutItem.Name = "SelectExchangeLayoutItem";
            this.SelectExchangeLayoutItem.Size = new System.Drawing.Size(590, 29);
            this.SelectExchangeLayoutItem.Text = "Select exchange:";
            this.SelectExchangeLayoutItem.TextLocation = DevExpress.Utils.Locations.Left;
            this.SelectExchangeLayoutItem.TextSize = new System.Drawing.Size(118, 20);
            // 
            // ItemForBusinessGroup
            // 
            this.ItemForBusinessGroup.Control = this.BusinessGroupLabel;
            this.ItemForBusinessGroup.CustomizationFormText = "Business group :";
            this.ItemForBusinessGroup.Location = new System.Drawing.Point(0, 234);
            this.ItemForBusinessGroup.Name = "ItemForBusinessGroup";
            this.ItemForBusinessGroup.Size = new System.Drawing.Size(590, 24);
            this.ItemForBusinessGroup.Text = "Business group :";
            this.ItemForBusinessGroup.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForBusinessGroup.TextSize = new System.Drawing.Size(118, 20);
            // 
            // ItemForOrganizationName
            // 
            this.ItemForOrganizationName.Control = this.OrganizationLabel;
            this.ItemForOrganizationName.CustomizationFormText = "Organization :";
            this.ItemForOrganizationName.Location = new System.Drawing.Point(0, 258);
            this.ItemForOrganizationName.Name = "ItemForOrganizationName";
            this.ItemForOrganizationName.Size = new System.Drawing.Size(590, 24);
            this.ItemForOrganizationName.Text = "Organization :";
            this.ItemForOrganizationName.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForOrganizationName.TextSize = new System.Drawing.Size(118, 20);
            // 
            // ItemForHost
            // 
            this.ItemForHost.Control = this.HostTextEdit;
            this.ItemForHost.CustomizationFormText = "Host :";
            this.ItemForHost.Location = new System.Drawing.Point(0, 282);
            this.ItemForHost.Name = "ItemForHost";
            this.ItemForHost.Size = new System.Drawing.Size(590, 31);
            this.ItemForHost.Text = "Host :";
            this.ItemForHost.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForHost.TextSize = new System.Drawing.Size(118, 20);
            // 
            // ItemForDetailsLink
            // 
            this.ItemForDetailsLink.Control = this.DetailsHyperLink;
            this.ItemForDetailsLink.CustomizationFormText = "ItemForDetailsLink";
            this.ItemForDetailsLink.Location = new System.Drawing.Point(279, 337);
            this.ItemForDetailsLink.Name = "ItemForDetailsLink";
            this.ItemForDetailsLink.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 3, 3, 3);
            this.ItemForDetailsLink.Size = new System.Drawing.Size(62, 25);
            this.ItemForDetailsLink.Text = "ItemForDetailsLink";
            this.ItemForDetailsLink.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForDetailsLink.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForDetailsLink.TextToControlDistance = 0;
            this.ItemForDetailsLink.TextVisible = false;
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.CustomizationFormText = "emptySpaceItem7";
            this.emptySpaceItem7.Location = new System.Drawing.Point(341, 337);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.emptySpaceItem7.Size = new System.Drawing.Size(249, 25);
            this.emptySpaceItem7.Text = "emptySpaceItem7";
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.OptionsCheckBoxMessageLabel;
            this.layoutControlItem7.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 362);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 3, 3, 3);
            this.layoutControlItem7.Size = new System.Drawing.Size(590, 33);
            this.layoutControlItem7.Text = "layoutControlItem7";
            this.layoutControlItem7.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextToControlDistance = 0;
            this.layoutControlItem7.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem5.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem5.Text = "emptySpaceItem5";
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem2.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem2.Text = "layoutControlItem2";
            this.layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextToControlDistance = 0;
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem5";
            this.emptySpaceItem2.Location = new System.Drawing.Point(10, 280);
            this.emptySpaceItem2.Name = "emptySpaceItem5";
            this.emptySpaceItem2.Size = new System.Drawing.Size(160, 33);
            this.emptySpaceItem2.Text = "emptySpaceItem5";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem3.Location = new System.Drawing.Point(170, 280);
            this.layoutControlItem3.Name = "layoutControlItem1";
            this.layoutControlItem3.Size = new System.Drawing.Size(88, 33);
            this.layoutControlItem3.Text = "layoutControlItem1";
            this.layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextToControlDistance = 0;
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem4.Location = new System.Drawing.Point(258, 280);
            this.layoutControlItem4.Name = "layoutControlItem2";
            this.layoutControlItem4.Size = new System.Drawing.Size(87, 33);
            this.layoutControlItem4.Text = "layoutControlItem2";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem3.Location = new System.Drawing.Point(345, 280);
            this.emptySpaceItem3.Name = "emptySpaceItem1";
            this.emptySpaceItem3.Size = new System.Drawing.Size(67, 33);
            this.emptySpaceItem3.Text = "emptySpaceItem1";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // renameToolTipController
            // 
            this.renameToolTipController.AppearanceTitle.Image = Lanvivio.Client.WSBClientV2.Properties.Resources.AudioDoc;
            this.renameToolTipController.AppearanceTitle.Options.UseImage = true;
            this.renameToolTipController.ShowBeak = true;
            this.renameToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // CloneExchangeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 600);
            this.Controls.Add(this.CloneExchangeLayout);
            this.Icon = Lanvivio.Client.WSBClientV2.Properties.Resources.IL;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "CloneExchangeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.GridToolTipController.SetSuperTip(this, null);
            this.renameToolTipController.SetSuperTip(this, null);
            this.Text = "CloneExchangeView";
            ((System.ComponentModel.ISupportInitialize)(this.CloneExchangeLayout)).EndInit();
            this.CloneExchangeLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DetailsHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeDescMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WorkspaceTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uICloneOptionFieldColumnBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListOptionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EditSelectionsHyperLinkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloningExchangeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemplateLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uIWorkspaceTemplateItemBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CloneExchangeLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExchangeItemsListLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForWorkspaceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForExchangeDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForEditButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForSelectItemsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForActivityHistoryLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectExchangeLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForBusinessGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForOrganizationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemForDetailsLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

}
