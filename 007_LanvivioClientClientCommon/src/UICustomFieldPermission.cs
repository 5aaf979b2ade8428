/*
 * Bindable row model that pairs a workspace role with its custom field permission and a read-only
 * flag. FieldPermission and FieldPermissionIndex are two views of one nullable field: the enum
 * value and its 0–2 index. Both raise a change notification named FieldPermission. IsEnabled is
 * the inverse of IsReadOnly.
 */
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Custom field permission of a workspace role
    /// </summary>
    public class UICustomFieldPermission : IUIObject, INotifyPropertyChanged
    {
        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Fields


        bool isReadOnly;
        WorkspaceUserRoleType workspaceRole;
        CustomFieldPermissionType? fieldPermission;
        string workspaceRoleString;

        #endregion Fields

        #region Instance Properties

        public CustomFieldPermissionType? FieldPermission
        {
            get
            {

                return (fieldPermission);
            }
            set
            {
                fieldPermission = value;
                FirePropertyChanged("FieldPermission");
            }
        }

        /// <summary>
        /// Maps Read to 0, ReadWrite to 1 and ReadWriteModify to 2, while null or any other enum
        /// value gives -1. The setter ignores values outside 0–2, so setting -1 keeps the current
        /// permission, yet the notification still fires.
        /// </summary>
        public int FieldPermissionIndex
        {
            get
            {
                if (FieldPermission != null)
                {
                    switch (FieldPermission)
                    {
                        case CustomFieldPermissionType.Read:
                            return 0;
                        case CustomFieldPermissionType.ReadWrite:
                            return 1;
                        case CustomFieldPermissionType.ReadWriteModify:
                            return 2;

                    }
                }
                return -1;
            }
            set 
            {
               switch (value)
                {
                    case 0:
                        fieldPermission = CustomFieldPermissionType.Read;
                        break;
                    case 1:
                        fieldPermission = CustomFieldPermissionType.ReadWrite;
                        break;
                    case 2:
                        fieldPermission = CustomFieldPermissionType.ReadWriteModify;
                        break;

                }
               FirePropertyChanged("FieldPermission");
            }
        }


        public WorkspaceUserRoleType WorkspaceRole
        {
            get
            {
                return (workspaceRole);
            }
        }

        public string WorkspaceRoleString
        {
            get
            {
                return (workspaceRoleString);
            }
        }

        /// <summary>
        /// Only IsReadOnly is announced on change, even though IsEnabled is derived from the same
        /// field.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (isReadOnly); }
            set
            { 
                isReadOnly = value;
                FirePropertyChanged("IsReadOnly");
            }
        }

        public bool IsEnabled
        {
            get { return !isReadOnly; }
        }

        #endregion Instance Properties

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public UICustomFieldPermission(WorkspaceUserRoleType workspaceRole, CustomFieldPermissionType? fieldPermission, bool isReadOnly, string workspaceRoleString)
        {
            // Assigns the fields directly, so construction raises no PropertyChanged.
            this.isReadOnly = isReadOnly;
            this.workspaceRole = workspaceRole;
            this.fieldPermission = fieldPermission;
            this.workspaceRoleString = workspaceRoleString;
        }


        #endregion Constructor

        /// <summary>
        /// Checks for subscribers first, because raising an event with no handlers would throw a
        /// NullReferenceException.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }



    }
}
