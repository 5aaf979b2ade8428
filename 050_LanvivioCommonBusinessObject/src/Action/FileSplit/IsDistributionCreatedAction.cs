using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to check if distribution is created or existing
    /// </summary>
    [Serializable()]
    public class IsDistributionCreatedAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for IsDistributionCreated.
        /// </summary>
        /// <param name="id"></param>
        public IsDistributionCreatedAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
