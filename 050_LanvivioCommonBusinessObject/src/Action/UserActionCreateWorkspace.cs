/*
 * Serializable action that gathers five string inputs for creating a workspace. Each input sits
 * behind a plain get/set property with no validation, and the action carries them together with
 * the object id passed to AbstractAction.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;

#endregion Using Directives

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// Summary description for UserActionCreateWorkspace.
    /// </summary>
    [Serializable]
    public class UserActionCreateWorkspace : AbstractAction
    {
        /// <summary>
        /// All five fields start as null because the constructor sets none of them. Callers must
        /// assign whatever values the handling code reads.
        /// </summary>
        private string templateId;
        private string workspaceName;
        private string hostName;
        private string description;
        private string cusipId;

        /// <summary>
        /// Only forwards the id to AbstractAction and leaves every string unset.
        /// </summary>
        public UserActionCreateWorkspace(ObjectId id)
            : base(id)
        {
        }

        public string TemplateId
        {
            get { return templateId; }
            set { templateId = value; }
        }

        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Stored unchecked. No format or length rule is applied on set.
        /// </summary>
        public string CusipId
        {
            get { return cusipId; }
            set { cusipId = value; }
        }
    }
}
