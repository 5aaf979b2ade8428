/*
 * Hosts a derived wizard's tabs in one form and turns button clicks into the NextTab, PreviousTab
 * and Cancel events. The derived constructor chain fills m_tabs through AddTab before the
 * presenter exists. The form's caller then drives it through ShowStep, the button setters, SkipTab
 * and CloseForm. m_curStep is the index into m_tabs for the tab on screen. m_isLastStep and
 * m_hasErrors together decide the Next button's caption.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;

namespace ParticipantManager.Views.BulkJob
{
    /// <summary>
    /// Frame of the bulk job wizards: shows one tab at a time with its step name, and the Back,
    /// Next and Cancel buttons that drive BulkJobWizardPresenter. Derived wizards add their tabs
    /// in InitializeWizard.
    /// </summary>
    public abstract class BulkJobWizard : DevExpress.XtraEditors.XtraForm, IBulkJobWizard
    {
        /// <summary>
        /// Holds the tabs in step order; a list index is the step number used by ShowStep, SkipTab
        /// and m_curStep.
        /// </summary>
        private readonly List<IWizardTab> m_tabs = new List<IWizardTab>();
        private readonly BulkJobWizardPresenter m_presenter;
        /// <summary>
        /// Stays -1 until ShowStep first accepts a step, so CurrentTab is null and tab enable
        /// events are ignored before then.
        /// </summary>
        private int m_curStep = -1;
        private bool m_isLastStep;
        private bool m_hasErrors;

        private DevExpress.XtraEditors.PanelControl panelStep;
        private DevExpress.XtraEditors.LabelControl labelStep;
        private DevExpress.XtraEditors.LabelControl labelStepDesc;
        private DevExpress.XtraEditors.PanelControl panelTab;
        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private ProgressBar progressBar;

        public event EventHandler<EventArgs> NextTab;
        public event EventHandler<EventArgs> PreviousTab;
        public event EventHandler<EventArgs> Cancel;

        protected BulkJobWizard(IWorkspace workspace, OperationType opType)
        {
            InitializeComponent();
            btnBack.Text = Resources.BJW_Back;
            btnNext.Text = Resources.BJW_Next;
            btnCancel.Text = Resources.BJW_Cancel;

            // The tabs exist before the presenter, which shows the first step when it is created.
            InitializeWizard(workspace, opType);
            // m_presenter is still null while InitializeWizard runs, so a derived InitializeWizard
            // must not read Presenter.
            m_presenter = new BulkJobWizardPresenter(this, workspace, opType);
        }

        /// <summary>
        /// Adds the wizard's tabs, in step order, with AddTab.
        /// </summary>
        protected abstract void InitializeWizard(IWorkspace workspace, OperationType opType);

        protected void AddTab(IWizardTab tab)
        {
            m_tabs.Add(tab);
            // Every tab stays subscribed, but the handlers act only for CurrentTab, so hidden tabs
            // cannot change the buttons.
            tab.EnableNext += OnTabEnableNext;
            tab.EnableBack += OnTabEnableBack;
        }

        #region IBulkJobWizard Members

        public BulkJobWizardPresenter Presenter
        {
            get { return m_presenter; }
        }

        public int StepCount
        {
            get { return m_tabs.Count; }
        }

        public IWizardTab CurrentTab
        {
            get { return (m_curStep >= 0 && m_curStep < m_tabs.Count) ? m_tabs[m_curStep] : null; }
        }

        public bool HasErrors
        {
            set
            {
                m_hasErrors = value;
                UpdateNextText();
            }
        }

        /// <summary>
        /// False once the wizard's window is gone, disposed or not.
        /// </summary>
        public bool ViewInvokeRequired
        {
            get { return InvokeRequired && IsHandleCreated; }
        }

        public void ShowStep(int step)
        {
            // An out-of-range step leaves the current tab, labels and m_curStep unchanged.
            if (step < 0 || step >= m_tabs.Count)
            {
                return;
            }
            m_curStep = step;
            IWizardTab tab = m_tabs[step];
            Control tabControl = (Control)tab;

            // Clear only detaches the previous tab without disposing it, so the same instance can
            // be shown again on Back.
            panelTab.Controls.Clear();
            tabControl.Dock = DockStyle.Fill;
            panelTab.Controls.Add(tabControl);
            // Shows the one-based step and the total; for example, step 0 of 3 tabs is passed as 1
            // and 3 along with the tab's step name.
            labelStep.Text = string.Format(CultureInfo.CurrentCulture, Resources.BJW_StepInfo, step + 1, m_tabs.Count, tab.StepName);
            labelStepDesc.Text = tab.StepDescription;

            // Next is enabled from CanGoNext, which is read only after the tab's presenter has
            // been activated.
            tab.Presenter.Activate();
            EnableNextBtn(tab.Presenter.CanGoNext);
        }

        public void EnableNextBtn(bool enable)
        {
            btnNext.Enabled = enable;
        }

        public void EnableBackBtn(bool enable)
        {
            btnBack.Enabled = enable;
        }

        public void SetNextBtnText(bool isLast)
        {
            m_isLastStep = isLast;
            UpdateNextText();
        }

        /// <summary>
        /// Asks whether to start over; Yes goes back to the first step.
        /// </summary>
        public void RequestStartOver()
        {
            if (ILMessageBox.Show(this, Resources.BJW_StartOver, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Clearing errors first puts back the Next or Accept caption before moving back.
                HasErrors = false;
                // Each PreviousTab call must lead to ShowStep with a lower step; the loop ends at
                // step 0 or when nothing is subscribed.
                while (m_curStep > 0 && PreviousTab != null)
                {
                    PreviousTab(this, EventArgs.Empty);
                }
            }
        }

        public void CloseForm(bool accepted)
        {
            DialogResult = accepted ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        public bool SkipTab(int step)
        {
            // The step must be a valid index into m_tabs; any other value throws
            // ArgumentOutOfRangeException.
            return m_tabs[step].Presenter.Skip();
        }

        public void ShowProgress(bool visible)
        {
            progressBar.Visible = visible;
            UseWaitCursor = visible;
        }

        public object ViewInvoke(Delegate method, params object[] args)
        {
            return Invoke(method, args);
        }

        #endregion

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Removes the presenter's progress handlers before the base class raises FormClosed.
            m_presenter.DetachProgressHandlers();
            base.OnFormClosed(e);
        }

        private void UpdateNextText()
        {
            // Errors take priority: while m_hasErrors is set the caption is StartOver even on the
            // last step; otherwise it is Accept on the last step and Next elsewhere.
            btnNext.Text = m_hasErrors ? Resources.BJW_StartOver : (m_isLastStep ? Resources.BJW_Accept : Resources.BJW_Next);
        }

        private void OnTabEnableNext(object sender, StatusEventArgs e)
        {
            if (sender == CurrentTab)
            {
                EnableNextBtn(e.Status);
            }
        }

        private void OnTabEnableBack(object sender, StatusEventArgs e)
        {
            if (sender == CurrentTab)
            {
                // Back stays disabled on the first step even when the tab asks to enable it.
                EnableBackBtn(e.Status && m_curStep > 0);
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            if (PreviousTab != null)
            {
                PreviousTab(this, e);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (NextTab != null)
            {
                // NextTab handlers run synchronously, so the wait cursor covers all their work.
                Cursor = Cursors.WaitCursor;
                NextTab(this, e);
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(this, e);
            }
        }

        /// <summary>
        /// Lays out the step header docked at the top, the tab host filling the middle and the
        /// button bar at the bottom; the marquee progress bar stays hidden until ShowProgress is
        /// called.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelStep = new DevExpress.XtraEditors.PanelControl();
            this.labelStep = new DevExpress.XtraEditors.LabelControl();
            this.labelStepDesc = new DevExpress.XtraEditors.LabelControl();
            this.panelTab = new DevExpress.XtraEditors.PanelControl();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelStep.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelStep
            // 
            this.panelStep.Controls.Add(this.labelStep);
            this.panelStep.Controls.Add(this.labelStepDesc);
            this.panelStep.Dock = DockStyle.Top;
            this.panelStep.Location = new System.Drawing.Point(0, 0);
            this.panelStep.Name = "panelStep";
            this.panelStep.Size = new System.Drawing.Size(600, 50);
            this.panelStep.TabIndex = 0;
            // 
            // labelStep
            // 
            this.labelStep.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelStep.Location = new System.Drawing.Point(10, 8);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(580, 16);
            // 
            // labelStepDesc
            // 
            this.labelStepDesc.Location = new System.Drawing.Point(10, 28);
            this.labelStepDesc.Name = "labelStepDesc";
            this.labelStepDesc.Size = new System.Drawing.Size(580, 16);
            // 
            // panelTab
            // 
            this.panelTab.Dock = DockStyle.Fill;
            this.panelTab.Location = new System.Drawing.Point(0, 50);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(600, 380);
            this.panelTab.TabIndex = 1;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.progressBar);
            this.panelButtons.Controls.Add(this.btnBack);
            this.panelButtons.Controls.Add(this.btnNext);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 430);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(600, 40);
            this.panelButtons.TabIndex = 2;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 12);
            this.progressBar.MarqueeAnimationSpeed = 50;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(200, 16);
            this.progressBar.Style = ProgressBarStyle.Marquee;
            this.progressBar.Visible = false;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBack.Location = new System.Drawing.Point(352, 8);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 0;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnNext.Location = new System.Drawing.Point(433, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.Location = new System.Drawing.Point(514, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // BulkJobWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 470);
            this.Controls.Add(this.panelTab);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelStep);
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkJobWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelStep.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
