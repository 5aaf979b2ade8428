/*
 * Serializable action with one boolean payload, IsExactMatch, beside the ObjectId handed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class UpdateIsExactMatchIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsExactMatchIDistributionSettingAction.
        /// </summary>
        public UpdateIsExactMatchIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false, so an action sent without assigning IsExactMatch carries false; the setter
        /// stores any value as given.
        /// </summary>
        private bool isExactMatch;

        public bool IsExactMatch
        {
            get
            {
                return this.isExactMatch;
            }
            set
            {
                this.isExactMatch = value;
            }
        }
    }
}
