/*
 * A single maximum length limit used for distribution input.
 */
namespace Lanvivio.Common
{
    public static class DistributionValidations
    {
        public static int MaxLength = 60;
    }
}
