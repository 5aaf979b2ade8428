/*
 * Serializable action carrying one boolean, OverrideUserAlertPreference, beside the ObjectId its
 * constructor forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateOverrideUserAlertPreferenceIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateOverrideUserAlertPreferenceIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateOverrideUserAlertPreferenceIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False on a new instance; with no IsSet companion, an action left unset sends the same
        /// false as one set explicitly.
        /// </summary>
        private bool overrideUserAlertPreference;
        public bool OverrideUserAlertPreference
        {
            get { return overrideUserAlertPreference; }
            set { overrideUserAlertPreference = value; }
        }
    }
}
