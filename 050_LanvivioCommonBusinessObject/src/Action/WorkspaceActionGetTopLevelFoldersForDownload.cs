/*
 * Data-free serializable action that holds just the object id forwarded to its base class.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetTopLevelFoldersForDownload : AbstractAction
    {
        public WorkspaceActionGetTopLevelFoldersForDownload(ObjectId id)
            : base(id)
        {
        }
    }
}
