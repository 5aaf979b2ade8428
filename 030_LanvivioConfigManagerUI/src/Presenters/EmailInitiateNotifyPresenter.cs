/*
 * Follows the same pattern for the job-start e-mail. The constructor copies the body and subject
 * from the EmailInitiateOptions object into the view, and SaveChanges copies them back in the same
 * order, logging each after it is set; there is no include-output flag here.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class EmailInitiateNotifyPresenter : BaseConfigPresenter
    {
        public EmailInitiateNotifyPresenter(
            IEmailInitiateNotifyView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(EmailInitiateOptions));
            view.Body = ((IEmailInitiateOptions)m_configOption).Body;
            view.Subject = ((IEmailInitiateOptions)m_configOption).Subject;
        }

        /// <summary>
        /// Values reach the option only when this runs; until then the option keeps the text loaded
        /// in the constructor.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Initiate Options Start:", LogMessageType.DEBUG);
            ((IEmailInitiateOptions)m_configOption).Body = ((IEmailInitiateNotifyView)m_view).Body;
            ILCLogging.HandleLogging("Email Body:" + ((IEmailInitiateOptions)m_configOption).Body, LogMessageType.DEBUG);
            ((IEmailInitiateOptions)m_configOption).Subject = ((IEmailInitiateNotifyView)m_view).Subject;
            ILCLogging.HandleLogging("Email Subject:" + ((IEmailInitiateOptions)m_configOption).Subject, LogMessageType.DEBUG);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Initiate Options End:", LogMessageType.DEBUG);
        } //SaveChanges
    }
}
