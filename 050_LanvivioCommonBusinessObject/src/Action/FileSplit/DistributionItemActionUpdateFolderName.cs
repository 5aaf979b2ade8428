/*
 * Serializable action with a single string payload, FolderName, next to the ObjectId handed to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class DistributionItemActionUpdateFolderName : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for DistributionItemActionUpdateFolderName.
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateFolderName(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts null; the setter accepts any string, null or empty included, and stores it
        /// unchanged.
        /// </summary>
        private string folderName;
        public string FolderName
        {
            get { return folderName; }
            set { folderName = value; }
        }
    }
}
