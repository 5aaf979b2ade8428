/*
 * Serializable action that refers to a file by path rather than listing values, and carries the
 * acting object, a nullable workspace-changed flag and a property dictionary. OnRelease drops the
 * flag and the dictionary.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class CustomFieldActionAddOptionValues : AbstractAction, ITransactionalAction, IReversibleAction
    {
        #region Instance Fields
        IBusinessObject actingObject = null;
        Nullable<Boolean> workspaceContentChanged = null;
        Dictionary<String, Object> propertyList = null;
        /// <summary>
        /// Only the path string is held. Nothing in this class opens the file, checks that it
        /// exists or normalises the path.
        /// </summary>
        String filePath = null;
        #endregion

        #region Constructors
        public CustomFieldActionAddOptionValues(ObjectId id)
            : base(id)
        {
        }
        #endregion

        #region Public Properties
        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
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
        /// Leaves FilePath and ActingObject in place. A repeated call finds PropertyList already
        /// null and just sets the flag to null again.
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
