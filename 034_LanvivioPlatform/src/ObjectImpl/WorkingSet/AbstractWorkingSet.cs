/*
 * Base for named working sets that group child business objects. It holds the set's id, name,
 * description, type and disable-for-work flag, and keeps its children both as objects and as id
 * strings. Subclasses decide how children are produced and assigned through GetChildrens and
 * SetChildrens. All of this state round-trips through GetObjectData and the deserialization
 * constructor under fixed keys. Remote callers reach the children through the
 * WorkingSetActionGetChildrens handler, while proxies carry only the id, working-set id, type and
 * description.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.Jobs;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Platform.ObjectImpl.WorkingSet
{
    /// <summary>
    /// Summary description for WorkingSet
    /// </summary>
    [Serializable]
    public abstract class AbstractWorkingSet
        : AbstractBusinessObject, IWorkingSet, ISerializable
    {
        #region variables
        string workingSetId;
        string name;
        string description;
        /// <summary>
        /// Public field serialized whole under the Childrens key.
        /// </summary>
        public List<AbstractBusinessObject> childrens;
        /// <summary>
        /// Serialized under ChildrenIds. It is kept separately from childrens, and nothing here
        /// checks that the two agree.
        /// </summary>
        public string[] childrenIds;
        public WorkingSetType workingSetType;
        bool disableForWork;

        #endregion
       
        public abstract IBusinessObject[] GetChildrens();
        public abstract void SetChildrens(IWorkspace[] workspaces);
       
        #region Getters and Setters
        
        public string WorkingSetId
        {
            get { return this.workingSetId; }
            set { this.workingSetId = value; }
        }

        public WorkingSetType WorkingSetType
        {
            get { return this.workingSetType; }
            set { this.workingSetType = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string[] ChildrenIds
        {
            get { return this.childrenIds; }
            set { this.childrenIds = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
       
        /// <summary>
        /// Disable for work flag
        /// </summary>
        public bool DisableForWork
        {
            get { return this.disableForWork; }
            set { this.disableForWork = value; }
        }
       
        #endregion
        protected override AbstractProxy createProxy()
        {
            // Name and DisableForWork are not copied onto the proxy.
            return new WorkingSetProxy(Id) { WorkingSetId = this.workingSetId, WorkingSetType = this.workingSetType, Description = this.description  };
        }

        #region AbstractBusinessObject Overriden Methods

        public override string getDisplayName() { return name; }

        public override System.ValueType DisplayStatus
        {
            // Working sets report no display status.
            get { return null; }
        }

        #endregion
        public AbstractWorkingSet()
        {
           
        }
        /// <summary>
        /// Deserialization constructor; it reads every field GetObjectData writes.
        /// </summary>
        public AbstractWorkingSet(SerializationInfo info,
                StreamingContext context)
        {

            try
            {
                //Mandatory
                this.Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                // Childrens and ChildrenIds are restored independently of each other.
                this.childrens = (List<AbstractBusinessObject>)PersistenceUtility.GetObjectPropertyValue(info, "Childrens", typeof(List<AbstractBusinessObject>));
                this.childrenIds = (string[])PersistenceUtility.GetObjectPropertyValue(info, "ChildrenIds", typeof(string[]));
                this.name = PersistenceUtility.GetStringPropertyValue(info, "Name");
                this.workingSetId = PersistenceUtility.GetStringPropertyValue(info, "WorkingSetId");
                this.workingSetType = (WorkingSetType)PersistenceUtility.GetObjectPropertyValue(info, "WorkingSetType", typeof(WorkingSetType));
                this.description = PersistenceUtility.GetStringPropertyValue(info, "Description");
                // Read through the helper, so a stream that yields no value for this key gives
                // false instead of a cast failure.
                this.disableForWork = SetSerializedBoolValue(info, "DisableForWork", false);
               
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractWorkspaceSet", exception);
            }
        }

        /// <summary>
        /// Utility method to get Serialized value that addresses backword compatibility.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="propertyName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private Boolean SetSerializedBoolValue(SerializationInfo info, String propertyName,
         Boolean defaultValue)
        {
            // Example: a stored true returns true, and a missing value returns defaultValue, which
            // the only call here passes as false.
            Boolean boolValue = false;

            Boolean? isWorkingSetUnmodified = PersistenceUtility.GetBoolPropertyValue(
                            info, propertyName);
            if (!isWorkingSetUnmodified.HasValue)
            {
                boolValue = defaultValue;
            }
            else
            {
                boolValue = isWorkingSetUnmodified.Value;
            }

            return boolValue;
        }

        #region ISerializable Members
        /// <summary>
        /// Keys must match those the deserialization constructor reads.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand,
            SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("Id", Id);
                info.AddValue("WorkingSetId", WorkingSetId);
                info.AddValue("Name", Name);
                info.AddValue("Description", Description);
                info.AddValue("DisableForWork", DisableForWork);
                info.AddValue("WorkingSetType", WorkingSetType);
                info.AddValue("ChildrenIds", ChildrenIds);
                // The whole list is written, so every child in it must be serializable by the
                // formatter in use.
                info.AddValue("Childrens", this.childrens);
                
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving Abstract Working Set", ex);
            }
        }
        #endregion
        
     
        #region action handlers
        /// <summary>
        /// Registers only the children action.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(WorkingSetActionGetChildrens), new ActionHandler(handleWorkingSetActionGetChildrens));
        }
        private object handleWorkingSetActionGetChildrens(AbstractAction baseAction)
        {
            // Other action types get null; a matching action gets whatever the subclass's
            // GetChildrens returns.
            if (baseAction is WorkingSetActionGetChildrens)
            {
                return GetChildrens();
            }
            return null;
        }
        #endregion
        
    }
}
