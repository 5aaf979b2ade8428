/*
 * Holds counters for one workspace, named by WorkspaceId: documents, folders, groups, permissions,
 * workspace permissions and users. The int counters start at 0 and accept any value, negatives
 * included.
 */
using System;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.Workspace
{
    [Serializable]
    public class ExchangeStatisticsDetails
    {
        private int numOfDocuments;
        private int numOfFolder;
        private int numOfGroups;
        private int numOfPermissions;
        /// <summary>
        /// Kept separately from numOfPermissions. This class does not relate the two or sum them.
        /// </summary>
        private int numOfPermissionsForWS;
        private int numOfUsers;
        private string workspaceId;


        public int NumOfDocuments
        {
            get { return numOfDocuments; }
            set { numOfDocuments = value; }

        }

        public int NumOfFolder
        {
            get { return numOfFolder; }
            set { numOfFolder = value; }

        }

        public int NumOfGroups
        {
            get { return numOfGroups; }
            set { numOfGroups = value; }

        }

        public int NumOfPermissions
        {
            get { return numOfPermissions; }
            set { numOfPermissions = value; }

        }

        public int NumOfPermissionsForWS
        {
            get { return numOfPermissionsForWS; }
            set { numOfPermissionsForWS = value; }

        }

        public int NumOfUsers
        {
            get { return numOfUsers; }
            set { numOfUsers = value; }

        }

        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }

        }

    }
}
