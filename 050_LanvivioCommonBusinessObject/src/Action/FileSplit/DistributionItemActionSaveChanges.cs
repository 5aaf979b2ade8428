/*
 * Serializable action without payload or logic; building one takes only the ObjectId, which the
 * constructor hands to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionSaveChanges : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionSaveChanges.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionSaveChanges(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
