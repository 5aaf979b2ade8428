using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Action for Geo Storage Redirect.
    /// </summary>
    [Serializable]
    public class WorkspaceActionGetGeoMountPoint : AbstractAction
    {
        /// <summary>
        /// WorkspaceId picks the workspace whose geo mount point is returned.
        /// </summary>
        public WorkspaceActionGetGeoMountPoint(ObjectId id) : base(id)
        {}

        /// <summary>
        /// Gets or sets the workspace id
        /// </summary>
        public string WorkspaceId { get; set; }
    }
}
