/*
 * Wraps a workspace user group for display and editing by copying its detail fields once, in the
 * constructor. The editable properties change only those copies, and GroupDetails builds a fresh
 * details object from them for the caller to save. Name, DisplayStatus and Members instead read
 * the wrapped group live.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;

namespace ParticipantManager.Presenters
{
    public class IUIWorkspaceUserGroup : IUIObject
    {
        private IWorkspaceUserGroup m_group;
        private string m_groupName;
        private string m_groupNote;
        private GroupDefaultFolderType m_selectionType;
        private int m_groupType;
        private bool allowSearch;

        private string m_groupDefaultFolder;

        /// <summary>
        /// A null group or null GroupDetails leaves every copy at its default: null strings, a zero
        /// type and a false search flag.
        /// </summary>
        public IUIWorkspaceUserGroup(IWorkspaceUserGroup group)
        {
            m_group = group;
            if (m_group != null)
            {
                WorkspaceGroupDetails groupDetails = m_group.GroupDetails;
                if (groupDetails != null)
                {
                    m_groupName = groupDetails.GroupName;
                    m_groupNote = groupDetails.GroupNote;
                    m_groupDefaultFolder = groupDetails.DefaultFolderPath;
                    // The group type is held as an int and cast back to WorkspaceUserGroupType in
                    // GroupDetails, so any int assigned through GroupType goes back through that
                    // cast.
                    m_groupType = (int)groupDetails.GroupType;
                    allowSearch = groupDetails.AllowSearch;
                    m_selectionType = groupDetails.DefaultFolderType;
                }
            }
        }

        /// <summary>
        /// Replacing the group here does not refresh the copied fields; they still describe the
        /// group passed to the constructor.
        /// </summary>
        public IWorkspaceUserGroup Group
        {
            get
            {
                return m_group;
            }
            set
            {
                m_group = value;
            }
        }

        /// <summary>
        /// Read from the wrapped group, unlike GroupName, which returns the possibly edited copy;
        /// throws if no group is wrapped.
        /// </summary>
        public string Name
        {
            get 
            { 
                return m_group.Name; 
            }
        }

        public ChangeStatus DisplayStatus
        {
            get 
            { 
                return (ChangeStatus)m_group.DisplayStatus;
            }
        }

        public string GroupName
        {
            get
            {
                return m_groupName;
            }
            set
            {
                m_groupName = value;
            }
        }

        public int GroupType
        {
            get
            {
                return m_groupType; 
            }
            set
            {
                m_groupType = value;
            }
        }

        public string GroupNote
        {
            get
            {
                return m_groupNote;
            }
            set
            {
                m_groupNote = value;
            }
        }

        public GroupDefaultFolderType SelectionType
        {
            get
            {
                return m_selectionType;
            }
            set
            {
                m_selectionType = value;
            }
        }

        public string GroupDefaultFolder
        {
            get
            {
                return m_groupDefaultFolder;
            }
            set
            {
                m_groupDefaultFolder = value;
            }
        }
       
        public bool AllowSearch
        {
            get { return allowSearch; }
            set { allowSearch = value; }
        }

        public IWorkspaceUser[] Members
        {
            get
            {
                return m_group.Members;
            }
        }
        /// <summary>
        /// Shows the copied, possibly edited name, which is null when the group had no details.
        /// </summary>
        public override string ToString()
        {
            return GroupName;
        }

        /// <summary>
        /// Builds a new details object on each read from the current copies, so callers get the
        /// edited values without the wrapped group changing.
        /// </summary>
        public WorkspaceGroupDetails GroupDetails
        {
            get
            {
                WorkspaceGroupDetails u = new WorkspaceGroupDetails();

                u.GroupName = this.m_groupName;
                u.GroupNote = this.m_groupNote;
                u.DefaultFolderPath = this.m_groupDefaultFolder;
                u.GroupType = (WorkspaceUserGroupType)this.m_groupType;
                u.AllowSearch = this.allowSearch;
                u.DefaultFolderType = this.m_selectionType;

                return u;
            }
        }
    }
}
