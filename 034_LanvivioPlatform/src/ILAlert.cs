/*
 * Carries the data for one alert as mutable properties: the target group, subject and body text,
 * workspace, recipient and event type, an immediate-alert override flag, and two string-to-string
 * lists. Each property only reads or writes its backing field, with no checks and no link between
 * properties.
 */
using System.Collections.Generic;
using System.Net.Mail;

namespace Lanvivio.Platform
{
    public class ILAlert
    {
        private string groupId;

        private string groupName;

        private string groupType;

        private string subject;

        private string body;

        private string workspaceURI;

        private string workspaceName;

        /// <summary>
        /// Starts empty rather than null, so entries can be added at once. The setter replaces the
        /// whole dictionary and accepts null, after which the getter returns null.
        /// </summary>
        private Dictionary<string, string> publicationList = new Dictionary<string, string>();

        private Dictionary<string,string> documentList = new Dictionary<string,string>();

        /// <summary>
        /// Starts true and stays true until a caller sets it; assigning Subject does not change it.
        /// </summary>
        private bool isDefaultSubject = true;

        /// <summary>
        /// Starts true; assigning Body does not change it.
        /// </summary>
        private bool isDefaultMessage = true;

        private string recipientType;

        /// <summary>
        /// Reads false, the bool default, until a caller sets it.
        /// </summary>
        private bool overridePreferenceImmediateAlert;

        private string eventType;

        public bool IsDefaultSubject
        {
            get { return isDefaultSubject; }
            set { isDefaultSubject = value; }
        }

        public bool IsDefaultMessage
        {
            get { return isDefaultMessage; }
            set { isDefaultMessage = value; }
        }

        public bool OverridePreferenceImmediateAlert
        {
            get { return overridePreferenceImmediateAlert; }
            set { overridePreferenceImmediateAlert = value; }
        }

        public string EventType
        {
            get { return eventType; }
            set { eventType = value; }
        }

        public string RecipientType
        {
            get { return recipientType; }
            set { recipientType = value; }
        }

        public string GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public string GroupType
        {
            get { return groupType; }
            set { groupType = value; }
        }

        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }

        public string Body
        {
            get { return body; }
            set { body = value; }
        }

        public string WorkspaceURI
        {
            get { return workspaceURI; }
            set { workspaceURI = value; }
        }

        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value; }
        }

        public Dictionary<string, string> PublicationList
        {
            // Returns the live dictionary, so entries a caller adds or removes change this alert
            // directly.
            get { return publicationList; }
            set { publicationList = value; }
        }

        public Dictionary<string,string> DocumentList
        {
            get { return documentList; }
            set { documentList = value; }
        }
    }
}
