/*
 * Length limits for alert subjects and messages, plus a byte limit for messages.
 */
namespace Lanvivio.Common
{
    public static class AlertDetailsValidation
    {
        public static int AlertSubjectMaxLength = 255;
        public static int AlertMessageMaxLength = 2500;
        public static int AlertMessageMaxBytesLength = 4000;
    }
}
