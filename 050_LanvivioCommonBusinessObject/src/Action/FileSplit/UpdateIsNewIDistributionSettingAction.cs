/*
 * Serializable action carrying a single boolean, IsNew, plus the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsNewIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsNewIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsNewIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False until set; nothing here records whether it was ever assigned, so unset and false
        /// look alike.
        /// </summary>
        private bool isNew;
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }
    }
}
