/*
 * Serializable action carrying nothing but what AbstractAction stores; its constructor does no
 * work beyond passing the ObjectId to the base constructor.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionGetStageProgress : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionGetStageProgress.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionGetStageProgress(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
