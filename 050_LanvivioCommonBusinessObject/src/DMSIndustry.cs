/*
 * Holds one industry entry as a pair of type and value strings.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSIndustry
    {
        public string IdType { get; set; }

        public string IdValue { get; set; }
    }
}
