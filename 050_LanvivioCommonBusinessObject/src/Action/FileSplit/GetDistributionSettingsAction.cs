/*
 * Serializable action with no payload of its own; the constructor passes the ObjectId on to
 * AbstractAction and does nothing else.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class GetDistributionSettingsAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for GetDistributionSettingsAction.
        /// </summary>
        /// <param name="id"></param>
        public GetDistributionSettingsAction(ObjectId id)
            : base(id)
        {
        }
        #endregion
    }
}
