/*
 * Serializable action carrying one MappingColumn, PublicationTitle, with the ObjectId its
 * constructor hands to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdatePublicationTitleIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdatePublicationTitleIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdatePublicationTitleIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Holds default(MappingColumn) until set; because the class is [Serializable], this field
        /// is serialized with the action, so the assigned value must be serializable too.
        /// </summary>
        private MappingColumn publicationTitle;
        public MappingColumn PublicationTitle
        {
            get { return publicationTitle; }
            set { publicationTitle = value; }
        }
    }
}
