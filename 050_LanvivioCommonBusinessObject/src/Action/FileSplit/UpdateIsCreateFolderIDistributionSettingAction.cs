/*
 * Serializable action carrying one boolean, IsCreateFolder, with the ObjectId passed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateIsCreateFolderIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateIsCreateFolderIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateIsCreateFolderIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False by default, so an action created without setting it carries false; there is no
        /// flag marking it as assigned.
        /// </summary>
        private bool isCreateFolder;
        public bool IsCreateFolder
        {
            get { return isCreateFolder; }
            set { isCreateFolder = value; }
        }
    }
}
