namespace Lanvivio.Common
{
    /// <summary>
    /// Limits for participant names, organizations and e-mail addresses, and the characters names
    /// and organizations may not contain.
    /// </summary>
    public static class ParticipantFieldValidation
    {
        public static char[] NotAllowedChars = { '/', '@', '~', '%', '+', ':', '{', '}', '(', ')', '[', ']', '<', '>', '|', '`', ',', ';', '\\', '"' };

        public static char[] OrganizationNotAllowedChars = { '/', '@', ',', '~', '%', '+', ':', '{', '}', '(', ')', '[', ']', '<', '>', '|', '`', ';', '\\', '"' };

        /// <summary>
        /// First, last, sort and alphabetical names.
        /// </summary>
        public static class NameValidation
        {
            public static int Length = 29;
        }

        public static class OrganizationValidation
        {
            public static int Length = 48;
        }

        public static class EmailValidation
        {
            public static int Length = 100;
        }
    }
}
