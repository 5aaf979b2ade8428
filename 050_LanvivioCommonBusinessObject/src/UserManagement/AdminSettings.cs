/*
 * Groups administrative defaults into one object: the default participant role, options for
 * creating and deleting groups, three group-kind flags, four notification flags, a notification
 * email list, and an output XML name and path. Every property reads and writes its own field
 * directly, with no validation and no link between one property and another.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.UserManagement
{
    [Serializable]
    public class AdminSettings
    {
        #region Instance Variables

        /// <summary>
        /// Holds the enum's zero value until it is assigned. No role is chosen here.
        /// </summary>
        private WorkspaceUserRoleType defaultParticipantRole;      
        private bool createGroupsOption;
        private bool deleteGroupOption;
        private bool workspaceGroup;
        private bool buyerGroup;
        private bool collaborationGroup;
        /// <summary>
        /// The four notification flags are independent bools. Nothing here makes NotificationAlways
        /// imply or clear the other three.
        /// </summary>
        private bool notificationOnJobInitiation;
        private bool notificationOnError;
        private bool notificationOnSuccess;
        private bool notificationAlways;
        /// <summary>
        /// Null until assigned, because no collection is created here. The setter keeps the
        /// caller's collection by reference, so later additions by the caller show up through
        /// EMailList.
        /// </summary>
        private ICollection<EmailDetails> eMailList;

        /// <summary>
        /// Both output values are stored as given, with no check that the name or path exists or is
        /// well formed.
        /// </summary>
        private string outputXMLName;
        private string outputXMLPath;

        #endregion

        public string OutputXMLName
        {
            get
            {
                return outputXMLName;
            }
            set
            {
                outputXMLName = value;
            }
        }

        public string OutputXMLPath
        {
            get
            {
                return outputXMLPath;
            }
            set
            {
                outputXMLPath = value;
            }
        }

        public ICollection<EmailDetails> EMailList
        {
            get
            {
                return eMailList;
            }
            set
            {
                eMailList = value;
            }
        }

        public bool NotificationOnJobInitiation
        {
            get
            {
                return notificationOnJobInitiation;
            }
            set
            {
                notificationOnJobInitiation = value;
            }
        }

        public bool NotificationOnError
        {
            get
            {
                return notificationOnError;
            }
            set
            {
                notificationOnError = value;
            }
        }

        public bool NotificationOnSuccess
        {
            get
            {
                return notificationOnSuccess;
            }
            set
            {
                notificationOnSuccess = value;
            }
        }

        public bool NotificationAlways
        {
            get
            {
                return notificationAlways;
            }
            set
            {
                notificationAlways = value;
            }
        }

        
        public bool CreateGroupsOption
        {
            get
            {
                return createGroupsOption;
            }
            set
            {
                createGroupsOption = value;
            }
        }


        public WorkspaceUserRoleType DefaultParticipantRole
        {
            get
            {
                return defaultParticipantRole;
            }
            set
            {
                defaultParticipantRole = value;
            }
        }

        public bool DeleteGroupOption{
            get{
                return deleteGroupOption;
            }
            set{
                deleteGroupOption = value;}
        }

        /// <summary>
        /// WorkspaceGroup, BuyerGroup and CollaborationGroup are separate flags, so any combination
        /// of them, including all or none, can be set.
        /// </summary>
        public bool WorkspaceGroup
        {
            get
            {
                return workspaceGroup;
            }
            set
            {
                workspaceGroup = value;
            }
        }

        public bool BuyerGroup
        {
            get
            {
                return buyerGroup;
            }
            set
            {
                buyerGroup = value;
            }
        }

        public bool CollaborationGroup{
            get{
                return collaborationGroup;
            }
            set{
                collaborationGroup = value;}
        }

    }//end of class
}
