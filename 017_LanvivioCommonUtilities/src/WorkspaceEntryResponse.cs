/*
 * Responses when entering a workspace, numbered 0 to 20; ACCEPT_SPLASH (0) is the default.
 */
namespace Lanvivio.Common.Utilities
{
    public enum WorkspaceEntryResponse
    {
        ACCEPT_SPLASH = 0,
        ALLOW = 1,
        BLOCK = 2,
        SECURITY_QUESTION = 3,
        ONE_TIME_PASSWORD = 4,
        OFFLINE = 5,
        OTP_DELIVERY_OPTION = 6,
        OtpAuthentication = 7,
        RequestPhoneNumber = 8,
        SecChallengeRequired = 9,
        ASK_QUESTION = 10,
        OTP = 11,
        SELECT_OTP_DELIVERY_OPTION = 12,
        WS_SUCCESS = 13,
        WS_FEATURE_DISABLED = 14,
        FailUnauthorized = 15,
        /// <summary>
        /// Offline (16) differs from OFFLINE (5); OTP, ONE_TIME_PASSWORD and WS_ONETIMEPASSWORD are
        /// also distinct values.
        /// </summary>
        Offline = 16,
        WS_CHALLENGE_QUESTION = 17,
        WS_ONETIMEPASSWORD = 18,
        WS_OTP_DELIVERY_OPTIONS = 19,
        ERROR = 20
    }
}
