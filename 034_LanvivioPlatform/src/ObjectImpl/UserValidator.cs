/*
 * Checks one WorkspaceUserDetails record and returns every failed rule as a string error code,
 * without stopping at the first failure. First and last names are checked for presence, forbidden
 * characters and maximum length. Organization is checked for presence and its own
 * forbidden-character set. E-mail is checked for presence, format and length, and placeholder
 * users skip all three checks. Phone is checked for presence, format and length. The limits and
 * character sets come from ParticipantFieldValidation and ParticipantPhoneValidation.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public static class UserValidator
    {
        /// <summary>
        /// Returns an empty array when the argument is null. Codes appear in field order: first
        /// name, last name, organization, e-mail, phone. Duplicates cannot occur, because each rule
        /// adds its code at most once.
        /// </summary>
        public static String[] GetErrorCodes(WorkspaceUserDetails workspaceUserDetails)
        {
            List<String> errorCodes = new List<string>();
            if (workspaceUserDetails != null)
            {
                // An empty name adds only the required code. The character and length checks run
                // only on a non-empty value, and both can fire for the same name.
                if (string.IsNullOrEmpty(workspaceUserDetails.FirstName))
                {
                    errorCodes.Add("PM_ImportDataFirstNameRequired");
                }
                else
                {
                    if (workspaceUserDetails.FirstName.IndexOfAny(ParticipantFieldValidation.NotAllowedChars) >= 0)
                    {
                        errorCodes.Add("PM_InvalidCharactersInFirstName");
                    }

                    if (workspaceUserDetails.FirstName.Length > ParticipantFieldValidation.NameValidation.Length)
                    {
                        errorCodes.Add("PM_FirstNameExceedingMaxLimit");
                    }
                }

                if (string.IsNullOrEmpty(workspaceUserDetails.LastName))
                {
                    errorCodes.Add("PM_ImportDataLastNameRequired");
                }
                else
                {
                    if (workspaceUserDetails.LastName.IndexOfAny(ParticipantFieldValidation.NotAllowedChars) >= 0)
                    {
                        errorCodes.Add("PM_InvalidCharactersInLastName");
                    }

                    if (workspaceUserDetails.LastName.Length > ParticipantFieldValidation.NameValidation.Length)
                    {
                        errorCodes.Add("PM_LastNameExceedingMaxLimit");
                    }
                }

                // Organization has no length check and uses its own forbidden-character set, not
                // the one used for names.
                if (string.IsNullOrEmpty(workspaceUserDetails.Organization))
                {
                    errorCodes.Add("PM_ImportDataOrganizationRequired");
                }
                else if (workspaceUserDetails.Organization.IndexOfAny(ParticipantFieldValidation.OrganizationNotAllowedChars) >= 0)
                {
                    errorCodes.Add("PM_InvalidCharactersInOrganizationName");
                }

                    // Placeholder users are exempt from all three e-mail checks, so an empty
                    // address is accepted for them.
                    if (String.IsNullOrEmpty(workspaceUserDetails.EmailId) && !workspaceUserDetails.IsPlaceHolderUser)
                {
                    errorCodes.Add("PM_ImportDataEMailIDRequired");
                }

                    // This check also runs on an empty address. Whether an empty address adds the
                    // invalid code as well as the required one depends on IsValidEMail.
                    if (!CommonUtilities.IsValidEMail(workspaceUserDetails.EmailId) && !workspaceUserDetails.IsPlaceHolderUser)
                {
                    errorCodes.Add("PM_ImportDataInvalidEMailID");
                }

                    if (!String.IsNullOrEmpty(workspaceUserDetails.EmailId) && (workspaceUserDetails.EmailId.Length > ParticipantFieldValidation.EmailValidation.Length) && !workspaceUserDetails.IsPlaceHolderUser)
                {
                    errorCodes.Add("PM_EmailTooLong");
                }

                if (string.IsNullOrEmpty(workspaceUserDetails.Phone))
                {
                    errorCodes.Add("PM_ImportDataPhoneNumberRequired");
                }

                // The phone format check runs even when the phone is empty, and unlike e-mail it
                // has no placeholder exemption.
                if (!CommonUtilities.IsValidPhoneNumber(workspaceUserDetails.Phone))
                {
                    errorCodes.Add("PM_ImportDataInvalidPhoneNumber");
                }

                if (!string.IsNullOrEmpty(workspaceUserDetails.Phone) && workspaceUserDetails.Phone.Length > ParticipantPhoneValidation.maxLength)
                {
                    errorCodes.Add("PM_PhoneNumberTooLong");
                }
            }

            return errorCodes.ToArray();
        }
    }
}
