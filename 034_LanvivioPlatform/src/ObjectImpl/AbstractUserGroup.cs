/*
 * Serves as the shared base for user-group business objects. It keeps a group's descriptive
 * strings in private fields behind plain get/set properties, and subclasses supply comparison and
 * membership handling through three abstract methods. Serialization runs through GetObjectData and
 * the matching SerializationInfo constructor, which must agree on key names. Both pass any failure
 * to ILCException.HandleException and then rethrow it wrapped in
 * SaveRetrievePersistedDataException. The class registers no message handlers of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using Lanvivio.Common;


namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Base class for user groups.
    /// </summary>
    [Serializable]
    public abstract class AbstractUserGroup : AbstractBusinessObject, IUserGroup
    {
        private string _FtsEnabled;
        private string _Version;
        private string _GroupType;
        private string _Description;
        /// <summary>
        /// DefaultFolderPath is the one descriptive field that GetObjectData does not write, so an
        /// instance rebuilt by the deserialization constructor has it null.
        /// </summary>
        private string _DefaultFolderPath;
        private string currentID;
        private string sourceCurrentID;
        private string name;

        /// <summary>
        /// Protected so subclasses can collect their results here. The initializer runs in every
        /// constructor, the deserialization one included, so the list starts empty and is not null
        /// after construction.
        /// </summary>
        protected List<CompareResult> compareResults = new List<CompareResult>();

        /// <summary>
        /// Subclasses decide how a group is compared, what the returned list holds and how members
        /// are stored; this base class never calls these three members itself.
        /// </summary>
        public abstract List<CompareResult> Compare();
        public abstract void setMembers(List<GroupMembers> users);
        public abstract List<GroupMembers> getMembers();

        public string Description
        {
            get { return this._Description; }
            set
            {
                this._Description = value;
            }
        }
        public string GroupType
        {
            get { return this._GroupType; }
            set
            {
                this._GroupType = value;
            }
        }
        public string Version
        {
            get { return this._Version; }
            set
            {
                this._Version = value;
            }
        }
        public string FtsEnabled
        {
            get { return this._FtsEnabled; }
            set
            {
                this._FtsEnabled = value;
            }
        }
        public string DefaultFolderPath
        {
            get { return this._DefaultFolderPath; }
            set
            {
                this._DefaultFolderPath = value;
            }
        }

        #region Constructors

        /// <summary>
        /// Update constructor
        /// </summary>
        /// <param name="workspace">The workspace.</param>
        public AbstractUserGroup(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// Leaves every string field at null; only compareResults gets a value.
        /// </summary>
        public AbstractUserGroup()
            : base()
        {
        }

        #endregion Constructors
        #region fluent interface properties

        public string CurrentID
        {
            get { return this.currentID; }
            set
            {
                this.currentID = value;
            }
        }

        public string SourceCurrentID
        {
            get { return this.sourceCurrentID; }
            set
            {
                this.sourceCurrentID = value;
            }
        }

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
            }
        }
        #endregion

        #region Serializable Contract

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Id is written as an object and read back with typeof(ObjectId). The seven string
                // fields follow under key names that the deserialization constructor reads back
                // one for one.
                info.AddValue("Id", this.Id);
                info.AddValue("FtsEnabled", this._FtsEnabled);
                info.AddValue("Version", this._Version);
                info.AddValue("GroupType", this._GroupType);
                info.AddValue("Description", this._Description);
                info.AddValue("CurrentID", this.currentID);
                info.AddValue("SourceCurrentID", this.sourceCurrentID);
                info.AddValue("Name", this.name);
            }
            catch (Exception exc)
            {
                // Any AddValue failure goes to the shared handler first and is then rethrown with
                // the original as inner exception, so callers only ever see
                // SaveRetrievePersistedDataException.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving AbstractUserGroup", exc);
            }
        }

        /// <summary>
        /// The special constructor is used to deserialize values.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        public AbstractUserGroup(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // Keys must match those written in GetObjectData. Id comes back as object and is
                // cast to ObjectId, while the strings use the string accessor. This constructor
                // chains implicitly to the parameterless base constructor, so no workspace is
                // passed.
                this.Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                this._FtsEnabled = PersistenceUtility.GetStringPropertyValue(info, "FtsEnabled");
                this._Version = PersistenceUtility.GetStringPropertyValue(info, "Version");
                this._GroupType = PersistenceUtility.GetStringPropertyValue(info, "GroupType");
                this._Description = PersistenceUtility.GetStringPropertyValue(info, "Description");
                this.currentID = PersistenceUtility.GetStringPropertyValue(info, "CurrentID");
                this.sourceCurrentID = PersistenceUtility.GetStringPropertyValue(info, "SourceCurrentID");
                this.name = PersistenceUtility.GetStringPropertyValue(info, "Name");
            }
            catch (Exception exc)
            {
                // Reading failures are reported the same way as in GetObjectData, only with a
                // retrieval message.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractUserGroup", exc);
            }
        }
        #endregion Serializable Contract


        #region IMessageHandler

        /// <summary>
        /// Adds the handlers.
        /// </summary>
        protected override void addHandlers()
        {
            // Adds nothing beyond the base registrations, so any group-specific action handlers
            // belong in a subclass override.
            base.addHandlers();
        }
        #endregion
    }
}
