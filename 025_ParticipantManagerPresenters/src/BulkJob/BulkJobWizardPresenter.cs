/*
 * Drives a multi-step wizard. It keeps the current step index and moves it forward or back on the
 * view's navigation events, passing over any tab the view reports as skippable, and it closes the
 * view once the step runs past the last tab. Moving forward first asks the current tab's presenter
 * to accept the move through GoNext. Tab presenters share the workspace, operation type, import
 * task and import result through this presenter's properties, so later tabs read what earlier tabs
 * stored. It also listens to the controller's progress events to toggle the view's progress
 * indicator, and DetachProgressHandlers removes those subscriptions.
 */
using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;

using Lanvivio.Common.ILResources;
using Lanvivio.Client.ClientCommon;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;

using Lanvivio.Common.Protocol.Remoting;

namespace ParticipantManager.Presenters.BulkJob
{
    public class BulkJobWizardPresenter
    {
        private IBulkJobWizard m_view;
        /// <summary>
        /// Zero-based index of the shown tab. OnNextTab can raise it to StepCount, and at that
        /// point the form closes instead of showing a tab.
        /// </summary>
        private int m_step = 0;

        private IWorkspace m_curWorkspace;
        private OperationType m_opType;
        private IImportTask m_importFile;
        private IImportResult m_importData;

        public BulkJobWizardPresenter(IBulkJobWizard view, IWorkspace workspace, OperationType opType)
        {
            this.m_view = view;
            this.m_curWorkspace = workspace;
            this.m_opType = opType;

            view.NextTab += OnNextTab;
            view.PreviousTab += OnPreviousTab;
            view.Cancel += OnCancel;

            // The controller instance may be null, so handlers are attached only when it exists;
            // DetachProgressHandlers makes the same check before removing them.
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress += OnShowProgressBar;
                AbstractController.m_instance.FinishProgress += OnHideProgressBar;
            }

            // Shows step 0 straight away, so the view opens on the first tab with Back disabled.
            showTab();
        }

        public IWorkspace Workspace
        {
            get { return this.m_curWorkspace; }
        }

        public OperationType OpType
        {
            get { return this.m_opType; }
        }

        public IImportTask ImportFile
        {
            get { return this.m_importFile; }
            set { this.m_importFile = value; }
        }

        public IImportResult ImportSource
        {
            get { return this.m_importData; }
            set { this.m_importData = value; }
        }

        public IWizardTab CurrentTab
        {
            get { return this.m_view.CurrentTab; }
        }

        private delegate void UpdateProgress(object sender, EventArgs e);

        private void OnShowProgressBar(object sender, EventArgs e)
        {
            // When the view reports that an invoke is required, the handler re-posts itself
            // through the view, so ShowProgress runs on the view's own thread.
            if (m_view.ViewInvokeRequired)
            {
                m_view.ViewInvoke(new UpdateProgress(OnShowProgressBar), sender, e);
                return;
            }
            // A null sender applies to any wizard. A non-null sender must be this view, so
            // progress raised for other views is ignored.
            if ((sender != null) && sender != this.m_view)
                return;
            this.m_view.ShowProgress(true);
        }

        private void OnHideProgressBar(object sender, EventArgs e)
        {

            if ((sender != null) && sender != this.m_view)
                return;
            this.m_view.ShowProgress(false);
        }

        private void OnCancel(object sender, EventArgs e)
        {
            // The pending import result is rolled back with CancelChanges only on the last step or
            // beyond; on earlier steps Cancel just closes the form.
            if ((this.m_step >= this.m_view.StepCount - 1) && this.m_importData != null)
            {
                this.m_importData.CancelChanges();
            }

            this.m_view.CloseForm(false);
        }

        private void OnPreviousTab(object sender, EventArgs e)
        {
            m_step--;
            // Walks backward past skippable tabs but never tests step 0, so the first tab can
            // always be reached. Example: from step 3 with tab 2 skippable, the step goes to 2 and
            // then stops at 1.
            while (m_step > 0)
            {
                if (!this.m_view.SkipTab(m_step))
                {
                    break;
                }
                m_step--;
            }
            showTab();
        }

        private void OnNextTab(object sender, EventArgs e)
        {
            // The current tab's presenter can refuse the move; when it returns false the step
            // stays unchanged.
            if (!this.m_view.CurrentTab.Presenter.GoNext())
                return;

            m_step = m_step + 1;
            while (m_step < this.m_view.StepCount)
            {
                if (!this.m_view.SkipTab(m_step))
                {
                    break;
                }
                m_step++;
            }
            // When the last tab was current, or every tab after it was skippable, the step reaches
            // StepCount and the form closes with true.
            if (m_step >= this.m_view.StepCount)
            {
                //Close Form
                this.m_view.CloseForm(true);
                return;
            }
            showTab();
        }
        private void showTab()
        {
            this.m_view.ShowStep(m_step);
            this.m_view.EnableBackBtn(m_step > 0);
            // Passes true on the last step so the view can relabel Next. With 4 steps, step 3
            // passes true.
            this.m_view.SetNextBtnText(m_step >= this.m_view.StepCount - 1);
        }

        /// <summary>
        /// Removes the progress handlers; without this call the controller keeps delegates that
        /// point to this presenter.
        /// </summary>
        public void DetachProgressHandlers()
        {
            if (AbstractController.getInstance() != null)
            {
                AbstractController.m_instance.StartProgress -= OnShowProgressBar;
                AbstractController.m_instance.FinishProgress -= OnHideProgressBar;
            }
        }
    }
}
