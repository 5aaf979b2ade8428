/*
 * Serializable action declaring only a constructor that forwards its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class LoadDistributionAction : AbstractAction
    {
        #region [Constructors]

        public LoadDistributionAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
