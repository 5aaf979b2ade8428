/*
 * Serializable action carrying one string, NewSettingName, together with the ObjectId its
 * constructor hands to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class SaveDistributionSettingAsNewIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for SaveDistributionSettingAsNewIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public SaveDistributionSettingAsNewIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Null until set; the setter stores the value as given, with no check for empty or
        /// duplicate names.
        /// </summary>
        private string newSettingName;
        public string NewSettingName
        {
            get { return newSettingName; }
            set { newSettingName = value; }
        }
    }
}
