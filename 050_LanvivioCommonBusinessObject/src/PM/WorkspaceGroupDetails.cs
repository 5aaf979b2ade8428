/*
 * Describes a workspace group with custom serialization. GetObjectData writes six values under
 * fixed keys, and the deserialization constructor reads them back through PersistenceUtility. It
 * passes fallback values for the two enums and the bool, and it rejects a missing or empty
 * GroupName. CreatedOn is neither written nor read, so it is null after a round trip, and Clone
 * leaves it null as well. Any failure in either direction is passed to
 * ILCException.HandleException and then rethrown as SaveRetrievePersistedDataException.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class WorkspaceGroupDetails : ISerializable
    {
        #region member variables
        private string groupName;
        private bool allowSearch;
        private WorkspaceUserGroupType groupType;
        private string groupNote;
        /// <summary>
        /// Nullable, so null means no creation time is set. No other member of this class assigns
        /// it.
        /// </summary>
        private DateTime? createdOn;
        private GroupDefaultFolderType defaultFolderType;
        private string defaultFolderPath;
        #endregion

        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }

        public bool AllowSearch
        {
            get
            {
                return allowSearch;
            }
            set
            {
                allowSearch = value;
            }
        }

        public WorkspaceUserGroupType GroupType
        {
            get
            {
                return groupType;
            }
            set
            {
                groupType = value;
            }
        }

        public string GroupNote
        {
            get
            {
                return groupNote;
            }
            set
            {
                groupNote = value;
            }
        }

        public DateTime? CreatedOn
        {
            get
            {
                return createdOn;
            }
            set
            {
                createdOn = value;
            }
        }

        public GroupDefaultFolderType DefaultFolderType
        {
            get
            {
                return defaultFolderType;
            }
            set
            {
                defaultFolderType = value;
            }
        }

        public string DefaultFolderPath
        {
            get
            {
                return defaultFolderPath;
            }
            set
            {
                defaultFolderPath = value;
            }
        }

        /// <summary>
        /// The key strings written here must match those read in the deserialization constructor.
        /// CreatedOn has no key in either place.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("GroupName", GroupName);
                info.AddValue("GroupNote", GroupNote);
                info.AddValue("GroupType", GroupType);
                info.AddValue("AllowSearch", AllowSearch);
                info.AddValue("DefaultFolderPath", DefaultFolderPath);
                info.AddValue("DefaultFolderType", DefaultFolderType);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving WorkspaceGroupDetails", ex);
            }
        }

        public WorkspaceGroupDetails() : base() { }

        public WorkspaceGroupDetails(SerializationInfo info, StreamingContext context)
        {
            try
            {
                GroupName = (string)PersistenceUtility.GetStringPropertyValue(info, "GroupName");
                GroupNote = (string)PersistenceUtility.GetStringPropertyValue(info, "GroupNote");
                DefaultFolderPath = (string)PersistenceUtility.GetStringPropertyValue(info, "DefaultFolderPath");
                // The enum reads each pass a fallback value: SelectedFolder for DefaultFolderType
                // and WORKSPACE for GroupType. AllowSearch gets false below.
                DefaultFolderType = (GroupDefaultFolderType)PersistenceUtility.GetEnumPropertyValue(info, "DefaultFolderType", typeof(GroupDefaultFolderType), GroupDefaultFolderType.SelectedFolder);
                GroupType = (WorkspaceUserGroupType)PersistenceUtility.GetEnumPropertyValue(info, "GroupType", typeof(WorkspaceUserGroupType), WorkspaceUserGroupType.WORKSPACE);
                AllowSearch = PersistenceUtility.SetSerializedBoolValue(info, "AllowSearch", false);

                // This check throws inside the try, so the catch rewraps it with HandleException
                // applied, and the caller sees the outer SaveRetrievePersistedDataException.
                if (string.IsNullOrEmpty(GroupName))
                {
                    throw new SaveRetrievePersistedDataException("Error retrieving WorkspaceGroupDetails");
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving WorkspaceGroupDetails", ex);
            }
        }

        /// <summary>
        /// Builds a new instance through the parameterless constructor and copies six properties.
        /// The strings are shared references, which is harmless because strings are immutable, and
        /// CreatedOn is not copied, so the copy's CreatedOn is null.
        /// </summary>
        public WorkspaceGroupDetails Clone()
        {
            WorkspaceGroupDetails grp = new WorkspaceGroupDetails();
            grp.AllowSearch = AllowSearch;
            grp.DefaultFolderPath = DefaultFolderPath;
            grp.DefaultFolderType = DefaultFolderType;
            grp.GroupName = GroupName;
            grp.GroupNote = GroupNote;
            grp.GroupType = GroupType;
            return grp;
        }
    }
}
