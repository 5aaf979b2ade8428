/*
 * Serializable action carrying one optional date, EffectiveDate, plus the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateEffectiveDate : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateEffectiveDate.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateEffectiveDate(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Nullable, so it starts null; reading .Value while it is null throws
        /// InvalidOperationException, so check HasValue first.
        /// </summary>
        private DateTime? effectiveDate;
        public DateTime? EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }
    }
}
