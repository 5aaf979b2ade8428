using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Platform.ObjectImpl.CustomFields
{
    public static class CustomFieldHelper
    {
        /// <summary>
        /// Finds a CustomFieldDefinition in the list that matches the supplied FieldId.  Searches all nested children.
        /// </summary>
        /// <param name="FieldDefinitions"></param>
        /// <param name="fieldId"></param>
        /// <returns></returns>
        public static CustomField FindCustomField(ICustomField[] FieldDefinitions, string fieldId)
        {
            if (FieldDefinitions != null)
            {
                // The foreach cast throws if an element is an ICustomField that is not a
                // CustomField.
                foreach (CustomField customField in FieldDefinitions)
                {
                    if (customField.FieldId == fieldId)
                    {
                        return customField;
                    }

                    CustomField cf = CustomFieldHelper.FindCustomField(customField.Childrens, fieldId);
                    if (cf != null)
                    {
                        return cf;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a CustomFieldDefinition in the list that matches the supplied Label (label)
        /// All Parent and child CF are searched
        /// </summary>
        /// <param name="FieldDefinitions"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public static CustomField FindCustomFieldByName(ICustomField[] FieldDefinitions, string fieldName)
        {
            if (FieldDefinitions != null)
            {
                foreach (CustomField customField in FieldDefinitions)
                {
                    if (customField.Label == fieldName)
                    {
                        return customField;
                    }

                    CustomField cf = CustomFieldHelper.FindCustomFieldByName(customField.Childrens, fieldName);
                    if (cf != null)
                    {
                        return cf;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a Parent CustomFieldDefinition in the list that matches the supplied Label (label)
        /// Only Parent CF are searched
        /// </summary>
        public static CustomField FindTopLevelCustomFieldByName(ICustomField[] FieldDefinitions, string fieldName, CustomFieldType cfType)
        {

            if (FieldDefinitions != null)
            {
                foreach (CustomField customField in FieldDefinitions)
                {
                    if (customField.Label == fieldName && customField.FieldType == cfType)
                    {
                        return customField;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a child CustomFieldDefinition in the list that matches the supplied Label (label)
        /// Only child CF corresponding to particular parent filed (with drop down list in parent) is searched
        /// </summary>
        public static CustomField FindChildCustomFieldByName(ICustomField[] FieldDefinitions, string fieldName, CustomFieldType cfType, string parentValue)
        {
            if (FieldDefinitions != null)
            {
                foreach (CustomField customField in FieldDefinitions)
                {
                    // The parent value is compared case-insensitively; a null ParentFieldValue or
                    // parentValue would throw here.
                    if (customField != null && customField.Label == fieldName && customField.FieldType == cfType && customField.CFParentDetails != null
                        && customField.CFParentDetails.ParentFieldValue.ToUpper() == parentValue.ToUpper())
                    {
                        return customField;
                    }
                }
            }
            return null;
        }




        /// <summary>
        /// Updates the populated CustomFieldDefinition tree with user prefrences from the User's view of the
        /// workspace.  Currently 'IsUserSelected' and 'DisplayWidth' are the workspace prefferences.
        /// </summary>
        /// <param name="FieldDefinitions"></param>
        /// <param name="userFieldDefinitions"></param>
        public static void ApplyWorkspacePrefrences(ICustomField[] FieldDefinitions, ICustomField[] userFieldDefinitions)
        {
            if (FieldDefinitions != null && userFieldDefinitions != null)
            {
                foreach (CustomField field in userFieldDefinitions)
                {
                    // apply field preference to the top level
                    CustomField cField = CustomFieldHelper.FindCustomField(FieldDefinitions, field.FieldId);
                    if (cField != null)
                    {
                        cField.IsUserSelected = field.IsUserSelected;
                        // The selection preference is recorded as clean, so a later revert does
                        // not undo it. DisplayWidth has no clean copy.
                        cField.cleanIsUserSelected = cField.IsUserSelected;
                        cField.DisplayWidth = field.DisplayWidth;
                    }
                    // same preference for second level
                    CustomFieldHelper.ApplyWorkspacePrefrences(FieldDefinitions, field.Childrens);
                }
            }
        }

        /// <summary>
        /// Takes the current values as the baseline for RevertCleanCustomFieldProperties, down
        /// through all children, permissions included.
        /// </summary>
        internal static void UpdateCleanCustomFieldProperties(ICustomField[] fieldDefinitions)
        {
            if (fieldDefinitions != null)
            {
                foreach (CustomField customField in fieldDefinitions)
                {
                    customField.cleanDisplayOrder = customField.DisplayOrder;
                    customField.cleanIsAcive = customField.IsActive;
                    customField.cleanIsReadOnly = customField.IsReadOnly;
                    customField.cleanIsRequired = customField.IsRequired;
                    customField.cleanIsUserSelected = customField.IsUserSelected;
                    customField.cleanLabel = customField.Label;
                    customField.cleanDefaultValue = customField.DefaultValue;
                    if (customField.CustomFieldPermissions != null && customField.CustomFieldPermissions.Length > 0)
                    {
                        foreach (ICustomFieldPermission cfPermissions in customField.CustomFieldPermissions)
                        {
                            CustomFieldPermission cfPermission = (CustomFieldPermission)cfPermissions;
                            cfPermission.cleanPermission = cfPermission.Permission;
                            cfPermission.cleanWorkspaceRole = cfPermission.WorkspaceRole;
                        }
                    }
                    // apply to recursively to all children
                    CustomFieldHelper.UpdateCleanCustomFieldProperties(customField.Childrens);
                }
            }
        }


        /// <summary>
        /// Rolls back to the last baseline. NEW fields are dropped from the workspace; other fields
        /// lose DELETE and get their clean values back.
        /// </summary>
        internal static void RevertCleanCustomFieldProperties(ICustomField[] fieldDefinitions)
        {
            if (fieldDefinitions != null)
            {
                foreach (CustomField customField in fieldDefinitions)
                {
                    if (customField.hasStatus(ChangeStatus.Created))
                    {
                        // A removed NEW field's children are not visited, since the recursion is
                        // only in the else branch.
                        customField.Workspace.RemoveFieldDefinition(customField);
                    }
                    else
                    {
                        if (customField.hasStatus(ChangeStatus.Deleted))
                        {
                            customField.removeStatus(ChangeStatus.Deleted);
                        }

                        customField.DisplayOrder = customField.cleanDisplayOrder;
                        customField.IsActive = customField.cleanIsAcive;
                        customField.IsReadOnly = customField.cleanIsReadOnly;
                        customField.IsRequired = customField.cleanIsRequired;
                        customField.IsUserSelected = customField.cleanIsUserSelected;
                        customField.Label = customField.cleanLabel;
                        customField.DefaultValue = customField.cleanDefaultValue;
                        if (customField.CustomFieldPermissions != null && customField.CustomFieldPermissions.Length > 0)
                        {
                            foreach (ICustomFieldPermission cfPermissions in customField.CustomFieldPermissions)
                            {
                                CustomFieldPermission cfPermission = (CustomFieldPermission)cfPermissions;
                                cfPermission.Permission = cfPermission.cleanPermission;
                                cfPermission.WorkspaceRole = cfPermission.cleanWorkspaceRole;
                            }
                        }
                        // apply to recursively to all children
                        CustomFieldHelper.RevertCleanCustomFieldProperties(customField.GetAllChildrens());
                    }
                }
            }
        }

        #region Miscellaneous methods
        /// <summary>
        /// Function to assign order by order of Custom fields
        /// </summary>
        /// <param name="fieldDefinitions"></param>
        public static void AssignUniqueDisplayOrder(ICustomField[] fieldDefinitions)
        {
            if (fieldDefinitions != null)
            {
                int displayOrder = 1;
                foreach (ICustomField field in fieldDefinitions)
                {
                    CustomField cf = (CustomField)field;
                    cf.DisplayOrder = displayOrder++;
                    // The new order is also the baseline, so a revert does not restore the old
                    // numbers.
                    cf.cleanDisplayOrder = cf.DisplayOrder;
                    // apply to recursively to all children
                    CustomFieldHelper.AssignUniqueDisplayOrder(cf.Childrens);
                }
            }
        }

        #endregion

        #region public helper functions

        /// <summary>
        /// Valdiate all custom fileds as per its data type and custom field permission from CFValues
        /// this return true if CF value is not valid.
        /// </summary>
        /// <param name="customFieldValues"></param>
        /// <returns></returns>
        internal static bool HasAnyCustomFieldError(ICustomFieldValue[] customFieldValues)
        {
            foreach (CustomFieldValue cfValue in customFieldValues)
            {
                cfValue.ErrorCode = ((CustomField)cfValue.CustomField).IsValid(cfValue.FieldValue);
                if (!string.IsNullOrEmpty(cfValue.ErrorCode))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Valdiate all custom fileds as per its data type and custom field permission from CFValues
        /// this return true if child CF values are not valid.
        /// </summary>
        /// <param name="customFieldValues"></param>
        /// <returns></returns>
        internal static bool HasAnyChildCustomFieldError(ICustomFieldValue[] customFieldValues, string parentFieldValue)
        {
            // Validates only children tied to parentFieldValue (case-insensitive) and stops at the
            // first error.
            foreach (CustomFieldValue cfValue in customFieldValues)
            {
                if (cfValue.CustomField.CFParentDetails != null && cfValue.CustomField.CFParentDetails.ParentFieldValue.ToUpper() == parentFieldValue.ToUpper())
                {
                    cfValue.ErrorCode = ((CustomField)cfValue.CustomField).IsValid(cfValue.FieldValue);
                    if (!string.IsNullOrEmpty(cfValue.ErrorCode))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

    }
}
