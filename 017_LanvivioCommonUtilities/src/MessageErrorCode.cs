/*
 * Supplies error-code strings read from application settings, plus two lookup tables that
 * translate a server error code to a UI code and a UI code to a resource key. The public codes are
 * read once when the type is first used, so later edits to the config file are not reflected in
 * these fields. Both lookups return an empty string for an unknown code, so chaining them turns an
 * unmapped server code into an empty resource key rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace Lanvivio.Common.Utilities
{
    public class MessageErrorCode
    {
        /// <summary>
        /// Keyed by server error code with the default string comparer, so matching is exact and
        /// case-sensitive.
        /// </summary>
        private static Dictionary<String, String> m_ServerToUI = new Dictionary<String, String>();
        private static Dictionary<String, String> m_UItoResourceFile = new Dictionary<String, String>();

        /// <summary>
        /// NameValueCollection.Get returns null for a missing key, so a setting absent from the
        /// config leaves the matching field null.
        /// </summary>
        public static String ERROR_CODE_INVALID_SESSION_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_INVALID_SESSION_EXCEPTION");
        public static String ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_SESSION_NOT_FOUND_EXCEPTION");
        public static String ERROR_CODE_USER_AUTHENTICATION_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_USER_AUTHENTICATION_EXCEPTION");
        public static String ERROR_CODE_PASSWORD_RESET_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PASSWORD_RESET_EXCEPTION");
        public static String ERROR_CODE_MULTI_LOGON_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_MULTI_LOGON_EXCEPTION");
        public static String ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PASSWORD_NO_LONGER_VALID_EXCEPTION");
        public static String ERROR_CODE_PERMISSION_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PERMISSION_EXCEPTION");
        public static String ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION = ConfigurationManager.AppSettings.Get("WSBCONFIG_5X_SERVER_ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION");
        public static String ERROR_CODE_TICKET_NOT_FOUND = ConfigurationManager.AppSettings.Get("WSBCONFIG_CGL_ERROR_CODE_TICKET_NOT_FOUND");

   


        /// <summary>
        /// Returns the mapped UI code, or String.Empty when the server code has no entry; a null
        /// code makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public static String getServerToUIErorrCode(String serverErrorCode)
        {
            if (m_ServerToUI.ContainsKey(serverErrorCode))
            {
                String value = String.Empty;
                m_ServerToUI.TryGetValue(serverErrorCode, out value);
                return value;
            }
            return String.Empty;
            
        }

        /// <summary>
        /// Same pattern as the server lookup, but keyed by UI code and returning the resource key,
        /// so its input is usually the result of getServerToUIErorrCode.
        /// </summary>
        public static String getUItoResouceFileErrorCode(String UIErrorCode)
        {
            if (m_UItoResourceFile.ContainsKey(UIErrorCode))
            {
                String value = String.Empty;
                m_UItoResourceFile.TryGetValue(UIErrorCode, out value);
                return value;
            }
            return String.Empty;
        }
    }
}
