/*
 * Moves the completion e-mail's body, subject and include-output flag between the
 * EmailCompleteOptions object and its view. The constructor fills the view, and SaveChanges writes
 * the view's current values back, logging each one. Nothing is stored on the option between those
 * two points, so edits in the view reach the option only when SaveChanges runs.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class EmailCompleteNotifyPresenter : BaseConfigPresenter
    {
        public EmailCompleteNotifyPresenter(
            IEmailCompleteNotifyView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(EmailCompleteOptions));
            view.Body = ((IEmailCompleteOptions)m_configOption).Body;
            view.Subject = ((IEmailCompleteOptions)m_configOption).Subject;
            view.IncludeOutput = ((IEmailCompleteOptions)m_configOption).IncludeOutputFile;
        }

        /// <summary>
        /// Reads the view at call time, so it captures whatever the user has entered by then; the
        /// flag is logged through ToString as True or False.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Complete Options Start:", LogMessageType.DEBUG);
            ((IEmailCompleteOptions)m_configOption).Body = ((IEmailCompleteNotifyView)m_view).Body;
            ILCLogging.HandleLogging("Email Body:" + ((IEmailCompleteOptions)m_configOption).Body, LogMessageType.DEBUG);
            ((IEmailCompleteOptions)m_configOption).Subject = ((IEmailCompleteNotifyView)m_view).Subject;
            ILCLogging.HandleLogging("Email Subject:" + ((IEmailCompleteOptions)m_configOption).Subject, LogMessageType.DEBUG);
            ((IEmailCompleteOptions)m_configOption).IncludeOutputFile = ((IEmailCompleteNotifyView)m_view).IncludeOutput;
            ILCLogging.HandleLogging("Include Output File:" + ((IEmailCompleteOptions)m_configOption).IncludeOutputFile.ToString(), LogMessageType.DEBUG);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Complete Options End:", LogMessageType.DEBUG);
        } //SaveChanges
    }
}
