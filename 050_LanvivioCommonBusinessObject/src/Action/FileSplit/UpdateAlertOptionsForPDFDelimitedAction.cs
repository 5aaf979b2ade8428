/*
 * Serializable action with no data members; its constructor forwards the ObjectId to
 * AbstractAction and nothing else is stored.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable]
    public class UpdateAlertOptionsForPDFDelimitedAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateAlertOptionsForPDFDelimitedAction
        /// </summary>
        public UpdateAlertOptionsForPDFDelimitedAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
