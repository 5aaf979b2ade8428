/*
 * Serializable action carrying a MappingColumn in FolderNameLookup, alongside the ObjectId its
 * constructor hands to AbstractAction.
 */
using System;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateFolderNameLookupIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateFolderNameLookupIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateFolderNameLookupIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts as default(MappingColumn); as a field of a [Serializable] class it is serialized
        /// with the action, so its value must be serializable.
        /// </summary>
        private MappingColumn folderNameLookup;
        public MappingColumn FolderNameLookup
        {
            get { return folderNameLookup; }
            set { folderNameLookup = value; }
        }
    }
}
