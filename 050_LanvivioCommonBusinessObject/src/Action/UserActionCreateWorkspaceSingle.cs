/*
 * Gathers the string inputs for creating a single workspace, including its template, name, host
 * and description, in a serializable action. The id goes to the base action, and the setters store
 * values without checking them.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionCreateWorkspaceSingle : AbstractAction
    {
        public UserActionCreateWorkspaceSingle(ObjectId id)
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

        private string description;
        public string Description
        {
            get { return description; }
            set {description = value;}
        }

        /// <summary>
        /// The explicit null matches the field's default, so an unset CusipId reads as null, unlike
        /// one set to an empty string.
        /// </summary>
        private string cusipId = null;
        public string CusipId
        {
            get { return cusipId; }
            set { cusipId = value; }
        }
        
    }
}
