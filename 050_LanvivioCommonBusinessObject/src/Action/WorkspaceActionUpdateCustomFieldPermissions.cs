/*
 * Serializable action that bundles several inputs: a parent option value string, an ICustomField
 * array, an ICustomFieldPermission object and an optional CustomFieldPermissionType. It also holds
 * the acting object, a nullable workspace-changed flag and a property dictionary, and OnRelease
 * resets only those last two.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionUpdateCustomFieldPermissions : AbstractAction, ITransactionalAction, IReversibleAction
    {
        #region Instance Fields
        String parentOptionValue = null;
        /// <summary>
        /// The array is held by reference and starts null. Neither empty nor duplicate entries are
        /// checked.
        /// </summary>
        ICustomField[] customFields = null;
        /// <summary>
        /// A permission object and a nullable permission type are both held, and this class does
        /// not keep them consistent: either, both or neither may be set.
        /// </summary>
        ICustomFieldPermission custFieldPerm = null;
        /// <summary>
        /// Null means no type was chosen, which is distinct from every value of the type.
        /// </summary>
        Nullable<CustomFieldPermissionType> custFieldPermType = null;
        IBusinessObject actingObject = null;
        Nullable<Boolean> workspaceContentChanged = null;
        Dictionary<String, Object> propertyList = null;
        #endregion

        #region Constructors
        public WorkspaceActionUpdateCustomFieldPermissions(ObjectId id) : base(id) { }
        #endregion

        #region Public Properties
        public String ParentOptionValue
        {
            get { return parentOptionValue; }
            set { parentOptionValue = value; }
        }
        public ICustomField[] CustomFields
        {
            get { return customFields; }
            set { customFields = value; }
        }
        public ICustomFieldPermission CustFieldPerm
        {
            get { return custFieldPerm; }
            set { custFieldPerm = value; }
        }
        public Nullable<CustomFieldPermissionType> CustFieldPermType
        {
            get { return custFieldPermType; }
            set { custFieldPermType = value; }
        }
        public IBusinessObject ActingObject
        {
            get { return actingObject; }
            set { actingObject = value; }
        }
        public Nullable<Boolean> WorkspaceContentChanged
        {
            get { return workspaceContentChanged; }
            set { workspaceContentChanged = value; }
        }
        public Dictionary<String, Object> PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }
        #endregion

        #region ITransactionalAction Members
        /// <summary>
        /// Clearing before nulling also empties a Dictionary shared with a caller.
        /// ParentOptionValue, CustomFields, CustFieldPerm, CustFieldPermType and ActingObject all
        /// survive the release.
        /// </summary>
        public void OnRelease()
        {
            if (PropertyList != null)
            {
                PropertyList.Clear();
                PropertyList = null;
            }
            if (WorkspaceContentChanged != null) { WorkspaceContentChanged = null; }
        }
        #endregion
    }
}
