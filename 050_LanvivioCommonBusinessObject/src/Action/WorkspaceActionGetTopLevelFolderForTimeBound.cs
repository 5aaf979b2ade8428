using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Class having instance and behaviour to invoke action to get top level folders for TimeBound Sort Ins.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetTopLevelFolderForTimeBound: AbstractAction
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of WorkspaceActionGetTopLevelFolderForTimeBound.
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetTopLevelFolderForTimeBound(ObjectId id)
            : base(id)
        { }
        #endregion
    }
}
