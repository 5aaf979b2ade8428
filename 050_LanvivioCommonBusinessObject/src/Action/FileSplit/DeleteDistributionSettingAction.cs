/*
 * Serializable action with no members beyond its constructor, which forwards the ObjectId to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DeleteDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        public DeleteDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

    }
}
