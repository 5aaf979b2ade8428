/*
 * Serializable action carrying one boolean, Upload, beside the ObjectId handed to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateUploadIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateUploadIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateUploadIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// False by default, so an action sent without setting Upload carries false.
        /// </summary>
        private bool upload;
        public bool Upload
        {
            get { return upload; }
            set { upload = value; }
        }
    }
}
