/*
 * Holds one maximum length of 60 for distributions.
 */
namespace Lanvivio.Common
{
    public static class DistributionValidations
    {
        public static int MaxLength = 60;
    }
}
