/*
 * Serializable action carrying one CustomFieldDefaultValueDateType value, plus the acting object,
 * a nullable workspace-changed flag and a property dictionary. OnRelease releases the flag and the
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UpdateCustomFieldDefaultValueDateTypeAction : AbstractAction, ITransactionalAction, IReversibleAction
    {
        #region Instance Fields
        /// <summary>
        /// Unlike the other fields, this one has no initializer, so it holds the default of
        /// CustomFieldDefaultValueDateType until DefaultValueDateType is set. OnRelease leaves it
        /// as is.
        /// </summary>
        CustomFieldDefaultValueDateType defaultValueDateType;
        IBusinessObject actingObject = null;
        Nullable<Boolean> workspaceContentChanged = null;
        Dictionary<String, Object> propertyList = null;
        #endregion

        #region Constructors
        public UpdateCustomFieldDefaultValueDateTypeAction(ObjectId id)
            : base(id)
        {
        }
        #endregion

        #region Public Properties
        public CustomFieldDefaultValueDateType DefaultValueDateType
        {
            get { return defaultValueDateType; }
            set { defaultValueDateType = value; }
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
        /// Empties PropertyList in place and then nulls it, so a caller sharing that Dictionary
        /// sees it emptied. WorkspaceContentChanged ends null whatever it held.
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
