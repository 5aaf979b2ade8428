/*
 * Serializable action containing only a constructor that hands its ObjectId to AbstractAction; it
 * defines no fields, properties or checks itself.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionPreCallCheck : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionPreCallCheck.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionPreCallCheck(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
