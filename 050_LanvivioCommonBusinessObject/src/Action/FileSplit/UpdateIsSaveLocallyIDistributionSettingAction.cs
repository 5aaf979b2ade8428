/*
 * Serializable action with one boolean, IsSaveLocally, alongside the ObjectId its constructor
 * forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsSaveLocallyIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsSaveLocallyIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsSaveLocallyIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false; the setter writes straight to this field, so an unset action reads as
        /// false.
        /// </summary>
        private bool isSaveLocally;
        public bool IsSaveLocally
        {
            get { return isSaveLocally; }
            set { isSaveLocally = value; }
        }
    }
}
