/*
 * Serializable action that carries a LocalSystemPath string for a document content update. It also
 * keeps the acting business object, a tri-state content-changed flag and a string-keyed property
 * dictionary for its transactional and reversible roles. The path is stored exactly as given, with
 * no existence or format check. OnRelease clears and nulls the dictionary and resets the flag, so
 * these values must be read before release.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionUpdateContent : AbstractAction, ITransactionalAction, IReversibleAction
    {
        private string localSystemPath; 
        private IBusinessObject actingObject;
        private bool? workspaceContentChanged;
        private Dictionary<string, object> propertyList;

        public string LocalSystemPath
        {
            get { return localSystemPath; }
            set { localSystemPath = value; }
        }

        public DocumentActionUpdateContent(ObjectId id) : base(id){} 

        public IBusinessObject ActingObject
        {
            get { return actingObject; }
            set { actingObject = value; }
        }

        /// <summary>
        /// Null, true and false are all distinct values here; OnRelease forces the value back to
        /// null.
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
            if (PropertyList != null)
            {
                // Clear empties the shared dictionary instance, so any caller still holding it
                // loses its entries as well.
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
