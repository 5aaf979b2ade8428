/*
 * Serializable action whose payload is an optional date, EffectiveDate, next to the ObjectId its
 * constructor passes to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateEffectiveDateIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateEffectiveDateIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateEffectiveDateIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Nullable: it starts null, null can be assigned, and .Value throws
        /// InvalidOperationException when HasValue is false.
        /// </summary>
        private DateTime? effectiveDate;
        public DateTime? EffectiveDate
        {
            get { return effectiveDate; }
            set { effectiveDate = value; }
        }
    }
}
