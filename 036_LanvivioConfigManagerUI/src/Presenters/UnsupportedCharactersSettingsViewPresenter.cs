/*
 * Connects the unsupported-characters settings page to the shared settings object that the main
 * presenter returns for UnsupportedCharsSettings. When that object exists, the constructor copies
 * into the view the master replace-or-remove flag, the four replacement characters with their
 * error codes, and the four remove flags, then attaches eight handlers. Four handlers write a
 * replacement character into the settings object as soon as it changes and report the object's
 * error code through the event arguments. The other four copy a remove checkbox straight across.
 * SaveChanges copies all nine values again and logs each, so the object matches the page at save
 * time, including the master flag that no handler covers.
 */
namespace Lanvivio.ConfigManagerUI.Presenters
{
    using System;
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.ConfigManagerUI.Interfaces;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
    using GARRORIX.AdminSettings.Platform.Interfaces;

    /// <summary>
    /// To Handle Unsupported Character Data in ConfigManager tool
    /// </summary>
    public class UnsupportedCharactersSettingsViewPresenter : BaseConfigPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedCharactersSettingsViewPresenter"/> class.
        /// </summary>
        /// <param name="view">
        /// The view.
        /// </param>
        /// <param name="mainPresenter">
        /// The main presenter.
        /// </param>
        public UnsupportedCharactersSettingsViewPresenter(IUnsupportedCharactersSettingsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {            
            // The settings object is looked up by type and kept in the base field shared by every
            // handler and SaveChanges.
            m_configOption = m_mainOptPresenter.GetConfigOption(typeof(UnsupportedCharsSettings));
            // With no settings object, the constructor returns before filling the view or
            // attaching any handler. The page then keeps its own defaults, no handler runs, and
            // SaveChanges returns early at its own null check.
            if (m_configOption == null)
            {
                return;
            }

            ((IUnsupportedCharactersSettingsView)m_view).EnableReplaceOrRemoveInvalidCharacter = ((IUnsupportedCharactersSettings)m_configOption).IsReplaceOrRemoveInvalidChars;
            ((IUnsupportedCharactersSettingsView)m_view).FirstLastNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)m_view).FirstLastNameReplaceCharacterError = ((IUnsupportedCharactersSettings)m_configOption).UserNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)m_view).OrganizationNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)m_view).OrganizationNameReplaceCharacterError = ((IUnsupportedCharactersSettings)m_configOption).OrgNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)m_view).GroupNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)m_view).GroupNameReplaceCharacterError = ((IUnsupportedCharactersSettings)m_configOption).GroupNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)m_view).TelephoneNumeberReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar;
            ((IUnsupportedCharactersSettingsView)m_view).TelephoneNumeberReplaceCharacterError = ((IUnsupportedCharactersSettings)m_configOption).PhoneNoReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)m_view).RemoveFirstLastNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars;
            ((IUnsupportedCharactersSettingsView)m_view).RemoveOrganizationNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars;
            ((IUnsupportedCharactersSettingsView)m_view).RemoveGroupNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars;
            ((IUnsupportedCharactersSettingsView)m_view).RemoveTelephoneNumeberInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars;

            // Register for State changes
            view.NewUserNameReplacementChar += new EventHandler<StatusEventArgs>(OnNewUserNameReplacementChar);
            // Handlers are attached only after all view fields are filled, so the initial
            // assignments above run with none of them attached. Character handlers and remove-flag
            // handlers are wired to separate view events.
            view.NewOrgReplacementChar += new EventHandler<StatusEventArgs>(OnNewOrgReplacementChar);
            view.NewPhoneReplacementChar += new EventHandler<StatusEventArgs>(OnNewPhoneReplacementChar);
            view.NewGroupReplacementChar += new EventHandler<StatusEventArgs>(OnNewGroupReplacementChar);
            // The four remove-flag events go to handlers that carry no error code and leave the
            // event arguments untouched.
            view.RemoveUnSupCharsInFirstLastNameChanged += new EventHandler<StatusEventArgs>(OnRemoveUnSupCharsInFirstLastNameChanged);
            view.RemoveUnSupCharsInOrgNameChanged += new EventHandler<StatusEventArgs>(OnRemoveUnSupCharsInOrgNameChanged);
            view.RemoveUnSupCharsInGroupNameChanged += new EventHandler<StatusEventArgs>(OnRemoveUnSupCharsInGroupNameChanged);
            view.RemoveUnSupCharsInTelephoneNumberChanged += new EventHandler<StatusEventArgs>(OnRemoveUnSupCharsInTelephoneNumberChanged);
        }

        /// <summary>
        /// To keep only latest error message for user name replacement character
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewUserNameReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar = ((IUnsupportedCharactersSettingsView)m_view).FirstLastNameReplaceCharacter;
            // The error code is read right after the character is written, so it belongs to the
            // value just entered.
            var result = ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementCharErrorCd;
            if (!string.IsNullOrEmpty(result))
            {
                // Status is only cleared here, never set to true. When there is no error code, it
                // keeps whatever value the event arguments already carried.
                e.Status = false;
            }

            // The message is replaced on every call, even with a null or empty code. The view gets
            // only the newest error for this field, and an earlier one is cleared once the
            // character passes.
            e.Message = result;
        }

        /// <summary>
        /// To keep only latest error message for organization name replacement character
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewOrgReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar = ((IUnsupportedCharactersSettingsView)m_view).OrganizationNameReplaceCharacter;
            // This follows the same pattern as the user name handler, for the organization name
            // character and its error code.
            var result = ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementCharErrorCd;
            if (!string.IsNullOrEmpty(result))
            {
                e.Status = false;
            }

            e.Message = result;
        }

        /// <summary>
        /// Copies the first and last name remove checkbox into the settings object at once. It
        /// reports nothing back, so the sender and event arguments go unused.
        /// </summary>
        private void OnRemoveUnSupCharsInFirstLastNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars = ((IUnsupportedCharactersSettingsView)m_view).RemoveFirstLastNameInvalidCharacter;
        }

        /// <summary>
        /// Makes the same immediate copy for the organization name remove checkbox, with no error
        /// code or status.
        /// </summary>
        private void OnRemoveUnSupCharsInOrgNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars = ((IUnsupportedCharactersSettingsView)m_view).RemoveOrganizationNameInvalidCharacter;
        }

        /// <summary>
        /// Makes the same immediate copy for the group name remove checkbox, with no error code or
        /// status.
        /// </summary>
        private void OnRemoveUnSupCharsInGroupNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars = ((IUnsupportedCharactersSettingsView)m_view).RemoveGroupNameInvalidCharacter;
        }

        /// <summary>
        /// Makes the same immediate copy for the telephone number remove checkbox, with no error
        /// code or status.
        /// </summary>
        private void OnRemoveUnSupCharsInTelephoneNumberChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars = ((IUnsupportedCharactersSettingsView)m_view).RemoveTelephoneNumeberInvalidCharacter;
        }


        /// <summary>
        /// To keep only latest error message for phone number replacement character
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewPhoneReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar = ((IUnsupportedCharactersSettingsView)m_view).TelephoneNumeberReplaceCharacter;
            // This follows the same pattern as the other character handlers, for the phone number
            // replacement character and PhoneNoReplacementCharErrorCd.
            var result = ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementCharErrorCd;
            
            if (!string.IsNullOrEmpty(result))
            {
                e.Status = false;
            }

            e.Message = result;
        }

        /// <summary>
        /// To keep only latest error message for group name replacement character
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The StatusEventArgs.
        /// </param>
        private void OnNewGroupReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar = ((IUnsupportedCharactersSettingsView)m_view).GroupNameReplaceCharacter;
            // This follows the same pattern for the group name replacement character and
            // GroupNameReplacementCharErrorCd.
            var result = ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementCharErrorCd;
            if (!string.IsNullOrEmpty(result))
            {
                e.Status = false;
            }

            e.Message = result;
        }

        /// <summary>
        /// The save changes.
        /// </summary>
        public override void SaveChanges()
        {
            // Returns without logging or copying anything when the constructor found no settings
            // object, matching its early return.
            if (m_configOption == null)
            {
                return;               
            }

            // The master flag has no change handler, so this is the only place where the page's
            // value reaches the settings object.
            ILCLogging.HandleLogging("Save Config Manager UI changes for Unsupported Characters Settings Start:", LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).IsReplaceOrRemoveInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).EnableReplaceOrRemoveInvalidCharacter;
            // Each value is read back from the settings object for the log, so the log shows what
            // the object holds after the assignment rather than the raw view value.
            ILCLogging.HandleLogging("IsReplaceOrRemoveInvalidChars=" + ((IUnsupportedCharactersSettings)m_configOption).IsReplaceOrRemoveInvalidChars.ToString(), LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).FirstLastNameReplaceCharacter;
            ILCLogging.HandleLogging("UserNameReplacementChar=" + ((IUnsupportedCharactersSettings)m_configOption).UserNameReplacementChar, LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).OrganizationNameReplaceCharacter;
            ILCLogging.HandleLogging("OrgNameReplacementChar=" + ((IUnsupportedCharactersSettings)m_configOption).OrgNameReplacementChar, LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).GroupNameReplaceCharacter;
            ILCLogging.HandleLogging("GroupNameReplacementChar=" + ((IUnsupportedCharactersSettings)m_configOption).GroupNameReplacementChar, LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).TelephoneNumeberReplaceCharacter;
            ILCLogging.HandleLogging("PhoneNoReplacementChar=" + ((IUnsupportedCharactersSettings)m_configOption).PhoneNoReplacementChar, LogMessageType.Debug, LogMessagePriority.High);

            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveFirstLastNameInvalidCharacter;
            ILCLogging.HandleLogging("RemoveUserNameInvalidChars=" + ((IUnsupportedCharactersSettings)m_configOption).RemoveUserNameInvalidChars.ToString(), LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveOrganizationNameInvalidCharacter;
            ILCLogging.HandleLogging("RemoveOrgInvalidChars=" + ((IUnsupportedCharactersSettings)m_configOption).RemoveOrgInvalidChars.ToString(), LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveGroupNameInvalidCharacter;
            ILCLogging.HandleLogging("RemoveGroupInvalidChars=" + ((IUnsupportedCharactersSettings)m_configOption).RemoveGroupInvalidChars.ToString(), LogMessageType.Debug, LogMessagePriority.High);
            ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveTelephoneNumeberInvalidCharacter;
            ILCLogging.HandleLogging("RemovePhoneInvalidChars=" + ((IUnsupportedCharactersSettings)m_configOption).RemovePhoneInvalidChars.ToString(), LogMessageType.Debug, LogMessagePriority.High);

            ILCLogging.HandleLogging("Save Config Manager UI changes for Unsupported Characters Settings End:", LogMessageType.Debug, LogMessagePriority.High);
        }
    }
}
