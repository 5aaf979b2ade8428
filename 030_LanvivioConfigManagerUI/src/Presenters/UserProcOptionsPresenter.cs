/*
 * Presents the processing options page over the ProcessingOptions object. The constructor fills
 * the view with a role list and available languages taken from outside the option, plus the
 * option's default role, default language and immediate-alert flag. Unlike the execution page,
 * edits stay in the view until the main presenter calls SaveChanges on save. SaveChanges then
 * copies the three values back and logs each one.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.GARRORIX.AdminSettings.Platform;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    public class UserProcOptionsPresenter : BaseConfigPresenter
    {
        public UserProcOptionsPresenter(IUserProcOptionsView view, MainOptionsPresenter mainPresenter) 
            : base(view, mainPresenter)
        {

            // The option is fetched first. The role list on the next line comes from
            // Common.RoleList rather than from the option, and it is never written back.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(ProcessingOptions));
            ((IUserProcOptionsView)m_view).AllRoles = Lanvivio.Client.GARRORIX.AdminSettings.Platform.Common.RoleList();
            ((IUserProcOptionsView)m_view).AvailableLangauges = LanguagePreferences.GetAvailableLanguages();
            ((IUserProcOptionsView)m_view).DefaultRole = ((IProcessingOptions)m_configOption).DefaultParticipantRole;
            ((IUserProcOptionsView)m_view).DefaultLangauage =
                LanguagePreferences.GetLocalizedUserLanguage(((IProcessingOptions)m_configOption).DefaultLanguagePreference);
            ((IUserProcOptionsView)m_view).SendAlertImmediate = ((IProcessingOptions)m_configOption).SendAlertImmediately;
        }

        

        public override void SaveChanges()
        {
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options Start:", LogMessageType.Information, LogMessagePriority.Low);
            ((IProcessingOptions)m_configOption).DefaultParticipantRole =
                ((IUserProcOptionsView)m_view).DefaultRole;
            // Logs the value read back from the option after assignment, not the raw view value.
            ILCLogging.HandleLogging("Default Participant Role:" + ((IProcessingOptions)m_configOption).DefaultParticipantRole, LogMessageType.Information, LogMessagePriority.Low);

            ((IProcessingOptions)m_configOption).DefaultLanguagePreference =
                LanguagePreferences.GetLanguageFromString(((IUserProcOptionsView)m_view).DefaultLangauage);
            ILCLogging.HandleLogging("Default Language Preference:" + ((IProcessingOptions)m_configOption).DefaultLanguagePreference, LogMessageType.Information, LogMessagePriority.Low);

            ((IProcessingOptions)m_configOption).SendAlertImmediately =
                ((IUserProcOptionsView)m_view).SendAlertImmediate;
            ILCLogging.HandleLogging("SendAlertImmediately:" + ((IProcessingOptions)m_configOption).SendAlertImmediately.ToString(), LogMessageType.Information, LogMessagePriority.Low);
            ILCLogging.HandleLogging("Save Config Manager UI changes for Processing Options End:", LogMessageType.Information, LogMessagePriority.Low);
        }
    }


}
