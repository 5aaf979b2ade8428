using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to check if distribution is modified
    /// </summary>
    [Serializable()]
    public class IsDistributionModifiedAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for IsDistributionModified.
        /// </summary>
        /// <param name="id"></param>
        public IsDistributionModifiedAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
