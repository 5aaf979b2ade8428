using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for retrieving workspace options.
    /// </summary>
    [Serializable]
    public class RetrieveWorkspaceOptionAction : AbstractAction, IUndoIgnoreAction
    {
        /// <summary>
        /// Marked IUndoIgnoreAction, so this read does not enter undo handling.
        /// </summary>
        public RetrieveWorkspaceOptionAction(ObjectId id) : base(id)
        {
        }

        // File Name needs to be added to be used in the code behind for preference.
        private string fileName;
        /// <summary>
        /// The name of the preferences file the workspace options are read from.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
    }
}
