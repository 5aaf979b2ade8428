/*
 * Serializable action with no fields, whose constructor simply forwards the ObjectId to
 * AbstractAction and adds nothing else to the object.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionGetValueSet : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionGetValueSet.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionGetValueSet(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
