/*
 * Pairs a user role name with its custom field permission level and a flag that
 * AllowEditPermission exposes, for binding in a WPF view. Each setter stores its value and then
 * raises PropertyChanged with the property's name, so bound controls refresh. The constructor
 * fills all three fields directly and raises no events.
 */
using System.ComponentModel;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class UICustomFieldPermissionItem : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private string userRoleName;
        /// <summary>
        /// The enum is written with global:: so that it resolves to the shared Lanvivio.Common type
        /// from the root namespace.
        /// </summary>
        private global::Lanvivio.Common.CustomFieldPermissionType permission;
        private bool allowEditPermission;

        /// <summary>
        /// Gets or sets the name of the user role.
        /// </summary>
        /// <value>The name of the user role.</value>
        public string UserRoleName
        {
            get { return this.userRoleName; }
            set
            {
                this.userRoleName = value;
                FirePropertyChanged("UserRoleName");
            }
        }

        public global::Lanvivio.Common.CustomFieldPermissionType Permission
        {
            get
            {
                return this.permission;
            }
            set
            {
                this.permission = value;
                FirePropertyChanged("Permission");
            }
        }

        public bool AllowEditPermission
        {
            get
            {
                return this.allowEditPermission;
            }
            set
            {
                this.allowEditPermission = value;
                FirePropertyChanged("AllowEditPermission");
            }
        }

        /// <summary>
        /// Values passed here are not announced through PropertyChanged; only later assignments
        /// through the properties raise events.
        /// </summary>
        public UICustomFieldPermissionItem(string userRoleName, global::Lanvivio.Common.CustomFieldPermissionType permission, bool allowEditPermission)
        {
            this.userRoleName = userRoleName;
            this.permission = permission;
            this.allowEditPermission = allowEditPermission;
        }

        /// <summary>
        /// When no handler is attached the event is null and nothing happens.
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
