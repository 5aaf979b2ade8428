/*
 * Alert sending choices numbered 1 to 31; the default 0 matches no member.
 */
namespace Lanvivio.Common.Utilities
{
    public enum SendAlertType
    {
        YES = 1,
        /// <summary>
        /// NO (2) and No (15) differ only in case yet are separate values.
        /// </summary>
        NO = 2,
        DELAY = 3,
        SendAlertTrue = 4,
        SendAlertFalse = 5,
        Default = 6,
        Always = 7,
        Never = 8,
        None = 9,
        AlertAllRecipients = 10,
        DoNotAlertRecipientsWithAlertingOff = 11,
        Manual = 12,
        Both = 13,
        Automatic = 14,
        No = 15,
        SendAlert = 16,
        DowloadEmail = 17,
        Silent = 18,
        IMMEDIATE = 19,
        ImmediateDeferredToTargetTime = 20,
        ImmediateNonDeferred = 21,
        FirstAccess = 22,
        DoNotSendAlert = 23,
        Added = 24,
        SendAlertButDelay = 25,
        SendAlertDelay = 26,
        Off = 27,
        Later = 28,
        /// <summary>
        /// DontSendAlert, DoNotSendAlert (23) and DoNotSend are three distinct values, so a check
        /// against one does not match the others.
        /// </summary>
        DontSendAlert = 29,
        DoNotSend = 30,
        Send = 31
    }
}
