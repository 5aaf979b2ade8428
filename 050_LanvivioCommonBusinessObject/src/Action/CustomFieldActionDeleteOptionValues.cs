/*
 * Serializable action carrying an array of ICFValueMapping entries, together with the acting
 * object, a nullable workspace-changed flag and a property dictionary. OnRelease clears the
 * dictionary and the flag but keeps the array.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionDeleteOptionValues : AbstractAction, ITransactionalAction, IReversibleAction
    {
        #region Instance Fields
        /// <summary>
        /// The property hands out and accepts the same array instance, so replacing an element
        /// through either side changes what this action carries. Null and empty arrays pass through
        /// unchecked.
        /// </summary>
        ICFValueMapping[] optionValues = null;
        IBusinessObject actingObject = null;
        Nullable<Boolean> workspaceContentChanged = null;
        Dictionary<String, Object> propertyList = null;
        #endregion

        #region Constructors
        public CustomFieldActionDeleteOptionValues(ObjectId id)
            : base(id)
        {
        }
        #endregion

        #region Public Properties
        public ICFValueMapping[] OptionValues
        {
            get { return optionValues; }
            set { optionValues = value; }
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
        /// Empties PropertyList in place before nulling it, which also empties a Dictionary shared
        /// with a caller. WorkspaceContentChanged ends up null in every case.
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
