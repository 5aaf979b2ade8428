/*
 * Handles workspace actions for document ownership, cloning selections, custom fields and their
 * permissions, workspace settings, reports and content permission checks. Each handler takes an
 * AbstractAction and checks its concrete type, either with is or with as plus a null test. It then
 * swaps any business objects the action carries for the ObjectRegistry instances with the same Id
 * and calls the matching workspace method. It returns that method's result as object. When the
 * action is null or of another type, a handler returns a default: null, a boxed false, or a
 * WSBResponse preset to Failure. The ownership and permission handlers also work with the current
 * user's transactional actions, recording prior values for undo before the change runs.
 */
using System;
using System.Collections;           // ArrayList class
using System.Collections.Generic;
using System.ComponentModel;        // IComponent interface
using System.Data;                  // ConnectionState enumeration
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Platform.ObjectImpl.Tags;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject,IWorkspace
    {
        #region Action Handling
        /// <summary>
        /// Returns the WSBResponse from SetDocumentOwnershipUser. If the action matches but carries
        /// no business objects, an empty array or no owning user, the method is not called and the
        /// preset Failure is returned. A null or mismatched action also returns Failure, but skips
        /// the pop at the end.
        /// </summary>
        private object handleSetOwningUser(AbstractAction baseAction)
        {
            WSBResponse result = new WSBResponse();
            // Presetting Failure means a matching action with missing inputs still reaches the
            // failure branch below and pops the last transactional action.
            result.MainResponse = Response.Failure;

            if (baseAction != null && baseAction is WorkspaceActionSetOwningUser)
            {
                WorkspaceActionSetOwningUser action = baseAction as WorkspaceActionSetOwningUser;

                if ((action.BusinessObjects != null) && (action.BusinessObjects.Length > 0) && (action.OwningUser != null))
                {
                    List<IBusinessObject> selBusinessObjects = new List<IBusinessObject>();
                    foreach (IBusinessObject aBO in action.BusinessObjects)
                    {
                        // Each carried object is replaced by the registered instance with the same
                        // Id, keeping the input order, so later steps work on registry objects
                        // rather than the ones the action carries.
                        selBusinessObjects.Add((IBusinessObject)ObjectRegistry.getInstance().find(aBO.Id));
                    }

                    // This lookup uses as, not a cast. If the registered object for that Id is not
                    // an IWorkspaceUser, owningUser becomes null and is still passed to
                    // SetDocumentOwnershipUser.
                    IWorkspaceUser owningUser = ObjectRegistry.instance.find(action.OwningUser.Id) as IWorkspaceUser;

                    // Undo values are captured only while the current user has transactional
                    // actions started. Otherwise the ownership change runs with nothing recorded
                    // on the action.
                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        action.ActingObject = this; //initialize parameter for undo
                        action.WorkspaceContentChanged = IsContainChanged; //initialize parameter for undo
                        // A new dictionary is assigned on every call, so an action object that is
                        // handled again keeps only the snapshot from its latest call.
                        action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<string, object>>();
                        //get current value for undo
                        foreach (IBusinessObject aBO in selBusinessObjects)
                        {
                            // Only AbstractDocument instances get a snapshot. Other business
                            // objects in the selection are passed on for the change with no prior
                            // values stored.
                            if (aBO is AbstractDocument)
                            {
                                Dictionary<string, object> properties = new Dictionary<string, object>();
                                // Ownership and AggregateStatus are read before
                                // SetDocumentOwnershipUser runs, so they hold the values an undo
                                // would restore. Dictionary.Add throws if the same resolved
                                // instance appears twice in the selection.
                                properties.Add("DocumentOwnership", (aBO as AbstractDocument).GetDocumentOwnership());
                                properties.Add("AggregateStatus", (aBO as AbstractDocument).AggregateStatus);
                                action.BOPropertyList.Add(aBO, properties);
                            }

                        }

                    }
                    // The resolved list becomes an array in selection order, and its response
                    // replaces the preset Failure.
                    result = SetDocumentOwnershipUser(selBusinessObjects.ToArray(), owningUser);
                }

                // Any non-Success outcome, including the preset Failure for missing inputs,
                // removes the current user's last transactional action. This happens whether or
                // not transactional actions were started.
                if (result.MainResponse != Response.Success)
                {
                    Context.currentContext.User.PopLastTransactionalAction();
                }
            }
            return result;
        }
        /// <summary>
        /// Passes the optional owning user and the action's ownership type to
        /// GetAvailableOwningGroups and returns its array. Without an OwningUser, null is passed as
        /// the user. Otherwise the hard cast throws if the registered object is not an
        /// IWorkspaceUser. A null or mismatched action returns null.
        /// </summary>
        private object handleGetOwningGroups(AbstractAction baseAction)
        {
            IWorkspaceUserGroup[] result = null;
            if (baseAction != null && baseAction is WorkspaceActionGetAvailableOwningGroups)
            {
                WorkspaceActionGetAvailableOwningGroups action = baseAction as WorkspaceActionGetAvailableOwningGroups;
                IWorkspaceUser owningUser = null;
                if (action.OwningUser != null)
                {
                    owningUser = (IWorkspaceUser)ObjectRegistry.getInstance().find(action.OwningUser.Id);
                }
                
                result = GetAvailableOwningGroups(owningUser, action.OwnershipType);
            }
            return result;
        }
        /// <summary>
        /// Mirrors the groups handler with the roles swapped. An optional owning group, resolved by
        /// Id the same way, goes to GetAvailableOwningUsers with the ownership type. A null or
        /// mismatched action returns null.
        /// </summary>
        private object handleGetOwningUsers(AbstractAction baseAction)
        {
            IWorkspaceUser[] result = null;
            if (baseAction != null && baseAction is WorkspaceActionGetAvailableOwningUsers)
            {
                WorkspaceActionGetAvailableOwningUsers action = baseAction as WorkspaceActionGetAvailableOwningUsers;
                IWorkspaceUserGroup owningGroup = null;
                if (action.OwningGroup != null)
                {
                    owningGroup = (IWorkspaceUserGroup)ObjectRegistry.getInstance().find(action.OwningGroup.Id);
                }
                    
                result = GetAvailableOwningUsers(owningGroup, action.OwnershipType);
            }
            return result;
        }
        /// <summary>
        /// Resolves the start object by Id and passes it, with the local system path and the
        /// errors-only flag, to GenerateUploadComparisonReport. The IJob it returns is handed back,
        /// or null when the action does not match.
        /// </summary>
        private object handleGenerateUploadCompReport(AbstractAction baseAction)
        {
            IJob result = null;
            if (baseAction != null && baseAction is WorkspaceActionGenerateUploadCompReport)
            {
                WorkspaceActionGenerateUploadCompReport action = baseAction as WorkspaceActionGenerateUploadCompReport;
                IBusinessObject startBO = ObjectRegistry.getInstance().find(action.StartBusinessObject.Id);
                result = GenerateUploadComparisonReport(startBO,action.LocalSystemPath,action.OnlyErrors);
            } 
            return result;           
        }

        /// <summary>
        /// This handler and the three cloning handlers after it use as with a null test, so a null
        /// action and one of another type both return null. Otherwise the cloning option type, plus
        /// the selection flags where the action has them, go straight through, and the callee's
        /// value is returned unchanged.
        /// </summary>
        private object handleSetForCloneAll(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionSetForCloneAll action = baseAction as WorkspaceActionSetForCloneAll;
            if (action != null)
            {
                result = SetForCloneAll(action.Selected, action.CloningOptionType, action.OnlyAssigned);
            }
            return result;
        }

        /// <summary>
        /// Asks whether everything of the given cloning option type is selected, optionally only
        /// among assigned items.
        /// </summary>
        private object handleIsSelectedAllForCloning(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionIsSelectedAllForCloning action = baseAction as WorkspaceActionIsSelectedAllForCloning;
            if (action != null)
            {
                result = IsSelectedAllForCloning(action.CloningOptionType, action.OnlyAssigned);
            }
            return result;
        }

        /// <summary>
        /// Passes only the cloning option type. A mismatched action returns null rather than a
        /// callee result.
        /// </summary>
        private object handleCancelCloningSelection(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionCancelCloningSelection action = baseAction as WorkspaceActionCancelCloningSelection;
            if (action != null)
            {
                result = CancelCloningSelection(action.CloningOptionType);
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the cancel handler, routed to SaveCloningSelection.
        /// </summary>
        private object handleSaveCloningSelection(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionSaveCloningSelection action = baseAction as WorkspaceActionSaveCloningSelection;
            if (action != null)
            {
                result = SaveCloningSelection(action.CloningOptionType);
            }
            return result;
        }

        /// <summary>
        /// Returns a boxed bool: true once SetDefaultValuesToCustomFields has returned, false for a
        /// null or mismatched action. The true result does not reflect what that method did with
        /// the fields.
        /// </summary>
        private object handleWorkspaceActionSetDefaultCF(AbstractAction baseAction)
        {
            bool result = false;

            if (baseAction is WorkspaceActionSetDefaultCF)
            {
                WorkspaceActionSetDefaultCF action = baseAction as WorkspaceActionSetDefaultCF;
                if (action != null)
                {
                    ICustomField[] cfArr = null;
                    // A null or empty CustomFields leaves cfArr null, so the callee receives null
                    // rather than an empty array. For three carried fields, cfArr has length 3,
                    // and slots 0, 1 and 2 hold the registry instances in the same order.
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new ICustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            // i supplies the slot index that foreach does not give, and it
                            // advances once per carried field.
                            cfArr[i] = (ICustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    SetDefaultValuesToCustomFields(cfArr);
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns whatever UpdateCustomFieldsEnable returns for the resolved fields and the Enable
        /// flag. The boxed false is returned only for a null or mismatched action.
        /// </summary>
        private object handleWorkspaceActionUpdateCustomFieldsEnable(AbstractAction baseAction)
        {
            object result = false;

            if (baseAction is WorkspaceActionUpdateCustomFieldsEnable)
            {
                WorkspaceActionUpdateCustomFieldsEnable action = baseAction as WorkspaceActionUpdateCustomFieldsEnable;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            // The cast to the concrete CustomField type throws if the registered
                            // object with that Id is not a CustomField. The default-values handler
                            // casts only to ICustomField.
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    result = UpdateCustomFieldsEnable(cfArr, action.Enable);
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as the enable handler, with IsRequired passed to UpdateCustomFieldIsRequire.
        /// A null or empty field list reaches it as null.
        /// </summary>
        private object handleWorkspaceActionUpdateCustomFieldIsRequire(AbstractAction baseAction)
        {
            object result = false;

            if (baseAction is WorkspaceActionUpdateCustomFieldIsRequire)
            {
                WorkspaceActionUpdateCustomFieldIsRequire action = baseAction as WorkspaceActionUpdateCustomFieldIsRequire;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    result = UpdateCustomFieldIsRequire(cfArr, action.IsRequired);
                }
            }

            return result;
        }
        /// <summary>
        /// Same shape again, passing IsReadOnly to UpdateCustomFieldIsReadOnly and returning its
        /// result.
        /// </summary>
        private object handleWorkspaceActionUpdateCustomFieldIsReadOnly(AbstractAction baseAction)
        {
            object result = false;

            if (baseAction is WorkspaceActionUpdateCustomFieldIsReadOnly)
            {
                WorkspaceActionUpdateCustomFieldIsReadOnly action = baseAction as WorkspaceActionUpdateCustomFieldIsReadOnly;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    result = UpdateCustomFieldIsReadOnly(cfArr, action.IsReadOnly);
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the permissions of the resolved fields and returns the WSBResponse, preset to
        /// Failure for a null or mismatched action. The owning-user handler pops the last action on
        /// failure; this handler instead pushes the action only on success.
        /// </summary>
        private object handleWorkspaceActionUpdateCustomFieldPermissions(AbstractAction baseAction)
        {
            WSBResponse result = new WSBResponse();
            result.MainResponse = Response.Failure;

            if (baseAction is WorkspaceActionUpdateCustomFieldPermissions)
            {
                WorkspaceActionUpdateCustomFieldPermissions action = baseAction as WorkspaceActionUpdateCustomFieldPermissions;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    // This stays null when no permission is supplied. The undo capture below reads
                    // cfPerm.WorkspaceRole, so it is skipped when no permission is supplied.
                    CustomFieldPermission cfPerm = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    if (action.CustFieldPerm != null)
                    {
                        // The supplied permission is replaced by its registry instance. The hard
                        // cast throws if that object is not a CustomFieldPermission.
                        cfPerm = (CustomFieldPermission)ObjectRegistry.getInstance().find(action.CustFieldPerm.Id);
                    }

                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        action.ActingObject = this; //initialize parameter for undo
                        action.WorkspaceContentChanged = IsContainChanged; //initialize parameter for undo
                        // PropertyList is created even when nothing is captured, so it is empty
                        // rather than null when fields or permission are absent.
                        action.PropertyList = new Dictionary<string, object>();
                        //get current value for undo
                        if (cfArr != null && cfPerm != null)
                        foreach (CustomField currCf in cfArr)
                        {
                            // For each field, the value of clone() on its permission for the
                            // supplied permission's WorkspaceRole is stored, keyed by the field's
                            // Label. It is taken before UpdateCustomFieldPermissions runs, and Add
                            // throws if two fields share a Label.
                            CustomFieldPermission cfp = (CustomFieldPermission)currCf.GetCustomFieldPermission(cfPerm.WorkspaceRole).clone();
                            action.PropertyList.Add(currCf.Label, cfp);
                        }
                    }

                    // CustFieldPermType goes along unchanged. A null cfArr or cfPerm still reaches
                    // this call.
                    result = UpdateCustomFieldPermissions(cfArr, cfPerm, action.CustFieldPermType);

                    if (result.MainResponse == Response.Success)
                    {
                        // Only a Success response pushes the action, with the snapshot taken
                        // above, onto the current user's transactional actions.
                        Context.currentContext.User.PushNextTransactionalAction(action);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the callee's permissions for the resolved fields. A null or mismatched action
        /// returns a boxed false, not null, so callers see a different type on that path.
        /// </summary>
        private object handleWorkspaceActionGetCustomFielPermissions(AbstractAction baseAction)
        {
            object result = false;

            if (baseAction is WorkspaceActionGetCustomFielPermissions)
            {
                WorkspaceActionGetCustomFielPermissions action = baseAction as WorkspaceActionGetCustomFielPermissions;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    result = GetCustomFielPermissions(cfArr);
                }
            }

            return result;
        }

        /// <summary>
        /// Same resolution rules as the other custom-field handlers, and the result of
        /// CanApplyCustomFieldPermissions is returned as is.
        /// </summary>
        private object handleWorkspaceActionCanApplyCustomFieldPermissions(AbstractAction baseAction)
        {
            object result = false;

            if (baseAction is WorkspaceActionCanApplyCustomFieldPermissions)
            {
                WorkspaceActionCanApplyCustomFieldPermissions action = baseAction as WorkspaceActionCanApplyCustomFieldPermissions;
                if (action != null)
                {
                    CustomField[] cfArr = null;
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int i = 0;
                        cfArr = new CustomField[action.CustomFields.Length];
                        foreach (ICustomField icf in action.CustomFields)
                        {
                            cfArr[i] = (CustomField)ObjectRegistry.getInstance().find(icf.Id);
                            i++;
                        }
                    }

                    result = CanApplyCustomFieldPermissions(cfArr);
                }
            }

            return result;
        }

        /// <summary>
        /// This action carries no parameters, so only its type is tested. Any other action, or
        /// null, returns null.
        /// </summary>
        private object handleWorkspaceActionGetTagDefinitions(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionGetTagDefinitions)
            {
                result = GetTagDefinitions();
            }

            return result;
        }

        /// <summary>
        /// Type test only, then the workspace's business processes are returned.
        /// </summary>
        private object handleWorkspaceActionGetBusinessProcesses(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionGetBusinessProcesses)
            {
                result = GetBusinessProcesses();
            }

            return result;
        }

        private object handleWorkspaceActionCloneBusinessProcesses(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionCloneBusinessProcesses action = baseAction as WorkspaceActionCloneBusinessProcesses;
            if (action != null)
            {
                // The workspace Id goes to CopyBusinessProcesses as the action holds it, with no
                // registry lookup.
                result = CopyBusinessProcesses(action.WorkspaceId);
            }

            return result;
        }

        /// <summary>
        /// Type test only; no parameters are read from the action.
        /// </summary>
        private object handleGetApplicableCloningOptions(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionGetApplicableCloningOptions)
            {
                result = GetApplicableCloningOptions();
            }

            return result;
        }

        private object handleGetWorkspaceSettingsData(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionGetWorkspaceSettingsData action = baseAction as WorkspaceActionGetWorkspaceSettingsData;
            if (action != null)
            {
                // The action's SettingType chooses which settings GetWorkspaceSettings returns.
                result = GetWorkspaceSettings(action.SettingType);
            }

            return result;
        }

        /// <summary>
        /// Type test only, returning the settings together with their copy status.
        /// </summary>
        private object handleGetWorkspaceSettingsWithCopyStatus(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionGetWorkspaceSettingsWithCopyStatus)
            {
                result = GetWorkspaceSettingsWithCopyStatus();
            }

            return result;
        }

        /// <summary>
        /// Type test only; GetWorkspaceData takes no arguments.
        /// </summary>
        private object handleGetWorkspaceData(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionGetWorkspaceData)
            {
                result = GetWorkspaceData();
            }

            return result;
        }

        /// <summary>
        /// This handler and the cancel handler below each return the callee's result for a matching
        /// action and null otherwise.
        /// </summary>
        private object handleSaveWorkspaceSettingsChanges(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionSaveWorkspaceSettingsChanges)
            {
                result = SaveWorkspaceSettingsChanges();
            }

            return result;
        }
        private object handleCancelWorkspaceSettingsChanges(AbstractAction baseAction)
        {
            object result = null;

            if (baseAction is WorkspaceActionCancelWorkspaceSettingsChanges)
            {
                result = CancelWorkspaceSettingsChanges();
            }

            return result;
        }
        private object handleGetContentsWithCustomFieldValues(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionGetContentsWithCustomFieldValues action = baseAction as WorkspaceActionGetContentsWithCustomFieldValues;
            if (action != null)
            {
                // The custom fields and their type go to the callee as the action carries them,
                // without the registry lookup the other custom-field handlers do.
                result = GetContentsWithCustomFieldValues(action.CustomFields, action.CustomFieldType);
            }

            return result;
        }
        private object handleGetDocumentCriteriaList(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionGetDocumentCriteriaList action = baseAction as WorkspaceActionGetDocumentCriteriaList;
            if (action != null)
            {
                IBusinessObject[] cfArr = null;
                // Only null is tested here, not length. An empty SearchObjs becomes a zero-length
                // array, while a null one stays null, and both reach GetDocumentCriteriaList with
                // the query string, placeholder flag and date format.
                if (action.SearchObjs != null)
                {
                    int i = 0;
                    cfArr = new IBusinessObject[action.SearchObjs.Length];
                    foreach (IBusinessObject iDoc in action.SearchObjs)
                    {
                        cfArr[i] = ObjectRegistry.getInstance().find(iDoc.Id);
                        i++;
                    }
                }

                result = GetDocumentCriteriaList(cfArr, action.QueryString, action.IncludePlaceholders, action.DateFormat);
            }

            return result;
        }

        private object handleGetDocCentricReport(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionGetDocCentricReport action = baseAction as WorkspaceActionGetDocCentricReport;
            if (action != null)
            {
                IBusinessObject[] cfArr = null;
                // Same null-only rule: a null ReportObjs stays null and an empty one becomes an
                // empty array.
                if (action.ReportObjs != null)
                {
                    int i = 0;
                    cfArr = new IBusinessObject[action.ReportObjs.Length];
                    foreach (IBusinessObject iDoc in action.ReportObjs)
                    {
                        cfArr[i] = ObjectRegistry.getInstance().find(iDoc.Id);
                        i++;
                    }
                }

                result = GetDocCentricReport(cfArr);
            }

            return result;
        }
        /// <summary>
        /// Resolves two independent lists, report objects and groups or users, by the same
        /// null-only rule. Each list stays null on its own when absent. Both are passed, with the
        /// action's Path, to GetDocAccessReport.
        /// </summary>
        private object handleGetDocAccessReport(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionGetDocAccessReport action = baseAction as WorkspaceActionGetDocAccessReport;
            if (action != null)
            {
                IBusinessObject[] cArr = null;
                if (action.ReportObjs != null)
                {
                    int i = 0;
                    cArr = new IBusinessObject[action.ReportObjs.Length];
                    foreach (IBusinessObject iCont in action.ReportObjs)
                    {
                        cArr[i] = ObjectRegistry.getInstance().find(iCont.Id);
                        i++;
                    }
                }

                IBusinessObject[] guArr = null;
                if (action.GroupsUsers != null)
                {
                    int i = 0;
                    guArr = new IBusinessObject[action.GroupsUsers.Length];
                    foreach (IBusinessObject iGU in action.GroupsUsers)
                    {
                        guArr[i] = ObjectRegistry.getInstance().find(iGU.Id);
                        i++;
                    }
                }

                result = GetDocAccessReport(cArr, guArr, action.Path);
            }

            return result;
        }

        private object handleSaveWorkspaceData(AbstractAction baseAction)
        {
            object result = null;

            WorkspaceActionSaveWorkspaceData action = baseAction as WorkspaceActionSaveWorkspaceData;
            if (action != null)
            {
                result = SaveWorkspaceData(action.WorkspacesData);
            }

            return result;
        }
        /// <summary>
        /// The callee's result is returned from inside the block. The local false is returned only
        /// for a null or mismatched action. A null or empty ContentObjects reaches
        /// CanApplyCreatePermissionOnContent as null.
        /// </summary>
        private object handleCanApplyCreatePermission(AbstractAction baseAction)
        {
            bool result = false;

            if (baseAction != null && baseAction is WorkspaceActionCanApplyCreatePermission)
            {
                WorkspaceActionCanApplyCreatePermission action = baseAction as WorkspaceActionCanApplyCreatePermission;

                if (action != null)
                {
                    IBusinessObject[] conBO = null;

                    if ((action.ContentObjects != null) && (action.ContentObjects.Length > 0))
                    {
                        int i = 0;

                        conBO = new IBusinessObject[action.ContentObjects.Length];

                        foreach (IBusinessObject iCont in action.ContentObjects)
                        {
                            conBO[i] = ObjectRegistry.getInstance().find(iCont.Id);
                            i++;
                        }
                    }

                    return CanApplyCreatePermissionOnContent(conBO);
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern as the create-permission check, routed to
        /// CanApplyCreateFolderPermissionOnContent.
        /// </summary>
        private object handleCanApplyCreateFolderPermission(AbstractAction baseAction)
        {
            bool result = false;

            if (baseAction != null && baseAction is WorkspaceActionCanApplyCreateFolderPermission)
            {
                WorkspaceActionCanApplyCreateFolderPermission action = baseAction as WorkspaceActionCanApplyCreateFolderPermission;

                if (action != null)
                {
                    IBusinessObject[] conBO = null;

                    if ((action.ContentObjects != null) && (action.ContentObjects.Length > 0))
                    {
                        int i = 0;

                        conBO = new IBusinessObject[action.ContentObjects.Length];

                        foreach (IBusinessObject iCont in action.ContentObjects)
                        {
                            conBO[i] = ObjectRegistry.getInstance().find(iCont.Id);
                            i++;
                        }
                    }

                    return CanApplyCreateFolderPermissionOnContent(conBO);
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern again, routed to CanApplyUpdateFolderCFPermissionOnContent.
        /// </summary>
        private object handleCanApplyUpdateFolderCFPermission(AbstractAction baseAction)
        {
            bool result = false;

            if (baseAction != null && baseAction is WorkspaceActionCanApplyUpdateFolderCFPermission)
            {
                WorkspaceActionCanApplyUpdateFolderCFPermission action = baseAction as WorkspaceActionCanApplyUpdateFolderCFPermission;

                if (action != null)
                {
                    IBusinessObject[] conBO = null;

                    if ((action.ContentObjects != null) && (action.ContentObjects.Length > 0))
                    {
                        int i = 0;

                        conBO = new IBusinessObject[action.ContentObjects.Length];

                        foreach (IBusinessObject iCont in action.ContentObjects)
                        {
                            conBO[i] = ObjectRegistry.getInstance().find(iCont.Id);
                            i++;
                        }
                    }

                    return CanApplyUpdateFolderCFPermissionOnContent(conBO);
                }
            }

            return result;
        }

        /// <summary>
        /// Only null is tested, not the action type, so any non-null action returns all active
        /// published custom fields.
        /// </summary>
        private object handleWorkspaceActionGetActivePublishedCustomFields(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetActivePublishedCustomFields();
            }
            return null;
        }

        private object handleWorkspaceActionIsAnyRequiredCustomFields(AbstractAction baseAction)
        {
            // Uses as, so a mismatched action returns null. Otherwise the action's custom field
            // type goes to IsAnyRequiredCustomFields, and its boxed result is returned.
            WorkspaceActionIsAnyRequiredCustomField action = (baseAction as WorkspaceActionIsAnyRequiredCustomField);
            if (action != null)
            {
                return IsAnyRequiredCustomFields(action.CustomFieldType);
            }
            return null;
        }

        /// <summary>
        /// Same as the handler above, but calls the GetActivePublishedCustomFields overload that
        /// takes the custom field type.
        /// </summary>
        private object handleWorkspaceActionGetActivePublishedCustomFieldsForType(AbstractAction baseAction)
        {
            WorkspaceActionGetActivePublishedCustomFieldsForType action = (baseAction as WorkspaceActionGetActivePublishedCustomFieldsForType);
            if (action != null)
            {
                return GetActivePublishedCustomFields(action.CustomFieldType);
            }
            return null;
        }

        private object handleGetWorkspaceOrganizationName(AbstractAction baseAction)
        {
            // Type test only. A matching action returns GetExchangeOrganizationName's result,
            // anything else returns null.
            if (baseAction is WorkspaceActionGetOrganizationName)
            {
                return GetExchangeOrganizationName();
            }
            return null;
        }

        /// <summary>
        /// Any non-null action returns the property value boxed as object. Only a null action
        /// returns null instead of a bool.
        /// </summary>
        private object handleWorkspaceActionGetIsCustomFieldEnabled(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return IsCustomFieldEnabled;
            }
            return null;
        }

        /// <summary>
        /// Any non-null action, whatever its type, triggers PopulateDeletedDocuments.
        /// </summary>
        private object handlePopulateDeletedDocs(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return PopulateDeletedDocuments();
            }
            return null;
        }
        /// <summary>
        /// This handler and the one below test only for null, returning the status data or the
        /// boxed property value.
        /// </summary>
        private object handleWorkspaceActionGetCustomFieldsStatus(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetCustomFieldsStatus();
            }
            return null;
        }
        private object handleWorkspaceActionGetCustomFieldStatusServerPublished(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return IsCustomFieldStatusServerPublished;
            }
            return null;
        }

        /// <summary>
        /// Type test only, returning the content where custom fields are required.
        /// </summary>
        private object handleWorkspaceActionGetContentWhereCustomFieldsRequire(AbstractAction baseAction)
        {
            if (baseAction is WorkspaceActionGetContentWhereCustomFieldsRequire)
            {
                return this.GetContentWhereCustomFieldsRequire();
            }
            return null;
        }

        /// <summary>
        /// Same as the content handler, for folders.
        /// </summary>
        private object handleWorkspaceActionGetFolderWhereCustomFieldsRequire(AbstractAction baseAction)
        {
            if (baseAction is WorkspaceActionGetFolderWhereCustomFieldsRequire)
            {
                return this.GetFolderWhereCustomFieldsRequire();
            }
            return null;
        }

        /// <summary>
        /// Same as the content handler, for groups.
        /// </summary>
        private object handleWorkspaceActionGetGroupWhereCustomFieldsRequire(AbstractAction baseAction)
        {
            if (baseAction is WorkspaceActionGetGroupWhereCustomFieldsRequire)
            {
                return this.GetGroupWhereCustomFieldsRequire();
            }
            return null;
        }

        /// <summary>
        /// Type test only. A matching action returns DiscardCustomFieldValues's result, anything
        /// else returns null.
        /// </summary>
        private object handleWorkspaceActionDiscardCustomFieldValues(AbstractAction baseAction)
        {
            if (baseAction is WorkspaceActionDiscardCustomFieldValues)
            {
                return this.DiscardCustomFieldValues();
            }
            return null;
        }

        #endregion
    }
}
