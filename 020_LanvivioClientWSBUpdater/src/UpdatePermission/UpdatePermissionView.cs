/*
 * Provides a user control that shows a workspace's name and icon, two PDF conversion check boxes
 * and the alert settings (send or not, override preference, default or custom subject and note).
 * The constructor creates an UpdatePermissionPresenter bound to this control, and the presenter
 * works through the view's properties. When the parent form closes, the presenter is told to save
 * document details. The combo box and the default-text check boxes switch the other alert editors
 * on and off. Checking a PDF box can open a confirmation dialog and then raises ConvertToPdf. The
 * ArcWorkspace setter reads the secure and HTML flags, so they must be set before it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.WSBUpdater.Properties;
using Lanvivio.Client.WSBUpdater.UpdateDetails;
using System.ComponentModel;

namespace Lanvivio.Client.WSBUpdater.UpdatePermission
{
    public partial class UpdatePermissionView : DevExpress.XtraEditors.XtraUserControl, IUpdatePermissionView
    {
        #region Private variables

        /// <summary>
        /// Created once in the constructor with this control passed in; Presenter returns the same
        /// instance for the control's lifetime.
        /// </summary>
        private readonly UpdatePermissionPresenter m_presenter;
        private bool m_ARCJob = false;
        private bool m_permissionSelected = false;
        private Dictionary<string, string> m_permGroups;
        private bool m_DRMEnabled = false;
        /// <summary>
        /// Once true, checking a PDF box no longer opens the dialog; it is copied from the dialog's
        /// DonotShowAgain after every showing and can also be set through
        /// DonotShowConversionMessage.
        /// </summary>
        private bool donotshowConversionMessage = false;
        /// <summary>
        /// Created on first need and then reused, so the dialog object and its DonotShowAgain state
        /// carry over between showings.
        /// </summary>
        private PdfConversionMessageView pdfView = null;
        /// <summary>
        /// Created on first read of UpdateDetailsPresenter; only its presenter is exposed.
        /// </summary>
        private UpdateDetailsView updateDetailsView = null;
        /// <summary>
        /// While true, checkPDFConversion_CheckedChanged returns at once, so setting
        /// OfcPDFConversion or ImagePDFConversion in code does not prompt the user.
        /// </summary>
        private bool isUpdating = false;
        /// <summary>
        /// These three flags are read and then reset to false by the ArcWorkspace setter.
        /// </summary>
        private bool isSecureArcWorkspace;
        private bool isHtmlEnabledArcWorkspace;
        private bool isHtmlEnabledSecureArcWorkspace;
        #endregion

        #region Constructor and Events
        
        /// <summary>
        /// Raised after the conversion dialog closes, whether the user accepted or declined.
        /// </summary>
        public event EventHandler<EventArgs> ConvertToPdf;
        public UpdatePermissionView()
        {
            // Must run first, because every following line uses controls that it creates.
            InitializeComponent();
            m_presenter = new UpdatePermissionPresenter(this);
            this.checkOfcPDFConversion.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UPV_PDFConv;
            this.checkImagetoPdfConversion.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UPV_ImagePDFConv;
            this.OverrideAlertPreferenceCheckEdit.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UPV_OverrideAlertPreference;
            this.FileConversionLabel.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_FileConversion;
            this.AlertsLabel.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_Alerts;
            this.DefaultAlertMessageCheckEdit.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_UseDefaultAlertNote;
            this.DefaultAlertSubjectCheckEdit.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_UseDefaultAlertSubject;
            this.DefaultAlertMessageCheckEdit.ToolTip = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_UseDefaultAlertNote;
            this.DefaultAlertSubjectCheckEdit.ToolTip = Lanvivio.Client.WSBUpdater.Properties.Resources.UDV_UseDefaultAlertSubject;
            this.CustomAlertSubjectTextEdit.Properties.MaxLength = Common.AlertDetailsValidation.AlertSubjectMaxLength;
            this.CustomAlertMessageMemoEdit.Properties.MaxLength = Common.AlertDetailsValidation.AlertMessageMaxLength;
            // Replaces the designer's items with ones whose values are SendAlertType; SendAlert
            // and the selection handler work by index, so DoNotSend must stay at index 0 and Send
            // at index 1.
            this.SendAlertComboEdit.Properties.Items.Clear();
            this.SendAlertComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(SendAlertType.DoNotSend), SendAlertType.DoNotSend, 0));
            this.SendAlertComboEdit.Properties.Items.Add(new ImageComboBoxItem(ILResources.GetEnumString(SendAlertType.Send), SendAlertType.Send, 1));
            this.AlertsDescriptionLabel.Text = Lanvivio.Client.WSBUpdater.Properties.Resources.UPV_AlertsLabel;
            // Case-insensitive match; under this skin the separator image is removed, and setting
            // SendAlertEnabled to true puts it back.
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0)
            {
                this.LineSeparatorPictureBox4.Image = null;
            }
        }

        /// <summary>
        /// A hard cast: if the control sits on any other form type, this throws
        /// InvalidCastException.
        /// </summary>
        private void UpdatePermission_Load(object sender, EventArgs e)
        {
            ((WSBSyncQueueForm)this.ParentForm).FormClosing += new FormClosingEventHandler(parentform_FormClosing);
        }

        private void parentform_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs for every closing of the parent form, regardless of why it is closing.
            this.Presenter.SaveDocumentDetails();
        }
        #endregion Constructor and Events

        #region Methods and Properties

        public UpdatePermissionPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        /// <summary>
        /// Creates the details view on first access, so reading this property has the side effect
        /// of building that view.
        /// </summary>
        public UpdateDetailsPresenter UpdateDetailsPresenter
        {
            get
            {
                if (this.updateDetailsView == null)
                {
                    this.updateDetailsView = new UpdateDetailsView();
                }
                return this.updateDetailsView.Presenter;
            }
        }

        public bool EnablePanel
        {
            set
            {
                this.Enabled = value;
            }
        }

        /// <summary>
        /// Picks the icon from the flags in a fixed order: a secure workspace without HTML gets
        /// securedarcworkspace; the HTML secure flag wins whether or not the secure flag is set;
        /// the HTML flag alone gives HtmlEnabledWorkspace; no flags give WorkspaceArc. A non-ARC
        /// workspace always gets Workspace5x.
        /// </summary>
        public bool ArcWorkspace
        {
            set
            {
                m_ARCJob = value;

                if (m_ARCJob)
                {
                    if (isSecureArcWorkspace && !isHtmlEnabledSecureArcWorkspace)
                        this.ExchangeTypePictureBox.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.securedarcworkspace;
                    else if (isHtmlEnabledSecureArcWorkspace)
                        this.ExchangeTypePictureBox.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.HtmlEnabledSecuredArcWorkspace;
                    else if (isHtmlEnabledArcWorkspace)
                        this.ExchangeTypePictureBox.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.HtmlEnabledWorkspace;
                      else
                        this.ExchangeTypePictureBox.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.WorkspaceArc;
                }
                else
                {
                    this.ExchangeTypePictureBox.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.Workspace5x;
                }
                enableControls();
                // The flags are cleared after each use, so a caller must set SecureArcWorkspace
                // and the HTML flags again before each ArcWorkspace assignment.
                isSecureArcWorkspace = false;
                this.HtmlEnabledArcWorkspace = false;
                this.HtmlEnabledSecureArcWorkspace = false;
            }
        }

        /// <summary>
        /// A change of Checked fires DefaultAlertSubjectCheckEdit_CheckedChanged, which may
        /// overwrite the subject text. Set this before AlertSubject, or the text just assigned can
        /// be lost.
        /// </summary>
        public bool UseDefaultAlertSubject
        {
            get
            {
                return this.DefaultAlertSubjectCheckEdit.Checked;
            }
            set
            {
                this.DefaultAlertSubjectCheckEdit.Checked = value;
            }
        }

        /// <summary>
        /// Like UseDefaultAlertSubject, a change fires a handler that may replace AlertNote, so set
        /// this first.
        /// </summary>
        public bool UseDefaultAlertNote
        {
            get
            {
                return this.DefaultAlertMessageCheckEdit.Checked;
            }
            set
            {
                this.DefaultAlertMessageCheckEdit.Checked = value;
            }
        }

        public string AlertSubject
        {
            get
            {
                return this.CustomAlertSubjectTextEdit.Text;
            }
            set
            {
                this.CustomAlertSubjectTextEdit.Text = value;
            }
        }

        public string AlertNote
        {
            get
            {
                return this.CustomAlertMessageMemoEdit.Text;
            }
            set
            {
                this.CustomAlertMessageMemoEdit.Text = value;
            }
        }

        public string WorkspaceName
        {
            set
            {
                this.ExchangeNameLabel.Text = value;
                this.ExchangeNameLabel.ToolTip = value;
            }

        }
        public bool HasPermission
        {
            get
            {
                return m_permissionSelected;
            }
        }

        public KeyValuePair<string, string> PermissionGroup
        {
            get
            {
                return new KeyValuePair<string, string>("0", "");
            }
            set
            {
            }
        }

        /// <summary>
        /// Only index 1 counts as sending; index 0 and no selection (-1) both read as false. The
        /// setter also enables or disables the override check box directly.
        /// </summary>
        public bool SendAlert
        {
            get
            {
                return SendAlertComboEdit.SelectedIndex == 1 ? true : false;
            }
            set
            {
                SendAlertComboEdit.SelectedIndex = value ? 1 : 0 ;
                OverrideAlertPreferenceCheckEdit.Enabled = value;
            }

        }

        public ICollection<Permissions> JobPermissions
        {
            get
            {
                return new List<Permissions>();
            }
            set
            {
            }
        }

        public bool DRMEnabled
        {
            set
            {
                m_DRMEnabled = value;
                enableControls();
            }

        }

        public bool HidePanel
        {
            set
            {
                this.Visible = !value;
            }
        }
        /// <summary>
        /// Hidden from designer serialization, so the designer writes no value for this property
        /// into InitializeComponent; the same applies to the other two properties marked this way.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool OfcPDFConversion
        {
            get { return this.checkOfcPDFConversion.Checked; }
            set { this.checkOfcPDFConversion.Checked = value;  }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ImagePDFConversion
        {
            get { return this.checkImagetoPdfConversion.Checked; }
            set { this.checkImagetoPdfConversion.Checked = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DonotShowConversionMessage
        {
            get { return this.donotshowConversionMessage; }
            set { this.donotshowConversionMessage = value; }
        }

        private void enableControls()
        {
        }
        #endregion Methods and Properties

        #region Event Delegates

        private void CheckedChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        private void comboWorkspaceGroups_SelectedValueChanged(object sender, EventArgs e)
        {
            enableControls();
        }

        /// <summary>
        /// Shared by both PDF check boxes. Example: the user checks the office box and the dialog
        /// returns No. The box is unchecked, which fires this handler again, but Checked is now
        /// false, so no second dialog opens. ConvertToPdf is still raised.
        /// </summary>
        private void checkPDFConversion_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdating)
                return;
            CheckEdit pdfcheckbox = sender as CheckEdit;
            if (pdfcheckbox == null)
                return;
            if (pdfcheckbox.Checked && !donotshowConversionMessage)
            {
                if (pdfView == null)
                {
                    pdfView = new PdfConversionMessageView();
                }
                if (DialogResult.Yes != pdfView.ShowDialog(this.ParentForm))
                {
                    pdfcheckbox.Checked = false;
                }
                // Copied even when the user declined, so "don't show again" takes effect either
                // way.
                donotshowConversionMessage = pdfView.DonotShowAgain;

                if (ConvertToPdf != null)
                {
                    ConvertToPdf(this, EventArgs.Empty);
                }
            }

        }
        public bool IsUpdating
        {
            set { this.isUpdating = value; }
        }
        /// <summary>
        /// Affects only the combo, the two alert labels and the override box; the custom subject
        /// and note editors are shown or hidden by EnableCustomFieldControls.
        /// </summary>
        public bool SendAlertEnabled
        {
            set
            {
                this.AlertsLabel.Visible = value;
                this.SendAlertComboEdit.Visible = value;
                this.AlertsDescriptionLabel.Visible = value;
                this.OverrideAlertPreferenceCheckEdit.Visible = value;
                if (this.AlertsLabel.Visible)
                {
                    this.LineSeparatorPictureBox4.Image = Lanvivio.Client.WSBUpdater.Properties.Resources.LineSeparator;
                }
            }
        }
        /// <summary>
        /// Passing an empty string clears the error icon next to the subject box; AlertNoteError
        /// does the same for the message box.
        /// </summary>
        public string AlertSubjectError
        {
            set
            {
                this.AlertErrorProvider.SetError(this.CustomAlertSubjectTextEdit, value);
            }
        }
        public string AlertNoteError
        {
            set
            {
                this.AlertErrorProvider.SetError(this.CustomAlertMessageMemoEdit, value);
            }
        }
        /// <summary>
        /// Shows or hides both PDF check boxes and their heading together; their checked state is
        /// unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowPDFConversionOptions
        {
            set
            {
                this.checkOfcPDFConversion.Visible = value;
                this.checkImagetoPdfConversion.Visible = value;
                this.FileConversionLabel.Visible = value;
            }
        }
        public bool OverrideAlertPreference
        {
            get
            {
                return this.OverrideAlertPreferenceCheckEdit.Checked;
            }
            set
            {
                this.OverrideAlertPreferenceCheckEdit.Checked = value;
            }
        }
        #endregion

        # region Events handling

        private void checkSendAlert_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// sendEnabled is false only at index 0, so no selection (-1) counts as enabled. Each
        /// custom editor is enabled only when sending and its default check box is unchecked; for
        /// example, Send with the default subject checked leaves the subject box disabled and the
        /// message box enabled.
        /// </summary>
        private void SendAlertComboEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool sendEnabled = SendAlertComboEdit.SelectedIndex != 0;
            this.OverrideAlertPreferenceCheckEdit.Enabled = sendEnabled;
            this.DefaultAlertSubjectCheckEdit.Enabled = sendEnabled;
            this.DefaultAlertMessageCheckEdit.Enabled = sendEnabled;
            this.CustomAlertSubjectTextEdit.Enabled = !this.DefaultAlertSubjectCheckEdit.Checked && sendEnabled;
            this.CustomAlertMessageMemoEdit.Enabled = !this.DefaultAlertMessageCheckEdit.Checked && sendEnabled;            
        }

        /// <summary>
        /// Asks the presenter for the default text on every toggle. If the presenter returns null,
        /// the text is left as it is. Otherwise the box gets the default subject when checked and
        /// is cleared when unchecked, so any custom subject typed earlier is lost.
        /// </summary>
        private void DefaultAlertSubjectCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            string alertSubject = string.Empty;
            this.CustomAlertSubjectTextEdit.Enabled = !this.DefaultAlertSubjectCheckEdit.Checked;
            Common.BusinessObject.DocumentAlertSubjectMessage defaultAlert = Presenter.GetDefaultAlertSubjectBody();
            if (defaultAlert != null)
                alertSubject = defaultAlert.DocumentAlertSubjectText;
            if (defaultAlert != null)
                this.CustomAlertSubjectTextEdit.Text = this.DefaultAlertSubjectCheckEdit.Checked ? alertSubject : string.Empty;
        }

        /// <summary>
        /// Works like the subject handler, but for the note: on unchecking, any earlier custom text
        /// is cleared, not restored.
        /// </summary>
        private void DefaultAlertMessageCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            string alertMessage = string.Empty;
            this.CustomAlertMessageMemoEdit.Enabled = !this.DefaultAlertMessageCheckEdit.Checked;


            Common.BusinessObject.DocumentAlertSubjectMessage defaultAlert = Presenter.GetDefaultAlertSubjectBody();
            if (defaultAlert != null)
                alertMessage = defaultAlert.DocumentAlertMessageText;
            if (defaultAlert != null)
                this.CustomAlertMessageMemoEdit.Text = this.DefaultAlertMessageCheckEdit.Checked ? alertMessage : string.Empty;
        }

        /// <summary>
        /// Shows or hides the custom editors and their default check boxes; their enabled state is
        /// left to the alert handlers.
        /// </summary>
        public void EnableCustomFieldControls(bool enableControls)
        {
            this.CustomAlertMessageMemoEdit.Visible = enableControls;
            this.CustomAlertSubjectTextEdit.Visible = enableControls;
            this.DefaultAlertMessageCheckEdit.Visible = enableControls;
            this.DefaultAlertSubjectCheckEdit.Visible = enableControls;
        }


        /// <summary>
        /// Limits the message by UTF-8 bytes, not characters. For example, a character that needs 3
        /// bytes counts 3 toward AlertMessageMaxBytesLength. Setting Cancel keeps the previous
        /// value, so an oversized paste is rejected whole. MaxLength still caps the character count
        /// separately.
        /// </summary>
        private void CustomAlertMessageMemoEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (e.NewValue != null)
            {
                Byte[] messageInUTF8 = new UTF8Encoding().GetBytes(e.NewValue as string);
                if (messageInUTF8 != null && messageInUTF8.Length > AlertDetailsValidation.AlertMessageMaxBytesLength)
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Write-only; read by the next ArcWorkspace assignment, which then resets it.
        /// </summary>
        public bool SecureArcWorkspace
        {
            set { this.isSecureArcWorkspace = value; }
        }

        public bool HtmlEnabledArcWorkspace
        {
            set { this.isHtmlEnabledArcWorkspace = value; }
        }
        public bool HtmlEnabledSecureArcWorkspace
        {
            set { this.isHtmlEnabledSecureArcWorkspace = value; }
        }
        #endregion
    }

}
