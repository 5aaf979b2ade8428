/*
 * Serializable action that declares no data and only passes its ObjectId to AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetCustomFieldStatusServerPublished : AbstractAction
    {
        public WorkspaceActionGetCustomFieldStatusServerPublished(ObjectId id) : base(id){}
    }
}
