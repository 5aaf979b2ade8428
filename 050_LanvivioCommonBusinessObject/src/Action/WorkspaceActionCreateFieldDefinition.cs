/*
 * Serializable action that describes a new custom field definition: its CustomFieldType, an
 * optional parent ICustomField and the parent option value it hangs under. It also holds the
 * acting object, a tri-state content-changed flag and a string-keyed property dictionary for its
 * ITransactionalAction and IReversibleAction roles. None of the accessors validate anything, so a
 * null Parent or ParentOptionValue is simply stored as is. OnRelease clears and drops the
 * dictionary and resets the flag, so any code that needs them has to read them first.
 */
using System;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using System.Collections.Generic;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class WorkspaceActionCreateFieldDefinition : AbstractAction, ITransactionalAction, IReversibleAction
    {
        /// <summary>
        /// These fields have no access modifier, so they are private and are only reachable through
        /// the matching properties.
        /// </summary>
        string parentOptionValue;
        ICustomField parent;
        
        
        CustomFieldType fieldType;
        IBusinessObject actingObject;
        bool? workspaceContentChanged;
        Dictionary<string, object> propertyList;

        public WorkspaceActionCreateFieldDefinition(ObjectId id) : base(id){}
               
        public string ParentOptionValue
        {
            get { return parentOptionValue; }
            set { parentOptionValue = value; }
        }

        public ICustomField Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        public CustomFieldType FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }

        public IBusinessObject ActingObject
        {                              
            get { return actingObject; }
            set { actingObject = value; }
        }

        /// <summary>
        /// The flag can be null, true or false; OnRelease always returns it to null.
        /// </summary>
        public bool? WorkspaceContentChanged
        {
                    
            get { return workspaceContentChanged; }
            set { workspaceContentChanged = value; }
        }
                
        public Dictionary<string, object> PropertyList
        {
            get { return propertyList; }
            set { propertyList = value; }
        }
        
        /// <summary>
        /// This method is called when the action is released 
        /// when the object IDisposable.Dispose method is called.
        /// </summary>
        public void OnRelease()
        {
            // Because of this null check, calling OnRelease twice is harmless: the second call
            // skips both blocks.
            if (PropertyList != null)
            {
                // Clear empties the dictionary object itself, so any other holder of the same
                // reference also sees no entries.
                PropertyList.Clear();
                PropertyList = null;
            }
                            
            if (WorkspaceContentChanged.HasValue)
            { 
                        WorkspaceContentChanged = null;
            }            
        }
    }    
    
}
