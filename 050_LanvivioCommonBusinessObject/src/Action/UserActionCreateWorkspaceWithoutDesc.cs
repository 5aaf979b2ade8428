/*
 * Holds the template id, workspace name and host name for creating a workspace, like the
 * single-create action but with no description or CusipId field. Values are stored unchecked, and
 * all of them start null.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionCreateWorkspaceWithoutDesc : AbstractAction
    {
        public UserActionCreateWorkspaceWithoutDesc(ObjectId id)
            : base(id)
        {
        }

        private string templateId;
        public string TemplateId
        {
             get { return templateId; }
             set { templateId = value; }
        }

        private string workspaceName;
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        private string hostName;
        public string HostName
        {
             get { return hostName; }
             set { hostName = value; }
        }        
    }
}
