/*
 * Serializable action defining no members besides a constructor; the ObjectId it receives is
 * passed unchanged to AbstractAction and nothing else is stored.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionHasContentChanged : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionHasContentChanged.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionHasContentChanged(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
