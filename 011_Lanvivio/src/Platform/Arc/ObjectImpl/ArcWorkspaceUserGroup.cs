/*
 * Arc workspace user group: a group within a workspace that holds members with roles, server
 * status fields and custom field values. Custom fields are kept in two forms side by side: the
 * customFields list of CustomFieldValue objects and the customFieldsList dictionary of field ID to
 * value text. SetCustomFields and SetCustomFieldValues update both forms, while
 * CopyCustomFieldsValue writes only to the list. A successful save marks the group
 * UpdatedCustomField, which Compare then reports as a change. clone and SetPropertiesFromClone
 * move values between a group and its copy, and serialization adds the status fields and the
 * custom field list to the base data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    [Serializable]
    public class ArcWorkspaceUserGroup : WorkspaceUserGroup, ISerializable
    {
        /// <summary>
        /// Outcome of creating the group, copied by clone and stored by serialization.
        /// </summary>
        private Response createStatus;
        private string statusMessage;
        private string statusCode;
        /// <summary>
        /// Holds only CustomFieldValue instances; the CustomFields setter drops other
        /// ICustomFieldValue implementations.
        /// </summary>
        private System.Collections.Generic.List<CustomFieldValue> customFields;
        /// <summary>
        /// Mirror of customFields keyed by field ID; it can be replaced, or set to null, through
        /// CustomFieldsList.
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string, string>();

        public ArcWorkspaceUserGroup(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        public string StatusMessage
        {
            get
            {
                return statusMessage;
            }
            set
            {
                statusMessage = value;
            }
        }

        public string StatusCode
        {
            get
            {
                return statusCode;
            }
            set
            {
                statusCode = value;
            }
        }

        public Response CreateStatus
        {
            get
            {
                return createStatus;
            }
            set
            {
                createStatus = value;
            }
        }

        /// <summary>
        /// The copy gets its own GroupDetails through GroupDetails.Clone when one is present;
        /// custom fields are not set on the copy.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            ArcWorkspaceUserGroup retValue = new ArcWorkspaceUserGroup(Workspace);
            retValue.CreateStatus = CreateStatus;
            retValue.CurrentID = CurrentID;
            retValue.Description = Description;
            retValue.FtsEnabled = FtsEnabled;
            retValue.DefaultFolderPath = DefaultFolderPath;

            if (GroupDetails != null)
            {
                retValue.GroupDetails = GroupDetails.Clone();
            }
            retValue.GroupType = GroupType;
            retValue.Id = Id;
            retValue.Name = Name;
            retValue.AggregateStatus = AggregateStatus;
            retValue.setDisplayName(getDisplayName());
            retValue.StatusCode = StatusCode;
            retValue.StatusMessage = StatusMessage;
            retValue.Version = Version;
            retValue.IsSelectedForClone = IsSelectedForClone;
            retValue.GroupTypeForCloning = GroupTypeForCloning;
            cloning = false;
            return retValue;
        }

        /// <summary>
        /// Unlike clone, this takes the other group's GroupDetails object and its CustomFields as
        /// they are, and leaves DefaultFolderPath, IsSelectedForClone and GroupTypeForCloning
        /// untouched.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            ArcWorkspaceUserGroup userGroupClone = objClone as ArcWorkspaceUserGroup;
            if (userGroupClone != null)
            {
                CreateStatus = userGroupClone.CreateStatus;
                CurrentID = userGroupClone.CurrentID;
                Description = userGroupClone.Description;
                FtsEnabled = userGroupClone.FtsEnabled;
                GroupDetails = userGroupClone.GroupDetails;
                GroupType = userGroupClone.GroupType;
                Id = userGroupClone.Id;
                Name = userGroupClone.Name;
                AggregateStatus = userGroupClone.AggregateStatus;
                setDisplayName(userGroupClone.getDisplayName());
                StatusCode = userGroupClone.StatusCode;
                StatusMessage = userGroupClone.StatusMessage;
                Version = userGroupClone.Version;
                CustomFields = userGroupClone.CustomFields;
            }
        }
        /// <summary>
        /// Adds users with roles upon creation of the group.
        /// </summary>
        /// <param name="users"></param>
        public override void setMembers(System.Collections.Generic.List<GroupMembers> users)
        {
            if (users != null)
            {
                foreach (GroupMembers gMember in users)
                {
                    // Members are matched by User.CurrentId and the first one wins: an incoming
                    // member whose user is already present is dropped, and so is a repeat within
                    // the same list.
                    if (!members.Exists(x => x.User.CurrentId == gMember.User.CurrentId))
                    {
                        members.Add(gMember);
                    }
                }
            }
        }
        /// <summary>
        /// Save workspace user roles
        /// </summary>
        /// <param name="users"></param>
        public void SetGroupUserRoles(System.Collections.Generic.List<GroupMembers> users)
        {
            if (users != null)
            {
                foreach (GroupMembers gMember in users)
                {
                    //Check if user not already present in the group members then just add the group member with its role to members collection
                    if (!members.Exists(x => x.User.CurrentId == gMember.User.CurrentId))
                    {
                        members.Add(gMember);
                    }
                    //Else set the role with group details and add it to the users dictionary
                    else
                    {

                        // For a user already present, the roles, role strings and
                        // DefaultFolderPath of the existing entry are overwritten, so the last
                        // incoming entry for a user wins; e.g. roles R1 then R2 for the same user
                        // leave the member with R2.
                        GroupMembers groupMember = members.Find(x => x.User.CurrentId == gMember.User.CurrentId);
                        groupMember.GroupMemberRoles = gMember.GroupMemberRoles;
                        groupMember.groupMemberRolesStrAry = gMember.groupMemberRolesStrAry;
                        groupMember.DefaultFolderPath = gMember.DefaultFolderPath;
                    }
                }
            }
        }

        /// <summary>
        /// Get All group members of the group.
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<GroupMembers> getMembers()
        {
            // Returns the live list itself, so a caller that changes it changes the group's
            // members.
            return members;

        }

        /// <summary>
        /// Convert  the Workspace User Group to CompareResult List type object.
        /// </summary>
        /// <returns></returns>
        public override System.Collections.Generic.List<CompareResult> Compare()
        {
            // Any failure is logged under the CopyExchange category and rethrown.
            try
            {
                if (Id != null)
                {
                    // Unlike the user check, deletion is read here from PENDING_WORKSPACE_DELETE.
                    // private_new, or Created together with that flag, leaves the list empty;
                    // Created alone gives IsNew and the flag alone gives IsDeleted.
                    compareResults.Clear();

                    //when group is under creation no need to sync with server 
                    if (this.hasStatus(Lanvivio.Common.ChangeStatus.private_new))
                    {
                        return compareResults;
                    }

                    //if newly created and deleted both then we dont need to sync to server
                    else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Created) && this.hasStatus(Lanvivio.Common.ChangeStatus.PENDING_WORKSPACE_DELETE))
                    {
                        return compareResults;
                    }

                    //for new and not deleted
                    else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Created) && !this.hasStatus(Lanvivio.Common.ChangeStatus.PENDING_WORKSPACE_DELETE))
                    {
                        CompareResult newEntity = new CompareResult(Id);
                        newEntity.IsNew = true;
                        compareResults.Add(newEntity);
                    }
                    else if (this.hasStatus(Lanvivio.Common.ChangeStatus.PENDING_WORKSPACE_DELETE) && !this.hasStatus(Lanvivio.Common.ChangeStatus.Created))
                    {
                        CompareResult deletedEntity = new CompareResult(Id);
                        deletedEntity.IsDeleted = true;
                        compareResults.Add(deletedEntity);
                    }
                    else
                    {
                        // An existing group counts as changed when it has the Updated or
                        // UpdatedCustomField status, or when any children were added, updated or
                        // removed.
                        if (this.hasStatus(Lanvivio.Common.ChangeStatus.Updated) ||
                            HasChildrenAdded() || HasChildrenUpdated() || HasChildrenRemoved() ||
                            this.hasStatus(Lanvivio.Common.ChangeStatus.UpdatedCustomField))
                        {
                            CompareResult changedEntity = new CompareResult(Id);
                            changedEntity.IsChanged = true;
                            compareResults.Add(changedEntity);
                        }

                        // Checked on its own, so one call can return two results for the same Id;
                        // e.g. a group marked Updated and UpdateGroupTranche gets one IsChanged
                        // entry and one IsTranchesRelationChanged entry.
                        if (this.hasStatus(Lanvivio.Common.ChangeStatus.UpdateGroupTranche))
                        {
                            CompareResult changedEntity = new CompareResult(Id);
                            changedEntity.IsTranchesRelationChanged = true;
                            compareResults.Add(changedEntity);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.CopyExchange);
                throw ex;
            }

            return compareResults;
        }

        /// <summary>
        /// The getter never returns null, since a missing list is first created empty; setting null
        /// clears the list until the next read.
        /// </summary>
        public override ICustomFieldValue[] CustomFields
        {
            get { return getCustomFields(); }
            set { customFields = value != null ? value.OfType<CustomFieldValue>().ToList() : null; }
        }

        /// <summary>
        /// Returns an array copy of the list, so changes to the array do not add or remove stored
        /// values.
        /// </summary>
        private ICustomFieldValue[] getCustomFields()
        {
            if (customFields == null)
            {
                customFields = new System.Collections.Generic.List<CustomFieldValue>();
            }
            if (customFields != null)
            {
                return customFields.ToArray();
            }
            return null;
        }

        public override void SetCustomFields(string fieldId, string value, ICustomField[] fieldDefinitions)
        {
            // The definitions array only gates the lookup, and the field itself is found through
            // the workspace by fieldId. The list is left unchanged when the array is null or
            // empty, or when the field is unknown.
            if (fieldDefinitions != null && fieldDefinitions.Length > 0)
            {
                CustomField matchingCustomField = (CustomField)this.Workspace.FindCustomField(fieldId);
                if (matchingCustomField != null)
                {
                    // The value is set on the workspace's field definition as well as on this
                    // group's CustomFieldValue.
                    matchingCustomField.SetCustomFieldValue(value);
                    if (customFields == null)
                    {
                        customFields = new System.Collections.Generic.List<CustomFieldValue>();
                    }
                    CustomFieldValue cfv = customFields.Find(x => x.CustomField.FieldId.Equals(fieldId));
                    if (cfv == null)
                    {
                        // A new value is put online, registered under the workspace ID and tied to
                        // the field and to this group before its value is set.
                        CustomFieldValue newCfv = new CustomFieldValue(this.Workspace);
                        newCfv.online();
                        newCfv.register(this.Workspace.Id.WorkspaceId);
                        newCfv.CustomField = matchingCustomField;
                        newCfv.AppliedTo = this;
                        newCfv.SetFieldValue(value);
                        customFields.Add(newCfv);
                    }
                    else
                    {
                        cfv.SetFieldValue(value);
                    }
                }
            }
            // Runs on every call, so the dictionary gets the value even when the list was left
            // unchanged.
            PopulateCustomFieldDictionary(fieldId, value);
        }

        public override Dictionary<string, string> CustomFieldsList
        {
            get { return customFieldsList; }
            set { customFieldsList = value; }
        }

        /// <summary>
        /// Builds a new map of field ID to value for sending; it is separate from the
        /// customFieldsList field of the same name.
        /// </summary>
        public Dictionary<string, string> getUpdatedCustomFields()
        {
            Dictionary<string, string> customFieldsList = new Dictionary<string, string>();
            if (customFields != null)
            {
                foreach (CustomFieldValue cfv in this.CustomFields)
                {
                    // Dates are sent as the number from
                    // CommonUtilities.ConvertDateTimeToJavaMiliSecond, turned into text. An empty
                    // date is sent as it is, and text that DateTime.TryParse rejects is left out
                    // of the map.
                    if (cfv.CustomField.DataType == DataTypes.DATE)
                    {
                        if (String.IsNullOrEmpty(cfv.FieldValue))
                        {
                            customFieldsList.Add(cfv.CustomField.FieldId, cfv.FieldValue);
                        }
                        else
                        {
                            DateTime dt;
                            if (DateTime.TryParse(cfv.FieldValue, out dt))
                            {
                                string fieldValue = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(dt));
                                customFieldsList.Add(cfv.CustomField.FieldId, fieldValue);
                            }
                        }
                    }
                    else
                    {
                        // A select value that equals the CF_SelectOptionItem resource text,
                        // ignoring case, is blanked on the stored value itself as well as in the
                        // map.
                        if (cfv.CustomField.DataType == DataTypes.SELECT)
                        {
                            if (cfv.FieldValue != null && cfv.FieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                            {
                                cfv.FieldValue = "";
                            }
                        }
                        customFieldsList.Add(cfv.CustomField.FieldId, cfv.FieldValue);
                    }
                }
            }
            return customFieldsList;
        }

        public override WSBResponse SaveCustomFieldsChanges()
        {
            // Only a Success response marks the group UpdatedCustomField and dirty; any other
            // response leaves the status as it was.
            WSBResponse retVal = Workspace.ApplyGroupCustomFieldValues(new IBusinessObject[] { this });
            if (retVal.MainResponse == Response.Success)
            {
                setStatus(ChangeStatus.UpdatedCustomField);
                MarkDirty();
            }
            return retVal;
        }

        public override WSBResponse CancelCustomFieldsChanges()
        {
            // Values are reverted before the base class handles the cancel.
            RevertCustomFieldsChanges();
            MarkDirty();
            return base.CancelCustomFieldsChanges();
        }

        public WSBResponse ConfirmCustomFieldsChanges()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // Stops at the first Failure and returns it; otherwise it returns the last value's
            // response, or a plain Success when there are no values. CustomFields is never null
            // here, because its getter creates the list.
            if (this.CustomFields != null)
            {
                foreach (ICustomFieldValue cfv in this.CustomFields)
                {
                    response = ((CustomFieldValue)cfv).ConfirmFieldValue();
                    if (response.MainResponse == Response.Failure)
                    {
                        break;
                    }
                }
            }
            return response;
        }

        public void RevertCustomFieldsChanges()
        {
            if (customFields != null)
            {
                foreach (CustomFieldValue cfv in customFields)
                {
                    cfv.RevertFieldValue();
                }
            }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The keys written here must match those read by the serialization constructor
                // below.
                base.GetObjectData(info, context);

                info.AddValue("StatusCode", StatusCode);
                info.AddValue("StatusMessage", StatusMessage);
                info.AddValue("CreateStatus", CreateStatus);
                info.AddValue("CustomFields", customFields);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error saving ArcWorkspaceUserGroup", exception);
            }
        }

        public ArcWorkspaceUserGroup()
            : base()
        {

        }

        public ArcWorkspaceUserGroup(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Read failures are logged and rethrown as SaveRetrievePersistedDataException.
            try
            {
                StatusCode = PersistenceUtility.GetStringPropertyValue(info, "StatusCode");
                StatusMessage = PersistenceUtility.GetStringPropertyValue(info, "StatusMessage");
                CreateStatus = (Response)PersistenceUtility.GetObjectPropertyValue(info, "CreateStatus", typeof(Response));
                customFields = (System.Collections.Generic.List<CustomFieldValue>)PersistenceUtility.GetObjectPropertyValue(info, "CustomFields", typeof(System.Collections.Generic.List<CustomFieldValue>));
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving ArcWorkspaceUserGroup", exception);
            }
        }


        public override void SetCustomFieldValues(System.Collections.Generic.List<CustomFieldValue> cfValues)
        {
            // Replaces the whole list, then rebuilds the dictionary from it.
            customFields = cfValues;
            PopulateCustomFieldDictionary();
        }

        /// <summary>
        /// Populate Custom Fields Dictionary
        /// </summary>
        public void PopulateCustomFieldDictionary()
        {
            // The dictionary is rebuilt from scratch; if a FieldId appears twice in customFields,
            // Add throws ArgumentException.
            if (customFieldsList == null)
            {
                customFieldsList = new Dictionary<string, string>();
            }
            customFieldsList.Clear();
            if (customFields != null && customFields.Count > 0)
            {
                foreach (CustomFieldValue customField in customFields)
                {
                    customFieldsList.Add(customField.CustomField.FieldId, customField.FieldValue);
                }
            }
        }

        /// <summary>
        /// Populate Custom Fields Dictionary for a particular custom field
        /// </summary>
        /// <param name="fieldId"></param>
        /// <param name="value"></param>
        public void PopulateCustomFieldDictionary(string fieldId, string value)
        {
            // Adds or overwrites the entry; if the dictionary was set to null through
            // CustomFieldsList, the call does nothing.
            if (customFieldsList != null)
            {
                if (!customFieldsList.ContainsKey(fieldId))
                {
                    customFieldsList.Add(fieldId, value);
                }
                else
                {
                    customFieldsList[fieldId] = value;
                }
            }
        }

        /// <summary>
        /// Copies values from a source's custom fields onto the fields of this workspace whose
        /// source field ID matches; e.g. a source value on field F lands on the field that
        /// FindCustomFieldBySourceFieldId returns for F.
        /// </summary>
        public override void CopyCustomFieldsValue(CustomFieldValue[] sourceCustomFieldsValue)
        {
            if (sourceCustomFieldsValue != null && sourceCustomFieldsValue.Length > 0)
            {
                // Runs only when this workspace has active published WORKING_GROUP fields; the
                // array is not used beyond that check.
                ICustomField[] destinationCustomFields = Workspace.GetActivePublishedCustomFields(CustomFieldType.WORKING_GROUP);

                if (destinationCustomFields != null && destinationCustomFields.Length > 0)
                {

                    foreach (CustomFieldValue sourceCustomFieldValue in sourceCustomFieldsValue)
                    {
                        ICustomField matchingCustomField = Workspace.FindCustomFieldBySourceFieldId((sourceCustomFieldValue.CustomField as CustomField).FieldId);

                        if (matchingCustomField != null)
                        {
                            if (customFields == null)
                            {
                                customFields = new System.Collections.Generic.List<CustomFieldValue>();
                            }
                            CustomFieldValue cfv = customFields.Find(x => x.CustomField.FieldId.Equals(matchingCustomField.FieldId));
                            if (cfv == null)
                            {
                                CustomFieldValue newCfv = new CustomFieldValue(this.Workspace);
                                newCfv.online();
                                newCfv.register(this.Workspace.Id.WorkspaceId);
                                newCfv.CustomField = matchingCustomField;
                                newCfv.AppliedTo = this;
                                // Values are updated and confirmed at once, unlike in
                                // SetCustomFields, and the dictionary is not refreshed here.
                                newCfv.UpdateFieldValue(sourceCustomFieldValue.FieldValue);
                                newCfv.ConfirmFieldValue();
                                customFields.Add(newCfv);
                            }
                            else
                            {
                                cfv.UpdateFieldValue(sourceCustomFieldValue.FieldValue);
                                cfv.ConfirmFieldValue();
                            }
                        }
                    }
                }
            }
        }
    }
}
