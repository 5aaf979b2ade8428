/*
 * Collects the details for closing an exchange: whether the deal was completed, a currency, a
 * value range and a closing date no earlier than today. The constructor runs the designer setup,
 * then replaces the designer texts and list items with resource strings and enum-tagged items, and
 * creates a presenter that is given this view. ShowCloseExchangeView resets the controls to their
 * defaults and shows the form modally over the parent. Clicking the close button validates the
 * date and asks the presenter to terminate the exchange. On success the form closes with OK and a
 * workspace-list refresh is raised.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceManagement
{
    public partial class CloseExchangeView : XtraForm, ICloseExchangeView, Lanvivio.Client.BaseUI.IView
    {
        /// <summary>
        /// Returned by the DealCurrency property; it changes only through that property's setter.
        /// </summary>
        DealCurrency dealCurrency;
        /// <summary>
        /// Returned by the DealRange property; it changes only through that property's setter.
        /// </summary>
        DealCompleteRange dealRange;
        /// <summary>
        /// Holds the last value assigned to CurrentAction.
        /// </summary>
        CloseExchangeAction currentAction;
        CloseExchangePresenter presenter;
        /// <summary>
        /// Owner window passed to ShowDialog, so the dialog stays modal over it.
        /// </summary>
        System.Windows.Forms.Control parent;

        /// <summary>
        /// Close Exchange View Constructor
        /// </summary>
        public CloseExchangeView(System.Windows.Forms.Control parentForm)
        {
            // Must run first, because InitializeResources sets properties on controls the designer
            // creates.
            InitializeComponent();
            // Overwrites the designer's hard-coded texts and radio items with localized ones.
            this.InitializeResources();
            this.parent = parentForm;
            this.presenter = new CloseExchangePresenter(this);
        }

        public bool ShowCloseExchangeView()
        {
            // Assigning the date fires DateTimeChanged, which refreshes the description label with
            // the new date.
            dtClosingDate.DateTime = DateTime.Now;
            // MinValue includes the current time of day, but ValidateInputs compares whole days
            // only.
            dtClosingDate.Properties.MinValue = DateTime.Now;

            // Restores the defaults on every showing: Yes, USD and None, the first item of each
            // list.
            dealCompletedRadioGroup.SelectedIndex = 0;
            cmbTransactionCurrency.SelectedIndex = 0;
            cmbTransactionRange.SelectedIndex = 0;

            this.WindowState = FormWindowState.Normal;

            // True only when btnCloseExchange_Click set DialogResult.OK after a successful
            // termination; the designer's Cancel button closes with Cancel, which gives false.
            return ShowDialog(parent) == DialogResult.OK;
        }

        public bool ProceedToClose { get; set; }

        private void InitializeResources()
        {
            this.Text = Resources.CEV2_Title;

            // Subscribed before the date is assigned, so this assignment and every later one keep
            // the description label in step.
            dtClosingDate.DateTimeChanged += this.DtClosingDate_DateTimeChanged;
            dtClosingDate.DateTime = DateTime.Now;
            dtClosingDate.Properties.MinValue = DateTime.Now;
            
            this.lblDealCompleted.Text = Resources.CEV2_DealCompletedLabel;
            this.lblFinalTransactionValue.Text = Resources.CEV2_FinalTransactionLabel;
            this.lblCloseExchangeOptions.Text = Resources.CEV2_CloseExchangeOptionsLabel;
            // Puts the date into the resource text's placeholder as two-digit month, two-digit day
            // and four-digit year, with the current culture's date separator.
            this.lblCloseExchangeDesc.Text = string.Format(Resources.CEV2_CloseExchangeDesc, dtClosingDate.DateTime.ToString("MM/dd/yyyy"));
            this.btnCancel.Text = Resources.CEV2_CancelButton;
            this.btnCloseExchange.Text = Resources.CEV2_CloseExchangeButton;
            
            //Clears the items in case the control is used in case of redisplay of the form.
            dealCompletedRadioGroup.Properties.Items.Clear();
            // Order matters: the DealComplete property maps indexes 0, 1 and 2 to Yes, No and NA
            // and never reads these item values.
            dealCompletedRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(DealComplete.Yes, Resources.CEV2_DealYesOption));
            dealCompletedRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(DealComplete.No, Resources.CEV2_DealNoOption));
            dealCompletedRadioGroup.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(DealComplete.NA, Resources.CEV2_DealNAOption));
            dealCompletedRadioGroup.SelectedIndex = 0;

            cmbTransactionCurrency.Properties.Items.Clear();
            // Display text is the enum name and the value is the enum member itself; USD at index
            // 0 is the default.
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.USD.ToString(), DealCurrency.USD));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.AUD.ToString(), DealCurrency.AUD));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.CAD.ToString(), DealCurrency.CAD));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.CFA.ToString(), DealCurrency.CFA));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.CHF.ToString(), DealCurrency.CHF));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.CNY.ToString(), DealCurrency.CNY));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.DKK.ToString(), DealCurrency.DKK));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.EUR.ToString(), DealCurrency.EUR));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.GBP.ToString(), DealCurrency.GBP));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.HKD.ToString(), DealCurrency.HKD));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.HUF.ToString(), DealCurrency.HUF));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.INR.ToString(), DealCurrency.INR));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.JPY.ToString(), DealCurrency.JPY));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.KRW.ToString(), DealCurrency.KRW));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.MXN.ToString(), DealCurrency.MXN));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.MYR.ToString(), DealCurrency.MYR));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.NOK.ToString(), DealCurrency.NOK));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.NZD.ToString(), DealCurrency.NZD));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.PLN.ToString(), DealCurrency.PLN));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.RUB.ToString(), DealCurrency.RUB));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.SEK.ToString(), DealCurrency.SEK));
            cmbTransactionCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCurrency.SGD.ToString(), DealCurrency.SGD));
            // Selecting index 0 requires the list to be non-empty, which the additions above
            // guarantee.
            cmbTransactionCurrency.SelectedIndex = 0;

            cmbTransactionRange.Properties.Items.Clear();
            // None is shown by its enum name, and the ranges by resource labels; None at index 0
            // is the default.
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(DealCompleteRange.None.ToString(), DealCompleteRange.None));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_0To250M, DealCompleteRange._0To250M));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_250To500M, DealCompleteRange._250To500M));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_500MTo750M, DealCompleteRange._500MTo750M));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_750MTo1B, DealCompleteRange._750MTo1B));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_1BTo10B, DealCompleteRange._1BTo10B));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_10BTo50B, DealCompleteRange._10BTo50B));
            cmbTransactionRange.Properties.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(Resources.CEV2_DealRange_50BPlus, DealCompleteRange._50BPlus));
            cmbTransactionRange.SelectedIndex = 0;
        }

        private void DtClosingDate_DateTimeChanged(object sender, EventArgs e)
        {
            // Uses the same format as InitializeResources, so the label reads the same whether it
            // was set at startup or after an edit.
            this.lblCloseExchangeDesc.Text = string.Format(Resources.CEV2_CloseExchangeDesc, dtClosingDate.DateTime.ToString("MM/dd/yyyy"));
        }

        public DateTime ClosingDate
        {
            // Reads and writes the date editor directly, so the value includes any time of day the
            // editor holds.
            get { return dtClosingDate.DateTime; }
            set { dtClosingDate.DateTime = value; }
        }

        public DealCurrency DealCurrency
        {
            get { return dealCurrency; }
            set { dealCurrency = value; }
        }

        public DealCompleteRange DealRange
        {
            get { return dealRange; }
            set { dealRange = value; }
        }

        public DealComplete DealComplete
        {
            // Index 0 gives Yes and 1 gives No; any other index, including -1 for no selection,
            // gives NA.
            get { return dealCompletedRadioGroup.SelectedIndex == 0 ?
                            DealComplete.Yes : (dealCompletedRadioGroup.SelectedIndex == 1 ?
                            DealComplete.No : DealComplete.NA);
            }

            set {
                // A value other than the three handled here leaves the current selection
                // unchanged.
                if (value == DealComplete.Yes) dealCompletedRadioGroup.SelectedIndex = 0;
                else if (value == DealComplete.No) dealCompletedRadioGroup.SelectedIndex = 1;
                else if (value == DealComplete.NA) dealCompletedRadioGroup.SelectedIndex = 2;
            }
        }

        
        public void ShowErrorMessage(string message)
        {
            // Error box titled with the workspace-builder resource string; it blocks until
            // dismissed.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowSuccessMessage(string message)
        {
            // Information box with the same title as the error box.
            ILMessageBox.Show(message, ILResources.ILWorkspaceBuilder, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Raised each time CurrentAction is assigned; sender is this form and the args are empty.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        public CloseExchangeAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }

            set
            {
                // The field is updated before the event fires, so handlers reading CurrentAction
                // see the new value; assigning an equal value still raises it.
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        private void RequestProcessAction()
        {
            // With no subscribers the assignment simply stores the action.
            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }
        }

        private void btnCloseExchange_Click(object sender, EventArgs e)
        {
            // Short-circuit: the presenter is not called when validation fails, and if
            // TerminateExchange returns false the form stays open for another try.
            if (this.ValidateInputs() && this.presenter.TerminateExchange())
            {
                // Setting DialogResult before closing is what makes ShowCloseExchangeView return
                // true.
                this.DialogResult = DialogResult.OK;

                this.Close();

                // Raised after the dialog closes, so listeners refresh the workspace list once the
                // form is gone.
                CommonData.Instance().RaiseRefreshWorkspaceList(this, new EventArgs());
            }
        }

        private bool ValidateInputs()
        {
            bool valid = true;
            // Midnight today, so only the day part is compared.
            DateTime presentDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

            // Example: a closing date later today truncates to today's midnight, which is not
            // earlier, so it passes; a date on the previous day fails.
            if (new DateTime(ClosingDate.Year, ClosingDate.Month, ClosingDate.Day, 0,0,0) < presentDate)
            {
                // Message text is looked up by key from the shared resources.
                string errorMessage = ILResources.GetString("CloseExchange_Date_Error");
                this.ShowErrorMessage(errorMessage);
                valid = false;
            }

            return valid;
        }
    }
}
