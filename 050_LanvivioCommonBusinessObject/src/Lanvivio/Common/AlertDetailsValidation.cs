/*
 * Length limits for alert subject and message text, plus a byte cap on messages.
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
