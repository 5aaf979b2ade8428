/*
 * Serializable action carrying one string, LocalPath, with the ObjectId handed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateLocalPathIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateLocalPathIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateLocalPathIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Null until assigned; the setter stores any string, null or empty included, without
        /// validating it as a path.
        /// </summary>
        private string localPath;
        public string LocalPath
        {
            get { return localPath; }
            set { localPath = value; }
        }
    }
}
