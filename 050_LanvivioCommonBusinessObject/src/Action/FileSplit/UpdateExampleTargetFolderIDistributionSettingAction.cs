/*
 * Serializable action carrying one string, ExampleTargetFolder, and the ObjectId forwarded to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    [Serializable()]
    public class UpdateExampleTargetFolderIDistributionSettingAction : AbstractAction
    {
        #region [Constructors]

        /// <summary>
        /// Constructor for UpdateExampleTargetFolderIDistributionSettingAction.
        /// </summary>
        /// <param name="id"></param>
        public UpdateExampleTargetFolderIDistributionSettingAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        /// <summary>
        /// Starts null; the setter keeps whatever string is assigned, empty included, with no path
        /// parsing or existence check.
        /// </summary>
        private string exampleTargetFolder;
        public string ExampleTargetFolder
        {
            get { return exampleTargetFolder; }
            set { exampleTargetFolder = value; }
        }
    }
}
