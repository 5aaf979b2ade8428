/*
 * Modal dialog that hosts a WPF details control and turns that control's outcome into a dialog
 * result. The constructor creates the presenter with this form as its view. It then subscribes to
 * the control's save, cancel and option events. Save and cancel set DialogResult, which closes the
 * dialog opened by ShowCustomFieldPermissionsView and decides its boolean result. The setter-only
 * interface properties pass values straight to the hosted control, which InitializeComponent has
 * already created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public partial class CustomFieldDefinationView : XtraForm, ICustomFieldDefinationView, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Owner window used by ShowDialog in ShowCustomFieldPermissionsView.
        /// </summary>
        private Control parentForm;
        private CustomFieldDefinationViewPresenter presenter;
        public event EventHandler<CustomFieldOptionArgs> ProcessCustomFieldOptionAction;

        public CustomFieldDefinationView(Control parentForm)
        {
            InitializeComponent();
            this.parentForm = parentForm;
            // The presenter gets this form as its view and is kept in a field for the form's
            // lifetime.
            this.presenter = new CustomFieldDefinationViewPresenter(this);
            // The handlers are wired once here: save and cancel become DialogResult values, and
            // option actions are raised again from this form.
            customFieldDetailsViewControl1.SaveChanges += OnSaveChanges;
            customFieldDetailsViewControl1.CancelChanges += OnCancelChanges;
            customFieldDetailsViewControl1.ProcessCustomFieldOptionAction += OnProcessCustomFieldOptionAction;
            InitializeResources();
        }

        /// <summary>
        /// Setting DialogResult on a form shown with ShowDialog closes it, and OK makes
        /// ShowCustomFieldPermissionsView return true.
        /// </summary>
        private void OnSaveChanges(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void OnProcessCustomFieldOptionAction(object sender, CustomFieldOptionArgs e)
        {
            // The event is raised again with the original sender, so subscribers see the inner
            // control rather than this form; with no subscribers nothing happens.
            if(this.ProcessCustomFieldOptionAction != null)
            {
                this.ProcessCustomFieldOptionAction(sender, e);
            }
        }

        private void OnCancelChanges(object sender, EventArgs e)
        {
            // Cancel closes the modal dialog and makes ShowCustomFieldPermissionsView return
            // false.
            base.DialogResult = DialogResult.Cancel;
        }

        private void InitializeResources()
        {
            this.Text = Properties.Resources.CFDV_Title;
            base.Icon = Properties.Resources.IL;
        }

        //-----------------------------------------------------------------------------------
        // Interface methods.
        //-----------------------------------------------------------------------------------

        public UICustomFieldItem CurrentCustomField
        {
            set { customFieldDetailsViewControl1.CurrentCustomField = value; }
        }

        public ICollection<UICustomFieldPermission> CustomFieldPermissions
        {
            set { customFieldDetailsViewControl1.CustomFieldPermissions = value; }
        }

        public ICollection<UICustomFieldListValueItem> CustomFieldValues
        {
            set { customFieldDetailsViewControl1.CustomFieldValues = value; }
        }

        public bool IsNewCustomField
        {
            set { customFieldDetailsViewControl1.IsNewCustomField = value; }
        }

        public bool ShowCustomFieldPermissionsView()
        {
            // Resets to a normal window state before showing, so a minimized or maximized state is
            // not carried into the dialog.
            WindowState = FormWindowState.Normal;
            // Any result other than OK, including closing by the window's close box, yields false.
            return ShowDialog(parentForm) == DialogResult.OK;
        }

        public bool ShowErrorMessage(string message, bool confirm)
        {
            // When confirm is true the user gets Yes/No buttons, otherwise only OK.
            var result = ILMessageBox.Show(
                message, ILResources.ILWorkspaceBuilder, confirm ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Yes and OK both count as acceptance, so No in confirm mode is how the caller learns
            // the user declined.
            return result == DialogResult.Yes || result == DialogResult.OK;
        }

        public void RefreshData()
        {
            customFieldDetailsViewControl1.RefreshData();
        }

        public bool ShowSaveOptions
        {
            set { customFieldDetailsViewControl1.ShowSaveOptions = value; }
        }

        public bool ShowPermissionsOnly
        {
            set { customFieldDetailsViewControl1.ShowPermissionsOnly = value; }
        }

        public InitialViewTypes InitialView
        {
            set { customFieldDetailsViewControl1.InitialView = value; }
        }
    }
}
