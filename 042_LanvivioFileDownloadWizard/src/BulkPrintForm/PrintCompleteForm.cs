/*
 * Dialog shown when a print job ends. It builds its own PrintCompleteFormPresenter after
 * InitializeComponent, fills its captions and status text on Load, and raises OpenLog to that
 * presenter when the Open Log button is clicked.
 */
using System;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.FileDownloadWizard.Properties;
using System.Windows.Forms;


namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
    /// <summary>
    /// Form acts as the print complete form.
    /// </summary>
    public partial class PrintCompleteForm : Form, IWizView, IPrintCompleteForm
    {
        #region Private properties

        private PrintCompleteFormPresenter m_presenter;

        #endregion

        #region Constructor / Destructor

        public PrintCompleteForm()
        {
            InitializeComponent();

            // The presenter subscribes to OpenLog in its constructor, so the event has a handler
            // before the form is shown.
            this.m_presenter = new PrintCompleteFormPresenter(this);
        }

        #endregion

        #region IPrintCompleteForm Members

        public event EventHandler<EventArgs> OpenLog;

        #endregion

        #region IWizView Members

        public BaseWizPresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }

        /// <summary>
        /// Modal; a parent that is not a Control gives a null owner.
        /// </summary>
        public void ShowForm(IWizView parent)
        {
            this.ShowDialog(parent as Control);
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Replaces the designer's default texts with resource strings; the status text is read
        /// from the presenter at load time, so the print job must be set before the form is shown.
        /// </summary>
        private void PrintCompleteForm_Load(object sender, EventArgs e)
        {
            this.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PRCF_Title;
            this.labelStatus.Text = this.m_presenter.GetStatusText();
            this.labelLogInfo.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PRCF_OpenLogInfo;
            this.btnOpenLog.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PRCF_OpenLogBtn;
            this.btnClose.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PRCF_CloseBtn;
        }

        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            // Raised only when a handler is attached.
            if (this.OpenLog != null)
            {
                this.OpenLog(sender, e);
            }
        }

        #endregion
    }
}
