/*
 * Represents a workspace user group that adds a status code and a status message. clone,
 * SetPropertiesFromClone and the serialization pair all carry these two values. getMembers loads
 * members through the workspace communicator when the list is empty, and Compare reports a group
 * as changed when it is updated itself or when its children were added, updated or removed. The
 * status values are written under the keys "StatusCode" and "StatusMessage", and the
 * deserialization constructor reads them back under those same keys.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5WorkspaceUserGroup : WorkspaceUserGroup, ISerializable
    {
        /// <summary>
        /// Both fields travel through clone, SetPropertiesFromClone and serialization. Renaming a
        /// serialization key on one side only would break reading saved groups.
        /// </summary>
        private string statusCode;
        private string statusMessage;
        public X5WorkspaceUserGroup(AbstractWorkspace workspace)
            : base(workspace)
        {

        }

        public string StatusMessage
        {
            get { return statusMessage; }
            set { statusMessage = value; }
        }

        public string StatusCode
        {
            get { return statusCode; }
            set { statusCode = value; }
        }

        /// <summary>
        /// The clone gets the source's field values but not its members list. The cloning flag is
        /// cleared just before returning.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            this.cloning = true;

            X5WorkspaceUserGroup clone = new X5WorkspaceUserGroup(this.Workspace)
            {
                CurrentID = this.CurrentID,
                Description = this.Description,
                FtsEnabled = this.FtsEnabled,
                GroupDetails = this.GroupDetails,
                GroupType = this.GroupType,
                Id = this.Id,
                Name = this.Name,
                AggregateStatus = this.AggregateStatus
            };

            clone.setDisplayName(this.getDisplayName());
            clone.StatusCode = this.StatusCode;
            clone.StatusMessage = this.StatusMessage;
            clone.Version = this.Version;
            this.cloning = false;
            return clone;

        }
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5WorkspaceUserGroup groupClone = objClone as X5WorkspaceUserGroup;
            if (groupClone != null)
            {
                this.CurrentID = groupClone.CurrentID;
                this.Description = groupClone.Description;
                this.FtsEnabled = groupClone.FtsEnabled;
                this.GroupDetails = groupClone.GroupDetails;
                this.GroupType = groupClone.GroupType;
                this.Id = groupClone.Id;
                this.Name = groupClone.Name;
                this.AggregateStatus = groupClone.AggregateStatus;
                this.setDisplayName(groupClone.getDisplayName());
                this.StatusCode = groupClone.StatusCode;
                this.StatusMessage = groupClone.StatusMessage;
                this.Version = groupClone.Version;
            }
        }

        public override void setMembers(List<GroupMembers> users)
        {
            // Stores the caller's list itself, so later changes to that list show up in this
            // group.
            this.members = users;
        }

        public override List<GroupMembers> getMembers()
        {
            // A fetch is tried on every call while the list is empty, so a group with no members
            // asks the server each time it is online. New groups, groups without a CurrentID, and
            // offline sessions skip the fetch.
            if ((this.members.Count == 0) && (false == (this.hasStatus(ChangeStatus.Created))) && (!string.IsNullOrEmpty(this.CurrentID)) && (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online))
            {
                // The return value of this call is not used; getMembers returns whatever the
                // members field holds afterwards.
                this.Workspace.getCommunicator().GetUsersFromGroupInWorkspace(this.Workspace, this);
            }
            return members;
        }

        /// <summary>
        /// Follows the same status rules as the user Compare, except that an existing group also
        /// counts as changed when HasChildrenAdded, HasChildrenUpdated or HasChildrenRemoved is
        /// true. For example, an unmodified group with one member removed gets IsChanged.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                // With a null Id the list is not cleared, so earlier results are returned
                // unchanged.
                if (this.Id != null)
                {
                    this.compareResults.Clear();
                    if (this.hasStatus(ChangeStatus.BRANCHED))
                    {
                        return this.compareResults;
                    }
                    
                    if (this.hasStatus(ChangeStatus.Created) && this.hasStatus(ChangeStatus.Deleted))
                    {
                        return this.compareResults;
                    }
                    else if (this.hasStatus(ChangeStatus.Created) && !this.hasStatus(ChangeStatus.Deleted))
                    {
                        CompareResult newCompResult = new CompareResult(this.Id);
                        newCompResult.IsNew = true;
                        this.compareResults.Add(newCompResult);
                    }
                    else if (this.hasStatus(ChangeStatus.Deleted) && !this.hasStatus(ChangeStatus.Created))
                    {
                        CompareResult deletedCompResult = new CompareResult(this.Id);
                        deletedCompResult.IsDeleted = true;                        
                        this.compareResults.Add(deletedCompResult);
                    }
                    else
                    {
                        if (this.hasStatus(ChangeStatus.Updated) || HasChildrenAdded() || HasChildrenUpdated() || HasChildrenRemoved())
                        {
                            CompareResult updatedCompResult = new CompareResult(this.Id);
                            updatedCompResult.IsChanged = true;                            
                            this.compareResults.Add(updatedCompResult);                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR_LOG);
                throw ex;
            }

            return this.compareResults;
        }

        /// <summary>
        /// Callers must hold serialization-formatter permission to write this group.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The base data is written first, then the two status values under the keys the
                // deserialization constructor reads.
                base.GetObjectData(info, context);
                info.AddValue("StatusCode", StatusCode);
                info.AddValue("StatusMessage", StatusMessage);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving X5WorkspaceUserGroup", ex);
            }
        }

        public X5WorkspaceUserGroup()
            : base()
        {

        }

        public X5WorkspaceUserGroup(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // Both values are read back by the same keys GetObjectData writes. Any failure is
                // logged and wrapped in SaveRetrievePersistedDataException.
                StatusCode = PersistenceUtility.GetStringPropertyValue(info, "StatusCode");
                StatusMessage = PersistenceUtility.GetStringPropertyValue(info, "StatusMessage");
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving X5WorkspaceUserGroup", ex);
            }
        }

        public override System.Collections.Generic.Dictionary<string, string> CustomFieldsList
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override void SetCustomFields(string fieldId, string value, ICustomField[] customFields)
        {
            throw new NotImplementedException();
        }

        public override void SetCustomFieldValues(List<CustomFieldValue> cfValues)
        {
            throw new NotImplementedException();
        }
    }
}
