namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    using System;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Interface;
    using System.Collections.Generic;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;

    /// <summary>
    /// Proxies hold only an id and display data. Every other member is fetched by sending an action
    /// through the shared controller, so each property read is a round trip.
    /// </summary>
    [Serializable]
    public class AbstractProxy : IBusinessObject
    {
        private ObjectId id;
        private string displayName;
        /// <summary>
        /// The value is stored boxed as ValueType, so any enum or struct status fits. Comparing it
        /// needs the exact same underlying type.
        /// </summary>
        private System.ValueType displayStatus;

        /// <summary>
        /// Retrieves the Name of the folder or document
        /// </summary>
        /// <returns></returns>

        public String DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        /// <summary>
        /// Retrieves the Status of the folder or document
        /// </summary>
        /// <returns></returns>            
       public System.ValueType DisplayStatus
        {
            get { return displayStatus; }
            set { displayStatus = value; }
        }


        /// <summary>
        /// Constructor for the ObjectProxy class 
        /// </summary>
        /// <param name="id"></param>
        public AbstractProxy(ObjectId id)
        {
            this.id = id;
        }

        /// <summary>
        /// Identifies the object/item in a unique way so that it can be retrieved back
        /// Mainly this method will be used to identify the Workspace
        /// and this is used by Hashtable just in case didn't give for each item.
        /// </summary>
        public ObjectId Id
        {
            get { return id; }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// All proxy requests funnel through the static controller instance. A call made before it
        /// is set or after CloseInstance throws a NullReferenceException.
        /// </summary>
        protected Object send(AbstractAction action)
        {
            return AbstractController.getInstance().invoke(action);
        }

        public List<AvailableActions> getAvailableActions(IBusinessObject[] contents)
        {
            ContentActionGetAvailActions action = new ContentActionGetAvailActions(Id, contents);
            // The casts on results throw InvalidCastException if the controller returns a
            // different type. For bool and other value types they also fail on a null result.
            return (List<AvailableActions>)send(action);
        }

        public bool hasStatus(System.ValueType cStatus)
        {
            ContentActionHasStatus action = new ContentActionHasStatus(Id);
            // The status travels on the action as LocalChangeStatus and is not part of the id.
            action.LocalChangeStatus = cStatus;
            return (bool)send(action);
        }

        public virtual ICustomFieldValue[] CustomFields
        {
            get
            {
                ContentActionGetCustomFields action = new ContentActionGetCustomFields(Id);
                // The "as" cast returns null instead of throwing when the result has a different
                // type.
                return send(action) as ICustomFieldValue[];
            }
        }

        public WSBResponse SaveCustomFieldsChanges()
        {
            ContentActionSaveCustomFieldsChanges action = new ContentActionSaveCustomFieldsChanges(Id);
            return (WSBResponse)send(action);
        }

        public WSBResponse CancelCustomFieldsChanges()
        {
            ContentActionCancelCustomeFieldsChanges action = new ContentActionCancelCustomeFieldsChanges(Id);
            return (WSBResponse)send(action);
        }

        /// <summary>
        /// This flag is only local state. SetSelectedForCloning tells the server but does not
        /// update it.
        /// </summary>
        public bool IsSelectedForClone { get; set; }

        public WSBResponse SetSelectedForCloning(bool selected)
        {
            ContentActionSetSelectedForCloning action = new ContentActionSetSelectedForCloning(Id);
            action.Selected = selected;
            return (WSBResponse)send(action);
        }

    public WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType)
    {
      Lanvivio.Common.BusinessObject.Action.CustomFields.WorkSpaceActionSaveDocumentReviewResultCustomFields action = new Lanvivio.Common.BusinessObject.Action.CustomFields.WorkSpaceActionSaveDocumentReviewResultCustomFields(Id);
      action.customFieldType = customFieldType;
      return (WSBResponse)send(action);
    }
        
    }
}
