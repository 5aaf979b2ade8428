using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for retrieving default process option.
    /// </summary>
    [Serializable]
    public class RetrieveDefaultWorkspaceOptionAction : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Marked IUndoIgnoreAction, so this read does not enter undo handling.
        /// </summary>
        public RetrieveDefaultWorkspaceOptionAction(ObjectId id)
            : base(id)
        {
        }

        // File Name needs to be added to be used in the code behind for preference.
        private string fileName;
        /// <summary>
        /// The name of the preferences file holding the default workspace options.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
