/*
 * Binds SMTP settings to the EmailSetupOptions object. The constructor loads the server, port,
 * sender, user and password into the view and hooks two events. The sender and user-id events each
 * store their one field on the option at once and report its error code. SaveChanges later writes
 * all five fields, so the sender and user id are assigned again there.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.ConfigManagerUI.Interfaces;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class EmailSetupOptionsPresenter : BaseConfigPresenter
    {
        public EmailSetupOptionsPresenter(
            IEmailSetupOptionsView view,
            MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(EmailSetupOptions));

            view.SmtpServer = ((IEmailSetupOptions)m_configOption).SmtpServer;
            view.SmtpPort = ((IEmailSetupOptions)m_configOption).SmtpPort;
            view.SendFrom = ((IEmailSetupOptions)m_configOption).SendFrom;
            view.SmtpUser = ((IEmailSetupOptions)m_configOption).UserId;
            view.SmtpPassword = ((IEmailSetupOptions)m_configOption).UserPassword;
            view.NewFromEmail += OnNewFromEmail;
            view.NewCredEmail += OnNewCredEmail;
        }

        /// <summary>
        /// Raised by NewFromEmail; the sender address goes onto the option immediately and
        /// EmailFromErrorCd is read after that assignment, and a null or empty code leaves Status
        /// unchanged while Message is always assigned.
        /// </summary>
        private void OnNewFromEmail(object sender, StatusEventArgs e)
        {
            ((IEmailSetupOptions)m_configOption).SendFrom = ((IEmailSetupOptionsView)m_view).SendFrom;
            string errorCode = ((IEmailSetupOptions)m_configOption).EmailFromErrorCd;

            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            e.Message = errorCode;
        }

        /// <summary>
        /// Works like OnNewFromEmail for the user id, checked against EmailCredErrorCd; only UserId
        /// is stored here, and the password waits for SaveChanges.
        /// </summary>
        private void OnNewCredEmail(object sender, StatusEventArgs e)
        {
            ((IEmailSetupOptions)m_configOption).UserId = ((IEmailSetupOptionsView)m_view).SmtpUser;
            string errorCode = ((IEmailSetupOptions)m_configOption).EmailCredErrorCd;

            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            e.Message = errorCode;
        }

        /// <summary>
        /// Writes the server, port, sender, user id and password in that order; each field except
        /// the password is followed by a log line of its value.
        /// </summary>
        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Setup Options Start:", LogMessageType.DEBUG);
            ((IEmailSetupOptions)m_configOption).SmtpServer = ((IEmailSetupOptionsView)m_view).SmtpServer;
            ILCLogging.HandleLogging("SmtpServer:" + ((IEmailSetupOptions)m_configOption).SmtpServer, LogMessageType.DEBUG);
            ((IEmailSetupOptions)m_configOption).SmtpPort = ((IEmailSetupOptionsView)m_view).SmtpPort;
            ILCLogging.HandleLogging("SmtpPort:" + ((IEmailSetupOptions)m_configOption).SmtpPort, LogMessageType.DEBUG);
            ((IEmailSetupOptions)m_configOption).SendFrom = ((IEmailSetupOptionsView)m_view).SendFrom;
            ILCLogging.HandleLogging("SendFrom:" + ((IEmailSetupOptions)m_configOption).SendFrom, LogMessageType.DEBUG);
            ((IEmailSetupOptions)m_configOption).UserId = ((IEmailSetupOptionsView)m_view).SmtpUser;
            ILCLogging.HandleLogging("User Id:" + ((IEmailSetupOptions)m_configOption).UserId, LogMessageType.DEBUG);
            ((IEmailSetupOptions)m_configOption).UserPassword = ((IEmailSetupOptionsView)m_view).SmtpPassword;
            ILCLogging.HandleLogging("Save Config Manager UI changes for Email Setup Options End:", LogMessageType.DEBUG);
        } //SaveChanges
    }
}
