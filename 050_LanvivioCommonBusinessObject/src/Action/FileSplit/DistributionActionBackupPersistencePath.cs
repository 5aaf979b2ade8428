/*
 * Serializable action declaring no fields or logic; its single constructor passes the ObjectId to
 * AbstractAction, so any state it carries is inherited from that base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionActionBackupPersistencePath : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionActionBackupPersistencePath.
        /// </summary>
        /// <param name="id"></param>
        public DistributionActionBackupPersistencePath(ObjectId id)
            : base(id)
        {
        }
        #endregion [Constructors]
    }
}
