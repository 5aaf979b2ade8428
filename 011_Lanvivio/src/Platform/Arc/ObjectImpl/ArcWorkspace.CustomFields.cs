/*
 * Loads, filters and edits a workspace's custom field and tag definitions, and copies field values
 * onto content. Definitions are fetched lazily through the communicator, then cached in
 * FieldDefinitions and TagDefinitions. Before the first fetch of either list, the workspace
 * agreement is accepted once, tracked by the shared isAgreementCallDone flag. Field definitions
 * also get workspace preferences applied and are sorted by display order. The bulk Update methods
 * validate every field before changing any of them. The Apply methods follow one order: validate
 * the working values, flatten folders into their documents, apply values and mark each object,
 * record IsContainChanged, then call DiscardCustomFieldValues.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl.Tags;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {
        #region Custom Fields
        /// <summary>
        /// Builds one permission per entry of workspaceUserRoles, which is read only after
        /// GetWorkspaceRoles has run; a null role list gives an empty result. For example, with
        /// roles ADMINISTRATOR and one other role and a null parent, the administrator entry gets
        /// ReadWrite and is read only, while the other role gets a null permission.
        /// </summary>
        private List<CustomFieldPermission> GetDefaultCustomFieldPermissions(CustomField parent)
        {
            List<CustomFieldPermission> customFieldPermissions = new List<CustomFieldPermission>();
            GetWorkspaceRoles();
            if (workspaceUserRoles != null)
            {
                foreach (WorkspaceUserRoleType wur in workspaceUserRoles)
                {
                    CustomFieldPermission fieldPermission = new CustomFieldPermission();
                    fieldPermission.online();
                    fieldPermission.register(Id.WorkspaceId);
                    fieldPermission.SetWorkspace(this);
                    fieldPermission.WorkspaceRole = wur;
                    // Each clean value is set to the same value as its live property, so a new
                    // permission starts with no difference between the two.
                    fieldPermission.cleanWorkspaceRole = wur;

                    // Only a parentless set leaves non-administrator roles without a permission;
                    // under a parent field every role starts as ReadWrite.
                    if (parent == null && fieldPermission.WorkspaceRole != WorkspaceUserRoleType.ADMINISTRATOR)
                    {
                        fieldPermission.Permission = null;
                        fieldPermission.cleanPermission = null;
                    }
                    else
                    {
                        fieldPermission.Permission = CustomFieldPermissionType.ReadWrite;
                        fieldPermission.cleanPermission = CustomFieldPermissionType.ReadWrite;
                    }

                    //Workspace admin permission is read only
                    if (fieldPermission.WorkspaceRole == WorkspaceUserRoleType.ADMINISTRATOR)
                    {
                        fieldPermission.IsReadOnly = true;
                    }

                    // The parent is stored as given, so the permissions built for
                    // GetCustomFielPermissions carry a null parent.
                    fieldPermission.ParentCustomField = parent;

                    customFieldPermissions.Add(fieldPermission);

                }
            }
            return customFieldPermissions;
        }

        /// <summary>
        /// Removes at most one definition. A top-level match is tried first; otherwise each
        /// top-level field is asked to remove it through its own RemoveFieldDefinition. Returns
        /// false on null input, when nothing is loaded, or when no field claims it.
        /// </summary>
        public override bool RemoveFieldDefinition(CustomField fieldDef)
        {
            
            bool isFieldRemoved = false;

            if (fieldDef != null && FieldDefinitions != null)
            {
                //Check if collection object has passes object, if so remove it
                CustomField field = FieldDefinitions.Find(
                    delegate(CustomField @fieldItem) {
                        // Matching is by Id, not by reference, so a different instance with the
                        // same Id still removes the cached entry.
                        return @fieldItem.Id.Equals(fieldDef.Id);
                    });

                if (field != null)
                {
                    isFieldRemoved = FieldDefinitions.Remove(field);
                }
                else
                {
                    //Find all child fields and remove the passed child.
                    foreach (CustomField fld in FieldDefinitions)
                    {
                        // The result is overwritten on each pass and the loop stops at the first
                        // true, so a false result means no top-level field reported a removal.
                        isFieldRemoved = fld.RemoveFieldDefinition(fieldDef);
                        if (isFieldRemoved)
                        {
                            break;
                        }
                    }
                }
            }

            return isFieldRemoved;
        }

        /// <summary>
        /// Returns a fresh array of the cached top-level definitions, leaving out fields with
        /// Deleted status, or null if nothing is loaded. A load happens only when nothing is
        /// cached, ILuri is non-empty and the current user is Online; in any other case the cache
        /// is used as it stands.
        /// </summary>
        public override ICustomField[] GetFieldDefinitions()
        {
            if (FieldDefinitions == null && !string.IsNullOrEmpty(ILuri) && Lanvivio.Platform.Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // The empty list is replaced by the communicator's result. If that result is null,
                // nothing stays cached and a later call with the same conditions tries the load
                // again.
                FieldDefinitions = new List<CustomField>();
                ICommunicator commun = getCommunicator();

                GetMultiFactorEntry(null, null, null);

                // The flag is shared with GetTagDefinitions, so whichever list loads first makes
                // the agreement call. The flag is set only after the call returns, so a throwing
                // call is retried on the next load.
                if(!isAgreementCallDone)
                    commun.acceptWorkspaceAgreement(ILuri);
                isAgreementCallDone = true;
                FieldDefinitions = commun.GetCustomFieldDefinitions(this);

                WorkspacePreferences owsPref = RetrieveWorkspaceOption();

                // Preferences are applied to an array built from the list. CustomField is a
                // reference type, so changes made to its elements reach the cached fields.
                if (owsPref != null && FieldDefinitions != null && owsPref.CustomFieldDefinitions != null)
                {
                    CustomFieldHelper.ApplyWorkspacePrefrences(FieldDefinitions.ToArray(), owsPref.CustomFieldDefinitions);
                }

                if (FieldDefinitions != null)
                {
                    // Sorting happens only while loading: top-level fields by SortByDisplayOrder,
                    // then each field's children through SortChildren. Later calls return the
                    // cached order unchanged.
                    FieldDefinitions.Sort(new SortByDisplayOrder());
                    foreach (CustomField fld in FieldDefinitions)
                    {
                        fld.SortChildren();
                    }
                }
            }
            if (FieldDefinitions != null)
            {
                List<CustomField> fields = new List<CustomField>();
                for (int i = 0; i <= FieldDefinitions.Count - 1; i++)
                {
                    CustomField fld = FieldDefinitions[i];
                    // Deleted fields remain in FieldDefinitions; they are hidden only from this
                    // result.
                    if (!fld.hasStatus(ChangeStatus.Deleted))
                    {
                        if (fld.DataType == DataTypes.SelectOne)
                        {
                            // The field is changed in place and the same instance is returned, so
                            // the cached definition itself is altered on each call. Because the
                            // label passed is the same resource string used for matching, an empty
                            // default takes that text, and a matching option differing only in
                            // letter case is rewritten to the resource's casing.
                            fld = ProcessCustomFieldNoneOption(fld, ILResources.GetString("CF_SelectOptionItem"));
                        }
                        fields.Add(fld);
                    }
                }
                return fields.ToArray();
            }
            else
            {
                return null;
            }
        }

        
        /// <summary>
        /// Loads tag definitions on first use. Unlike field definitions, there is no ILuri or
        /// online check here. A null result from the communicator returns null and leaves the next
        /// call to load again.
        /// </summary>
        public override ITag[] GetTagDefinitions()
        {
            if (TagDefinitions == null)
            {
                TagDefinitions = new List<Lanvivio.Platform.ObjectImpl.Tags.TagDefinition>();
                ICommunicator commun = getCommunicator();
                GetMultiFactorEntry(null, null, null);
                if (!isAgreementCallDone)
                    commun.acceptWorkspaceAgreement(ILuri);
                isAgreementCallDone = true;
                TagDefinitions = commun.GetTagDefinitions(this);
            }
            if (TagDefinitions != null)
            {
                return TagDefinitions.ToArray();
            }
            else
            {
                return null;
            }
        }

       
        /// <summary>
        /// Runs under thisActiveCFLock and reads definitions from the typed GetFieldDefinitions
        /// overload. The as cast yields null unless that result is a CustomField array, and null is
        /// then returned. Null is also returned when custom fields are disabled or not
        /// server-published, or when no definitions exist. When definitions exist but none are
        /// active, the result is an empty array.
        /// </summary>
        public override ICustomField[] GetActivePublishedCustomFields(CustomFieldType customFieldType)
        {
            lock (thisActiveCFLock)
            {
                CustomField[] fieldDefs = null;
                fieldDefs = GetFieldDefinitions(customFieldType) as CustomField[];
                if (fieldDefs != null && fieldDefs.Length > 0 && this.IsCustomFieldEnabled == true && IsCustomFieldStatusServerPublished == true)
                {
                    List<CustomField> activeFields = new List<CustomField>();

                    foreach (CustomField fld in fieldDefs)
                    {
                        if (fld.IsActive == true)
                        {
                            if (fld.AllChildrens != null)
                            {
                                // SetChildrens is called on the definition object itself, not a
                                // copy, so its effect outlasts this call. GetActiveCustomFields
                                // returns null for an empty child list, so a field with no
                                // children receives null.
                                fld.SetChildrens(GetActiveCustomFields(fld.AllChildrens));
                            }
                            activeFields.Add(fld);
                        }
                    }
                    return activeFields.ToArray();
                }
                else
                {
                    return null;
                }
            }

        }
        /// <summary>
        /// Replaces the select option placeholder of the field and its children with the given label
        /// </summary>
        private CustomField ProcessCustomFieldNoneOption(CustomField field, string label)
        {
            if (field != null)
            {
                // The default is replaced only when the field has options and both the default and
                // the current value are empty or equal to the placeholder, ignoring case through
                // ToUpper. For example, an empty default with a field value of "x" keeps its
                // default.
                if (field.Options != null && (string.IsNullOrEmpty(field.DefaultValue) || field.DefaultValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper()) && (string.IsNullOrEmpty(field.FieldValue) || field.FieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper()))
                {

                    field.DefaultValue = label;
                }
                
                if (field.Options != null)
                {
                    foreach (Lanvivio.Platform.ObjectImpl.CustomFields.CFValueMapping option in field.Options as Lanvivio.Platform.ObjectImpl.CustomFields.CFValueMapping[])
                    {
                        // Only the first option matching the placeholder is relabelled.
                        if (option.CFValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        {
                            option.CFValue = label;
                            break;
                        }
                    }
                }
           

                // Children are processed with the same label whether or not the parent matched, so
                // a nested SelectOne field is handled even under a parent of another type.
                if (field.AllChildrens != null)
                {
                    foreach (CustomField cf in field.AllChildrens)
                    {
                        ProcessCustomFieldNoneOption(cf, label);
                    }
                }
            }

            return field;

        }

        /// <summary>
        /// Same active and published filter as the typed overload, but it runs over the full
        /// FieldDefinitions list, takes no lock and loads definitions first if none are cached.
        /// Unlike GetFieldDefinitions, this iterates the cache directly, so neither the Deleted
        /// filter nor the placeholder handling is applied.
        /// </summary>
        public override ICustomField[] GetActivePublishedCustomFields()
        {
            if (FieldDefinitions == null)
            {
                GetFieldDefinitions();
            }
            if (FieldDefinitions != null && FieldDefinitions.Count > 0 && this.IsCustomFieldEnabled == true && IsCustomFieldStatusServerPublished == true)
            {
                List<CustomField> activeFields = new List<CustomField>();

                foreach (CustomField fld in FieldDefinitions)
                {
                    if (fld.IsActive == true)
                    {
                        if (fld.AllChildrens != null)
                        {
                            fld.SetChildrens(GetActiveCustomFields(fld.AllChildrens));
                        }
                        activeFields.Add(fld);
                    }
                }
                return activeFields.ToArray();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Validation covers every field before any is changed, so one failing field leaves all of
        /// them untouched. A null or empty array fails validation, because the validator starts
        /// from Failure.
        /// </summary>
        public override WSBResponse UpdateCustomFieldsEnable(ICustomField[] customFields, bool enable)
        {
            WSBResponse resp = new WSBResponse();
            resp = ValidateCustomFieldsEnable(customFields, enable);

            if (resp.MainResponse == Response.Failure)
            {
                return resp;
            }

            foreach (ICustomField cField in customFields)
            {
                ((CustomField)cField).UpdateCustomFieldActive(enable);
            }

            resp.MainResponse = Response.Success;

            return resp;
        }

        /// <summary>
        /// Starts from Failure, so a null array fails, and so does an empty one, since resp is
        /// never replaced. Otherwise each field's own result replaces resp, and the first Failure
        /// is returned at once. The result after a full pass is the last field's response.
        /// </summary>
        private WSBResponse ValidateCustomFieldsEnable(IBusinessObject[] customFields, bool enable)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            if (customFields == null)
            {
                return resp;
            }

            foreach (IBusinessObject cField in customFields)
            {
                resp = ((CustomField)cField).ValidateCustomfielActive(enable);
                if (resp.MainResponse == Response.Failure)
                {
                    return resp;
                }
            }

            return resp;
        }

        /// <summary>
        /// Same validate-all-then-update pattern as UpdateCustomFieldsEnable, applied to the
        /// required flag; on success the response is forced to Success.
        /// </summary>
        public override WSBResponse UpdateCustomFieldIsRequire(ICustomField[] customFields, bool isRequired)
        {
            WSBResponse resp = new WSBResponse();
            resp = ValidateCustomFieldsIsRequire(customFields, isRequired);

            if (resp.MainResponse == Response.Failure)
            {
                return resp;
            }

            foreach (ICustomField cField in customFields)
            {
                ((CustomField)cField).UpdateCustomFieldRequired(isRequired);
            }

            resp.MainResponse = Response.Success;

            return resp;

        }

        /// <summary>
        /// Same rules as ValidateCustomFieldsEnable: null or empty input fails, and the first
        /// failing field stops the check.
        /// </summary>
        private WSBResponse ValidateCustomFieldsIsRequire(IBusinessObject[] customFields, bool isRequired)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            if (customFields == null)
            {
                return resp;
            }

            foreach (IBusinessObject cField in customFields)
            {
                resp = ((CustomField)cField).ValidateCustomFieldRequired(isRequired);
                if (resp.MainResponse == Response.Failure)
                {
                    return resp;
                }
            }

            return resp;
        }

        /// <summary>
        /// Unlike the enable and required updates, the result is whatever the last field's
        /// UpdateCustomFieldReadOnly returns rather than a forced Success, so an earlier field's
        /// update result does not appear in the response.
        /// </summary>
        public override WSBResponse UpdateCustomFieldIsReadOnly(ICustomField[] customFields, bool isReadOnly)
        {
            WSBResponse resp = new WSBResponse();
            resp = ValidateCustomFieldsIsReadOnly(customFields, isReadOnly);

            if (resp.MainResponse == Response.Failure)
            {
                return resp;
            }
            foreach (ICustomField cField in customFields)
            {
                resp = ((CustomField)cField).UpdateCustomFieldReadOnly(isReadOnly);
            }

            return resp;
        }

        /// <summary>
        /// Same rules as the other validators: null or empty input fails, and the first failure is
        /// returned.
        /// </summary>
        private WSBResponse ValidateCustomFieldsIsReadOnly(IBusinessObject[] customFields, bool isReadOnly)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            if (customFields == null)
            {
                return resp;
            }

            foreach (IBusinessObject cField in customFields)
            {
                resp = ((CustomField)cField).ValidateCustomFieldReadOnly(isReadOnly);
                if (resp.MainResponse == Response.Failure)
                {
                    return resp;
                }
            }

            return resp;
        }

        /// <summary>
        /// Returns Success without changes when the field array or the permission is null, and for
        /// an empty array. Each field updates its own permission for the given workspace role, and
        /// a null permission type is passed through. Only the last field's response is returned.
        /// </summary>
        public override WSBResponse UpdateCustomFieldPermissions(ICustomField[] customFields, ICustomFieldPermission custFieldPerm, CustomFieldPermissionType? custFieldPermType)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Success;

            if (customFields != null && custFieldPerm != null)
            {
                foreach (ICustomField cField in customFields)
                {
                    resp = ((CustomField)cField).GetCustomFieldPermission(custFieldPerm.WorkspaceRole).UpdateCustomFieldPermission(custFieldPermType);
                }
            }
            return resp;
        }
        /// <summary>
        /// The field array is ignored; each call builds a new parentless set from the current
        /// workspace roles.
        /// </summary>
        public override ICustomFieldPermission[] GetCustomFielPermissions(ICustomField[] customFields)
        {
            //Only the parent permissions need to be returned.
            return GetDefaultCustomFieldPermissions(null).ToArray();
        }

        /// <summary>
        /// Fails on the first field whose CanApplyPermissions is false, with the error code
        /// CF_Bulk_Permissions_Not_Allowed. An empty array succeeds. A null array is not checked,
        /// and foreach over it throws NullReferenceException.
        /// </summary>
        public override WSBResponse CanApplyCustomFieldPermissions(ICustomField[] customFields)
        {

            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Success;

            foreach (ICustomField cField in customFields)
            {
                if (!((CustomField)cField).CanApplyPermissions)
                {
                    resp.MainResponse = Response.Failure;
                    resp.ErrorCode = "CF_Bulk_Permissions_Not_Allowed";
                    return resp;
                }
            }

            return resp;
        }

        /// <summary>
        /// Sets the Default custom fields to each document within each content objects.
        /// If there are any subfolders, the default values are set for those custom fields too.
        /// </summary>
        /// <param name="cfields">List of Custom Field Defintions in the Workspace</param>
        /// <param name="contentList">List of Selected Documents in the Workspace</param>
        private void SetDocumentDefaultCustomFieldValues(ICustomField[] cfields, List<AbstractContent> contentList)
        {
            // Nothing happens when either list is null or empty; each content object is then
            // handled independently by the Impl method.
            if (cfields != null && cfields.Length > 0)
            {
                if (contentList != null && contentList.Count > 0)
                {
                    foreach (AbstractContent content in contentList)
                    {

                        SetDocumentDefaultCustomFieldValuesImpl(cfields, content);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the field tree depth-first for one content object. Children are visited even when
        /// their parent sets nothing. When a child is set, its own sibling array is passed to
        /// SetCustomFields, not the top-level array.
        /// </summary>
        private void SetDocumentDefaultCustomFieldValuesImpl(ICustomField[] cfields, AbstractContent content)
        {
            if (cfields != null && cfields.Length > 0)
            {
                if (content != null)
                {
                    if (cfields != null)
                    {
                        foreach (ICustomField cfield in cfields)
                        {
                            if (cfield != null)
                            {
                                // Only newly Created MnADocument objects receive defaults, so
                                // existing documents keep their values. A default equal to the
                                // placeholder, compared ignoring case, is never stored as a value.
                                if (!string.IsNullOrEmpty(cfield.DefaultValue) && string.Compare(cfield.DefaultValue, ILResources.GetString("CF_SelectOptionItem"), true) != 0 && content is MnADocument && content.hasStatus(ChangeStatus.Created) == true)
                                {
                                    (content as MnADocument).SetCustomFields(cfield.FieldId, cfield.DefaultValue, cfields);
                                }
                                if ((cfield as CustomField).AllChildrens != null && (cfield as CustomField).AllChildrens.Count > 0)
                                {
                                    ICustomField[] customFields = (cfield as CustomField).AllChildrens.ToArray();
                                    if (customFields != null && customFields.Length > 0)
                                    {
                                        SetDocumentDefaultCustomFieldValuesImpl(customFields, content);
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Copies each field's default into its FieldValue, recursing into children whether or not
        /// the parent had a default.
        /// </summary>
        public override void SetDefaultValuesToCustomFields(ICustomField[] cfields)
        {
            if (cfields != null && cfields.Length > 0)
            {
                foreach (ICustomField cfield in cfields)
                {
                    if (cfield != null)
                    {
                        if (!string.IsNullOrEmpty(cfield.DefaultValue))
                        {
                            if (cfield.DataType == DataTypes.DATE)
                            {
                                // DATE defaults depend on DefaultValueDateType:
                                // SELECT_SPECFIC_DATE copies the stored default, while ActualDate
                                // and NextDay use today or tomorrow as a short date string in the
                                // current culture. Any other type leaves FieldValue unchanged.
                                switch (cfield.DefaultValueDateType)
                                {
                                    case CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE:
                                        (cfield as CustomField).FieldValue = cfield.DefaultValue;
                                        break;
                                    case CustomFieldDefaultValueDateType.ActualDate:
                                        (cfield as CustomField).FieldValue = DateTime.Now.ToShortDateString();
                                        break;
                                    case CustomFieldDefaultValueDateType.NextDay:
                                        (cfield as CustomField).FieldValue = DateTime.Now.AddDays(1).ToShortDateString();
                                        break;
                                }
                            }
                            else
                            {
                                (cfield as CustomField).FieldValue = cfield.DefaultValue;
                            }

                            (cfield as CustomField).MarkDirty(false);
                        }
                        if ((cfield as CustomField).AllChildrens != null && (cfield as CustomField).AllChildrens.Count > 0)
                        {
                            ICustomField[] customFields = (cfield as CustomField).AllChildrens.ToArray();
                            if (customFields != null && customFields.Length > 0)
                            {
                                SetDefaultValuesToCustomFields(customFields);
                            }
                        }
                    }
                }
            }
        }




        /// <summary>
        /// Recursive filter that keeps active fields and replaces their child lists with their
        /// active children. Null or empty input gives null rather than an empty list; a non-empty
        /// list with no active fields gives an empty list.
        /// </summary>
        private List<CustomField> GetActiveCustomFields(List<CustomField> iCustomField)
        {
            if (iCustomField != null && iCustomField.Count > 0)
            {
                List<CustomField> activeFields = new List<CustomField>();

                foreach (CustomField fld in iCustomField)
                {
                    if (fld.IsActive == true)
                    {
                        if (fld.AllChildrens != null)
                        {
                            fld.SetChildrens(GetActiveCustomFields(fld.AllChildrens));
                        }
                        activeFields.Add(fld);
                    }
                }

                return activeFields;
            }
            else
            {
                return null;
            }
        }

        #endregion
        #region ICustomFieldableBulk Members

        /// <summary>
        /// Sets the custom fields of the working object to the passed objects
        /// </summary>
        /// <param name="businessObjects"></param>
        /// <returns></returns>
        public override WSBResponse ApplyGroupCustomFieldValues(IBusinessObject[] businessObjects)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Success;

            // The validation result is ignored: invalid fields get an ErrorCode and are marked
            // dirty, but values are applied anyway. ValidateFieldValues enumerates
            // FieldDefinitions directly, so definitions must be loaded first, or a null list
            // throws before any object is touched.
            ValidateFieldValues(FieldDefinitions);

            foreach (AbstractBusinessObject aws in businessObjects)
            {
                if (aws.CustomFields != null && FieldDefinitions != null)
                {
                    ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.All));
                }
                aws.setStatus(ChangeStatus.UpdatedCustomField);
                aws.MarkDirty();
            }

            // IsContainChanged is read before DiscardCustomFieldValues runs, so the recorded value
            // reflects the state before that call.
            TempVarWasExchangeDirty = IsContainChanged;

            DiscardCustomFieldValues();

            return resp;
        }

        /// <summary>
        /// Sets the custom fields of the working object to the passed objects
        /// </summary>
        /// <param name="businessObjects">AbstractContent objects</param>
        /// <returns></returns>
        public override WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects, CustomFieldType customFieldType)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Success;

            ValidateFieldValues(FieldDefinitions);

            // Folders passed in are expanded to their documents, so a folder selection also
            // updates every document gathered from it.
            businessObjects = GetFlatContentListForCustomFields(businessObjects);

            foreach (AbstractContent aws in businessObjects)
            {
                if (aws.CustomFields != null && FieldDefinitions != null)
                {
                    if (aws is MnAFolder && customFieldType == CustomFieldType.Folder)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Folder));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                    else if (aws is MnADocument && customFieldType == CustomFieldType.Document)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Document));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                }
            }

            TempVarWasExchangeDirty = IsContainChanged;

            DiscardCustomFieldValues();

            return resp;
        }

        /// <summary>
        /// Updates the Contents saved locally with the custom feild values
        /// </summary>
        /// <param name="businessObjects">List of contents on which Custom Fields needs to applied</param>
        public void ApplyCFValuesToNewContent(IBusinessObject[] businessObjects)
        {
            ValidateFieldValues(FieldDefinitions);

            businessObjects = GetFlatContentListForCustomFields(businessObjects);

            foreach (AbstractContent aws in businessObjects)
            {
                // Objects not in Created status are skipped entirely, so previously saved content
                // keeps its values.
                if ((aws.hasStatus(ChangeStatus.Created)) && aws.CustomFields != null && FieldDefinitions != null)
                {
                    if (aws is MnAFolder)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Folder));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                    else if (aws is MnADocument)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Document));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                }
            }

            TempVarWasExchangeDirty = IsContainChanged;

            DiscardCustomFieldValues();
        }

        /// <summary>
        /// Each content object gets the fields of its own kind: folder fields for folders and
        /// document fields for documents. Objects that are neither are left unmarked.
        /// </summary>
        public override WSBResponse ApplyContentCustomFieldValues(IBusinessObject[] businessObjects)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Success;

            ValidateFieldValues(FieldDefinitions);

            
            businessObjects = GetFlatContentListForCustomFields(businessObjects);

            foreach (AbstractContent aws in businessObjects)
            {
                if (aws.CustomFields != null && FieldDefinitions != null)
                {
                    if (aws is MnAFolder)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Folder));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                    else if (aws is MnADocument)
                    {
                        ApplyCFValues(aws, aws.CustomFields, GetActivePublishedCustomFields(CustomFieldType.Document));
                        aws.setStatus(ChangeStatus.UpdatedCustomField);
                        aws.MarkDirty();
                    }
                }
            }

            TempVarWasExchangeDirty = IsContainChanged;

            DiscardCustomFieldValues();

            return resp;
        }

        /// <summary>
        /// Returns a new array of non-deleted documents and folders; null or empty input gives an
        /// empty array. Objects that are neither IDocument nor IFolder are dropped. Duplicates are
        /// not removed, so a document passed directly and also found inside a passed folder appears
        /// twice.
        /// </summary>
        private IBusinessObject[] GetFlatContentListForCustomFields(IBusinessObject[] contentObjects)
        {
            List<AbstractContent> docs = new List<AbstractContent>();

            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject obj in contentObjects)
                {
                    if (obj is IDocument)
                    {
                        if (!obj.hasStatus(ChangeStatus.Deleted))
                        {
                            docs.Add(obj as AbstractContent);
                        }
                    }
                    else if(obj is IFolder)
                    {
                        // Documents are gathered from the folder before its Deleted status is
                        // checked, so a deleted folder still contributes its documents. The folder
                        // itself is added after them.
                        this.GetWorkspaceHelper().GetDocumentsFromFolder(obj as AbstractFolder, ref docs, false);
                        if (!obj.hasStatus(ChangeStatus.Deleted))
                        {
                            docs.Add(obj as AbstractContent);
                        }
                    }
                }
            }
            return docs.ToArray();
        }


        /// <summary>
        /// Is Valid returns false if the entered value is Invalid, ErrorCode property provides the appropriate error message
        /// </summary>
        /// <returns></returns>
        private bool ValidateFieldValues(List<CustomField> FieldDefinitions)
        {
            bool ret = true;
            foreach (CustomField fld in FieldDefinitions)
            {
                fld.ErrorCode = fld.IsValid(fld.FieldValue);
                if (fld.ErrorCode != null)
                {
                    fld.MarkDirty();
                    ret = false;
                }
            }

            return ret;
        }
        #endregion

    }
}
