/*
 * Serializable action whose class body holds only a constructor; the ObjectId goes to
 * AbstractAction and no properties are added for callers to fill in.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionIsReplaceOptionAvailable : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionIsReplaceOptionAvailable.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionIsReplaceOptionAvailable(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
