/*
 * Serializable action that holds no data of its own: the only code is a constructor handing the
 * ObjectId to the AbstractAction base, with no validation here.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionGetConflictedEntries : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionGetConflictedEntries.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionGetConflictedEntries(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
