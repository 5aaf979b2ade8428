/*
 * Serializable action with a single boolean payload, IsCreateGroup, and the ObjectId its
 * constructor forwards to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsCreateGroupIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsCreateGroupIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsCreateGroupIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts false; the setter writes any value directly, with no comparison against the
        /// current value.
        /// </summary>
        private bool isCreateGroup;
        public bool IsCreateGroup
        {
            get { return isCreateGroup; }
            set { isCreateGroup = value; }
        }
    }
}
