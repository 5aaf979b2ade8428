/*
 * Holds one rating entry, with its effective and expiry dates kept as unparsed strings.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class DMSRatings
    {
       
        public string RatingType { get; set; }

        public string RatingValue { get; set; }

        public string EffectiveDate { get; set; }

        public string ExpiryDate { get; set; }
    }
}
