using System;
using System.Linq;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    /// <summary>
    /// Represents the import custom fields view.
    /// </summary>
    public partial class ImportCustomFieldsView : BaseProgressNotificationForm, IImportCustomFieldsView
    {
        /// <summary>
        /// This is the owner passed to ShowDialog, so the dialog stays modal to it.
        /// </summary>
        private Control parentForm;
        private ImportCustomFieldsViewPresenter presenter;        

        /// <summary>
        /// Called whenever a user action should be handled by presenter.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parentForm">Parent form.</param>
        public ImportCustomFieldsView(Control parentForm)
            : base()
        {
            InitializeComponent();
            this.Icon = Resources.IL;
            this.parentForm = parentForm;
            this.Text = Resources.ICFC_Title;            

            // The presenter subscribes to this view's ProcessAction in its constructor, so it
            // receives every action the hosted control raises.
            presenter = new ImportCustomFieldsViewPresenter(this);

            // The control's events are relayed. ProcessAction is re-raised with this form as
            // sender.
            this.importCustomFieldsControl1.ProcessAction += OnImportCustomFieldsControlProcessAction;
            this.importCustomFieldsControl1.Finish += OnFinish;
            this.importCustomFieldsControl1.Cancel += OnCancel;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. ShowImportCustomFieldsView maps
            // Cancel to false.
            DialogResult = DialogResult.Cancel;
        }

        private void OnFinish(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void OnImportCustomFieldsControlProcessAction(object sender, EventArgs e)
        {
            RequestProcessAction();
        }

        /// <summary>
        /// The full path to the sample file to be saved.
        /// </summary>
        public string SampleFileSavePath
        {
            get { return this.importCustomFieldsControl1.SampleFileSavePath; }
        }
        public string ErrorFileSavePath
        {
            get { return this.importCustomFieldsControl1.ErrorFileSavePath; }
        }
        /// <summary>
        /// Show errors
        /// </summary>
        public bool ShowErrors
        {
            set { this.importCustomFieldsControl1.ShowErrors = value; }
        }

        /// <summary>
        /// The full path to the import xls file the user has chosen for importing the Custom fields from.
        /// </summary>
        public string SourceFilePath
        {
            get { return this.importCustomFieldsControl1.SourceFilePath; }
            set { this.importCustomFieldsControl1.SourceFilePath = value; }
        }

        /// <summary>
        /// Current action ( attach file or import )
        /// </summary>
        public ImportCustomFieldsAction CurrentAction
        {
            get { return this.importCustomFieldsControl1.CurrentAction; }
        }

        /// <summary>
        /// Enable Import button 
        /// </summary>
        public bool EnableImport
        {
            set { this.importCustomFieldsControl1.EnableImport = value; }
        }

        /// <summary>
        /// Clears the import file selection.
        /// </summary>
        public void ResetImportFileSelection()
        {
            this.importCustomFieldsControl1.ResetImportFileSelection();
        }

        #region IErrorMessagesView Members
        /// <summary>
        /// Function is called whenever some error message needs to be shown.
        /// Description: Shows message box containing only  OK button.
        /// </summary>
        /// <param name="message">Message to show </param>
        /// <param name="errorCode">Error code of the message.</param>
        public void ShowErrorMessage(string message, string errorCode)
        {
            // Only this error code gets a message box carrying the driver download location. Every
            // other code shows a plain OK box.
            if (string.Equals(errorCode, "BulkImport_Install32BitDataDriver"))
            {
                ILWinMessageBox.Show(this, message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Hand, Lanvivio.Common.Utilities.CommonUtilities.GetMSOffice32BitSystemDataDriverURL());
            }
            else
            {
                ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        /// <summary>
        /// Method called to actually launch the dialog.
        /// </summary>
        /// <returns>True if the OK button was clicked. False otherwise.</returns>
        public bool ShowImportCustomFieldsView()
        {
            // The same form instance can be shown again, so the attach display from an earlier
            // showing is cleared. SourceFilePath itself is kept.
            this.importCustomFieldsControl1.ResetItems();
            this.WindowState = FormWindowState.Normal;            
            // This blocks until Finish, Cancel or the window's close box ends the dialog. Closing
            // the window yields Cancel, which returns false.
            return (ShowDialog(parentForm) == DialogResult.OK);
        }

        #region IImportProcessView Members
        private void RequestProcessAction()
        {
            if (this.ProcessAction != null)
                this.ProcessAction(this, EventArgs.Empty);
        }
        #endregion
    }
}
