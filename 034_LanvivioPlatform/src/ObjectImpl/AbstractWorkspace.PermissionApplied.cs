/*
 * Adds workspace behaviour in five areas: custom fields, permissions, cloneability, document
 * alerts and amendment-voting reports. Custom field definitions form a two-level tree of parents
 * and the children in their AllChildrens list, which the lookups and status resets walk.
 * GetPermissionApplied folds many group permissions into one summary set of Full, Partial, None or
 * NotAvailable values. The SetPermissionApplied overloads change permissions, gated by the
 * workspace settings. The rest caches a cloneability answer, lazily builds the alert wrapper,
 * flattens a folder tree depth first, and maps tranche groups and vote commitments into report
 * objects.
 */
#region NameSpaces Used
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using System.Xml.Serialization;
using System.Xml.Schema;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Enum = System.Enum;
using Lanvivio.Common.BusinessObject.Interface.AmendmentVoting;
using Lanvivio.Platform.ObjectImpl.AmendmentVoting;
using Lanvivio.Platform.ObjectImpl.Alerts;
using Lanvivio.Common.BusinessObject.AmendmentVoting;
using Lanvivio.Common.BusinessObject.AlertText;
#endregion
namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {

        /// <summary>
        /// Clears the Created flag from every top-level custom field and from every child listed in
        /// AllChildrens. A child is cleared whether or not its parent had the flag, because both
        /// branches below walk the children the same way. Lookup fields also get their option
        /// values reset, but only when their own Created flag was removed here. A null or empty
        /// field list does nothing.
        /// </summary>
        public void ResetCreatedCustomFields()
        {
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField _cField in fieldDefinitions)
                {
                    // The parent's Created flag only decides whether the parent itself is reset;
                    // the children are handled the same way in both branches.
                    if (_cField.hasStatus(ChangeStatus.Created))
                    {
                        _cField.removeStatus(ChangeStatus.Created);
                        // Lookup option values are reset only for fields whose status flag was
                        // just removed, so untouched lookups keep their option change state.
                        if (_cField.DataType == DataTypes.LOOKUP) { _cField.ResetOptionValuestoNotChange(); }
                        if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                        {
                            foreach (CustomField _childCField in _cField.AllChildrens)
                            {
                                if (_childCField.hasStatus(ChangeStatus.Created))
                                {
                                    _childCField.removeStatus(ChangeStatus.Created);
                                    if (_childCField.DataType == DataTypes.LOOKUP) { _childCField.ResetOptionValuestoNotChange(); }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The parent was not Created, but its children may be, so they are still
                        // checked one by one.
                        if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                        {
                            foreach (CustomField _childCField in _cField.AllChildrens)
                            {
                                if (_childCField.hasStatus(ChangeStatus.Created))
                                {
                                    _childCField.removeStatus(ChangeStatus.Created);
                                    if (_childCField.DataType == DataTypes.LOOKUP) { _childCField.ResetOptionValuestoNotChange(); }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors ResetCreatedCustomFields for the Updated flag. Every top-level field and every
        /// listed child with Updated loses that flag, and lookup fields among them have their
        /// option values reset. Other status flags are left as they are.
        /// </summary>
        public void ResetUpdatedCustomFields()
        {
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField _cField in fieldDefinitions)
                {
                    if (_cField.hasStatus(ChangeStatus.Updated))
                    {
                        _cField.removeStatus(ChangeStatus.Updated);
                        if (_cField.DataType == DataTypes.LOOKUP) { _cField.ResetOptionValuestoNotChange(); }
                        // Children are processed whether or not the parent carried the Updated
                        // flag, since the else branch walks them the same way.
                        if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                        {
                            foreach (CustomField _childCField in _cField.AllChildrens)
                            {
                                if (_childCField.hasStatus(ChangeStatus.Updated))
                                {
                                    _childCField.removeStatus(ChangeStatus.Updated);
                                    if (_childCField.DataType == DataTypes.LOOKUP) { _childCField.ResetOptionValuestoNotChange(); }
                                }
                            }
                        }
                    }
                    else
                    {
                        if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                        {
                            foreach (CustomField _childCField in _cField.AllChildrens)
                            {
                                if (_childCField.hasStatus(ChangeStatus.Updated))
                                {
                                    _childCField.removeStatus(ChangeStatus.Updated);
                                    if (_childCField.DataType == DataTypes.LOOKUP) { _childCField.ResetOptionValuestoNotChange(); }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Searches the field tree in order, checking each top-level field's Label before its
        /// children, and returns the first exact, case-sensitive match. Returns null when nothing
        /// matches or no definitions are loaded. A null fieldName never matches, because
        /// string.Equals with null is false.
        /// </summary>
        public ICustomField FindCustomFieldByName(string fieldName)
        {
            ICustomField _Field = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField _cField in fieldDefinitions)
                {
                    if (_cField.Label.Equals(fieldName)) { _Field = _cField; break; }
                    if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                    {
                        foreach (CustomField _childCField in _cField.AllChildrens)
                        {
                            // This break only leaves the inner child loop; the check after the
                            // loop then stops the outer loop.
                            if (_childCField.Label.Equals(fieldName)) { _Field = _childCField; break; }
                        }
                    }
                    // Stops at the first match, so a later field or child with the same label is
                    // never returned.
                    if (_Field != null) { break; }
                }
            }
            return _Field;
        }


        /// <summary>
        /// Unlike FindCustomFieldByName, this compares labels case-insensitively through ToLower.
        /// It looks only at the top-level array returned by GetFieldDefinitions for the given type
        /// and never descends into children. For example, "Region" matches a field labelled
        /// "REGION". Returns null when nothing matches.
        /// </summary>
        public ICustomField FindParentCustomField(string labelName, CustomFieldType customFieldType)
        {
            ICustomField returnField = null;

            ICustomField[] variableFields = GetFieldDefinitions(customFieldType);
            if (variableFields != null && variableFields.Length > 0)
            {
                foreach (CustomField _cField in variableFields)
                {
                    if (_cField.Label.ToLower().Equals(labelName.ToLower())) { returnField = _cField; break; }
                }
            }
            return returnField;
        }


        /// <summary>
        /// Same walk as FindCustomFieldByName, but it matches SourceFieldId exactly. A parent is
        /// checked before its children, and the first match in list order is returned. Returns null
        /// if none is found.
        /// </summary>
        public ICustomField FindCustomFieldBySourceFieldId(string sourceFieldId)
        {
            ICustomField _Field = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField _cField in fieldDefinitions)
                {
                    if (_cField.SourceFieldId.Equals(sourceFieldId)) { _Field = _cField; break; }
                    if (_cField.AllChildrens != null && _cField.AllChildrens.Count > 0)
                    {
                        foreach (CustomField _childCField in _cField.AllChildrens)
                        {
                            if (_childCField.SourceFieldId.Equals(sourceFieldId)) { _Field = _childCField; break; }
                        }
                    }
                    if (_Field != null) { break; }
                }
            }
            return _Field;
        }

        /// <summary>
        /// Utility method to derive permission isApplied using passed Group Permissions - used for file and folder' s
        /// </summary>
        /// <param name="groupPermissions">group permissions for content</param>
        /// <returns>Instance of GroupPermissionSet object</returns>
        public GroupPermissionSet GetPermissionApplied(IGroupPermission[] groupPermissions)
        {
            // The result starts with defaults. Override becomes NotAvailable when folder
            // permissioning is off, and create becomes NotAvailable when limited publishing is
            // off. The guards further down keep these values, so they survive the aggregation. A
            // null or empty array returns just these defaults.
            GroupPermissionSet ret = new GroupPermissionSet();
            if (!this.WorkspaceSettings.FolderPermissioningEnabled)
            {
                ret.OverridePermission = PermissionApplied.NotAvailable;
            }
            if (!this.WorkspaceSettings.LimitedPublishingEnabled)
            {
                ret.CreateAllowedPermission = PermissionApplied.NotAvailable;
            }
            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                // Counters per option: the underscore-prefixed counts tally groups at Full, and
                // the matching "Negative" counts tally groups at Partial. Protection counters
                // tally protection types, and two counters tally groups of each owner type.
                int _seeAllowedCount = 0, _controlAllowedCount = 0, _createAllowedCount = 0, _overrideApplicable = 0, _overrideCount = 0,
                countProtect = 0, countPrintProtect = 0, countEgressProtect = 0, _orgOwnerCount = 0, _peOwnerCount = 0,
                seeNegativeCount = 0, controlNegativeCount = 0, createNegativeCount = 0, overrideNegativeCount = 0;
                foreach (IGroupPermission _groupPermission in groupPermissions)
                {
                    // A group whose value is neither Full nor Partial adds to neither counter, so
                    // it only counts towards the total array length.
                    if (_groupPermission.SeeAllowed == PermissionApplied.Full) { _seeAllowedCount++; }
                    else if (_groupPermission.SeeAllowed == PermissionApplied.Partial) seeNegativeCount++;
                    if (_groupPermission.ControlAllowed == PermissionApplied.Full) { _controlAllowedCount++; }
                    else if (_groupPermission.ControlAllowed == PermissionApplied.Partial) controlNegativeCount++;
                    if (_groupPermission.CreateAllowed == PermissionApplied.Full) { _createAllowedCount++; }
                    else if (_groupPermission.CreateAllowed == PermissionApplied.Partial) createNegativeCount++;
                    if (_groupPermission.OverridePermission == PermissionApplied.Full) { _overrideCount++; }
                    else if (_groupPermission.OverridePermission == PermissionApplied.Partial) overrideNegativeCount++;
                    // IsOverrideAvailable is counted separately; if no group offers override, the
                    // summary override state becomes NotAvailable below.
                    if (_groupPermission.IsOverrideAvailable) { _overrideApplicable++; }
                    // Prevent_Print adds to both countProtect and countPrintProtect, so a
                    // print-protected group also counts as protected. The egress restriction type
                    // is counted on its own and only ever makes a summary Partial.
                    if (_groupPermission.ProtectionType == ProtectionType.Protect) { countProtect++; }
                    else if (_groupPermission.ProtectionType == ProtectionType.Prevent_Print) { countProtect++; countPrintProtect++; }
                    else if (_groupPermission.ProtectionType == ProtectionType.VIEW_ONLY_IF_NO_CUSTOM_WATERMARK_WITH_WATERMARK_EGRESS_RESTRICTION) { countEgressProtect++; }
                    // Owner group types are read through WorkspaceUserGroup.GroupDetails for every
                    // permission in the array.
                    if (_groupPermission.WorkspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.ORGANIZATION_OWNERS) { _peOwnerCount++; }
                    if (_groupPermission.WorkspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.PRIVATE_EQUITY_OWNERS) { _orgOwnerCount++; }
                }
                // Example: three groups with see at Full, Full and Partial give a count of 2 and a
                // Partial count of 1, so the second branch fails and 2 < 3 yields Partial. All
                // three at Full yields Full, and all three at None yields None. Zero Full with one
                // Partial falls through to the last branch and also yields Partial.
                if (_seeAllowedCount == groupPermissions.Length) { ret.SeePermission = PermissionApplied.Full; }
                else if (_seeAllowedCount == 0 && seeNegativeCount == 0) { ret.SeePermission = PermissionApplied.None; }
                else if (_seeAllowedCount > 0 && _seeAllowedCount < groupPermissions.Length) { ret.SeePermission = PermissionApplied.Partial; }
                else if (seeNegativeCount > 0 && seeNegativeCount <= groupPermissions.Length) { ret.SeePermission = PermissionApplied.Partial; }
                // Control becomes NotAvailable only when every group is of a single owner type,
                // either all ORGANIZATION_OWNERS or all PRIVATE_EQUITY_OWNERS. A mixed set falls
                // through to the usual Full, None or Partial rules.
                if (_orgOwnerCount == groupPermissions.Length || _peOwnerCount == groupPermissions.Length) { ret.ControlPermission = PermissionApplied.NotAvailable; }
                else if (_controlAllowedCount == groupPermissions.Length) { ret.ControlPermission = PermissionApplied.Full; }
                else if (_controlAllowedCount == 0 && controlNegativeCount == 0) { ret.ControlPermission = PermissionApplied.None; }
                else if (_controlAllowedCount > 0 && _controlAllowedCount < groupPermissions.Length) { ret.ControlPermission = PermissionApplied.Partial; }
                else if (controlNegativeCount > 0 && controlNegativeCount <= groupPermissions.Length) { ret.ControlPermission = PermissionApplied.Partial; }
                // Create is only aggregated when limited publishing left it available; otherwise
                // it stays NotAvailable.
                if (ret.CreateAllowedPermission != PermissionApplied.NotAvailable)
                {
                    if (_createAllowedCount == groupPermissions.Length) { ret.CreateAllowedPermission = PermissionApplied.Full; }
                    else if (_createAllowedCount == 0 && createNegativeCount == 0) { ret.CreateAllowedPermission = PermissionApplied.None; }
                    else if (_createAllowedCount > 0 && _createAllowedCount < groupPermissions.Length) { ret.CreateAllowedPermission = PermissionApplied.Partial; }
                    else if (createNegativeCount > 0 && createNegativeCount <= groupPermissions.Length) { ret.CreateAllowedPermission = PermissionApplied.Partial; }
                }
                // Override is aggregated only when folder permissioning is on. Even then it
                // becomes NotAvailable if no group reports IsOverrideAvailable, before any Full or
                // Partial counting.
                if (ret.OverridePermission != PermissionApplied.NotAvailable)
                {
                    if (_overrideApplicable == 0) { ret.OverridePermission = PermissionApplied.NotAvailable; }
                    else if (_overrideCount == groupPermissions.Length) { ret.OverridePermission = PermissionApplied.Full; }
                    else if (_overrideCount == 0 && overrideNegativeCount == 0) { ret.OverridePermission = PermissionApplied.None; }
                    else if (_overrideCount > 0 && _overrideCount < groupPermissions.Length) { ret.OverridePermission = PermissionApplied.Partial; }
                    else if (overrideNegativeCount > 0 && overrideNegativeCount <= groupPermissions.Length) { ret.OverridePermission = PermissionApplied.Partial; }
                }
                // Protect makes no sense where nothing can be seen, so it is NotAvailable when no
                // group has Full or Partial see. Example: two visible groups, one Protect and one
                // Prevent_Print, give countProtect 2, which equals the length, so the result is
                // Full. If neither group is protected but one has the egress restriction, the last
                // branch gives Partial.
                if (_seeAllowedCount == 0 && seeNegativeCount == 0) { ret.ProtectPermission = PermissionApplied.NotAvailable; }
                else if (countProtect == groupPermissions.Length) { ret.ProtectPermission = PermissionApplied.Full; }
                else if (countProtect == 0 && countEgressProtect == 0) { ret.ProtectPermission = PermissionApplied.None; }
                else if (countProtect > 0 && countProtect < groupPermissions.Length) { ret.ProtectPermission = PermissionApplied.Partial; }
                else if (countEgressProtect > 0 && countEgressProtect <= groupPermissions.Length) { ret.ProtectPermission = PermissionApplied.Partial; }
                // Print protection follows the same rules using countPrintProtect. In the example
                // above, only the Prevent_Print group counts, so 1 of 2 gives Partial.
                if (_seeAllowedCount == 0 && seeNegativeCount == 0) { ret.PrintProtectPermission = PermissionApplied.NotAvailable; }
                else if (countPrintProtect == groupPermissions.Length) { ret.PrintProtectPermission = PermissionApplied.Full; }
                else if (countPrintProtect == 0 && countEgressProtect == 0) { ret.PrintProtectPermission = PermissionApplied.None; }
                else if (countPrintProtect > 0 && countPrintProtect < groupPermissions.Length) { ret.PrintProtectPermission = PermissionApplied.Partial; }
                else if (countEgressProtect > 0 && countEgressProtect <= groupPermissions.Length) { ret.PrintProtectPermission = PermissionApplied.Partial; }
            }
            return ret;
        }

        /// <summary>
        /// Applies a permission option for the passed workspace group on this workspace.
        /// </summary>
        /// <param name="workspaceGroup"></param>
        /// <param name="permissionOptionType"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            // Success is only a starting value; it is replaced by the result of
            // SetContentGroupPermission.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            try
            {
                // Passes this workspace as the content whose permission for the given group is
                // changed.
                response.MainResponse = this.SetContentGroupPermission(this, workspaceGroup, permissionOptionType, optionValue);
            }
            catch (Exception _exception)
            {
                // Any exception is handed to ILCException.HandleException and reported as a
                // Failure response instead of being thrown to the caller.
                ILCException.HandleException(_exception);
                response.MainResponse = Response.Failure;
            }
            return response;
        }
        /// <summary>
        /// Applies a permission option to each of the passed group permissions.
        /// </summary>
        /// <param name="groupPermissions"></param>
        /// <param name="optionType"></param>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public WSBResponse SetPermissionApplied(IGroupPermission[] groupPermissions, PermissionOptionType optionType, bool optionValue)
        {
            WSBResponse response = new WSBResponse();
            // The response is ERROR for no permissions or an option type this method does not set.
            response.MainResponse = Response.Failure;
            // Success is assumed once there is at least one permission. It turns back to Failure
            // only when the switch hits an option type it does not handle.
            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                response.MainResponse = Response.Success;
                foreach (IGroupPermission _groupPermission in groupPermissions)
                {
                    switch (optionType)
                    {
                        case PermissionOptionType.LIMITED_PUBLISHER_CF:
                            // With both folder permissioning and limited publishing on, override
                            // is switched on first unless it is already Full, then create is set.
                            // With only limited publishing on, create is set directly. With
                            // limited publishing off, nothing changes, yet the response stays
                            // Success.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled && this.WorkspaceSettings.LimitedPublishingEnabled)
                            {
                                if (_groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetCreate(optionValue);
                            }
                            else if (this.WorkspaceSettings.LimitedPublishingEnabled)
                            {
                                _groupPermission.SetCreate(optionValue);
                            }
                            break;
                        case PermissionOptionType.LIMITED_PUBLISHER_FOLDER_CF:
                            // Same pattern as limited publishing, gated on the limited publisher
                            // folder setting, and it sets create-folder instead of create.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled && this.WorkspaceSettings.LimitedPublisherFolderEnabled)
                            {
                                if (_groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetCreateFolder(optionValue);
                            }
                            else if (this.WorkspaceSettings.LimitedPublisherFolderEnabled)
                            {
                                _groupPermission.SetCreateFolder(optionValue);
                            }
                            break;
                        case PermissionOptionType.AllowUpdateFolderCF:
                            // Folder permissioning alone enables this option, forcing override on
                            // first. Without folder permissioning, it is still set when the
                            // limited publisher folder setting is on.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled)
                            {
                                if (_groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetUpdateFolderCF(optionValue);
                            }
                            else if (this.WorkspaceSettings.LimitedPublisherFolderEnabled)
                            {
                                _groupPermission.SetUpdateFolderCF(optionValue);
                            }
                            break;
                        case PermissionOptionType.Control:
                            // Control is always set. Folder permissioning only decides whether
                            // override is forced on first.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled)
                            {
                                if (_groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetControl(optionValue);
                            }
                            else if (this.WorkspaceSettings.FolderPermissioningEnabled == false)
                            {
                                _groupPermission.SetControl(optionValue);
                            }
                            break;
                        case PermissionOptionType.Override:
                            // Override changes only where folder permissioning is on and the group
                            // reports override as available; other groups are skipped silently.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled && _groupPermission.IsOverrideAvailable)
                            {
                                _groupPermission.SetOverride(optionValue);
                            }
                            break;
                        case PermissionOptionType.Protect:
                            // A group with Partial see is raised to full see before protection is
                            // applied. With the option true, the group gets Prevent_Print; with it
                            // false, plain Protect. Groups with see at neither Full nor Partial
                            // are set to Do_Not_Protect whatever the option value.
                            if (_groupPermission.SeeAllowed == PermissionApplied.Partial)
                            {
                                if (this.WorkspaceSettings.FolderPermissioningEnabled && _groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetSee(true);
                                if (optionValue) { _groupPermission.SetProtectionType(ProtectionType.Prevent_Print); }
                                else { _groupPermission.SetProtectionType(ProtectionType.Protect); }
                            }
                            else if (_groupPermission.SeeAllowed == PermissionApplied.Full)
                            {
                                // Visible groups keep their see value; only override (when folder
                                // permissioning is on) and protection type change.
                                if (this.WorkspaceSettings.FolderPermissioningEnabled && _groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                if (optionValue) { _groupPermission.SetProtectionType(ProtectionType.Prevent_Print); }
                                else { _groupPermission.SetProtectionType(ProtectionType.Protect); }
                            }
                            else { _groupPermission.SetProtectionType(ProtectionType.Do_Not_Protect); }
                            break;
                        case PermissionOptionType.PrintProtect:
                            // Mirrors Protect one step down: a true option gives Protect, and
                            // false gives Do_Not_Protect. Partial see is raised to full, and
                            // invisible groups get Do_Not_Protect.
                            if (_groupPermission.SeeAllowed == PermissionApplied.Partial)
                            {
                                if (this.WorkspaceSettings.FolderPermissioningEnabled && _groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetSee(true);
                                if (optionValue) { _groupPermission.SetProtectionType(ProtectionType.Protect); }
                                else { _groupPermission.SetProtectionType(ProtectionType.Do_Not_Protect); }
                            }
                            else if (_groupPermission.SeeAllowed == PermissionApplied.Full)
                            {
                                if (this.WorkspaceSettings.FolderPermissioningEnabled && _groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                if (optionValue) { _groupPermission.SetProtectionType(ProtectionType.Protect); }
                                else { _groupPermission.SetProtectionType(ProtectionType.Do_Not_Protect); }
                            }
                            else { _groupPermission.SetProtectionType(ProtectionType.Do_Not_Protect); }
                            break;
                        case PermissionOptionType.See:
                            // Like Control: see is always set to the option value, and override is
                            // forced on first only when folder permissioning is on.
                            if (this.WorkspaceSettings.FolderPermissioningEnabled)
                            {
                                if (_groupPermission.OverridePermission != PermissionApplied.Full) { _groupPermission.SetOverride(true); }
                                _groupPermission.SetSee(optionValue);
                            }
                            else if (this.WorkspaceSettings.FolderPermissioningEnabled == false)
                            {
                                _groupPermission.SetSee(optionValue);
                            }
                            break;
                        default:
                            // An unhandled option type marks the response as Failure but does not
                            // stop the loop, so the remaining permissions are still visited.
                            response.MainResponse = Response.Failure;
                            break;
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// The base version changes nothing and reports Success; derived workspaces may override it
        /// to write the values.
        /// </summary>
        public virtual WSBResponse SetCustomFieldValuesOnBO(IBusinessObject businessObject, ICustomField[] customFields, string[] fieldValues)
        {
            WSBResponse _ret = new WSBResponse();
            _ret.MainResponse = Response.Success;
            return _ret;
        }


        /// <summary>
        /// Chk I5 Role enabled and validate using schema
        /// </summary>
        /// <returns></returns>
        public bool IsExchangeCloneable()
        {
            // The answer is computed once and cached in the nullable isCloneable; later calls
            // return the cached value, including a cached false.
            if (this.isCloneable == null)
            {
                IWorkspaceTemplate[] _cloneableWorkspaceTemplates = Context.currentContext.User.GetCloneableWorkspaceTemplates(this);
                // Cloneable only if the user has at least one cloneable template for this
                // workspace, ArcEnabled is set, and ILSourceuri is empty. If any of these fails,
                // false is cached without loading workspace data.
                if (_cloneableWorkspaceTemplates != null && _cloneableWorkspaceTemplates.Length > 0 && this.ArcEnabled && string.IsNullOrEmpty(this.ILSourceuri))
                {
                    // Workspace data is loaded before the role is read, and the role is fetched
                    // through the communicator only when it is still UNKNOWN.
                    Load5xWorksapceData();
                    if (this.WorkspaceUserRole == WorkspaceUserRoleType.UNKNOWN)
                    {
                        getCommunicator().GetLoginUserRole(this, Context.currentContext.User.GetUserId());
                    }
                    // Only system admins, deal owners and delegated deal owners make the workspace
                    // cloneable; every other role falls through to cache false.
                    if (this.WorkspaceUserRole == WorkspaceUserRoleType.SYSTEM_ADMIN 
                        || this.WorkspaceUserRole == WorkspaceUserRoleType.DEAL_OWNER 
                        || this.WorkspaceUserRole == WorkspaceUserRoleType.DELEGATED_DEAL_OWNER)
                    {
                        this.isCloneable = true;
                        return true;
                    }
                }
                this.isCloneable = false;
            }
            return (bool)this.isCloneable;
        }

        /// <summary>
        /// Cleans up the registry region of this workspace and disposes it.
        /// </summary>
        public override void Dispose()
        {
            // The workspace's registry region is cleaned up before the base disposal runs.
            ObjectRegistry.instance.CleanUpRegion(this);
            base.Dispose();
        }
        /// <summary>
        /// Get reference of DocumentAlertWrapper object on Workspace level
        /// </summary>
        public WorkspaceDocumentAlertWrapper DocumentAlertWrapper
        {
            get
            {
                // Created on first access with default message and subject flags set. Assigning
                // null through the setter makes the next get build a fresh default wrapper.
                if (workspaceDocumentAlertWrapper == null)
                {
                    workspaceDocumentAlertWrapper = new WorkspaceDocumentAlertWrapper();
                    workspaceDocumentAlertWrapper.IsDefaultMessage = true;
                    workspaceDocumentAlertWrapper.IsDefaultSubject = true;
                }
                return workspaceDocumentAlertWrapper;
            }
            set
            {
                this.workspaceDocumentAlertWrapper = value;
            }
        }

        /// <summary>
        /// Save Document Alert Setting at Workspace level
        /// </summary>
        /// <param name="documentAlertWrapper"></param>
        /// <returns></returns>
        public WSBResponse SaveDocumentAlertDetails(WorkspaceDocumentAlertWrapper documentAlertWrapper)
        {

            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // The wrapper is stored before validation runs, because ValidateAlertSettings receives
            // this workspace rather than the wrapper. The response is Success unless validation
            // throws, in which case the exception reaches the caller.
            this.workspaceDocumentAlertWrapper = documentAlertWrapper;
            AlertHelper.ValidateAlertSettings(this);
            return response;
        }
        /// <summary>
        /// Flattens the given content depth first, with each item placed before its descendants.
        /// Example: [folder A holding x and subfolder C holding z, file B] becomes A, x, C, z, B. A
        /// null or empty input returns an empty list.
        /// </summary>
        internal List<AbstractContent> GetFullContentList(List<AbstractContent> contentList)
        {
            List<AbstractContent> lstScourceContent = new List<AbstractContent>();
            if (contentList != null && contentList.Count > 0)
            {
                foreach (AbstractContent _content in contentList)
                {
                    lstScourceContent.Add(_content);
                    if (_content is AbstractFolder && (_content as AbstractFolder).ChildrenObjects != null && (_content as AbstractFolder).ChildrenObjects.Count > 0)
                    {
                        // Only folders with at least one child recurse; empty folders are still
                        // added themselves.
                        GetFullSubFolderContentList((_content as AbstractFolder), ref lstScourceContent);
                    }
                }
            }
            return lstScourceContent;
        }
        /// <summary>
        /// This method is used for finding the full content list
        /// </summary>
        /// <param name="folderObj"></param>
        /// <returns></returns>
        private void GetFullSubFolderContentList(AbstractFolder folderObj, ref List<AbstractContent> contentList)
        {
            if (folderObj != null && folderObj.ChildrenObjects != null && folderObj.ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent content in folderObj.ChildrenObjects)
                {
                    contentList.Add(content);
                    if (content is AbstractFolder && (content as AbstractFolder).ChildrenObjects != null && (content as AbstractFolder).ChildrenObjects.Count > 0)
                    {
                        GetFullSubFolderContentList((content as AbstractFolder), ref contentList);
                    }
                }
            }
        }

        /// <summary>
        /// The base version never pastes permissions and always returns Failure with the
        /// Permissions_Copy_NotSupported error code; derived workspaces may override it.
        /// </summary>
        public virtual WSBResponse PasteContentPermissions(IBusinessObject[] contentObjects)
        {
            WSBResponse wsbResponse = new WSBResponse() { MainResponse = Response.Failure, ErrorCode = "Permissions_Copy_NotSupported" };
            return wsbResponse;
        }

        /// <summary>
        /// This function is used to genarate AVMTrancheGroup list.
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public List<AVTrancheGroup> GenerateDealReport(string processName)
        {
            // Builds one report row per tranche of each lender group, copying the tranche fields
            // onto AVTrancheGroup. An empty list is returned when the workspace has no groups or
            // none qualify.
            List<AVTrancheGroup> avMTrancheGroupObject = new List<AVTrancheGroup>();
            // Runs for the given process before groups and tranches are read.
            GetTrancheGroupRelationship(processName);
            //refresh workspace groups
            IWorkspaceUserGroup[] grps = this.GetWorkspaceGroups(false);
            if (grps != null && grps.Length > 0)
            {
                //filtering lender groups into lendersGroupList
                var lenders = Array.FindAll(grps as WorkspaceUserGroup[], wsug => !string.IsNullOrEmpty(wsug.GroupType) && wsug.GroupType.ToUpper() == WorkspaceUserGroupType.LENDERS.ToString());
                //for each lender group whose "Group Type" field is "Lender", add its tranches to the list
                foreach (WorkspaceUserGroup wsg in lenders)
                {
                    ICustomFieldValue[] cfValues = wsg.CustomFields;
                    if (cfValues != null && cfValues.Length > 0)
                    {
                        foreach (ICustomFieldValue cfValue in cfValues)
                        {
                            // A group also needs a custom field labelled "Group Type" with value
                            // "Lender", trimmed and case-insensitive. Each such field value on the
                            // group adds its tranches again.
                            if (cfValue.CustomField.Label != null && cfValue.CustomField.Label.Trim().ToUpper() == "GROUP TYPE" && cfValue.FieldValue != null && cfValue.FieldValue.Trim().ToUpper() == "LENDER")
                            {
                                ITrancheGroup[] groups = wsg.GetTranches();
                                if (groups != null && groups.Length > 0)
                                {
                                    // The cast requires the tranche array's runtime type to be
                                    // TrancheGroup[].
                                    TrancheGroup[] tranGroups = (TrancheGroup[])groups;
                                    foreach (TrancheGroup tranGroup in tranGroups)
                                    {
                                        AVTrancheGroup avTrancheGroup = new AVTrancheGroup();
                                        avTrancheGroup.TrancheName = tranGroup.TrancheName;
                                        avTrancheGroup.GroupName = tranGroup.GroupName;
                                        avTrancheGroup.TotalCommitmentAmt = tranGroup.TotalCommitmentAmt;
                                        avTrancheGroup.TrancheCommitmentAmt = tranGroup.TrancheCommitmentAmt;
                                        avTrancheGroup.Currency = tranGroup.Currency;
                                        avTrancheGroup.CurrencyConversionPercent = tranGroup.CurrencyConversionPercent;
                                        avTrancheGroup.ConvertedCommitmentAmt = tranGroup.ConvertedCommitmentAmt;
                                        avTrancheGroup.VotingPercentage = tranGroup.VotingPercentage;
                                        avTrancheGroup.ProposedCommitmentAmt = tranGroup.ProposedCommitmentAmt;
                                        // The nullable Agree flag becomes "Yes", "No", or null
                                        // when no answer was given.
                                        avTrancheGroup.Agree = tranGroup.Agree.HasValue ? tranGroup.Agree.Value ? "Yes" : "No" : null;
                                        avTrancheGroup.ElectionOption = tranGroup.ElectionOption;
                                        avTrancheGroup.Consent = tranGroup.Consent;
                                        avTrancheGroup.SubmissionDate = tranGroup.SubmissionDate;
                                        avMTrancheGroupObject.Add(avTrancheGroup);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return avMTrancheGroupObject;
        }

        /// <summary>
        /// This Function is used to genarate XMLD report
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public List<AVMVoteCommitment> GenerateXmlDealReport(string processName)
        {
            // Maps each vote commitment for the process into an AVMVoteCommitment with its tranche
            // groups. This mapping also copies TrancheID, which GenerateDealReport does not.
            List<Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment> voteCommitments = GetVoteCommitments(processName);
            List<AVMVoteCommitment> avmVoteCommitments = new List<AVMVoteCommitment>();
            if (voteCommitments != null && voteCommitments.Count > 0)
            {
                foreach (Lanvivio.Platform.ObjectImpl.AmendmentVoting.VoteCommitment voteCommitment in voteCommitments)
                {
                    AVMVoteCommitment avmVoteCommit = new AVMVoteCommitment();
                    avmVoteCommit.DealCurrency = voteCommitment.DealCurrency;
                    avmVoteCommit.VoteID = voteCommitment.VoteID;
                    avmVoteCommit.VoteName = voteCommitment.VoteName;
                    avmVoteCommit.ConsentIndication = voteCommitment.ConsentIndication;
                    avmVoteCommit.CustomerId = voteCommitment.CustomerId;

                    // Commitments with no tranche groups are not added, so the result holds only
                    // commitments with at least one tranche.
                    if (voteCommitment.TrancheGroupList != null && voteCommitment.TrancheGroupList.Count > 0)
                    {
                        avmVoteCommit.AVTrancheGroupList = new List<AVTrancheGroup>();
                        foreach (TrancheGroup item in voteCommitment.TrancheGroupList)
                        {
                            AVTrancheGroup tranGroup = new AVTrancheGroup();
                            tranGroup.TrancheName = item.TrancheName;
                            tranGroup.TrancheID = item.TrancheID;
                            tranGroup.GroupName = item.GroupName;
                            tranGroup.TotalCommitmentAmt = item.TotalCommitmentAmt;
                            tranGroup.TrancheCommitmentAmt = item.TrancheCommitmentAmt;
                            tranGroup.Currency = item.Currency;
                            tranGroup.CurrencyConversionPercent = item.CurrencyConversionPercent;
                            tranGroup.ConvertedCommitmentAmt = item.ConvertedCommitmentAmt;
                            tranGroup.VotingPercentage = item.VotingPercentage;
                            tranGroup.ProposedCommitmentAmt = item.ProposedCommitmentAmt;
                            // Same Agree mapping as the deal report: "Yes", "No", or null when
                            // unanswered.
                            tranGroup.Agree = item.Agree.HasValue ? item.Agree.Value ? "Yes" : "No" : null;
                            tranGroup.ElectionOption = item.ElectionOption;
                            tranGroup.Consent = item.Consent;
                            tranGroup.SubmissionDate = item.SubmissionDate;
                            avmVoteCommit.AVTrancheGroupList.Add(tranGroup);
                        }

                        avmVoteCommitments.Add(avmVoteCommit);
                    }
                }
            }
            return avmVoteCommitments;
        }

    }
}
