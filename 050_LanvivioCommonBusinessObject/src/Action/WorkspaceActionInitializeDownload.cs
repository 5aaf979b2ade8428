using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class for the initializing download.
    /// </summary>
    [Serializable]
    public class WorkspaceActionInitializeDownload : AbstractAction
    { 
        /// <summary>
        /// The document whose download is to be initialized; left null until the caller sets it.
        /// </summary>
        public IDocument Document { get; set; }

        /// <summary>
        /// Initializes a new instance of the WorkspaceActionInitializeDownload class.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionInitializeDownload(ObjectId id) : base(id)
        {
        }
    }
}
