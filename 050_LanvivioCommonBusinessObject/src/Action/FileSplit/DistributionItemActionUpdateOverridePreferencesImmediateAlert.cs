/*
 * Serializable action with one boolean payload, exposed as OverridePreferences rather than under
 * the longer class name, plus the ObjectId passed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateOverridePreferencesImmediateAlert : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateOverridePreferencesImmediateAlert.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateOverridePreferencesImmediateAlert(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False until set; there is no companion flag recording whether it was assigned.
        /// </summary>
        private bool overridePreferences;
        public bool OverridePreferences
        {
            get { return overridePreferences; }
            set { overridePreferences = value; }
        }
    }
}
