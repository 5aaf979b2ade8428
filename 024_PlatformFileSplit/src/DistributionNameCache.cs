/*
 * A single shared, mutable list of strings reached through Instance; the private constructor keeps
 * other code from creating a second one.
 */
using System.Collections.Generic;

namespace PlatformFileSplit
{
    public sealed class DistributionNameCache : List<string>
    {
        static readonly DistributionNameCache instance = new DistributionNameCache();

        static DistributionNameCache() { }

        DistributionNameCache() { }

        public static DistributionNameCache Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
