/*
 * A serializable action carrying four inputs for queueing an object: a workspace, a resource type,
 * a resource subtype and a resource id. Each is set through a plain property after construction,
 * and nothing here checks that any of them is set.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class BulkJobActionAddObjectToDWQueue : AbstractAction
    {
        private IWorkspace workspace;
        private DWQueueResourceType resourceType;
        /// <summary>
        /// Shares the enum type of resourceType, so a subtype is drawn from the same set of
        /// members, and both start at the enum's default value.
        /// </summary>
        private DWQueueResourceType resourceSubType;
        private string resourceId;

        public BulkJobActionAddObjectToDWQueue(ObjectId id)
            : base(id)
        { }

        public IWorkspace Workspace
        {
            get { return this.workspace; }
            set { this.workspace = value; }
        }

        public DWQueueResourceType ResourceType
        {
            get { return this.resourceType; }
            set { this.resourceType = value; }
        }

        public DWQueueResourceType ResourceSubType
        {
            get { return this.resourceSubType; }
            set { this.resourceSubType = value; }
        }

        public string ResourceId
        {
            get { return this.resourceId; }
            set { this.resourceId = value; }
        }
    }
}
