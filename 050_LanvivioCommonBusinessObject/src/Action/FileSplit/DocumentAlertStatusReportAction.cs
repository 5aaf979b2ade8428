/*
 * Serializable action with no payload; its constructor just hands the ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class DocumentAlertStatusReportAction : AbstractAction
    {
        #region [Constructors]

        public DocumentAlertStatusReportAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
