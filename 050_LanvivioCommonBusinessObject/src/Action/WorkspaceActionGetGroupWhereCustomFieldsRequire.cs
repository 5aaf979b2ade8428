/*
 * Serializable action with no fields; its constructor only forwards the ObjectId to
 * AbstractAction.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionGetGroupWhereCustomFieldsRequire : AbstractAction
    {
        public WorkspaceActionGetGroupWhereCustomFieldsRequire(ObjectId id) : base(id){}
        
    }
}
