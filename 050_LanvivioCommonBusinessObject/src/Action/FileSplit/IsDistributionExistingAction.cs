using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to check if distribution is created or existing
    /// </summary>
    [Serializable()]
    public class IsDistributionExistingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for IsDistributionExistingAction.
        /// </summary>
        /// <param name="id"></param>
        public IsDistributionExistingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
