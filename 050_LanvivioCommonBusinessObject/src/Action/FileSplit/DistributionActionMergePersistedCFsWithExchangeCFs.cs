/*
 * Serializable action adding no fields to AbstractAction; its constructor forwards the supplied
 * ObjectId unchanged, so creating one needs nothing but that id.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionMergePersistedCFsWithExchangeCFs : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionMergePersistedCFsWithExchangeCFs.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionMergePersistedCFsWithExchangeCFs(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
