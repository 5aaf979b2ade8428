/*
 * Maps the four notification checkboxes to the EmailNotificationOptions object, loading them in
 * the constructor and writing them back in SaveChanges with a debug log line for each.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class EmailNotificationOptionsPresenter : BaseConfigPresenter
    {
        public EmailNotificationOptionsPresenter(
            IEmailNotificationOptionsView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(EmailNotificationOptions));
            // The view and option names differ: OnStart pairs with OnJobInitiation, OnComplete
            // with OnSuccess and OnAll with Always; only OnError matches.
            view.OnStart = ((IEmailNotification)m_configOption).OnJobInitiation;
            view.OnError = ((IEmailNotification)m_configOption).OnError;
            view.OnComplete = ((IEmailNotification)m_configOption).OnSuccess;
            view.OnAll = ((IEmailNotification)m_configOption).Always;
        }

        /// <summary>
        /// Writes the four flags using the same pairing as the constructor; each is read from the
        /// view at call time and logged through ToString as True or False. Nothing here ties Always
        /// to the other three, so all four are stored exactly as the user left them.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Notification Start:", LogMessageType.DEBUG);
            ((IEmailNotification)m_configOption).OnJobInitiation = ((IEmailNotificationOptionsView)m_view).OnStart;
            ILCLogging.HandleLogging("On Job Initiation:" + ((IEmailNotification)m_configOption).OnJobInitiation.ToString(), LogMessageType.DEBUG);
            ((IEmailNotification)m_configOption).OnError = ((IEmailNotificationOptionsView)m_view).OnError;
            ILCLogging.HandleLogging("On Job Error:" + ((IEmailNotification)m_configOption).OnError.ToString(), LogMessageType.DEBUG);
            ((IEmailNotification)m_configOption).OnSuccess = ((IEmailNotificationOptionsView)m_view).OnComplete;
            ILCLogging.HandleLogging("On Job Success:" + ((IEmailNotification)m_configOption).OnSuccess.ToString(), LogMessageType.DEBUG);
            ((IEmailNotification)m_configOption).Always = ((IEmailNotificationOptionsView)m_view).OnAll;
            ILCLogging.HandleLogging("Always:" + ((IEmailNotification)m_configOption).Always.ToString(), LogMessageType.DEBUG);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Notification End:", LogMessageType.DEBUG);
        } //SaveChanges
    }
}
