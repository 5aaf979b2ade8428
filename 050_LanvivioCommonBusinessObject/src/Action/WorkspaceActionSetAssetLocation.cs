using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action class to set Azure Region from which the request is being processed
    /// </summary>
    [Serializable]
    public class WorkspaceActionSetAssetLocation : AbstractAction
    {
        /// <summary>
        /// Has no payload; the region comes from where the request is handled.
        /// </summary>
        public WorkspaceActionSetAssetLocation(ObjectId id) : base(id)
        {
        }
    }
}
