namespace Lanvivio.Common
{
    /// <summary>
    /// Upper limits for a participant's phone number.
    /// </summary>
    public static class ParticipantPhoneValidation
    {
        public static int maxLength = 50;

        /// <summary>
        /// Limit used when the workspace is an ARC workspace.
        /// </summary>
        public static int maxArcLength = 50;
    }
}
