/*
 * Binds the execution options page to the ExecutionOptions object obtained through the main
 * presenter. The constructor copies login attempts, re-login wait period, the update-check flag
 * and update frequency into the view. It then subscribes to the view's four change events. Each
 * handler copies the one edited value straight back into the option, so the option holds every
 * edit as it happens and the inherited empty SaveChanges is enough when the main presenter
 * persists it.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;

namespace Lanvivio.ConfigManagerUI.Presenters
{

    public class ExecutionOptionsPresenter : BaseConfigPresenter
    {

        public ExecutionOptionsPresenter(IExecutionOptionsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // Must run first, because every following line casts m_configOption to
            // IExecutionOptions. The change handlers are attached only after the initial values
            // are copied in, so those loading assignments are not routed back through them.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ExecutionOptions));
            ((IExecutionOptionsView)m_view).LoginAttempts = ((IExecutionOptions)m_configOption).LoginAttempts;
            ((IExecutionOptionsView)m_view).WaitPeriod = ((IExecutionOptions)m_configOption).ReLoginWaitPeriod;
            ((IExecutionOptionsView)m_view).CheckUpdate = ((IExecutionOptions)m_configOption).CheckForUpdates;
            ((IExecutionOptionsView)m_view).UpdateFrequency = ((IExecutionOptions)m_configOption).UpdateFrequency;

            ((IExecutionOptionsView)m_view).LoginAttemptsChanged += new System.EventHandler<System.EventArgs>(OnLoginAttemptsChanged);
            ((IExecutionOptionsView)m_view).WaitPeriodChanged += new System.EventHandler<System.EventArgs>(OnWaitPeriodChanged);
            ((IExecutionOptionsView)m_view).UpdateChanged += new System.EventHandler<System.EventArgs>(OnUpdateChanged);
            ((IExecutionOptionsView)m_view).UpdateFrequencyChanged += new System.EventHandler<System.EventArgs>(OnUpdateFrequencyChanged);
        }

        private void OnWaitPeriodChanged(object sender, System.EventArgs e)
        {
            ((IExecutionOptions)m_configOption).ReLoginWaitPeriod = ((IExecutionOptionsView)m_view).WaitPeriod;
        }

        private void OnLoginAttemptsChanged(object sender, System.EventArgs e)
        {
            ((IExecutionOptions)m_configOption).LoginAttempts = ((IExecutionOptionsView)m_view).LoginAttempts;
        }

        private void OnUpdateChanged(object sender, System.EventArgs e)
        {
            ((IExecutionOptions)m_configOption).CheckForUpdates = ((IExecutionOptionsView)m_view).CheckUpdate;
        }

        private void OnUpdateFrequencyChanged(object sender, System.EventArgs e)
        {
            ((IExecutionOptions)m_configOption).UpdateFrequency = ((IExecutionOptionsView)m_view).UpdateFrequency;
        }
    }
}
