/*
 * Converts custom field definitions between server response objects and local CustomField trees,
 * and turns edited trees back into serialized create, update and delete requests. It also builds
 * local business processes, tags, folders and documents from response data. CreateCustomField
 * builds a field and its children recursively. The three request builders walk the same
 * AllChildrens tree and pick fields by their ChangeStatus, and UpdateFieldDefinitionResponse then
 * copies server ids back onto the saved tree. All directions share the same wire conventions:
 * "T"/"F" flags, upper-case keywords such as "SEE" or "OPTIONS", dates as Java millisecond counts,
 * and the localized CF_SelectOptionItem text standing for no list default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.BusinessProcess;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Platform.ObjectImpl.Tags;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using lanvivio = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Common.BusinessObject.CustomFields;
using FieldDefinition = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.FieldDefinition;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// All members are static and the class holds no fields, so whatever the methods build is
    /// attached to the workspace passed in by the caller.
    /// </summary>
    public static class CommunicationHelper
    {
        /// <summary>
        /// Builds a local CustomField from one server FieldDefinition, with its permissions, option
        /// list and child fields, recursing into ChildFieldDefinitionList, and finishes by
        /// attaching the field to the workspace. Flags count as true only when they arrive as "T",
        /// so any other value, including null, becomes false.
        /// </summary>
        public static CustomField CreateCustomField(FieldDefinition srvFieldDefinition, AbstractWorkspace workspace)
        {
            CustomField localCustomField = new CustomField();
            localCustomField.FieldId = srvFieldDefinition.FieldId;
            localCustomField.CurrentId = srvFieldDefinition.Id;
            // Several properties are written together with their matching clean field, so both
            // start with the server value. The ids, DisplayWidth, WorkflowEnabled and InUse are
            // set alone.
            localCustomField.Label = localCustomField.cleanLabel = srvFieldDefinition.Label;
            localCustomField.IsRequired = localCustomField.cleanIsRequired = (srvFieldDefinition.IsRequired == "T") ? true : false;
            localCustomField.IsActive = localCustomField.cleanIsAcive = (srvFieldDefinition.IsActive == "T") ? true : false;
            // Convert.ToInt32 turns a null DisplayOrder into 0 but throws FormatException on
            // non-numeric text.
            localCustomField.DisplayOrder = localCustomField.cleanDisplayOrder = Convert.ToInt32(srvFieldDefinition.DisplayOrder);
            // DisplayWidth is fixed at 25 for every field built here rather than taken from the
            // server.
            localCustomField.DisplayWidth = 25;
            localCustomField.DefaultValue = localCustomField.cleanDefaultValue = srvFieldDefinition.DefaultValue;

            localCustomField.IsReadOnly = localCustomField.cleanIsReadOnly = (srvFieldDefinition.IsReadOnly == "T") ? true : false;
            localCustomField.WorkflowEnabled = (srvFieldDefinition.WorkflowEnabled == "T") ? true : false;

            // Only "SEE" and "CONTROL" are recognised, and any other value leaves Permission at
            // its default.
            if (srvFieldDefinition.Permission == "SEE")
            {
                localCustomField.Permission = PermissionType.See;
            }
            else if (srvFieldDefinition.Permission == "CONTROL")
            {
                localCustomField.Permission = PermissionType.Control;
            }

            localCustomField.InUse = (srvFieldDefinition.InUse == "T") ? true : false;

            // Each server permission entry becomes a CustomFieldPermission linked back to this
            // field. Unknown permission strings become Hidden. The entry is made read-only when
            // the field itself only has See permission or when the role is MNAAdmin.
            if (srvFieldDefinition.CustomFieldPermissions != null)
            {
                List<CustomFieldPermission> customFieldPermissions = new List<CustomFieldPermission>();
                foreach (CustomFieldPermissionResponse fieldPermissionItem in srvFieldDefinition.CustomFieldPermissions)
                {
                    CustomFieldPermission customFieldPermission = new CustomFieldPermission();

                    customFieldPermission.ParentCustomField = localCustomField;
                    // Permission was assigned earlier in this method, so this check must stay
                    // after that assignment or every entry would see the default value.
                    if (localCustomField.Permission == PermissionType.See)
                    {
                        customFieldPermission.IsReadOnly = true;
                    }
                    if (fieldPermissionItem.CustomFieldPermissionType == "SEE")
                    {
                        customFieldPermission.Permission = CustomFieldPermissionType.See;
                    }
                    else if (fieldPermissionItem.CustomFieldPermissionType == "CONTROL")
                    {
                        customFieldPermission.Permission = CustomFieldPermissionType.Control;
                    }
                    else
                    {
                        customFieldPermission.Permission = CustomFieldPermissionType.Hidden;
                    }
                    // Permission and role are each copied into their clean counterparts right
                    // after being set, so both start equal.
                    customFieldPermission.cleanPermission = customFieldPermission.Permission;
                    // The role string is translated by RoleHelper, and the translated value is
                    // what the MNAAdmin check below compares.
                    customFieldPermission.WorkspaceRole = RoleHelper.GetWorkspaceUserRoleFromEngString(fieldPermissionItem.WorkspaceRoleType);
                    customFieldPermission.cleanWorkspaceRole = customFieldPermission.WorkspaceRole;

                    if (customFieldPermission.WorkspaceRole == WorkspaceUserRoleType.MNAAdmin)
                    {
                        customFieldPermission.IsReadOnly = true;
                    }

                    // Each permission is registered under the workspace id and brought online
                    // before being collected.
                    customFieldPermission.register(workspace.Id.WorkspaceId);
                    customFieldPermission.online();
                    customFieldPermissions.Add(customFieldPermission);
                }

                // The array is built only after all entries exist, and it replaces
                // CustomFieldPermissions only when the server sent a permission list.
                localCustomField.CustomFieldPermissions = customFieldPermissions.ToArray();
            }

            // Server type keywords map one to one onto CustomFieldType, and
            // CreateFieldDefinitionRequest and IsCustomFieldDataTypeSame use the same four strings
            // in the other direction. An unknown keyword leaves FieldType at its default.
            if (srvFieldDefinition.CustomFieldType == "DOCUMENT")
            {
                localCustomField.FieldType = CustomFieldType.Document;
            }
            else if (srvFieldDefinition.CustomFieldType == "WSGROUP")
            {
                localCustomField.FieldType = CustomFieldType.Group;
            }
            else if (srvFieldDefinition.CustomFieldType == "EXCHANGE")
            {
                localCustomField.FieldType = CustomFieldType.Exchange;
            }
            else if (srvFieldDefinition.CustomFieldType == "FOLDER")
            {
                localCustomField.FieldType = CustomFieldType.Folder;
            }

            // CFParentDetails is always created, even for top-level fields. A null ParentFieldId
            // becomes 0, while non-numeric text makes long.Parse throw.
            localCustomField.CFParentDetails = new CFParentDetails();
            localCustomField.CFParentDetails.ParentFieldId = (srvFieldDefinition.ParentFieldId != null) ? long.Parse(srvFieldDefinition.ParentFieldId) : 0;
            localCustomField.CFParentDetails.ParentFieldValue = srvFieldDefinition.ParentFieldValue;

            // Children are built by recursion with the same workspace and then pointed back to
            // this field. The same list instance is handed to SetChildrens and stored in
            // AllChildrens, which is the collection the request builders later walk.
            if (srvFieldDefinition.ChildFieldDefinitionList != null)
            {
                List<CustomField> customFields = new List<CustomField>();
                foreach (FieldDefinition childField in srvFieldDefinition.ChildFieldDefinitionList)
                {
                    CustomField childCustomField = CommunicationHelper.CreateCustomField(childField, workspace);
                    childCustomField.ParentCustomField = localCustomField;
                    customFields.Add(childCustomField);
                }
                localCustomField.SetChildrens(customFields);
                localCustomField.AllChildrens = customFields;
            }

            // Option lists start with a placeholder entry that shows the localized
            // CF_SelectOptionItem text at DisplayOrder 0, followed by one entry per server option
            // in server order.
            if (srvFieldDefinition.OptionValues != null)
            {
                List<CFValueMapping> options = new List<CFValueMapping>();
                string defaultValue = "";

                CFValueMapping selectValue = new CFValueMapping();
                selectValue.CFValue = Lanvivio.Common.ILResources.ILResources.GetString("CF_SelectOptionItem");
                selectValue.DisplayOrder = 0;
                selectValue.online();
                selectValue.Parent = localCustomField;
                selectValue.register(workspace.Id.WorkspaceId);
                options.Add(selectValue);

                // Each server option keeps its id in MappedCFId and its SortOrder as DisplayOrder,
                // and int.Parse throws if SortOrder is null or not an integer.
                foreach (OptionValue value in srvFieldDefinition.OptionValues)
                {
                    CFValueMapping localValueData = new CFValueMapping();
                    localValueData.CFValue = value.Value.Trim();
                    localValueData.MappedCFId = value.Id;
                    localValueData.DisplayOrder = int.Parse(value.SortOrder);
                    localValueData.Parent = localCustomField;
                    localValueData.online();
                    localValueData.register(workspace.Id.WorkspaceId);
                    options.Add(localValueData);

                    // Only the first non-empty option id is kept. For server options with ids "11"
                    // and "12", the placeholder ends up with MappedCFId "11". If no option has an
                    // id, the placeholder keeps an empty string.
                    if (string.IsNullOrEmpty(defaultValue))
                        defaultValue = value.Id;
                }
                selectValue.MappedCFId = defaultValue;

                localCustomField.SetOptions(options);
            }

            // DataType is compared after ToUpper, so "string" and "String" both match. A value
            // matching none of the four branches leaves DataType at its default.
            if (srvFieldDefinition.DataType.ToUpper() == "STRING")
            {
                localCustomField.DataType = DataTypes.STRING;
                // MaxStringLength comes from the Length member of the validation type for this
                // data type. Date and list fields get no value here.
                localCustomField.MaxStringLength = CustomFieldDefaultValueStringValidation.Length;
            }
            else if (srvFieldDefinition.DataType.ToUpper() == "NUMBER")
            {
                localCustomField.DataType = DataTypes.NUMBER;
                localCustomField.MaxStringLength = CustomFieldDefaultValueNumberValidation.Length;
            }
            else if (srvFieldDefinition.DataType.ToUpper() == "DATE")
            {
                localCustomField.DataType = DataTypes.DATE;

                // A date default is either a Java millisecond count or a keyword. Numeric text
                // that parses to a non-zero long is converted to a short date string and marked
                // SELECT_SPECFIC_DATE, and anything else falls through to the keyword switch.
                if (!string.IsNullOrEmpty(srvFieldDefinition.DefaultValue))
                {
                    long intDefaultDate = 0;
                    // TryParse leaves 0 when parsing fails, so "CREATION_DATE" and a literal "0"
                    // both reach the switch below.
                    long.TryParse(srvFieldDefinition.DefaultValue, out intDefaultDate);
                    if (intDefaultDate != 0)
                    {
                        // ToShortDateString formats with the current culture. Both request
                        // builders later parse this text back with DateTime.TryParse to recover
                        // the milliseconds, so the two steps must run under compatible cultures.
                        localCustomField.DefaultValue = (CommonUtilities.ConvertJavaMiliSecondToDateTime(intDefaultDate)).ToShortDateString();
                        localCustomField.cleanDefaultValue = localCustomField.DefaultValue;
                        localCustomField.DefaultValueDateType = CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE;
                    }
                    else
                    {
                        // Keywords are replaced by their localized enum text and the matching
                        // DefaultValueDateType. An unmatched string such as "0" keeps the raw
                        // server value set earlier and leaves DefaultValueDateType unchanged.
                        switch (srvFieldDefinition.DefaultValue)
                        {
                            case "CREATION_DATE_PLUS_1":
                                localCustomField.DefaultValueDateType = CustomFieldDefaultValueDateType.CreateDatePlusOne;
                                localCustomField.DefaultValue = Lanvivio.Common.ILResources.ILResources.GetEnumString(CustomFieldDefaultValueDateType.CreateDatePlusOne);
                                localCustomField.cleanDefaultValue = localCustomField.DefaultValue;
                                break;

                            case "CREATION_DATE":
                                localCustomField.DefaultValueDateType = CustomFieldDefaultValueDateType.CreateDate;
                                localCustomField.DefaultValue = Lanvivio.Common.ILResources.ILResources.GetEnumString(CustomFieldDefaultValueDateType.CreateDate);
                                localCustomField.cleanDefaultValue = localCustomField.DefaultValue;
                                break;
                        }
                    }
                }
            }
            else if (srvFieldDefinition.DataType.ToUpper() == "OPTIONS")
            {
                // "OPTIONS" maps to the LIST data type; the option entries themselves were already
                // built from OptionValues.
                localCustomField.DataType = DataTypes.LIST;                
            }

            // The finished field is attached to the workspace, brought online and registered under
            // the workspace id. Its children went through the same steps in their own recursive
            // calls, so they are registered before their parent.
            localCustomField.SetWorkspace(workspace);
            localCustomField.online();
            localCustomField.register(workspace.Id.WorkspaceId);

            return localCustomField;
        }

        /// <summary>
        /// To get Serialized Request.
        /// </summary>
        /// <param name="field">CustomField object</param>
        /// <param name="isAnyFieldDefinitionModified">Whether the field or any child field is modified</param>
        public static lanvivio.FieldDefinitionRequest UpdateFieldDefinitionRequest(CustomField field, out bool isAnyFieldDefinitionModified)
        {
            // Builds an update request for this field and its subtree. The request always carries
            // Id and FieldId and is always returned, so the out flag, not the return value, tells
            // the caller whether anything changed. The flag becomes true when this field has
            // Updated status or when any descendant reports a change, and only changed children
            // are nested into ChildFieldDefinitionList.
            lanvivio.FieldDefinitionRequest srvFieldDefinitionRequest = null;
            isAnyFieldDefinitionModified = false;

            if (field.hasStatus(ChangeStatus.Updated) || field.hasStatus(ChangeStatus.Updated))
            {
                isAnyFieldDefinitionModified = true;
            }

            srvFieldDefinitionRequest = new lanvivio.FieldDefinitionRequest();

            srvFieldDefinitionRequest.Id = field.CurrentId;
            srvFieldDefinitionRequest.FieldId = field.FieldId;


            // List defaults are written even when the field itself is not Updated. The placeholder
            // text, compared case-insensitively, is sent as null so the server sees no default.
            if (!string.IsNullOrEmpty(field.DefaultValue) && field.DataType == DataTypes.LIST)
            {
                if (field.DefaultValue.ToUpper() == Lanvivio.Common.ILResources.ILResources.GetString("CF_SelectOptionItem").ToUpper())
                    srvFieldDefinitionRequest.DefaultValue = null;
                else
                    srvFieldDefinitionRequest.DefaultValue = field.DefaultValue;
            }

            // Flags, default value, display order and permissions are written only for Updated
            // fields, and for other fields these request members keep their initial values.
            if (field.hasStatus(ChangeStatus.Updated))
            {
                if (field.IsActive)
                {
                    srvFieldDefinitionRequest.IsActive = "T";
                }
                else
                {
                    srvFieldDefinitionRequest.IsActive = "F";
                }

                if (field.IsReadOnly)
                {
                    srvFieldDefinitionRequest.IsReadOnly = "T";
                }
                else
                {
                    srvFieldDefinitionRequest.IsReadOnly = "F";
                }

                if (field.IsRequired)
                {
                    srvFieldDefinitionRequest.IsRequired = "T";
                }
                else
                {
                    srvFieldDefinitionRequest.IsRequired = "F";
                }

                if (!string.IsNullOrEmpty(field.DefaultValue))
                {
                    if (field.DataType == DataTypes.DATE)
                    {
                        DateTime defaultDateTime;

                        // Only text that parses as a date under the current culture and is marked
                        // SELECT_SPECFIC_DATE is sent as Java milliseconds. Otherwise
                        // DefaultValueDateType picks "CREATION_DATE" or "CREATION_DATE_PLUS_1",
                        // and any other type leaves the default unset.
                        if (DateTime.TryParse(field.DefaultValue, out defaultDateTime) && field.DefaultValueDateType == CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE)
                        {
                            String convertedDateTimeValue = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(defaultDateTime));
                            srvFieldDefinitionRequest.DefaultValue = convertedDateTimeValue;
                        }
                        else
                        {
                            switch (field.DefaultValueDateType)
                            {
                                case CustomFieldDefaultValueDateType.CreateDate:
                                    srvFieldDefinitionRequest.DefaultValue = "CREATION_DATE";
                                    break;
                                case CustomFieldDefaultValueDateType.CreateDatePlusOne:
                                    srvFieldDefinitionRequest.DefaultValue = "CREATION_DATE_PLUS_1";
                                    break;
                            }
                        }
                    }
                    else if (field.DataType == DataTypes.LIST)
                    {
                        // The same placeholder rule as for list defaults applies here, so a list
                        // field sends the same value whether or not it is Updated.
                        if (field.DefaultValue.ToUpper() == Lanvivio.Common.ILResources.ILResources.GetString("CF_SelectOptionItem").ToUpper())
                            srvFieldDefinitionRequest.DefaultValue = null;
                        else
                            srvFieldDefinitionRequest.DefaultValue = field.DefaultValue;
                    }
                    else
                    {
                        srvFieldDefinitionRequest.DefaultValue = field.DefaultValue;
                    }
                }

                // A DisplayOrder of 0 or less is treated as unset and is not sent.
                if (field.DisplayOrder > 0)
                {
                    srvFieldDefinitionRequest.DisplayOrder = field.DisplayOrder.ToString();
                }

                // When permissions apply, every entry is sent with its enum name upper-cased, so
                // See becomes "SEE", Control becomes "CONTROL" and Hidden becomes "HIDDEN", and
                // its role is translated by ARCCommunicator. A field with no permission entries
                // still sends an empty array.
                if (field.IsPermissionApplied)
                {
                    lanvivio.CustomFieldPermissionsList fieldPermissions = new lanvivio.CustomFieldPermissionsList();
                    List<lanvivio.CustomFieldPermissionRequest> listPermissions = new List<lanvivio.CustomFieldPermissionRequest>();

                    if (field.CustomFieldPermissions != null)
                    {
                        foreach (CustomFieldPermission permission in field.CustomFieldPermissions)
                        {
                            lanvivio.CustomFieldPermissionRequest srvfieldPermission = new lanvivio.CustomFieldPermissionRequest();
                            srvfieldPermission.CustomFieldPermissionType = permission.Permission.ToString().ToUpper();
                            srvfieldPermission.WorkspaceRoleType = ARCCommunicator.GetWorkspaceUserRole(permission.WorkspaceRole);

                            listPermissions.Add(srvfieldPermission);
                        }
                    }
                    if (listPermissions != null)
                    {
                        fieldPermissions.fieldPermissions = listPermissions.ToArray();
                    }
                    srvFieldDefinitionRequest.CustomFieldPermissions = fieldPermissions;
                }
            }

            // The label goes out only for Updated fields.
            if (field.hasStatus(ChangeStatus.Updated))
            {
                srvFieldDefinitionRequest.Label = field.Label;
            }

            // GetOptionsList(true) supplies the options whatever the field's own status is. Each
            // option's id, text and sort order are copied into an array of the same length, in
            // list order.
            List<CFValueMapping> cfValueMapping = field.GetOptionsList(true);
            if (cfValueMapping != null && cfValueMapping.Count > 0)
            {
                srvFieldDefinitionRequest.OptionValues = new lanvivio.FieldDefinitionOptionValue[cfValueMapping.Count];
                int i = 0;
                foreach (CFValueMapping option in cfValueMapping)
                {
                    srvFieldDefinitionRequest.OptionValues[i] = new lanvivio.FieldDefinitionOptionValue();
                    srvFieldDefinitionRequest.OptionValues[i].Id = option.MappedCFId;
                    srvFieldDefinitionRequest.OptionValues[i].Value = option.CFValue;
                    srvFieldDefinitionRequest.OptionValues[i].SortOrder = option.DisplayOrder.ToString();

                    // The status checks run in the order Created, Updated, Deleted, so the first
                    // status found decides the method. An option with none of these statuses is
                    // sent without a MethodToPerform.
                    if (option.hasStatus(ChangeStatus.Created))
                    {
                        srvFieldDefinitionRequest.OptionValues[i].MethodToPerform = lanvivio.MethodToPerform.ADD.ToString();
                    }
                    else if (option.hasStatus(ChangeStatus.Updated))
                    {
                        srvFieldDefinitionRequest.OptionValues[i].MethodToPerform = lanvivio.MethodToPerform.UPDATE.ToString();
                    }
                    else if (option.hasStatus(ChangeStatus.Deleted))
                    {
                        srvFieldDefinitionRequest.OptionValues[i].MethodToPerform = lanvivio.MethodToPerform.DELETE.ToString();
                    }

                    i++;
                }
            }

            // Each child is converted recursively, and its request is kept only when its own flag
            // comes back true, which also marks this field as modified. For example, an unchanged
            // parent with one Updated child returns a request holding just that child, with the
            // out flag set to true.
            if (field.AllChildrens != null)
            {
                List<lanvivio.FieldDefinitionRequest> childFieldDefinition = new List<lanvivio.FieldDefinitionRequest>();

                foreach (CustomField childField in field.AllChildrens)
                {
                    bool anyFieldDefinitionModified_child = false;

                    lanvivio.FieldDefinitionRequest request = CommunicationHelper.UpdateFieldDefinitionRequest(childField, out anyFieldDefinitionModified_child);

                    if (anyFieldDefinitionModified_child)
                    {
                        childFieldDefinition.Add(request);
                        isAnyFieldDefinitionModified = true;
                    }
                }
                if (childFieldDefinition.Count > 0)
                {
                    // ChildFieldDefinitionList stays null when no child changed.
                    srvFieldDefinitionRequest.ChildFieldDefinitionList = new lanvivio.FieldDefinitionRequestList();
                    srvFieldDefinitionRequest.ChildFieldDefinitionList.fields = childFieldDefinition.ToArray();
                }
            }
            return srvFieldDefinitionRequest;
        }

        public static void UpdateFieldDefinitionResponse(CustomField field, FieldDefinition fieldDefinition)
        {
            // Copies server-assigned ids back onto a field after a save. Parent details are
            // refreshed only when the response carries a parent id or value and the field already
            // has CFParentDetails.
            field.CurrentId = fieldDefinition.Id;
            field.FieldId = fieldDefinition.FieldId;

            if (fieldDefinition.ParentFieldId != null || fieldDefinition.ParentFieldValue != null)
            {
                if (field.CFParentDetails != null)
                {
                    // A null ParentFieldId in the response resets the stored id to 0, while the
                    // parent value is still copied as sent.
                    field.CFParentDetails.ParentFieldId = (fieldDefinition.ParentFieldId != null) ? long.Parse(fieldDefinition.ParentFieldId) : 0;
                    field.CFParentDetails.ParentFieldValue = fieldDefinition.ParentFieldValue;
                }
            }

            // Option ids are paired by position: the option at index 0 of OptionsList takes the id
            // of OptionValues[0], and so on. Both sequences must therefore be in the same order,
            // and OptionValues must be at least as long as OptionsList.
            if (fieldDefinition.OptionValues != null && field.OptionsList != null)
            {
                for (int index = 0; index < field.OptionsList.Length; index++)
                {
                    CFValueMapping currentOption = (CFValueMapping)field.OptionsList[index];
                    currentOption.MappedCFId = fieldDefinition.OptionValues[index].Id;
                    // Writing the element back keeps OptionsList holding the object whose
                    // MappedCFId was just set.
                    field.OptionsList[index] = currentOption;
                }
            }

            // Children are matched to response entries by label, trimmed and lower-cased, and by
            // ParentFieldValue, lower-cased. Every matching pair is updated recursively, so when
            // two response entries match one child, the ids from the later entry remain.
            if (field.AllChildrens != null && fieldDefinition.ChildFieldDefinitionList != null)
            {
                foreach (CustomField childField in field.AllChildrens)
                {
                    foreach (FieldDefinition childFieldDefinitionResponse in fieldDefinition.ChildFieldDefinitionList)
                    {
                        if (childField.Label.ToLower().Trim().Equals(childFieldDefinitionResponse.Label.ToLower().Trim()) &&
                            childField.CFParentDetails.ParentFieldValue.ToLower() == childFieldDefinitionResponse.ParentFieldValue.ToLower())
                        {
                            CommunicationHelper.UpdateFieldDefinitionResponse(childField, childFieldDefinitionResponse);
                        }
                    }
                }
            }
        }

        public static List<lanvivio.FieldDefinitionRequest> DeleteFieldDefinitionRequest(CustomField field)
        {
            List<lanvivio.FieldDefinitionRequest> listRequest = new List<lanvivio.FieldDefinitionRequest>();

            lanvivio.FieldDefinitionRequest request = null;

            // Only fields marked Deleted that already have a server CurrentId produce a request,
            // and that request carries just the Id. Deleted fields without a CurrentId produce
            // nothing.
            if (field.hasStatus(ChangeStatus.Deleted) && !String.IsNullOrEmpty(field.CurrentId))
            {
                request = new lanvivio.FieldDefinitionRequest();
                request.Id = field.CurrentId;
            }

            if (request != null)
            {
                listRequest.Add(request);
            }

            // Children are walked even when this field is not deleted, and their requests are
            // appended after this field's own request in one flat list. For example, a deleted
            // parent with id "P" and a deleted child with id "C" yield [P, C].
            if (field.AllChildrens != null)
            {
                List<lanvivio.FieldDefinitionRequest> childFieldDefinition = new List<lanvivio.FieldDefinitionRequest>();
                foreach (CustomField childField in field.AllChildrens)
                {
                    List<lanvivio.FieldDefinitionRequest> deleteRequest = CommunicationHelper.DeleteFieldDefinitionRequest(childField);
                    if (deleteRequest.Count > 0)
                    {
                        childFieldDefinition.AddRange(deleteRequest);
                    }
                }
                // Child results are appended in AllChildrens order, with each child's own entry
                // ahead of its descendants' entries.
                listRequest.AddRange(childFieldDefinition);
            }

            return listRequest;
        }

        /// <summary>
        /// To get Serialized Request.
        /// </summary>
        /// <param name="field">CustomField object</param>
        public static List<lanvivio.FieldDefinitionRequest> CreateFieldDefinitionRequest(CustomField field)
        {
            // Returns create requests for new fields in this subtree. A field qualifies only when
            // it has Created status and not Deleted status. Its request then carries the data
            // type, field type, permission, parent link, flags, label, default value, permissions
            // and option texts.
            List<lanvivio.FieldDefinitionRequest> listRequest = new List<lanvivio.FieldDefinitionRequest>();

            lanvivio.FieldDefinitionRequest request = null;

            if (field.hasStatus(ChangeStatus.Created) && !field.hasStatus(ChangeStatus.Deleted))
            {
                request = new lanvivio.FieldDefinitionRequest();

                request.Id = field.CurrentId;
                request.FieldId = field.FieldId;

                // Data types map back to the keywords CreateCustomField reads, with LIST sent as
                // "OPTIONS". Any other type leaves DataType unset.
                if (field.DataType == DataTypes.STRING)
                {
                    request.DataType = "STRING";
                }
                else if (field.DataType == DataTypes.NUMBER)
                {
                    request.DataType = "NUMBER";
                }
                else if (field.DataType == DataTypes.DATE)
                {
                    request.DataType = "DATE";
                }
                else if (field.DataType == DataTypes.LIST)
                {
                    request.DataType = "OPTIONS";
                }

                /* As we have CustomFieldDataType enum which contains EXCHANGE also, we don't
                 * need to initialize this field explicitly. if this field is null while
                 * passing in request, though exchange workspace coming as nextgen, we send
                 * a null in request and its a miss.
                 */
                if (field.FieldType == CustomFieldType.Document)
                {
                    request.CustomFieldType = "DOCUMENT";
                }

                // A field type outside the four named here leaves CustomFieldType unset in the
                // request.
                if (field.FieldType == CustomFieldType.Folder)
                {
                    request.CustomFieldType = "FOLDER";
                }
                else if (field.FieldType == CustomFieldType.Group)
                {
                    request.CustomFieldType = "WSGROUP";
                }
                else if (field.FieldType == CustomFieldType.Exchange)
                {
                    request.CustomFieldType = "EXCHANGE";
                }

                // The permission strings match those CreateCustomField parses, and any other
                // permission leaves Permission unset.
                if (field.Permission == PermissionType.See)
                {
                    request.Permission = "SEE";
                }
                else if (field.Permission == PermissionType.Control)
                {
                    request.Permission = "CONTROL";
                }

                // The parent link is sent only when a parent value exists. The parent id is added
                // only when it is non-zero, so a ParentFieldId of 0 goes out as the value alone.
                if (field.CFParentDetails != null && !string.IsNullOrEmpty(field.CFParentDetails.ParentFieldValue))
                {
                    request.ParentFieldValue = field.CFParentDetails.ParentFieldValue;

                    if (field.CFParentDetails.ParentFieldId != 0)
                    {
                        request.ParentFieldId = field.CFParentDetails.ParentFieldId.ToString();
                    }
                }

                if (field.DisplayOrder > 0)
                {
                    request.DisplayOrder = field.DisplayOrder.ToString();
                }

                // These three flags are always sent as "T" or "F" for a new field.
                request.IsReadOnly = field.IsReadOnly ? "T" : "F";
                request.IsRequired = field.IsRequired ? "T" : "F";
                request.WorkflowEnabled = field.WorkflowEnabled ? "T" : "F";

                // The placeholder text is sent as null so a new list field with no chosen option
                // carries no default.
                if (!string.IsNullOrEmpty(field.DefaultValue) && field.DataType == DataTypes.LIST)
                {
                    if (field.DefaultValue.ToUpper() == Lanvivio.Common.ILResources.ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        request.DefaultValue = null;
                    else
                        request.DefaultValue = field.DefaultValue;
                }

                if (field.hasStatus(ChangeStatus.Created))
                {
                    request.Label = field.Label;

                    if (field.IsActive)
                    {
                        request.IsActive = "T";
                    }
                    else
                    {
                        request.IsActive = "F";
                    }

                    if (!string.IsNullOrEmpty(field.DefaultValue))
                    {
                        if (field.DataType == DataTypes.DATE)
                        {
                            DateTime defaultDateTime;

                            // Date defaults use the same conversion as
                            // UpdateFieldDefinitionRequest: a parsable specific date goes out as
                            // Java milliseconds, and a keyword type goes out as "CREATION_DATE" or
                            // "CREATION_DATE_PLUS_1".
                            if (DateTime.TryParse(field.DefaultValue, out defaultDateTime) && field.DefaultValueDateType == CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE)
                            {
                                String convertedDateTimeValue = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(defaultDateTime));
                                request.DefaultValue = convertedDateTimeValue;
                            }
                            else
                            {
                                switch (field.DefaultValueDateType)
                                {
                                    case CustomFieldDefaultValueDateType.CreateDate:
                                        request.DefaultValue = "CREATION_DATE";
                                        break;
                                    case CustomFieldDefaultValueDateType.CreateDatePlusOne:
                                        request.DefaultValue = "CREATION_DATE_PLUS_1";
                                        break;
                                }
                            }
                        }
                        else if (field.DataType == DataTypes.LIST)
                        {
                            if (field.DefaultValue.ToUpper() == Lanvivio.Common.ILResources.ILResources.GetString("CF_SelectOptionItem").ToUpper())
                                request.DefaultValue = null;
                            else
                                request.DefaultValue = field.DefaultValue;
                        }
                        else
                        {
                            request.DefaultValue = field.DefaultValue;
                        }
                    }

                    //for New Custom field, we may not have any permissions. 
                    //so send the permissions in request.CustomFieldPermissions element, 
                    //only if Permission Table is available.
                    if (field.IsPermissionApplied)
                    {
                        lanvivio.CustomFieldPermissionsList fieldPermissions = new lanvivio.CustomFieldPermissionsList();
                        List<lanvivio.CustomFieldPermissionRequest> listPermissions = new List<lanvivio.CustomFieldPermissionRequest>();

                        if (field.CustomFieldPermissions != null)
                        {
                            // GetWorkspaceRoles is called before workspaceUserRoles is read.
                            // Permissions whose role is missing from that list are dropped, and a
                            // null list filters nothing.
                            field.Workspace.GetWorkspaceRoles();
                            List<WorkspaceUserRoleType> userAllowedRoles = field.Workspace.workspaceUserRoles;

                            foreach (CustomFieldPermission permission in field.CustomFieldPermissions)
                            {
                                // If Role does not exists in userAllowedRoles Set List but it has CFPermission,Its invlaid scenario 
                                // and we will remove custom permission for invalid role.
                                if (userAllowedRoles != null)
                                {
                                    if (!userAllowedRoles.Contains(permission.WorkspaceRole))
                                        continue;
                                }
                                lanvivio.CustomFieldPermissionRequest srvfieldPermission = new lanvivio.CustomFieldPermissionRequest();
                                srvfieldPermission.CustomFieldPermissionType = permission.Permission.ToString().ToUpper();
                                srvfieldPermission.WorkspaceRoleType = ARCCommunicator.GetWorkspaceUserRole(permission.WorkspaceRole);

                                listPermissions.Add(srvfieldPermission);
                            }
                        }
                        if (listPermissions != null)
                        {
                            fieldPermissions.fieldPermissions = listPermissions.ToArray();
                        }

                        request.CustomFieldPermissions = fieldPermissions;
                    }

                    // New options carry only their Value text, leaving Id, SortOrder and
                    // MethodToPerform unset. Each entry is cast to CFValueMapping, so Options must
                    // hold that concrete type.
                    if (field.Options != null && field.Options.Length > 0)
                    {
                        request.OptionValues = new lanvivio.FieldDefinitionOptionValue[field.Options.Length];
                        int i = 0;
                        foreach (ICFValueMapping mapping in field.Options)
                        {
                            CFValueMapping option = (CFValueMapping)mapping;
                            request.OptionValues[i] = new lanvivio.FieldDefinitionOptionValue();
                            request.OptionValues[i].Value = option.CFValue;

                            i++;
                        }
                    }
                }
            }

            if (request != null)
            {
                listRequest.Add(request);
            }

            // Child results nest under this field's request when it has one, and otherwise they
            // are returned flat beside it. An existing parent with two new children returns two
            // top-level requests, while a new parent with one new child returns one request whose
            // ChildFieldDefinitionList holds the child. A new parent with no new children gets an
            // empty array there.
            if (field.AllChildrens != null)
            {
                List<lanvivio.FieldDefinitionRequest> childFieldDefinition = new List<lanvivio.FieldDefinitionRequest>();
                foreach (CustomField childField in field.AllChildrens)
                {
                    List<lanvivio.FieldDefinitionRequest> createRequest = CommunicationHelper.CreateFieldDefinitionRequest(childField);
                    if (createRequest.Count > 0)
                    {
                        childFieldDefinition.AddRange(createRequest);
                    }
                }

                if (request != null)
                {
                    request.ChildFieldDefinitionList = new lanvivio.FieldDefinitionRequestList();
                    request.ChildFieldDefinitionList.fields = childFieldDefinition.ToArray();
                }
                else
                {
                    listRequest.AddRange(childFieldDefinition);
                }
            }

            return listRequest;
        }

        internal static BusinessProcess CreateBusinessProcess(string p_ProcessId,
            string p_ProcessName,
            string p_Description,
            string businessProcessStatus,
            string p_WorkspaceId,
            string p_WorkspaceName,
            string p_ReleaseVersion,
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ActionType[] actionResponse,
            ProcessNodeResponse[] processNodes,
            AbstractWorkspace workspace)
        {
            // Builds a local BusinessProcess from response fields, then attaches it to the
            // workspace and registers it under the workspace id.
            BusinessProcess businessProcess = new BusinessProcess();

            businessProcess.ProcessId = p_ProcessId;
            businessProcess.Description = p_Description;
            businessProcess.ProcessName = p_ProcessName;
            businessProcess.ReleaseVersion = p_ReleaseVersion;
            // Only the exact string "ACTIVE" gives ACTIVE; null, lower case or any other value
            // gives INACTIVE.
            businessProcess.Status = businessProcessStatus == "ACTIVE" ? BusinessProcessStatusType.ACTIVE : BusinessProcessStatusType.INACTIVE;

            businessProcess.WorkspaceId = p_WorkspaceId;
            businessProcess.WorkspaceName = p_WorkspaceName;

            // Action names are collected only when a status and actions are present, and they are
            // assigned only when processNodes is also non-null. Otherwise Actions is left unset.
            if (businessProcessStatus != null && actionResponse != null)
            {
                System.Collections.Generic.List<string> actionList = new System.Collections.Generic.List<string>();

                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.ActionType actionType in actionResponse)
                {
                    actionList.Add(actionType.Action);
                }
                if (processNodes != null)
                {
                    businessProcess.Actions = actionList.ToArray();
                }
            }

            if (processNodes != null)
            {
                // Nodes keep the order of the response array, and no sorting by Order or
                // ConfigOrder happens here.
                List<Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode> processNodeList = new System.Collections.Generic.List<Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode>();
                foreach (ProcessNodeResponse processNodeResponse in processNodes)
                {
                    Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode processNode = new Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode();
                    // IsInitiatorNode is set only for the exact string "true", so "True" or "T"
                    // leave it at its default.
                    if (processNodeResponse.IsInitiatorNode == "true")
                    {
                        processNode.IsInitiatorNode = true;
                    }
                    processNode.ClientContract = processNodeResponse.ClientContract;
                    processNode.ConfigOrder = processNodeResponse.Configorder;
                    processNode.NodeDescriptionId = processNodeResponse.NodeDescId;
                    processNode.NodeDescriptorType = processNodeResponse.NodeDescriptorType;
                    processNode.NodeId = processNodeResponse.NodeId;
                    processNode.NodeName = processNodeResponse.NodeName;
                    // Convert.ToInt32 maps a null Order to 0 and throws on non-numeric text.
                    processNode.Order = Convert.ToInt32(processNodeResponse.Order);
                    processNodeList.Add(processNode);
                }

                if (processNodes != null)
                {
                    businessProcess.ProcessNodes = processNodeList.ToArray();
                }
            }

            // The attach, online and register calls run last, after every property and array has
            // been filled.
            businessProcess.SetWorkspace(workspace);
            businessProcess.online();
            businessProcess.register(workspace.Id.WorkspaceId);

            return businessProcess;
        }


        internal static TagDefinition CreateTag(string collectionId,
            string isLeaf,
            string name,
            string tagSetId,
            AbstractWorkspace targetWorkspace)
        {
            // Builds a TagDefinition whose IsLeaf is true only for "T". The tag is then attached,
            // brought online and registered under the target workspace id.
            TagDefinition tag = new TagDefinition()
            {
                IsLeaf = (isLeaf == "T") ? true : false,
                CollectionId = collectionId,
                Name = name,
                TagId = tagSetId
            };

            tag.SetWorkspace(targetWorkspace);
            tag.online();
            tag.register(targetWorkspace.Id.WorkspaceId);

            return tag;
        }
        
        #region Get methods.
        /// <summary>
        /// Builds one MnAFolder per server folder, in the same order. A null array gives null
        /// rather than an empty array.
        /// </summary>
        internal static AbstractFolder[] CreateFolders(folder[] folders, AbstractWorkspace p_workspace)
        {
            if (folders != null)
            {
                MnAFolder[] localFolders = new MnAFolder[folders.Length];
                for (int i = 0; i <= folders.Length - 1; i++)
                {
                    MnAFolder localFolder = new MnAFolder(p_workspace);
                    localFolder.ILname = folders[i].Name;
                    localFolder.OriginalName = folders[i].Name;
                    localFolder.ParentID = folders[i].ParentID;
                    localFolder.CurrentID = folders[i].Id;
                    // A folder with an index number gets it set and also stored as OriginalIndex,
                    // while a folder without one has its index removed.
                    if (!string.IsNullOrEmpty(folders[i].IndexNumber))
                    {
                        localFolder.Indexer.SetIndex(folders[i].IndexNumber);
                        localFolder.Indexer.OriginalIndex = folders[i].IndexNumber;
                    }
                    else
                    {
                        localFolder.Indexer.RemoveIndex();
                    }
                    localFolder.ILorderNumber = folders[i].OrderNumber;
                    localFolder.Version = folders[i].Version;

                    // LastModifiedDate is set only when millisecond text is present, and
                    // long.Parse throws on non-numeric text.
                    if (folders[i].LastModifiedOn != null && !string.IsNullOrEmpty(folders[i].LastModifiedOn.Milliseconds))
                    {
                        localFolder.LastModifiedDate = CommonUtilities.ConvertJavaMiliSecondToDateTime(long.Parse(folders[i].LastModifiedOn.Milliseconds));
                    }

                    // A user whose rights contain both isAdminUser and MNAAdmin gets CreateAllowed
                    // true. In that case the three server permission flags are not read at all, so
                    // FolderCreateAllowed and FolderCFUpdateAllowed keep their defaults.
                    if (p_workspace.WorkspaceUserRights != null && p_workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.isAdminUser) && p_workspace.WorkspaceUserRights.Contains(WorkspaceUserRights.MNAAdmin))
                    {
                        localFolder.CreateAllowed = true;
                    }
                    else if (!string.IsNullOrEmpty(folders[i].CreateAllowed))
                    {
                        // Without both rights, the flags are read only when the server sends
                        // CreateAllowed. Each flag is false only for "F" after trimming and
                        // upper-casing, so " f " gives false while "T" or "X" gives true. When
                        // CreateAllowed is empty, FolderCreateAllowed and FolderCFUpdateAllowed
                        // are ignored as well.
                        if (!string.IsNullOrEmpty(folders[i].CreateAllowed))
                        {
                            if (folders[i].CreateAllowed.Trim().ToUpper() == "F")
                            {
                                localFolder.CreateAllowed = false;
                            }
                            else
                            {
                                localFolder.CreateAllowed = true;
                            }
                        }
                        if (!string.IsNullOrEmpty(folders[i].FolderCreateAllowed))
                        {
                            if (folders[i].FolderCreateAllowed.Trim().ToUpper() == "F")
                            {
                                localFolder.FolderCreateAllowed = false;
                            }
                            else
                            {
                                localFolder.FolderCreateAllowed = true;
                            }
                        }
                        if (!string.IsNullOrEmpty(folders[i].FolderCFUpdateAllowed))
                        {
                            if (folders[i].FolderCFUpdateAllowed.Trim().ToUpper() == "F")
                            {
                                localFolder.FolderCFUpdateAllowed = false;
                            }
                            else
                            {
                                localFolder.FolderCFUpdateAllowed = true;
                            }
                        }
                    }
                    // HasFolders is true only for "T", trimmed and in any case, and an empty value
                    // leaves it unchanged.
                    if (!string.IsNullOrEmpty(folders[i].HasChildFolders))
                    {
                        localFolder.HasFolders = folders[i].HasChildFolders.Trim().ToUpper() == "T" ? true : false;
                    }
                    // The workspace map keeps the first object stored for an id. A folder whose id
                    // is already present is still returned in the array but is not put into the
                    // map.
                    if (!p_workspace.ServerObjectList.ContainsKey(localFolder.CurrentID))
                    {
                        p_workspace.ServerObjectList.Add(localFolder.CurrentID, localFolder);
                    }
                    localFolders[i] = localFolder;
                }
                return localFolders;
            }
            return null;
        }

        internal static AbstractDocument[] CreateDocuments(documentDW[] documents, ArcWorkspace workspace)
        {
            // Builds one MnADocument per server document. A null array returns null and leaves the
            // workspace's document count untouched.
            MnADocument[] localDocuments = null;
            if (documents != null)
            {
                localDocuments = new MnADocument[documents.Length];
                // NoOfDocuments is overwritten with the length of this batch rather than added to.
                workspace.NoOfDocuments = documents.Length;
                for (int i = 0; i <= documents.Length - 1; i++)
                {
                    MnADocument localDocument = new MnADocument(workspace);
                    localDocument.ILtitle = documents[i].Name;
                    localDocument.OriginalName = documents[i].Name;
                    localDocument.CurrentID = documents[i].Id;
                    localDocument.ParentID = documents[i].ParentId;
                    localDocument.ILorderNumber = documents[i].OrderNumber;
                    // Unlike folders, a document without an index number gets an empty string as
                    // its index instead of going through RemoveIndex.
                    if (!string.IsNullOrEmpty(documents[i].IndexNumber))
                    {
                        localDocument.Indexer.SetIndex(documents[i].IndexNumber);
                        localDocument.Indexer.OriginalIndex = documents[i].IndexNumber;
                    }
                    else
                    {
                        localDocument.Indexer.Index = string.Empty;
                    }

                    if (documents[i].LastModifiedOn != null && !string.IsNullOrEmpty(documents[i].LastModifiedOn.Milliseconds))
                    {
                        localDocument.LastModifiedDate = CommonUtilities.ConvertJavaMiliSecondToDateTime(long.Parse(documents[i].LastModifiedOn.Milliseconds));
                    }

                    // The display type is derived from the MIME type already stored on the
                    // document, so setMimeType must run before setDisplayType.
                    if (!string.IsNullOrEmpty(documents[i].MimeType))
                    {
                        localDocument.setMimeType(documents[i].MimeType);
                        localDocument.setDisplayType(MimeTypeToDisplayType.GetDocumentFileExtension(localDocument.MimeType));
                    }
                    if (!string.IsNullOrEmpty(documents[i].Extension))
                    {
                        localDocument.Extension = documents[i].Extension;
                    }
                    if (!string.IsNullOrEmpty(documents[i].Note))
                    {
                        localDocument.Note = documents[i].Note;
                    }
                    if (!string.IsNullOrEmpty(documents[i].PdfProtection))
                    {
                        localDocument.PDFProtection = documents[i].PdfProtection;
                    }
                    // long.Parse throws when FileSize is non-numeric.
                    if (!string.IsNullOrEmpty(documents[i].FileSize))
                    {
                        localDocument.setSize(long.Parse(documents[i].FileSize));
                    }
                    if (!string.IsNullOrEmpty(documents[i].VersionNumber))
                    {
                        localDocument.VersionNumber = documents[i].VersionNumber;
                    }
                    if (!string.IsNullOrEmpty(documents[i].Version))
                    {
                        localDocument.Version = documents[i].Version;
                    }
                    // NoteRequired, IsPrivate and HasNote are true only for the exact string "T".
                    localDocument.NoteRequired = documents[i].NoteRequired == "T" ? true : false;
                    if (documents[i].CreatedOn != null && !string.IsNullOrEmpty(documents[i].CreatedOn.Milliseconds))
                    {
                        // CreatedOn and SubmittedOn are read through GetDateTime only when their
                        // millisecond text is present.
                        localDocument.CreatedOn = documents[i].CreatedOn.GetDateTime();
                    }
                    localDocument.IsPrivate = documents[i].IsPrivate == "T" ? true : false;
                    if (documents[i].SubmittedOn != null && !string.IsNullOrEmpty(documents[i].SubmittedOn.Milliseconds))
                    {
                        localDocument.SubmittedOn = documents[i].SubmittedOn.GetDateTime();
                    }
                    localDocument.HasNote = documents[i].HasNote == "T" ? true : false;

                    // Person names use the localized FirstName_LastName_Format pattern, with the
                    // first name as {0} and the second name as {1}. When the resource is empty,
                    // the two names are joined with one space, so a first name A and a second name
                    // B become "A B".
                    string format = Lanvivio.Common.ILResources.ILResources.GetString("FirstName_LastName_Format");
                    // LastModifiedOn holds GetDateTime of the same response value that already fed
                    // LastModifiedDate through the millisecond conversion.
                    if (documents[i].LastModifiedOn != null && !string.IsNullOrEmpty(documents[i].LastModifiedOn.Milliseconds))
                    {
                        localDocument.LastModifiedOn = documents[i].LastModifiedOn.GetDateTime();
                    }
                    if (!string.IsNullOrEmpty(format))
                    {
                        if (documents[i].LastModifiedBy != null)
                        {
                            localDocument.LastModifiedBy = string.Format(format, documents[i].LastModifiedBy.FirstName, documents[i].LastModifiedBy.Secondname);
                        }
                        if (documents[i].CreatedBy != null)
                        {
                            localDocument.CreatedBy = string.Format(format, documents[i].CreatedBy.Firstname, documents[i].CreatedBy.Secondname);
                        }
                        if (documents[i].SubmittedBy != null)
                        {
                            localDocument.SubmittedBy = string.Format(format, documents[i].SubmittedBy.Firstname, documents[i].SubmittedBy.Secondname);
                        }
                    }
                    else
                    {
                        if (documents[i].LastModifiedBy != null)
                        {
                            localDocument.LastModifiedBy = documents[i].LastModifiedBy.FirstName + " " + documents[i].LastModifiedBy.Secondname;
                        }
                        if (documents[i].CreatedBy != null)
                        {
                            localDocument.CreatedBy = documents[i].CreatedBy.Firstname + " " + documents[i].CreatedBy.Secondname;
                        }
                        if (documents[i].SubmittedBy != null)
                        {
                            localDocument.SubmittedBy = documents[i].SubmittedBy.Firstname + " " + documents[i].SubmittedBy.Secondname;
                        }
                    }

                    // setEffectiveDate is called only when the response carries millisecond text,
                    // while PageCount and ILorderNumber are copied as given.
                    if (documents[i].EffectiveDate != null && !string.IsNullOrEmpty(documents[i].EffectiveDate.Milliseconds))
                    {
                        localDocument.setEffectiveDate(documents[i].EffectiveDate.GetDateTime());
                    }
                    localDocument.PageCount = documents[i].PageCount;
                    localDocument.ILorderNumber = documents[i].OrderNumber;
                    // As with folders, the map keeps the first object stored for an id, but the
                    // new document is still placed in the returned array.
                    if (!workspace.ServerObjectList.ContainsKey(localDocument.CurrentID))
                    {
                        workspace.ServerObjectList.Add(localDocument.CurrentID, localDocument);
                    }
                    localDocuments[i] = localDocument;
                }
            }
            return localDocuments;
        }
        #endregion

        #region Created Extra
        /// <summary>
        /// Returns whether the server type keyword matches the local field type. Folder with
        /// "DOCUMENT" gives false and Folder with "FOLDER" gives true, while any field type outside
        /// the four cases gives true whatever the server string is.
        /// </summary>
        public static bool IsCustomFieldDataTypeSame(CustomFieldType fieldDataType, string srvCutomDataType)
        {
            bool reConstructApiCall = true;

            switch (fieldDataType)
            {
                case CustomFieldType.Group:
                    reConstructApiCall = srvCutomDataType == "WSGROUP"? true : false;
                    break;
                case CustomFieldType.Document:
                    reConstructApiCall = srvCutomDataType == "DOCUMENT" ? true : false;
                    break;
                case CustomFieldType.Folder:
                    reConstructApiCall = srvCutomDataType == "FOLDER" ? true : false;
                    break;
                case CustomFieldType.Exchange:
                    reConstructApiCall = srvCutomDataType == "EXCHANGE" ? true : false;
                    break;
            }

            return reConstructApiCall;
        }
        #endregion
    }
}
