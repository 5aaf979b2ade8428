using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to check if distribution is in progress
    /// </summary>
    [Serializable()]
    public class IsDistributionInProgressAction : AbstractAction
    {

        #region [Constructors]

        /// <summary>
        /// Constructor for IsDistributionInProgress.
        /// </summary>
        /// <param name="id"></param>
        public IsDistributionInProgressAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Names which action to check against; unset, this holds the enum's default value.
        /// </summary>
        private AvailableActions checkAction;
        public AvailableActions CheckAction
        {
            get
            {
                return checkAction;
            }
            set
            {
                checkAction = value;
            }
        }

    }
}
