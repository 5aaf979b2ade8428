using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;
using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    /// <summary>
    /// View showing the create workspace Dialog
    /// </summary>
    public partial class CreateWorkspaceView : XtraForm, ICreateWorkspaceView, IView
    {
        private UIWorkspaceTemplateItem selectedItem;
        private readonly Control parentForm;
        private readonly CreateWorkspacePresenter presenter;
        bool invalidExchangeName = false;
        bool invalidHostName = false;
        CreateExchangeAction currentAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateWorkspaceView" /> class.
        /// </summary>
        /// <param name="parentForm">The parent form which user to show and position the dialog</param>
        public CreateWorkspaceView(Control parentForm)
        {
            InitializeComponent();
            InitResources();
            this.parentForm = parentForm;
            // The presenter is created last, so every control and resource is ready before it
            // receives the view.
            this.presenter = new CreateWorkspacePresenter(this);
        }
        /// <summary>
        /// Initialize resources
        /// </summary>
        private void InitResources()
        {
            ItemForTemplate.Text = Resources.CWV_SelectTemplate;
            ItemForHost.Text = Resources.CWV_Host;
            ItemForExchangeDesc.Text = Resources.CWV_ExchDesc;
            ItemForWorkspaceName.Text = Resources.CWV_WorkspaceName;
            ItemForCUSIP.Text = Resources.CWV_CUSIP;
            CreateButton.Text = Resources.CWV_Create;
            CancelButton.Text = Resources.CWV_Cancel;
            Text = Resources.CWV_Title;
            ItemForBusinessGroup.Text = Resources.CWV_BusinessGroup;
            ItemForOrganizationName.Text = Resources.CWV_OrganizationName;
            // Captions are matched by FieldName against the two columns added in
            // InitializeComponent, so this must run after it.
            if (TemplateLookUpEdit.Properties.Columns != null && TemplateLookUpEdit.Properties.Columns.Count > 0)
            {
                foreach (LookUpColumnInfo colInfo in TemplateLookUpEdit.Properties.Columns)
                {
                    if (colInfo != null)
                    {
                        if (colInfo.FieldName == "TemplateName")
                        {
                            colInfo.Caption = Resources.CWV_TemplateName;
                        }

                        if (colInfo.FieldName == "BusinessGroupName")
                        {
                            colInfo.Caption = Resources.CWV_BusinessGroupName;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows create workspace dialog
        /// </summary>
        /// <returns>Returns true, if ok button clicked else false</returns>
        public bool ShowCreateWorkspaceView()
        {
            // Clearing the editors raises their change handlers, which revalidate. The error flags
            // keep their values here and clear only through the handlers.
            this.WorkspaceTextEdit.Text = string.Empty;
            this.HostTextEdit.Text = string.Empty;
            this.OrganizationLabel.Text = string.Empty;
            this.BusinessGroupLabel.Text = string.Empty;
            this.CusipTextEdit.Text = string.Empty;
            this.ItemForCUSIP.Visibility = LayoutVisibility.Never;
            this.ExchangeDescMemo.Text = string.Empty;
            // A plain string is not a UIWorkspaceTemplateItem, so the change handler sets
            // selectedItem to null and Create stays disabled until a real template is picked.
            this.TemplateLookUpEdit.EditValue = Resources.CWV_TemplateSelect;
            this.ItemForBusinessGroup.Visibility = LayoutVisibility.Never;
            this.ItemForOrganizationName.Visibility = LayoutVisibility.Never;
            this.WindowState = FormWindowState.Normal;
            DialogResult dialogResult = ShowDialog(parentForm);
            // Hides any error tip still open, so it does not stay on screen after the dialog
            // closes.
            if (renameToolTipController != null)
                renameToolTipController.HideHint();
            // Closing through Cancel or the window frame gives a result other than OK, so it
            // returns false.
            return (dialogResult == DialogResult.OK);
        }

        /// <summary>
        /// Shows an error message
        /// </summary>
        /// <param name="message">The error message to be shown</param>
        public void ShowErrorMessage(string message)
        {
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Handles the EditValueChanged event of the TemplateLookUpEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void TemplateLookUpEdit_EditValueChanged(object sender, System.EventArgs e)

        {
            // EditValue can be the placeholder string rather than an item. In that case
            // selectedItem becomes null and the fields shown keep their previous values.
            selectedItem = TemplateLookUpEdit.EditValue as UIWorkspaceTemplateItem;
            if (selectedItem != null)
            {
                HostTextEdit.Text = selectedItem.Host;
                // The template's host replaces whatever was typed, so an error raised for the old
                // host no longer applies.
                invalidHostName = false;
                // The layout item's own caption is hidden, so the label carries both caption and
                // value, separated by a tab.
                BusinessGroupLabel.Text = Resources.CWV_BusinessGroup + "\t" + selectedItem.BusinessGroupName;
                ItemForBusinessGroup.Visibility = LayoutVisibility.Always;
                OrganizationLabel.Text = Resources.CWV_OrganizationName + "\t" + selectedItem.OrganizationName;
                ItemForOrganizationName.Visibility = LayoutVisibility.Always;
                // Hiding the field does not clear its text, so CUSIPnumber can still return text
                // typed under a template that had CUSIP enabled.
                ItemForCUSIP.Visibility = selectedItem.CusipEnabled ? LayoutVisibility.Always : LayoutVisibility.Never;
            }
            ValidateWorkspaceCreation();
        }

        /// <summary>
        /// Handles the EditValueChanged event of the HostTextEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HostTextEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // An empty host leaves invalidHostName unchanged and requests no action. Validation
            // still disables Create because the host is empty.
            if (string.IsNullOrEmpty(HostName) == false)
            {
                invalidHostName = false;
                CurrentAction = CreateExchangeAction.ValidateHostName;
            }
            ValidateWorkspaceCreation();
        }

        /// <summary>
        /// Gets the host location
        /// </summary>
        /// <value>
        /// The host location.
        /// </value>
        public string HostName
        {
            get
            {
                return HostTextEdit.Text;
            }
        }


        /// <summary>
        /// Gets the name of the exchange.
        /// </summary>
        /// <value>
        /// The name of the exchange.
        /// </value>
        public string WorkspaceName
        {
            get
            {
                return WorkspaceTextEdit.Text;
            }
        }


        public string CUSIPnumber
        {
            get { return CusipTextEdit.Text; }
        }

        /// <summary>
        /// Gets the template ID.
        /// </summary>
        /// <value>
        /// The template ID.
        /// </value>
        public string TemplateID
        {
            get
            {
                if (selectedItem == null)
                {
                    // Returns an empty string rather than null when no template is selected.
                    return string.Empty;
                }
                return selectedItem.TemplateID;
            }
        }

        /// <summary>
        /// Sets the exchange templates.
        /// </summary>
        /// <value>
        /// The exchange templates.
        /// </value>
        public ICollection<UIWorkspaceTemplateItem> WorkspaceTemplates
        {
            set
            {
                this.TemplateLookUpEdit.Properties.DataSource = value;
                // Sorts the list by the first column, TemplateName.
                this.TemplateLookUpEdit.Properties.SortColumnIndex = 0;
            }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return ExchangeDescMemo.Text;
            }
        }

        /// <summary>
        /// Handles the EditValueChanging event of the ExchangeDescMemo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DevExpress.XtraEditors.Controls.ChangingEventArgs"/> instance containing the event data.</param>
        private void ExchangeDescMemo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            string newValue = e.NewValue as string;
            if (string.IsNullOrEmpty(newValue) == false)
            {
                // Cancelling rejects the whole pending edit, so a paste containing any of these
                // characters is dropped entirely and the memo keeps its previous text.
                if (newValue.Contains("\\") || newValue.Contains("<") || newValue.Contains(">"))
                {
                    ShowSuperTip(Resources.CWV_WSDescrCharError, ExchangeDescMemo);
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the EditValueChanged event of the WorkspaceTextEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void WorkspaceTextEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // This runs after the edit is committed, so the validation and the presenter read the
            // new name. A non-empty name clears the name error. Setting CurrentAction raises
            // ProcessAction, and the handler may call ShowExchangeNameErrorMessage, which sets the
            // flag again.
            string newValue = WorkspaceName;
            if (string.IsNullOrEmpty(newValue) == false)
            {
                invalidExchangeName = false;
                CurrentAction = CreateExchangeAction.ValidateExchangeName;
            }
            ValidateWorkspaceCreation();
        }

        /// <summary>
        /// Gets or sets the current action in which case decides the position of the tooltip
        /// </summary>
        /// <value>
        /// The current action.
        /// </value>
        public CreateExchangeAction CurrentAction
        {
            get { return currentAction; }
            set
            {
                // The event is raised on every assignment, even when the value is unchanged, so
                // each non-empty keystroke requests processing again.
                currentAction = value;
                RequestProcessAction();
            }
        }

        /// <summary>
        /// Occurs when  action on workspace name text edit is requested
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// Requests a change of workspace rename  action
        /// </summary>
        private void RequestProcessAction()
        {
            if (ProcessAction != null)
            {
                ProcessAction(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shows the super tip.
        /// </summary>
        /// <param name="message">The tool tip message.</param>
        /// <param name="editControl">The edit control.</param>
        private void ShowSuperTip(string message, Control editControl)
        {
            string strTitle = ILResources.ILWorkspaceBuilder;

            ToolTipTitleItem title = new ToolTipTitleItem();
            title.Text = strTitle;

            ToolTipItem item = new ToolTipItem();
            item.Text = message;
            title.Image = Resources.error;

            ToolTipItem itemFooter = new ToolTipItem();
            itemFooter.Text = Resources.WTLV_RenameFooter;  

            ToolTipControllerShowEventArgs argsSuperTip = new ToolTipControllerShowEventArgs();
            SuperToolTip info = new SuperToolTip();

            info.Items.Add(title);
            info.Items.Add(item);

            argsSuperTip.SuperTip = info;

            // Specify that the tooltip should be displayed as a super tip.
            argsSuperTip.ToolTipType = ToolTipType.SuperTip;

            renameToolTipController.ToolTipLocation = ToolTipLocation.BottomLeft;
            renameToolTipController.CloseOnClick = DefaultBoolean.True;

            // The tip appears at the mouse position, bottom-left of the cursor, and closes on
            // click.
            renameToolTipController.ShowHint(argsSuperTip, Cursor.Position);
        }

        /// <summary>
        /// Validates the workspace creation.
        /// </summary>
        private void ValidateWorkspaceCreation()
        {
            // Template, name and host are required and neither error flag may be set. Description
            // and CUSIP are optional and never block creation.
            if (selectedItem != null && string.IsNullOrEmpty(WorkspaceName) == false
                && string.IsNullOrEmpty(HostName) == false && invalidHostName == false && invalidExchangeName == false)
            {
                CreateButton.Enabled = true;
            }
            else
            {
                CreateButton.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the WorkspaceTextEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void WorkspaceTextEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Setting DialogResult closes the modal dialog, so Enter behaves like Create but only
            // while Create is enabled.
            if (e.KeyCode == Keys.Return && CreateButton.Enabled == true)
            {
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Shows the exchange name error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void ShowExchangeNameErrorMessage(string errorMessage)
        {
            // The flag is set before the tip is shown. It stays set, keeping Create disabled,
            // until a non-empty name is typed.
            invalidExchangeName = true;
            ShowSuperTip(errorMessage, WorkspaceTextEdit);
        }

        /// <summary>
        /// Shows the host name error message.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public void ShowHostNameErrorMessage(string errorMessage)
        {
            // This stays set until a non-empty host is typed or a template is selected.
            invalidHostName = true;
            ShowSuperTip(errorMessage, HostTextEdit);
        }

        /// <summary>
        /// Disables or enables the Create button
        /// </summary>
        public bool AllowCreate
        {
            // This overrides the computed state only until the next template, host or name edit,
            // which calls ValidateWorkspaceCreation again.
            set { CreateButton.Enabled = value; }
        }
    }
}
