/*
 * Holds a workspace's name, description and host name as plain strings, stored as given, null
 * included.
 */
using System;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.Workspace
{
    [Serializable]
    public class WorkspaceDetails
    {
        private string workspaceName;
        private string description;
        private string hostName;

        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }

        }

        public string Description
        {
            get { return description; }
            set { description = value; }

        }

        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }

        }

    }
}
