using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /// <summary>
    /// Action object used to check if distribution setting is modified
    /// </summary>
    [Serializable()]
    public class IsDistributionSettingModifiedAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for IsDistributionSettingModified.
        /// </summary>
        /// <param name="id"></param>
        public IsDistributionSettingModifiedAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

    }
}
