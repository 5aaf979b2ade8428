/*
 * Hosts a four-step upload wizard whose steps are the tab controls held in m_stepControls. Each
 * tab's enable events are wired to this form's buttons, and ShowStep swaps the chosen tab into the
 * content panel, updates the header label and repaints the step strip. The Next, Back and Cancel
 * buttons raise events for the presenter built with this view, while Export and Import call that
 * presenter directly. ShowProgress disables the whole form during work, and two in-progress flags
 * keep nested calls from re-enabling it before the outer step ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;

using Lanvivio.Client.BaseUI;

using Lanvivio.Client.WSBClientV2.Properties;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    public partial class UploadDocumentWizardView : XtraForm, IUploadDocumentWizard
    {
        #region Data Members
        /// <summary>
        /// List order is step order: its index drives ShowStep, SkipTab, the ShowProgress rule and
        /// the numbers painted on the step strip.
        /// </summary>
        private List<IUploadDocumentWizardTab> m_stepControls = new List<IUploadDocumentWizardTab>();
        private UploadDocumentWizardPresenter m_presenter;
        IUploadDocumentWizardTab m_curTab;
        /// <summary>
        /// While either flag is set, ShowProgress returns at once, so calls made by code running
        /// inside a Next or Skip step neither disable nor re-enable the form.
        /// </summary>
        bool nextStepProcessInProgress = false;
        bool nextSkipStepProcessInProgress = false;

        private BaseWaitWindow waitDialog;
        private bool waitWindowShowing;

        #endregion

        #region Constructor
        public UploadDocumentWizardView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent so the resource texts replace the designer's button
            // and title texts.
            InitializeResources();

            DefineWizardSteps();

            // Created last, so the presenter gets a view whose step list is already filled and
            // StepCount already holds all four steps.
            m_presenter = new UploadDocumentWizardPresenter(this);
        }

        private void InitializeResources()
        {
            Text = Resources.CDW_Title;
            cancelButton.Text = Resources.CDW_CancelButton;
            backButton.Text = Resources.CDW_BackButton;
            nextButton.Text = Resources.CDW_NextButton;
            importButton.Text = Resources.CDW_ImportButton;
            exportResultsButton.Text = Resources.CDW_ExportButton;
        }
        private void DefineWizardSteps()
    {
        // Creating a step hierarchy
        AddTab(new SelectLocalFileView(this));
        AddTab(new ImportFileView(this));
        AddTab(new MatchFieldsView(this));
        AddTab(new ReviewResultsView(this));
    }

    /// <summary>
    /// Handlers are attached before the tab is listed; no code here ever detaches them.
    /// </summary>
    private void AddTab(IUploadDocumentWizardTab wizardTab)
    {
        wizardTab.EnableBack += OnEnableBack;
        wizardTab.EnableNext += OnEnableNext;
        wizardTab.EnableImport += OnEnableImport;
        m_stepControls.Add(wizardTab);
    }


    private void OnEnableNext(object sender, StatusEventArgs e)
    {
        EnableNextBtn(e.Status);
    }

    private void OnEnableImport(object sender, StatusEventArgs e)
    {
        EnableImportBtn(e.Status);
    }

    private void OnEnableBack(object sender, StatusEventArgs e)
    {
        EnableBackBtn(e.Status);
    }

    /// <summary>
    /// Draws each step as a chevron, advancing X by label width plus 30. The array needs exactly
    /// six points: the first step gets no notch but closes at (X,0), and later steps get a notch
    /// instead. For a 26-pixel-high strip, step 2 has its notch at (X+13,13) and its tip at
    /// (X+w+43,13).
    /// </summary>
    private void panelSteps_Paint(object sender, PaintEventArgs e)
    {
        int X = 0;

        for (int i = 0; i < m_stepControls.Count; i++)
        {
            string stepLabel = $"{i + 1}.{m_stepControls[i].StepName}";
            Size sizeLabel = e.Graphics.MeasureString(stepLabel, Font).ToSize();
            Point[] pnts = new Point[6];

            int pointNo = 0;

            pnts[pointNo++] = new Point(X, 0);
            if (i > 0)
            {
                pnts[pointNo++] = new Point(X + panelSteps.Height / 2, panelSteps.Height / 2);
            }

            pnts[pointNo++] = new Point(X, panelSteps.Height);
            pnts[pointNo++] = new Point(X + sizeLabel.Width + 30, panelSteps.Height);
            pnts[pointNo++] = new Point(X + sizeLabel.Width + 30 + panelSteps.Height / 2, panelSteps.Height / 2);
            pnts[pointNo++] = new Point(X + sizeLabel.Width + 30, 0);

            if (i == 0)
            {
                pnts[pointNo++] = new Point(X, 0);
            }

            Brush brush = new SolidBrush(SystemColors.Window);
            // The current step is found by matching the end of labelStep's text, so ShowStep must
            // set that label before it repaints this panel.
            if (labelStep.Text.EndsWith(m_stepControls[i].StepName, false, System.Globalization.CultureInfo.CurrentCulture))
            {
                brush = new SolidBrush(SystemColors.Control);
            }

            e.Graphics.FillPolygon(brush, pnts);
            brush = new SolidBrush(System.Drawing.Color.Black);
            // The 15-pixel offset puts the text inside the 30 pixels of padding added to each
            // chevron's width.
            PointF textLocation = new PointF(X + 15, 2);
            e.Graphics.DrawString(stepLabel, Font, brush, textLocation);

            X = X + sizeLabel.Width + 30;
        }
    }
        #endregion

        #region Properties
            /// <summary>
            /// Setting true creates or reuses the wait window and shows it, while setting false
            /// closes and discards it.
            /// </summary>
            public bool ShowWaitWindow
            {
                get { return waitWindowShowing; }
                set
                {
                    waitWindowShowing = value;

                    if (waitWindowShowing)
                    {
                        ShowWaitDialog();
                    }
                    else
                    {
                        CloseWaitDialog();
                    }
                }
            }

            private void ShowWaitDialog()
            {
                if (waitDialog == null)
                    waitDialog = new BaseWaitWindow();

                // Centres the wait window over this form using the form's own position and size.
                waitDialog.Location = new Point(Location.X + (Width / 2 - waitDialog.Width / 2), Location.Y + (Height / 2 - waitDialog.Height / 2));

                if(!waitDialog.Visible)
                    waitDialog.Show(this);

                waitDialog.WaitStatusMessage = Resources.ProcessingInformation;
            }

            private void CloseWaitDialog()
            {
                if (waitDialog != null)
                {
                    waitDialog.Close();
                    // Clearing the field makes the next ShowWaitDialog build a new window instead
                    // of reusing a closed one.
                    waitDialog = null;
                }
            }

            /// <summary>
            /// Write-only, and the value is dropped when no wait window exists.
            /// </summary>
            public string StatusMessage
            {
                set
                {
                    if (waitDialog != null)
                        waitDialog.WaitStatusMessage = value;
                }
            }

            public UploadDocumentWizardPresenter Presenter { get { return m_presenter; } }

            public int StepCount { get { return m_stepControls.Count; } }
        #endregion

        #region Event Handlings
            public event EventHandler<EventArgs> NextTab;
            public event EventHandler<EventArgs> PreviousTab;
            public event EventHandler<EventArgs> Cancel;
            public event EventHandler<EventArgs> OpenReviewReport;
        #endregion

        #region Public Methods
        /// <summary>
        /// Out-of-range steps are ignored. The label is set before the strip refreshes, and the
        /// button states are read after Activate, so they reflect the tab's state once activated.
        /// </summary>
        public void ShowStep(int step)
        {
            if (step >= 0 && step < m_stepControls.Count)
            {
                m_curTab = m_stepControls[step];
                pnlUserControl.Controls.Clear();
                pnlUserControl.Controls.Add(m_curTab as Control);
                (m_curTab as Control).Dock = DockStyle.Fill;

                // For step 0 the format gets 1, the step count (4) and the tab's StepName.
                labelStep.Text = String.Format(Resources.BJW_StepInfo, step + 1, m_stepControls.Count, m_curTab.StepName);

                m_curTab.Presenter.Activate();

                panelSteps.Refresh();

                EnableNextBtn(m_curTab.Presenter.CanGoNext);
                EnableImportBtn(m_curTab.Presenter.CanGoImport);
                EnableSaveReviewResultBtn( m_curTab.Presenter.CanSaveResult);
            }
        }

        /// <summary>
        /// step must be a valid index into m_stepControls. Called on its own, this disables the
        /// form during Skip and re-enables it after. Called inside a Next click, both ShowProgress
        /// calls are ignored because that click's flag is still set.
        /// </summary>
        public bool SkipTab(int step)
        {
            bool canSkip = false;

            this.ShowProgress(true);
            this.nextSkipStepProcessInProgress = true;

            IUploadDocumentWizardTab tab = this.m_stepControls[step];
            if (tab != null)
            {
                canSkip = tab.Presenter.Skip();
            }

            this.nextSkipStepProcessInProgress = false;
            this.ShowProgress(false);

            return canSkip;
        }

        // buttons detection
        public void EnableNextBtn(bool enable)
        {
            this.nextButton.Enabled = enable;
        }

        public void EnableImportBtn(bool enable)
        {
            this.importButton.Enabled = enable;
        }

        /// <summary>
        /// The export button is hidden whenever it is disabled, so it only appears when the step
        /// can save results.
        /// </summary>
        public void EnableSaveReviewResultBtn( bool enable)
        {
            this.exportResultsButton.Enabled = enable;
            this.exportResultsButton.Visible = enable;
        }

        public void EnableBackBtn(bool enable)
        {
            this.backButton.Enabled = enable;
        }

        public IUploadDocumentWizardTab CurrentTab
        {
            get
            {
                return m_curTab;
            }
        }

        /// <summary>
        /// Close raises FormClosed, so the presenter cleanup below runs on this path too.
        /// </summary>
        public void CloseForm(bool accept)
        {
            this.DialogResult = (accept) ? DialogResult.OK : DialogResult.Cancel;

            this.Close();
        }

        /// <summary>
        /// On the third and fourth steps (index 2 or more), a request to show progress never
        /// disables the form, but a request to hide it still re-enables it. For example, Next on
        /// step 3 leaves the form usable throughout.
        /// </summary>
        public void ShowProgress(bool visible)
        {
            //Steps after the first two should not be disabled.
            if ((m_curTab != null && m_stepControls.IndexOf(m_curTab) >= 2) && visible)
                return;

            //Progress Indicator should not be hide if a step is in progress
            if (this.nextStepProcessInProgress || this.nextSkipStepProcessInProgress)
                return;

            this.Enabled = !visible;
        }

        /// <summary>
        /// Lets non-UI threads, after checking ViewInvokeRequired, run a delegate on this form's
        /// thread and get its return value.
        /// </summary>
        public object ViewInvoke(Delegate method, params object[] args)
        {
            return base.Invoke(method, args);
        }

        public bool ViewInvokeRequired
        {
            get
            {
                return base.InvokeRequired;
            }
        }


        #endregion

        #region Interface Methods (Event Handling)
        private void exportResultsButton_Click(object sender, EventArgs e)
        {
            m_presenter.SaveReviewResultsToCSV();
        }
        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(sender, e);
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            if (PreviousTab != null)
            {
                PreviousTab(sender, e);
            }
        }

        /// <summary>
        /// ShowProgress(true) runs before the flag is set so it can still disable the form. The
        /// finally block restores the cursor, clears the flag and re-enables the form even if a
        /// NextTab handler throws.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            if (NextTab != null)
            {
                this.ShowProgress(true);
                this.nextStepProcessInProgress = true;
                Cursor = Cursors.WaitCursor;

                try
                {
                    NextTab(sender, e);
                }
                finally
                {
                    Cursor = Cursors.Default;
                    this.nextStepProcessInProgress = false;
                    this.ShowProgress(false);
                }
            }
        }

        private void importButton_Click(object sender, EventArgs e)
        { 
            m_presenter.ImportReviewResults();
        }

        public bool ShowExchangeUpdater { get; set; }

        /// <summary>
        /// Progress handlers are detached first. Exchanges are removed from the cache only when the
        /// presenter will not show the updater, and the presenter's flag is copied to this form so
        /// callers can read it after the dialog closes.
        /// </summary>
        private void UploadDocumentWizardView_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_presenter.DetachProgressHandlers();
            if (!m_presenter.ShowExchangeUpdater)
            {
                m_presenter.RemoveExchangesFromCache();
            }

            ShowExchangeUpdater = m_presenter.ShowExchangeUpdater;
        }
        #endregion
    }
}
