/*
 * Binds the unsupported-character settings between an option object and its view: one replacement
 * character per field (first/last name, organization, group, telephone), each with an error code,
 * one remove-invalid flag per field, and a master enable flag. The constructor loads the option by
 * type, copies all of its values into the view, and subscribes eight handlers.
 * Replacement-character handlers store the new character and then report the option's error code
 * back through StatusEventArgs. Flag handlers just copy a boolean. SaveChanges copies everything
 * from the view again and logs each stored value. If the option is missing, the constructor and
 * SaveChanges both do nothing.
 */
using GARRORIX.AdminSettings.Platform.Interfaces;
using Lanvivio.Client.ClientCommon;
using Lanvivio.ConfigManagerUI.Interfaces;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;

namespace Lanvivio.ConfigManagerUI.Presenters
{
    /// <summary>
    /// UnsupportedCharactersSettingsViewPresenter
    /// </summary>
    public class UnsupportedCharactersSettingsViewPresenter : BaseConfigPresenter
    {
        /// <summary>
        ///  constructor method
        /// </summary>
        /// <param name="view">view object</param>
        /// <param name="mainPresenter">main view presenter object</param>
        public UnsupportedCharactersSettingsViewPresenter(IUnsupportedCharactersSettingsView view, MainOptionsPresenter mainPresenter)
            : base(view, mainPresenter)
        {
            // Unlike the protection-period presenter, a missing option is expected here and
            // checked for.
            this.m_configOption = this.m_mainOptPresenter.GetConfigOption(typeof(UnsupportedCharsSettings));
            if (this.m_configOption == null)
            {
                // Returning early skips both filling the view and subscribing handlers. The view
                // keeps whatever it had, and no edit can be written into a null option.
                return;
            }

            ((IUnsupportedCharactersSettingsView)this.m_view).EnableReplaceOrRemoveInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).IsReplaceOrRemoveInvalidChars;
            ((IUnsupportedCharactersSettingsView)this.m_view).FirstLastNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)this.m_view).FirstLastNameReplaceCharacterError = ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)this.m_view).OrganizationNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)this.m_view).OrganizationNameReplaceCharacterError = ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)this.m_view).GroupNameReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar;
            ((IUnsupportedCharactersSettingsView)this.m_view).GroupNameReplaceCharacterError = ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)this.m_view).TelephoneNumeberReplaceCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar;
            ((IUnsupportedCharactersSettingsView)this.m_view).TelephoneNumeberReplaceCharacterError = ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementCharErrorCd;
            ((IUnsupportedCharactersSettingsView)this.m_view).RemoveFirstLastNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars;
            ((IUnsupportedCharactersSettingsView)this.m_view).RemoveOrganizationNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars;
            ((IUnsupportedCharactersSettingsView)this.m_view).RemoveGroupNameInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars;
            ((IUnsupportedCharactersSettingsView)this.m_view).RemoveTelephoneNumeberInvalidCharacter = ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars;
            // Eight subscriptions: four for replacement characters and four for remove flags. The
            // master enable flag has no event, so it is read from the view only in SaveChanges.
            view.NewUserNameReplacementChar += OnNewUserNameReplacementChar;
            view.NewOrgReplacementChar += OnNewOrgReplacementChar;
            view.NewPhoneReplacementChar += OnNewPhoneReplacementChar;
            view.NewGroupReplacementChar += OnNewGroupReplacementChar;
            view.RemoveUnSupCharsInFirstLastNameChanged += OnRemoveUnSupCharsInFirstLastNameChanged;
            view.RemoveUnSupCharsInOrgNameChanged += OnRemoveUnSupCharsInOrgNameChanged;
            view.RemoveUnSupCharsInGroupNameChanged += OnRemoveUnSupCharsInGroupNameChanged;
            view.RemoveUnSupCharsInTelephoneNumberChanged += OnRemoveUnSupCharsInTelephoneNumberChanged;
        }

        /// <summary>
        ///  OnNewUserNameReplacementChar
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnNewUserNameReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).FirstLastNameReplaceCharacter;
            // The error code is read after the new character is assigned, so what gets reported is
            // the option's error state for the value just set.
            string errorCode = ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementCharErrorCd;

            // Only failure is signalled: Status is set to false on a non-empty code but never to
            // true here. A passing value therefore leaves whatever Status the args already
            // carried.
            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            // Message is assigned in both cases. Example: an empty code leaves Status unchanged
            // and sets Message to empty; the code "X" sets Status false and Message "X".
            e.Message = errorCode;
        }

        /// <summary>
        ///  OnNewOrgReplacementChar
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnNewOrgReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).OrganizationNameReplaceCharacter;
            // Same store-then-read-back sequence as the first/last name handler, using the
            // organization name's own error code.
            string errorCode = ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementCharErrorCd;

            // A non-empty organization error code marks the status as failed; an empty one leaves
            // Status as it was.
            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            // The message always carries the organization code, including null or empty.
            e.Message = errorCode;
        }

        /// <summary>
        ///  OnRemoveUnSupCharsInFirstLastNameChanged
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnRemoveUnSupCharsInFirstLastNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveFirstLastNameInvalidCharacter;
        }

        /// <summary>
        ///  OnRemoveUnSupCharsInOrgNameChanged
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnRemoveUnSupCharsInOrgNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveOrganizationNameInvalidCharacter;
        }

        /// <summary>
        ///  OnRemoveUnSupCharsInGroupNameChanged
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnRemoveUnSupCharsInGroupNameChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveGroupNameInvalidCharacter;
        }

        /// <summary>
        ///  OnRemoveUnSupCharsInTelephoneNumberChanged
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnRemoveUnSupCharsInTelephoneNumberChanged(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveTelephoneNumeberInvalidCharacter;
        }


        /// <summary>
        ///  OnNewPhoneReplacementChar
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnNewPhoneReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).TelephoneNumeberReplaceCharacter;
            // Telephone number follows the same pattern: store the character from the view, then
            // read the option's telephone error code.
            string errorCode = ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementCharErrorCd;

            // Failure is flagged only for a non-empty code.
            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            // The message is set whether or not the status was changed.
            e.Message = errorCode;
        }

        /// <summary>
        ///  OnNewGroupReplacementChar
        /// </summary>
        /// <param name="sender">event object</param>
        /// <param name="e">StatusEventArgs object</param>
        private void OnNewGroupReplacementChar(object sender, StatusEventArgs e)
        {
            ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).GroupNameReplaceCharacter;
            // Group name follows the same pattern, reading the group error code after the
            // assignment.
            string errorCode = ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementCharErrorCd;

            // A non-empty group error code sets Status to false; nothing sets it back to true.
            if (!string.IsNullOrEmpty(errorCode))
            {
                e.Status = false;
            }

            // The group code is returned as the message even when empty.
            e.Message = errorCode;
        }

        /// <summary>
        /// save changes
        /// </summary>
        public override void SaveChanges()
        {
            // Same guard as the constructor: without an option there is nothing to save into, and
            // handlers were never attached.
            if (this.m_configOption == null)
            {
                return;
            }
            // Start and end log lines bracket the per-value log entries written during one save.
            ILCLogging.HandleLogging("Save Config Manager UI changes for Unsupported Characters Settings Start:");
            ((IUnsupportedCharactersSettings)this.m_configOption).IsReplaceOrRemoveInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).EnableReplaceOrRemoveInvalidCharacter;
            // The enable flag is stored only here, because no view event updates it between saves.
            ILCLogging.HandleLogging("IsReplaceOrRemoveInvalidChars=" + ((IUnsupportedCharactersSettings)this.m_configOption).IsReplaceOrRemoveInvalidChars.ToString());

            ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).FirstLastNameReplaceCharacter;
            // Replacement characters are copied again even though their handlers already stored
            // them on each edit. Error codes are not read or reported in this pass, so the value
            // is stored whatever its error state.
            ILCLogging.HandleLogging("UserNameReplacementChar=" + ((IUnsupportedCharactersSettings)this.m_configOption).UserNameReplacementChar);
            ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).OrganizationNameReplaceCharacter;
            // Each log entry prints the value read back from the option after assignment, not the
            // raw view value.
            ILCLogging.HandleLogging("OrgNameReplacementChar=" + ((IUnsupportedCharactersSettings)this.m_configOption).OrgNameReplacementChar);
            ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).GroupNameReplaceCharacter;
            // Group character is stored and logged the same way as the name and organization
            // characters.
            ILCLogging.HandleLogging("GroupNameReplacementChar=" + ((IUnsupportedCharactersSettings)this.m_configOption).GroupNameReplacementChar);
            ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar = ((IUnsupportedCharactersSettingsView)this.m_view).TelephoneNumeberReplaceCharacter;
            // Telephone replacement character is the last of the four characters copied in this
            // pass.
            ILCLogging.HandleLogging("PhoneNoReplacementChar=" + ((IUnsupportedCharactersSettings)this.m_configOption).PhoneNoReplacementChar);

            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveFirstLastNameInvalidCharacter;
            // The remove flags follow the characters. They are logged through ToString, which
            // writes True or False.
            ILCLogging.HandleLogging("RemoveUserNameInvalidChars=" + ((IUnsupportedCharactersSettings)this.m_configOption).RemoveUserNameInvalidChars.ToString());
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveOrganizationNameInvalidCharacter;
            // Organization remove flag, copied from the view and logged from the option.
            ILCLogging.HandleLogging("RemoveOrgInvalidChars=" + ((IUnsupportedCharactersSettings)this.m_configOption).RemoveOrgInvalidChars.ToString());
            ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveGroupNameInvalidCharacter;
            // Group remove flag, handled the same way.
            ILCLogging.HandleLogging("RemoveGroupInvalidChars=" + ((IUnsupportedCharactersSettings)this.m_configOption).RemoveGroupInvalidChars.ToString());
            ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars = ((IUnsupportedCharactersSettingsView)this.m_view).RemoveTelephoneNumeberInvalidCharacter;
            // Telephone remove flag is the last value copied before the end marker.
            ILCLogging.HandleLogging("RemovePhoneInvalidChars=" + ((IUnsupportedCharactersSettings)this.m_configOption).RemovePhoneInvalidChars.ToString());
            // End marker, written only when the option exists, since the guard above returns
            // before the start marker too.
            ILCLogging.HandleLogging("Save Config Manager UI changes for Unsupported Characters Settings End:");
        }
    }
}
