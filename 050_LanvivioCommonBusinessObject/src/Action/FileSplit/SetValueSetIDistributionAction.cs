using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to set the value set of a distribution.
    /// </summary>
    [Serializable()]
    public class SetValueSetIDistributionAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for SetValueSetIDistributionAction.
        /// </summary>
        /// <param name="id"></param>
        public SetValueSetIDistributionAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Name of the setting whose value set is applied; stays null until set, with no check made
        /// here.
        /// </summary>
        private string settingName;
        public string SettingName
        {
            get
            {
                return settingName;
            }
            set
            {
                settingName = value;
            }
        }
    }
}
