/*
 * Serializable action with no fields; the constructor only passes its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class SaveDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        public SaveDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

    }
}
