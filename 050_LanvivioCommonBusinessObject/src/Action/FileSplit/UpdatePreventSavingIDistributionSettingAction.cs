/*
 * Serializable action with one boolean payload, PreventSaving, beside the ObjectId forwarded to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdatePreventSavingIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdatePreventSavingIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdatePreventSavingIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false and is overwritten by every assignment, equal values included, with no
        /// change tracking.
        /// </summary>
        private bool preventSaving;
        public bool PreventSaving
        {
            get { return preventSaving; }
            set { preventSaving = value; }
        }
    }
}
