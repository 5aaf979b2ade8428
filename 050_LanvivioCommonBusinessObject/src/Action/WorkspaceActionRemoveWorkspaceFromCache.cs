/*
 * Declares no fields and is not marked IUndoIgnoreAction; an instance holds only the object id
 * that the constructor forwards to the base.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionRemoveWorkspaceFromCache : AbstractAction
    {

        #region Constructor
        /// <summary>
        /// WorkspaceActionRemoveWorkspaceFromCache
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionRemoveWorkspaceFromCache(ObjectId id)
            : base(id)
        { }
        #endregion



    }
}
