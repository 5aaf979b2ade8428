/*
 * Holds a group's name and type, fixed at construction, and its permission values. The enum
 * setters store the value and always raise PropertyChanged, even when the value has not changed.
 * The _New properties convert in both directions between the enum and a nullable bool, and write
 * through the enum setters. The event therefore carries the enum property's name, such as
 * AllowSee, not the _New name. The Available flags are plain fields that raise no events.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    using Lanvivio.Client.BaseUI;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// One row of a permissions grid: a group and the permissions it has on the selected items.
    /// A change of a permission is announced through PropertyChanged with the property name. The
    /// properties ending in _New are the check box cells of the grid: true for Full, false for
    /// None, and null for any other state.
    /// </summary>
    public class GroupPermissionUIObject : IUIObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the full constructor; the parameterless one leaves the name null and the
        /// other fields at their defaults.
        /// </summary>
        private string groupName;
        private PermissionApplied groupPermission;
        private ProtectionType protection;
        private WorkspaceUserGroupType groupType;
        private PermissionApplied allowCreate;
        private PermissionApplied allowSee;
        private PermissionApplied allowOverride;
        /// <summary>
        /// Changes to these flags raise no PropertyChanged, so a bound view does not see them.
        /// </summary>
        private bool allowOverrideAvailable;
        private bool allowControlAvailable;
        private bool allowCreateAvailable;

        public event PropertyChangedEventHandler PropertyChanged;

        public GroupPermissionUIObject()
        {
        }

        /// <summary>
        /// Stores the arguments as they are, without checks, and raises no events.
        /// </summary>
        public GroupPermissionUIObject(string groupName, PermissionApplied groupPermission, ProtectionType protection,
            WorkspaceUserGroupType groupType, PermissionApplied allowCreate, PermissionApplied allowSee,
            PermissionApplied allowOverride, bool allowOverrideAvailable, bool allowControlAvailable, bool allowCreateAvailable)
        {
            this.groupName = groupName;
            this.groupPermission = groupPermission;
            this.protection = protection;
            this.groupType = groupType;
            this.allowCreate = allowCreate;
            this.allowSee = allowSee;
            this.allowOverride = allowOverride;
            this.allowOverrideAvailable = allowOverrideAvailable;
            this.allowControlAvailable = allowControlAvailable;
            this.allowCreateAvailable = allowCreateAvailable;
        }

        public string GroupName
        {
            get { return this.groupName; }
        }

        public WorkspaceUserGroupType GroupType
        {
            get { return this.groupType; }
        }

        public string GroupTypeText
        {
            // Localized text worked out on every read; no event announces it.
            get { return Lanvivio.Common.ILResources.ILResources.GetEnumString(this.groupType); }
        }

        /// <summary>
        /// The control permission of the group.
        /// </summary>
        public PermissionApplied GroupPermission
        {
            get { return this.groupPermission; }
            set
            {
                this.groupPermission = value;
                FirePropertyChanged("GroupPermission");
            }
        }

        public ProtectionType Protection
        {
            get { return this.protection; }
            set
            {
                this.protection = value;
                FirePropertyChanged("Protection");
            }
        }

        public PermissionApplied AllowCreate
        {
            get { return this.allowCreate; }
            set
            {
                this.allowCreate = value;
                FirePropertyChanged("AllowCreate");
            }
        }

        public PermissionApplied AllowSee
        {
            get { return this.allowSee; }
            set
            {
                this.allowSee = value;
                FirePropertyChanged("AllowSee");
            }
        }

        public PermissionApplied AllowOverride
        {
            get { return this.allowOverride; }
            set
            {
                this.allowOverride = value;
                FirePropertyChanged("AllowOverride");
            }
        }

        public bool AllowOverrideAvailable
        {
            get { return this.allowOverrideAvailable; }
            set { this.allowOverrideAvailable = value; }
        }

        public bool AllowControlAvailable
        {
            get { return this.allowControlAvailable; }
            set { this.allowControlAvailable = value; }
        }

        public bool AllowCreateAvailable
        {
            get { return this.allowCreateAvailable; }
            set { this.allowCreateAvailable = value; }
        }

        public bool? GroupPermission_New
        {
            get { return ToCheckValue(this.groupPermission); }
            // Writing null keeps the current value but still raises PropertyChanged for
            // GroupPermission. Writing false stores None, so a Full permission becomes None, and
            // the getter then returns false.
            set { GroupPermission = FromCheckValue(value, this.groupPermission); }
        }

        public bool? AllowCreate_New
        {
            get { return ToCheckValue(this.allowCreate); }
            set { AllowCreate = FromCheckValue(value, this.allowCreate); }
        }

        public bool? AllowSee_New
        {
            get { return ToCheckValue(this.allowSee); }
            set { AllowSee = FromCheckValue(value, this.allowSee); }
        }

        public bool? AllowOverride_New
        {
            get { return ToCheckValue(this.allowOverride); }
            set { AllowOverride = FromCheckValue(value, this.allowOverride); }
        }

        /// <summary>
        /// Sets the protection from the name of a ProtectionType value, e.g. "SecureZip".
        /// </summary>
        public void UpdateProtection(string protectionName)
        {
            // Enum.Parse with this overload is case-sensitive, throws for a null or unknown name,
            // and also accepts a numeric string.
            Protection = (ProtectionType)Enum.Parse(typeof(ProtectionType), protectionName);
        }

        /// <summary>
        /// Any value other than Full or None maps to null.
        /// </summary>
        private static bool? ToCheckValue(PermissionApplied permission)
        {
            if (permission == PermissionApplied.Full)
            {
                return true;
            }
            if (permission == PermissionApplied.None)
            {
                return false;
            }
            return null;
        }

        /// <summary>
        /// Null returns the current value unchanged; true maps to Full and false to None.
        /// </summary>
        private static PermissionApplied FromCheckValue(bool? value, PermissionApplied current)
        {
            if (!value.HasValue)
            {
                return current;
            }
            return value.Value ? PermissionApplied.Full : PermissionApplied.None;
        }

        private void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
