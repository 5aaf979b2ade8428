/*
 * Hosts the custom-fields editing control inside an ElementHost on a modal form and exposes it
 * through ICustomFieldsView. Most properties and methods forward straight to the hosted control,
 * and the control's events are re-raised as the view's own events. A CustomFieldsPresenter is
 * built around the view in the constructor. ShowCustomFieldsView opens the form as a dialog. The
 * save and cancel handlers then close it by setting DialogResult, and the save handler does so
 * only after the SaveChanges subscribers report success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public partial class CustomFieldsManagementView : BaseProgressNotificationForm, ICustomFieldsView
    {
        /// <summary>
        /// Created in the constructor with this view, and held for the life of the form.
        /// </summary>
        private CustomFieldsPresenter presenter;
        /// <summary>
        /// Owner window passed to ShowDialog when the view is shown.
        /// </summary>
        Control parentForm = null;

        public CustomFieldsManagementView(Control parentForm)
        {
            // Must run before anything below, because it creates ConfigureCustomFieldsControl;
            // subscribing to its events earlier would dereference null.
            InitializeComponent();

            InitResources();
            this.parentForm = parentForm;
            presenter = new CustomFieldsPresenter(this);
            // Each control event gets a handler in this class. Most just re-raise it, but save and
            // cancel add analytics and set the dialog result.
            ConfigureCustomFieldsControl.CustomViewFieldTypeChanged += new EventHandler<EventArgs>(OnConfigureCustomFieldsControlCustomViewFieldTypeChanged);
            ConfigureCustomFieldsControl.NewCustomField += new EventHandler<EventArgs>(OnNewCustomField);
            ConfigureCustomFieldsControl.CustomFieldProperties += new EventHandler<ChangePropertiesArgs>(OnCustomFieldProperties);
            ConfigureCustomFieldsControl.RefreshFocusedItemActions += new EventHandler<EventArgs>(OnRefreshFocusedItemActions);
            ConfigureCustomFieldsControl.SaveChanges += new EventHandler<EventArgs>(OnSaveChanges);
            ConfigureCustomFieldsControl.CancelChanges += new EventHandler<EventArgs>(OnCancelChanges);
            ConfigureCustomFieldsControl.CurrentParentCustomFieldChanged += new EventHandler<EventArgs>(OnCurrentParentCustomFieldChanged);
            ConfigureCustomFieldsControl.CurrentParentCustomFieldValueChanged += new EventHandler<EventArgs>(OnCurrentParentCustomFieldValueChanged);
        }

        /// <summary>
        /// Re-raises only when something is subscribed, and passes the control's original sender
        /// rather than this form.
        /// </summary>
        private void OnRefreshFocusedItemActions(object sender, EventArgs e)
        {
            if (RefreshFocusedItemActions != null)
            {
                RefreshFocusedItemActions.Invoke(sender, e);
            }
        }

        private void OnNewCustomField(object sender, EventArgs e)
        {
            if (NewCustomField != null)
            {
                NewCustomField.Invoke(sender, e);
            }
        }
        /// <summary>
        /// The control's CustomFieldProperties event surfaces to listeners under the name
        /// EditCustomFieldProperties, with its ChangePropertiesArgs passed through unchanged.
        /// </summary>
        private void OnCustomFieldProperties(object sender, ChangePropertiesArgs e)
        {
            if (EditCustomFieldProperties != null)
            {
                EditCustomFieldProperties.Invoke(sender, e);
            }
        }

        private void InitResources()
        {
            // Replaces the placeholder title set by InitializeComponent with the resource string.
            Text = WSBClientV2.Properties.Resources.CFV_Title;
        }

        #region ICustomFieldsView Members

        /// <summary>
        /// Returns true only when the dialog closes with OK. Only OnSaveChanges sets OK, and only
        /// after a successful save. Cancel, or closing the window, gives false.
        /// </summary>
        public bool ShowCustomFieldsView()
        {
            // Resets the control's items before every showing, since the same form can be shown
            // more than once.
            ConfigureCustomFieldsControl.ResetItems();
            // Restores a normal window state in case it was minimized or maximized during an
            // earlier showing.
            WindowState = FormWindowState.Normal;
            return ShowDialog(parentForm) == DialogResult.OK;
        }

        public void ShowItemsForCustomFields(System.Collections.Generic.ICollection<UICustomFieldItem> columnsList)
        {        
            // Hands the collection reference to the control as is.
            ConfigureCustomFieldsControl.CustomFieldsList = columnsList;
        }

        public CustomFieldType CurrentCustomFieldView
        {
            get { return ConfigureCustomFieldsControl.CurrentCustomFieldView; }
        }

        public bool EnableSave
        {
            set { ConfigureCustomFieldsControl.EnableSave = value; }
        }

        public void ShowErrorMessage(string message)
        {
            // Always an OK-only error box titled with the shared ILWorkspaceBuilder resource.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);            
        }

        /// <summary>
        /// Nullable status, read from and written to the control in both directions.
        /// </summary>
        public CustomFieldStatus? CollectionStatus
        {
            get
            {
                return ConfigureCustomFieldsControl.CollectionStatus;
            }
            set
            {
                ConfigureCustomFieldsControl.CollectionStatus = value;
            }
        }

        public void RefreshData()
        {
            ConfigureCustomFieldsControl.RefreshData();
        }

        public bool DisableCollectionStatusEdit
        {
            set
            {
                ConfigureCustomFieldsControl.DisableCollectionStatusEdit = value;
            }
        }        

        #endregion

        /// <summary>
        /// Forwards the control's CustomViewFieldTypeChanged under the interface's name
        /// CustomFieldViewTypeChanged.
        /// </summary>
        private void OnConfigureCustomFieldsControlCustomViewFieldTypeChanged(object sender, EventArgs e)
        {
            if (CustomFieldViewTypeChanged != null)
            {
                CustomFieldViewTypeChanged.Invoke(sender, e);
            }
        }        

        #region ICustomFieldsView Members

        public event EventHandler<ChangePropertiesArgs> EditCustomFieldProperties;

        public UICustomFieldItem[] SelectedCustomFields
        {
            get { return ConfigureCustomFieldsControl.SelectedCustomFields; }
        }

        public void SetAvailableActions(System.Collections.Generic.ICollection<Lanvivio.Common.AvailableActions> availableActions, bool focusedItemActions)
        {
            ConfigureCustomFieldsControl.SetAvailableActions(availableActions, focusedItemActions);
        }


        public UICustomFieldItem FocusedCustomField
        {
            get 
            {
                return ConfigureCustomFieldsControl.FocusedCustomField;         
            }
        }

        public event EventHandler<EventArgs> NewCustomField;
        /// <summary>
        /// Raised only by OnSaveChanges, with arguments created there. Subscribers report the
        /// outcome through IsChangesSaved.
        /// </summary>
        public event EventHandler<SaveChangesArgs> SaveChanges;
        public event EventHandler<EventArgs> CustomFieldViewTypeChanged;
        public event EventHandler<EventArgs> RefreshFocusedItemActions;
        public event EventHandler<EventArgs> CurrentParentCustomFieldChanged;
        public event EventHandler<EventArgs> CurrentParentCustomFieldValueChanged;

        public UICustomFieldItem CurrentParentCustomField
        {
            get { return ConfigureCustomFieldsControl.CurrentParentCustomField; }
        }

        public string CurrentParentCustomFieldValue
        {
            get { return ConfigureCustomFieldsControl.CurrentParentCustomFieldValue; }
        }

        public bool IsChildCustomFieldContext
        {
            set { ConfigureCustomFieldsControl.IsChildCustomFieldContext = value; }
        }
                

        #endregion

        /// <summary>
        /// Does nothing at all, not even analytics, when SaveChanges has no subscribers. Otherwise
        /// it records a "User Selection" true analytics event and raises SaveChanges with this form
        /// as sender. If a handler leaves IsChangesSaved false, the dialog stays open so the user
        /// can correct the input.
        /// </summary>
        private void OnSaveChanges(object sender, EventArgs e)
        {
            if (SaveChanges != null)
            {
                // Reads the current workspace's WorkSpaceID, so a current workspace must be set
                // when the user saves.
                AbstractController.m_instance.User.TrackAnalytics(Lanvivio.Common.Utilities.AnalyticsEventType_DALVIRIA.WorkspaceCreation, new Dictionary<string, object>{ { "Action", "Custom Field" },
                    { "Feature", "Configure Custom Field" },
                    { "User Selection", true },
                    { "Exchange ID", ClientCommon.CommonData.Instance().CurrentWorkspace.WorkSpaceID } });


                SaveChangesArgs save = new SaveChangesArgs(true);
                SaveChanges.Invoke(this, save);
                if (save.IsChangesSaved)
                {
                    // Setting DialogResult on a modal form closes it, which makes
                    // ShowCustomFieldsView return true.
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Unlike saving, cancelling raises no view event. It always records analytics with "User
        /// Selection" false and closes the dialog with Cancel.
        /// </summary>
        private void OnCancelChanges(object sender, EventArgs e)
        {
            AbstractController.m_instance.User.TrackAnalytics(Lanvivio.Common.Utilities.AnalyticsEventType_DALVIRIA.WorkspaceCreation, new Dictionary<string, object>{ { "Action", "Custom Field" },
                    { "Feature", "Configure Custom Field" },
                    { "User Selection", false },
                    { "Exchange ID", ClientCommon.CommonData.Instance().CurrentWorkspace.WorkSpaceID } });
            
            DialogResult = DialogResult.Cancel;
        }


        private void OnCurrentParentCustomFieldChanged(object sender, EventArgs e)
        {
            if (CurrentParentCustomFieldChanged != null)
            {
                CurrentParentCustomFieldChanged.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Forwards the parent value change so listeners can read CurrentParentCustomFieldValue
        /// afterwards.
        /// </summary>
        private void OnCurrentParentCustomFieldValueChanged(object sender, EventArgs e)
        {

            if (CurrentParentCustomFieldValueChanged != null)
            {
                CurrentParentCustomFieldValueChanged.Invoke(sender, e);
            }
        }

        #region ICustomFieldsView Members


        public bool ShowListValueTypeSelectons
        {
            set { ConfigureCustomFieldsControl.ShowListValueTypeSelectons = value; }
        }

        public void ShowFinishImportPopup(bool hasError)
        {
            // hasError is passed through, and the control decides how the popup reflects it.
            ConfigureCustomFieldsControl.ShowFinishImportPopup(hasError);
        }

        public string ImportErrorFilePath
        {
            set
            {
                // Write-only, so the path is stored in the control and cannot be read back through
                // the view.
                ConfigureCustomFieldsControl.ImportErrorFilePath = value;
            }
        }

        #endregion
    }
}
