using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// This represents the abstract class for the WorkSpace object from Platform. This contains abstract methods
    /// and abstract methods implemented that are common to all workspace implementation.
    /// </summary>
    abstract public partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {

  
        /// <summary>
        /// Handler to add stage group permissions.
        /// </summary>
        /// <param name="baseAction">The group permission information.</param>
        /// <returns>Returns the group permissions.</returns>
        private Object handleAddStagedGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionAddStagedGroupPermissions action = baseAction as WorkspaceActionAddStagedGroupPermissions;
            if (action != null)
            {
                // Both content objects and groups must be present, or the action is rejected with
                // INVALID_ACTION. GroupPermissions is optional.
                if (action.ContentObjects != null && action.WorkspaceGroups != null)
                {
                    // Each item is looked up again by Id in ObjectRegistry, so the handler works
                    // on the registry's own instances rather than the copies carried by the
                    // action. Order and length match the input. An Id the registry does not
                    // resolve leaves null at that index, and null is passed on.
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        // This is a direct cast. An object of another type would throw
                        // InvalidCastException here, while the "as" lookups below yield null
                        // instead.
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    IWorkspaceUserGroup[] localGroups = new IWorkspaceUserGroup[action.WorkspaceGroups.Length];
                    i = 0;
                    foreach (IWorkspaceUserGroup eachGroup in action.WorkspaceGroups)
                    {
                        localGroups[i++] = ObjectRegistry.getInstance().find(eachGroup.Id) as IWorkspaceUserGroup;
                    }
                    IGroupPermission[] localGroupPermissions = null;
                    // A null or empty GroupPermissions array is passed on as null, not as an empty
                    // array.
                    if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                    {
                        localGroupPermissions = new IGroupPermission[action.GroupPermissions.Length];
                        i = 0;
                        foreach (IGroupPermission eachEntry in action.GroupPermissions)
                        {
                            localGroupPermissions[i++] = ObjectRegistry.getInstance().find(eachEntry.Id) as IGroupPermission;
                        }
                    }
                    return AddStagedGroupPermissionToContent(localContentObjects, localGroupPermissions, localGroups);
                }
            }
            return Common.Response.INVALID_ACTION;
        }

        /// <summary>
        /// Handler to remove staged group permissions.
        /// </summary>
        /// <param name="baseAction">The group permission info.</param>
        /// <returns>Returns the group permission info.</returns>
        private Object handleRemoveStagedGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionRemoveStagedGroupPermissions action = baseAction as WorkspaceActionRemoveStagedGroupPermissions;

            if (action != null)
            {
                // Content objects and the permissions to act on are both required.
                // PermissionsToBeRemoved is optional.
                if (action.ContentObjects != null && action.GroupPermissions != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    IGroupPermission[] localGroups = new IGroupPermission[action.GroupPermissions.Length];
                    i = 0;
                    foreach (IGroupPermission eachGroup in action.GroupPermissions)
                    {
                        localGroups[i++] = ObjectRegistry.getInstance().find(eachGroup.Id) as IGroupPermission;
                    }
                    IGroupPermission[] localGroupPermissions = null;
                    // A null or empty PermissionsToBeRemoved array is passed on as null.
                    if (action.PermissionsToBeRemoved != null && action.PermissionsToBeRemoved.Length > 0)
                    {
                        localGroupPermissions = new IGroupPermission[action.PermissionsToBeRemoved.Length];
                        i = 0;
                        foreach (IGroupPermission eachEntry in action.PermissionsToBeRemoved)
                        {
                            localGroupPermissions[i++] = ObjectRegistry.getInstance().find(eachEntry.Id) as IGroupPermission;
                        }
                    }
                    return RemoveStagedGroupPermissionFromContent(localContentObjects, localGroupPermissions, localGroups);
                }
            }
            return Common.Response.INVALID_ACTION;
        }

        /// <summary>
        /// Handler to revert staged permissions.
        /// </summary>
        /// <param name="baseAction">Contains the group permissions.</param>
        /// <returns>Returns the group permissions.</returns>
        private Object handleRevertStagedGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionRevertStagedPermissions action = baseAction as WorkspaceActionRevertStagedPermissions;
            if (action != null)
            {
                // With no content objects, the parameterless overload is called instead of
                // rejecting the action.
                if (action.ContentObjects != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    return RevertStagedPermissionsFromContent(localContentObjects);
                }
                else
                {
                    return RevertStagedPermissionsFromContent();
                }
            }
            return Common.Response.INVALID_ACTION;
        }

        /// <summary>
        /// Handler to set content group permissions.
        /// </summary>
        /// <param name="baseAction">The content for which the group permission has to be set.</param>
        /// <returns>Returns the group permissions.</returns>
        private Object handleSetContentGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionSetContentGroupPermission action = baseAction as WorkspaceActionSetContentGroupPermission;
            if (action != null)
            {
                if (action.ContentObjects != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    IGroupPermission[] GroupPermissions = null;
                    // Unlike the staged handlers, an empty GroupPermission array is passed on as
                    // an empty array. Only null becomes null.
                    if (action.GroupPermission != null)
                    {
                        GroupPermissions = new IGroupPermission[action.GroupPermission.Length];
                        i = 0;
                        foreach (IGroupPermission eachEntry in action.GroupPermission)
                        {
                            GroupPermissions[i++] = ObjectRegistry.getInstance().find(eachEntry.Id) as IGroupPermission;
                        }
                    }
                    return SetContentGroupPermission(localContentObjects, GroupPermissions);
                }
            }
            // A wrong action type or null ContentObjects yields INVALID_ACTION.
            return Common.Response.INVALID_ACTION;
        }

        /// <summary>
        /// Handler to get group permissions.
        /// </summary>
        /// <param name="baseAction">The content for which the group permissions have to be retrieved.</param>
        /// <returns>Returns the group permissions.</returns>
        private Object handleGetGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionGetGroupPermissions action = baseAction as WorkspaceActionGetGroupPermissions;
            if (action != null)
            {
                if (action.ContentObjects != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    return GetGroupPermissions(localContentObjects);
                }
            }
            // These getters return null, not INVALID_ACTION, for a wrong action type or null
            // content.
            return null;
        }

        /// <summary>
        /// Handler to get non permissioned groups.
        /// </summary>
        /// <param name="baseAction">The object on which non permission groups have to be queried on.</param>
        /// <returns>Returns the non-permissioned groups.</returns>
        private Object handleGetNonPermissionedGroups(AbstractAction baseAction)
        {
            WorkspaceActionGetNonPermissionedGroups action = baseAction as WorkspaceActionGetNonPermissionedGroups;
            if (action != null)
            {
                if (action.ContentObjects != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    return GetNonPermissionedGroups(localContentObjects);
                }
            }
            return null;
        }

        private Object handleGetDocumentList(AbstractAction baseAction)
        {
            WorkspaceActionGetDocumentList action = baseAction as WorkspaceActionGetDocumentList;
            if (action != null)
            {
                // Newly created documents are listed for the whole workspace when no content
                // objects are given, or for the given objects otherwise. A flat list needs content
                // objects. A false flag with null content returns null.
                if (action.GetNewlyCreatedDocuments == true)
                {
                    if (action.ContentObjects == null)
                    {
                        return GetNewlyCreatedContentList();
                    }
                    else
                    {
                        IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                        int i = 0;
                        foreach (IBusinessObject eachObject in action.ContentObjects)
                        {
                            localContentObjects[i++] = (IBusinessObject) ObjectRegistry.getInstance().find(eachObject.Id);
                        }
                        return GetNewlyCreatedContentList(localContentObjects);
                    }
                }
                else if (action.GetNewlyCreatedDocuments == false && action.ContentObjects != null)
                {
                    IBusinessObject[] localContentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int i = 0;
                    foreach (IBusinessObject eachObject in action.ContentObjects)
                    {
                        // No cast is applied here, unlike the other lookups. The registry result
                        // is stored as it comes back.
                        localContentObjects[i++] = ObjectRegistry.getInstance().find(eachObject.Id);
                    }
                    return GetFlatContentList(localContentObjects);
                }
            }
            return null;
        }

        /// <summary>
        /// Handler to get workspace roles.
        /// </summary>
        /// <param name="baseAction">The reference to get workspace roles.</param>
        /// <returns>Returns the workspace roles.</returns>
        private Object handleGetWorkspaceRoles(AbstractAction baseAction)
        {
            // Returns null when the action is of another type. The simple getters below follow the
            // same rule.
            Object retData = null;
            if (baseAction is WorkspaceActionGetWorkspaceRoles)
            {
                retData = GetWorkspaceRoles();
            }
            return retData;
        }

        /// <summary>
        /// Handler to get language preferences.
        /// </summary>
        /// <param name="baseAction">The reference to get the language preferences.</param>
        /// <returns>Returns the language preferences.</returns>
        private Object handleWorkspaceActionGetLanguagePreferences(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionGetLanguagePreferences)
            {
                retData = GetLanguagePreferences();
            }
            return retData;
        }

        /// <summary>
        /// Handler to get the users who have deleted themselves from the workspace.
        /// </summary>
        /// <param name="baseAction">The Abstract actions.</param>
        /// <returns>Returns a list of users who have deleted themselves from the workspace.</returns>
        private Object handleGetSelfDeletedUsers(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionGetSelfDeletedUsers)
            {
                retData = GetSelfDeletedUsers();
            }
            return retData;
        }

        /// <summary>
        /// Handler to get the workspace users.
        /// </summary>
        /// <param name="baseAction">The reference to get the workspace users.</param>
        /// <returns>Returns a list of workspace users.</returns>
        private Object handleGetWorkspaceUsers(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionGetWorkspaceUsers)
            {
                retData = GetWorkspaceUsers();
            }
            return retData;
        }

        /// <summary>
        /// Handler to get Workspace user based on email identifier.
        /// </summary>
        /// <param name="baseAction">Reference to get workspace user based on email identifier.</param>
        /// <returns>Returns the workspace user.</returns>
        private Object handleGetWorkspaceUser(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetWorkspaceUser localAction = baseAction as WorkspaceActionGetWorkspaceUser;
            if (localAction != null)
            {
                // The e-mail id is passed as given. No null or empty check is made here.
                retData = GetWorkspaceUser(localAction.UserEmailId);
            }
            return retData;
        }

        /// <summary>
        /// Handler to check if role can be updated for user.
        /// </summary>
        /// <param name="baseAction">The reference to check if role can be updated for user.</param>
        /// <returns>Returns true if the role is assigned for user. False is returned otherwise.</returns>
        private Object handleCanUpdateWorkspaceUserRole(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionCanUpdateUserRole localAction = baseAction as WorkspaceActionCanUpdateUserRole;
            if (localAction != null)
            {
                // The result from CanUpdateUserRole is returned. Null means the action type did
                // not match.
                retData = CanUpdateUserRole(localAction.EmailID, localAction.Role);
            }
            return retData;
        }

        /// <summary>
        /// Handler to get cloneable users for the workspace.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns a list of cloneable workspace users.</returns>
        private Object handleGetCloneableWorkspaceUsers(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetCloneableWorkspaceUsers localAction = baseAction as WorkspaceActionGetCloneableWorkspaceUsers;
            if (localAction != null)
            {
                // The template is resolved by Id from the registry and then cast directly. An
                // object that is not a WorkspaceTemplate throws here.
                WorkspaceTemplate localTemplate = (WorkspaceTemplate)ObjectRegistry.getInstance().find(localAction.CloneTemplate.Id);
                retData = GetCloneableWorkspaceUsers(localTemplate, localAction.WithoutRoleAssigned);
            }
            return retData;
        }

        /// <summary>
        /// Handler to get cloneable group list.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>List of cloneable workspace groups.</returns>
        private Object handleGetCloneableWorkspaceGroups(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetCloneableWorkspaceGroups localAction = baseAction as WorkspaceActionGetCloneableWorkspaceGroups;
            if (localAction != null)
            {
                WorkspaceTemplate localTemplate = (WorkspaceTemplate)ObjectRegistry.getInstance().find(localAction.CloneTemplate.Id);
                retData = GetCloneableWorkspaceGroups(localTemplate, localAction.WithoutTypeAssigned);
            }
            return retData;
        }

        /// <summary>
        /// Handler to get cloneable group types.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>List of cloneable group types.</returns>
        private Object handleGetCloneableGroupTypes(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetCloneableGroupTypes localAction = baseAction as WorkspaceActionGetCloneableGroupTypes;
            if (localAction != null)
            {
                WorkspaceTemplate localTemplate = (WorkspaceTemplate)ObjectRegistry.getInstance().find(localAction.CloneTemplate.Id);
                retData = GetCloneableGroupTypes(localTemplate);
            }
            return retData;
        }

        /// <summary>
        /// Handler to cancel unsaved cloneable workspace users.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns true or false.</returns>
        private Object handleCancelChangesCloneableWorkspaceUsers(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionCancelChangesCloneableWorkspaceUsers)
            {
                retData = CancelChangesCloneableWorkspaceUsers();
            }
            return retData;
        }

        /// <summary>
        /// Handler to cancel unsaved cloneable workspace groups.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns true or false.</returns>
        private Object handleCancelChangesCloneableWorkspaceGroups(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionCancelChangesCloneableWorkspaceGroups)
            {
                retData = CancelChangesCloneableWorkspaceGroups();
            }
            return retData;
        }

        /// <summary>
        /// Handler to update unassigned users role.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns true or false.</returns>
        private Object handleUpdateUnassignedUsersRole(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionUpdateUnassignedUsersRole localAction = baseAction as WorkspaceActionUpdateUnassignedUsersRole;
            if (localAction != null)
            {
                retData = UpdateUnassignedUsersRole(localAction.UserRole);
            }
            return retData;
        }

        /// <summary>
        /// Handler to update unassigned groups type.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns true or false.</returns>
        private Object handleUpdateUnassignedGroupsType(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionUpdateUnassignedGroupsType localAction = baseAction as WorkspaceActionUpdateUnassignedGroupsType;
            if (localAction != null)
            {
                retData = UpdateUnassignedGroupsType(localAction.GroupType);
            }
            return retData;
        }

        /// <summary>
        /// Handler to get removed users.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns a list of removed users.</returns>
        private Object handleGetRemovedUsers(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionGetRemovedUsers)
            {
                retData = GetRemovedUsers();
            }
            return retData;
        }

        /// <summary>
        /// Handler to get workspace groups.
        /// </summary>
        /// <param name="baseAction">The abstract action.</param>
        /// <returns>Returns a list of workspace groups.</returns>
        private Object handleGetWorkspaceGroups(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetWorkspaceGroups localAction = baseAction as WorkspaceActionGetWorkspaceGroups;

            if (localAction != null)
            {
                retData = GetWorkspaceGroups(localAction.IncludeSystemGroups);
            }
            return retData;
        }
        private Object handleGetWorkspaceActiveGroups(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionGetWorkspaceActiveGroups localAction = baseAction as WorkspaceActionGetWorkspaceActiveGroups;

            if (localAction != null)
            {
                // This uses the overload that can also exclude deleted groups.
                // handleGetWorkspaceGroups passes only the system-group flag.
                retData = GetWorkspaceGroups(localAction.ExcludeDeletedGroups, localAction.IncludeSystemGroups);
            }
            return retData;
        }

        /// <summary>
        /// Handler used to set my public/private prefernce for the workspace.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionSetMyPVPPreferences action.</param>
        /// <returns>Sets the user's public/private view of content and returns true if the action was handled.</returns>
        private Object handleSetMyPreferences(AbstractAction baseAction)
        {
            // The return value starts as false, so a non-matching action reports false rather than
            // null.
            bool retData = false;
            WorkspaceActionSetMyPVPPreferences localAction = baseAction as WorkspaceActionSetMyPVPPreferences;

            if (localAction != null)
            {
                // True means the action was recognised, not that the preference was stored.
                // SetMyPVPPreferences' outcome is not reported.
                retData = true;
                SetMyPVPPreferences(localAction.PublicPrivateContent);
            }           
            return retData;
        }

        /// <summary>
        /// Handler used to get the Agreement Data of the workspace.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionGetWorkspaceAgreementData action.</param>
        /// <returns>Gets the Agreement Data of the workspace.</returns>
        private Object handleGetAgreementData(AbstractAction baseAction)
        {
            WorkspaceAgreementData retData = null;

            if ((baseAction as WorkspaceActionGetWorkspaceAgreementData) != null)
            {
                retData = GetWorkspaceAgreementData();
            }            
            return retData;
        }

        /// <summary>
        /// Handler used to accept the agreement.
        /// </summary>
        /// <param name="baseAction">Base Action</param>
        /// <returns>Accepts the Agreement returns true if accepted and false otherwise.</returns>
        private Object handleAcceptAgreement(AbstractAction baseAction)
        {
            bool retData = false;
            if ((baseAction as WorkspaceActionAcceptWorkspaceAgreement) != null)
            {
                // The agreement call's own result is returned. False comes back only when the
                // action is of another type.
                return AcceptWorkspaceAgreement();

            }            
            return retData;
        }

        /// <summary>
        /// Handler used to cancel the agreement 
        /// </summary>
        /// <param name="baseAction">Base Action</param>
        /// <returns>Cancels the Agreement returns true if cancelled and false otherwise.</returns>
        private Object handleCancelAgreement(AbstractAction baseAction)
        {
            bool retData = false;
            if ((baseAction as WorkspaceActionCancelWorkspaceAgreement) != null)
            {
                // Same as accept: the cancel result is returned as is, and false means the action
                // type did not match.
                return CancelWorkspaceAgreement();

            }        
            return retData;
        }

        /// <summary>
        /// Handler used to get the public/private view of content for the workspace.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionGetMyPVPPreferences action.</param>
        /// <returns>Gets the user's public/private view of content.</returns>
        private Object handleGetMyPreferences(AbstractAction baseAction)
        {
            // A non-matching action yields default(PublicPrivateContent), not null.
            PublicPrivateContent retData = default(PublicPrivateContent);
            if (baseAction is WorkspaceActionGetMyPVPPreferences)
            {
                retData = GetMyPVPPreferences();
            }
            return retData;
        }
        /*
         * /------------------------------------CREATE CONTENT-------------------------------------/
         */

        /// <summary>
        /// Handler used to create the content.
        /// </summary>
        /// <param name="baseAction">The CreateContentAction action.</param>
        /// <returns>Creates files in the workspace and returns a pointer to the content created.</returns>
        private Object handleCreateContent(AbstractAction baseAction)
        {
            Object retData = null;
            // 1. Type cast the baseAction object to CreateContentAction
                      CreateContentAction localAction = baseAction as CreateContentAction;
            if (localAction != null)
            {
                // 2. Find an instance of the parent 
                IBusinessObject parentObject = (IBusinessObject)ObjectRegistry.getInstance().find(localAction.DestinationObject);

                //8646 - Add Document Feature.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    localAction.ActingObject = this;
                    // The workspace changed flag is copied before the change, so undo can restore
                    // the flag as well as the content.
                    localAction.WorkspaceContentChanged = this.IsContainChanged;
                    localAction.ExistingContent = new List<IBusinessObject>();

                    //8646. Get parent object to get the new document.
                    AbstractBusinessObject oParentFolder = (AbstractBusinessObject)GetParentFolder(parentObject, localAction.ContentLocation);

                    if (oParentFolder == null)
                    {
                        oParentFolder = this; //8646 - Parent is null means Workspace.
                    }

                    //8646 - Get the existing content list (top level folders).
                    if (oParentFolder is AbstractWorkspace)
                    {
                        if (this.topFolders != null && this.topFolders.Count > 0)
                        {
                            foreach (AbstractFolder aFolder in this.topFolders)
                            {
                                localAction.ExistingContent.Add(aFolder);
                            }
                        }
                    }
                    else if (oParentFolder is AbstractFolder)
                    {
                        if ((oParentFolder as AbstractFolder).Children != null && (oParentFolder as AbstractFolder).Children.Length > 0)
                        {
                            foreach (IContent aContent in (oParentFolder as AbstractFolder).Children)
                            {
                                localAction.ExistingContent.Add(aContent);
                            }
                        }
                    }
                }
                // 3. Call the create content method with all the required parameters.
                retData = CreateContent(localAction.ContentName,
                                        localAction.CreateContentType,
                                        parentObject,
                                        localAction.ContentLocation,
                                        localAction.IsIndexed,
                                        localAction.ApplyCustomFieldValues);
            }
            return retData;
        }

        /// <summary>
        /// Handler used to create the local content.
        /// </summary>
        /// <param name="baseAction">The CreateLocalContentAction action.</param>
        /// <returns>Creates files in the workspace and returns a pointer to the content created.</returns>
        private Object handleCreateLocalContent(AbstractAction baseAction)
        {
            Object retData = null;
            // 1. Type cast the baseAction object to CreateLocalContentAction
            CreateLocalContentAction localAction = baseAction as CreateLocalContentAction;
            if (localAction != null)
            {
                // 2. Find an instance of the parent 
                IBusinessObject parentObject = (IBusinessObject)ObjectRegistry.getInstance().find(localAction.DestinationObject);

                //8646 - Add Document Feature.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    localAction.ActingObject = this;
                    localAction.WorkspaceContentChanged = this.IsContainChanged;
                    localAction.ExistingContent = new List<IBusinessObject>();

                    //8646. Get parent object to get the new document.
                    AbstractBusinessObject oParentFolder = (AbstractBusinessObject)GetParentFolder(parentObject, localAction.ContentLocation);

                    if (oParentFolder == null)
                    {
                        oParentFolder = this; //8646 - Parent is null means Workspace.
                    }

                    //8646 - Get the existing content list (top level folders).
                    if (oParentFolder is AbstractWorkspace)
                    {
                        if (this.topFolders != null && this.topFolders.Count > 0)
                        {
                            foreach (AbstractFolder aFolder in this.topFolders)
                            {
                                localAction.ExistingContent.Add(aFolder);
                            }
                        }
                    }
                    else if (oParentFolder is AbstractFolder)
                    {
                        if ((oParentFolder as AbstractFolder).Children != null && (oParentFolder as AbstractFolder).Children.Length > 0)
                        {
                            foreach (IContent aContent in (oParentFolder as AbstractFolder).Children)
                            {
                                localAction.ExistingContent.Add(aContent);
                            }
                        }
                    }
                }

                // A null or empty ContentName selects the overload that takes trimming and replace
                // options. A given name selects the named overload, which ignores TrimIndexes and
                // ReplaceContent.
                if (String.IsNullOrEmpty(localAction.ContentName))
                {
                    retData = CreateContent(localAction.ContentInfo,
                                            parentObject,
                                            localAction.ContentLocation,
                                            localAction.ApplyCustomFieldValues,
                                            localAction.TrimIndexes,
                                            localAction.ReplaceContent);
                }
                else
                {
                    retData = CreateContent(localAction.ContentName,
                                            localAction.ContentInfo,
                                            parentObject,
                                            localAction.ContentLocation,
                                            localAction.ApplyCustomFieldValues);
                }
            }
            return retData;
        }

        /// <summary>
        /// Handler used to check whether we can create the folder.
        /// </summary>
        /// <param name="baseAction">The CanCreateFolderAction action.</param>
        /// <returns>
        /// Returns true if the folder can be created.
        /// </returns>
        private Object handleCanCreateFolder(AbstractAction baseAction)
        {
            Object retData = null;
            // 1. Type cast the baseAction object to CanCreateFolderAction
            CanCreateFolderAction localAction = baseAction as CanCreateFolderAction;
            if (localAction != null)
            {
                // 2. Find an instance of the parent 
                IBusinessObject parentObject = (IBusinessObject)ObjectRegistry.getInstance().find(localAction.DestinationObject);
                // 3. Call the can create folder method
                retData = CanCreateFolder(parentObject);

            }
            return retData;
        }

        /// <summary>
        /// Handler used to check whether we can create the placeholder.
        /// </summary>
        /// <param name="baseAction">The CanCreatePlaceholderAction action.</param>
        /// <returns>Checks whether we can create the placeholder.</returns>
        private Object handleCanCreatePlaceholder(AbstractAction baseAction)
        {
            Object retData = null;
            // 1. Type cast the baseAction object to CanCreatePlaceholderAction
            CanCreatePlaceholderAction localAction = baseAction as CanCreatePlaceholderAction;
            if (localAction != null)
            {
                // 2. Find an instance of the parent 
                IBusinessObject parentObject = (IBusinessObject)ObjectRegistry.getInstance().find(localAction.DestinationObject);
                // 3. Call the can create placeholder method
                retData = CanCreatePlaceholder(parentObject);

            }
            return retData;
        }

        /// <summary>
        /// Handler used to check whether we can create the publication.
        /// </summary>
        /// <param name="baseAction">The CanCreatePublicationAction action.</param>
        /// <returns>Returns true if we can create publication otherwise it returns false.</returns>
        private Object handleCanCreatePublication(AbstractAction baseAction)
        {
            Object retData = null;
            // 1. Type cast the baseAction object to CanCreatePublicationAction
            CanCreatePublicationAction localAction = baseAction as CanCreatePublicationAction;
            if (localAction != null)
            {
                // 2. Find an instance of the parent 
                IBusinessObject parentObject = (IBusinessObject)ObjectRegistry.getInstance().find(localAction.DestinationObject);
                // 3. Call the can create publication method
                retData = CanCreatePublication(parentObject);

            }
            return retData;
        }



        /// <summary>
        /// Handler to check whether the distribute to collaboration group is enabled or not.
        /// </summary>
        /// <param name="baseAction">WorkspaceActionCollaborationGroupEnabled action.</param>
        /// <returns>Returns true if Distribute to Collaboration Group is enabled. False otherwise.</returns>
        private Object handleCollaborationGroupEnabled(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionCollaborationGroupEnabled)
            {
                // The property value is returned boxed. Null means the action type did not match.
                retData = this.CollaborationGroupEnabled;
            }
            return retData;
        }

        /// <summary>
        /// Handler to check whether the distribute to buyer group is enabled or not.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionBuyerGroupEnabled action.</param>
        /// <returns>Returns true if Distribute to Buyer Group is enabled. False otherwise.</returns>
        private Object handleBuyerGroupEnabled(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionBuyerGroupEnabled)
            {
                retData = this.BuyerGroupEnabled;
            }
            return retData;
        }

        /// <summary>
        /// Handler to check whether the does workspace has print permission for all participant.
        /// </summary>
        /// <param name="baseAction">WorkspaceActionHasAllParticipantPermissionDisabled action.</param>
        /// <returns>
        /// Returns true if workspace has Is Download/Printing enable else false
        /// </returns> 
        private Object handleWorkspaceActionHasAllParticipantPermissionDisabled(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionHasAllParticipantPermissionDisabled)
            {
                retData = this.HasAllParticipantPermissionDisabled;
            }
            return retData;
        }

        /// <summary>
        /// Handler to check whether the workspace is indexed or not.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionIndexed action.</param>
        /// <returns>Returns true if the workspace is indexed. False otherwise.</returns>
        private Object handleIndexed(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionIndexed)
            {
                retData = this.Indexed;
            }
            return retData;
        }

        /// <summary>
        /// This method checks whether this workspace is in mobile synch queue or not
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionIsInSynchQueue action.</param>
        /// <returns>Returns whether the workspace is in the synch queue.</returns>
        private Object handleIsInSynchQueue(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionIsInSynchQueue)
            {
                retData = IsInSynchQueue();
            }
            return retData;
        }

        /// <summary>
        /// Handler to enable or disable the preprocessing.
        /// </summary>
        /// <param name="baseAction">
        ///     The WorkspaceActionPreprocessingEnable action with the PreprocessingEnable info.
        ///     PreProcessingEnable=True; to enable preprocessing.
        ///     PreProcessingEnable=False; to disable preprocessing. By default, it is disabled for all workspaces.
        /// </param>
        /// <returns>Returns true if the action is completed successfully. Else returns false.</returns>
        private Object handlePreProcessingEnable(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionPreProcessingEnable localAction = (baseAction as WorkspaceActionPreProcessingEnable);

            if (localAction != null)
            {
                // The result of PreprocessingEnable is returned to the caller.
                retData = PreprocessingEnable(localAction.PreProcessingEnable);

                // Enabling preprocessing always switches PDF link remapping off, whatever
                // PreprocessingEnable returns. Disabling preprocessing leaves the remapping flag
                // as it was.
                if (localAction.PreProcessingEnable) { this.PDFLinkRemappingEnabled = false; }
            }
            return retData;
        }

        /// <summary>
        /// Handler to check whether the preprocessing is enabled or disabled.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionIsPreprocessingEnable action.</param>
        /// <returns>Returns true or false.</returns>
        private Object handleIsPreProcessingEnable(AbstractAction baseAction)
        {
            Object retData = null;

            if (baseAction is WorkspaceActionIsPreProcessingEnable)
            {
                retData = IsPreprocessingEnable();
            }
            return retData;
        }

        /// <summary>
        /// Handler to do preprocessing.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionPreProcessing action.</param>
        /// <returns>
        ///     Returns one of the values:
        ///         true indicates the status of preprocessing completed successfully.
        ///         false indicates otherwise.
        /// </returns>
        private Object handlePreProcessing(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionPreProcessing localAction = (baseAction as WorkspaceActionPreProcessing);
            if (localAction != null)
            {
                // With undo on, the full content tree is captured before Preprocessing changes it.
                // The tree is built from the top folders through GetFullContentList, so undo has
                // every object that existed beforehand.
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    localAction.ActingObject = this;
                    localAction.WorkspaceContentChanged = this.IsContainChanged;
                    localAction.WorkspaceObjectsList = new List<IBusinessObject>();
                    List<AbstractContent> listRootNodes = new List<AbstractContent>();

                    if (this.topFolders != null && this.topFolders.Count > 0)
                    {
                        foreach (AbstractFolder aTopFolder in this.topFolders)
                        {
                            listRootNodes.Add(aTopFolder);
                        }
                    }

                    // With no top folders, the root list is empty. A null or empty result leaves
                    // WorkspaceObjectsList empty rather than null.
                    List<AbstractContent> listFolders = this.GetFullContentList(listRootNodes);

                    if (listFolders != null && listFolders.Count > 0)
                    {
                        foreach (AbstractContent aContent in listFolders)
                        {
                            localAction.WorkspaceObjectsList.Add(aContent);
                        }
                    }
                }

                // Preprocessing runs whether or not undo is enabled. Only the snapshot above
                // depends on the undo setting.
                retData = Preprocessing(localAction.LocalInfo);
            }

            return retData;
        }

        /// <summary>
        /// Handler to add index.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionAddIndex action.</param>
        /// <returns>Returns true if the action is completed successfully. Else returns false.</returns>
        private Object handleAddIndex(AbstractAction baseAction)
        {
            Object retData = null;
            WorkspaceActionAddIndex localAction = (baseAction as WorkspaceActionAddIndex);
            if (localAction != null)
            {
                // Convert the newObject to IBusinessObject before passing it to AddIndex method.
                IBusinessObject[] localFolders = new IBusinessObject[localAction.SelectedFolders.Length];
                int i = 0;
                foreach (IBusinessObject eachFolder in localAction.SelectedFolders)
                {
                    // Folders are resolved through the registry so AddIndex receives the registry
                    // instances. Unresolved Ids stay null in place.
                    localFolders[i++] = ObjectRegistry.getInstance().find(eachFolder.Id);
                }
                if (UndoRedoManager.Instance.IsUndoRedoEnabled())
                {
                    localAction.ActingObject = this;
                    localAction.WorkspaceContentChanged = this.IsContainChanged;

                    // The undo snapshot is taken only when at least one folder is selected and the
                    // workspace has top folders. Otherwise ContentBOList is left as the action
                    // supplied it.
                    if (localFolders != null && localFolders.Length > 0 && this.topFolders != null && this.topFolders.Count > 0)
                    {
                        // This records each top folder's aggregate status, indexed flag and index
                        // before AddIndex runs, so undo can put them back. The snapshot must be
                        // built before AddIndex, because AddIndex changes these values.
                        localAction.ContentBOList = new List<WorkspaceActionAddIndex.ContentData>();
                        foreach (AbstractFolder aTopFolder in this.topFolders)
			            {
                            WorkspaceActionAddIndex.ContentData localData = new WorkspaceActionAddIndex.ContentData();

                            localData.BusinessObject = aTopFolder;
                            localData.AggregateStatus = aTopFolder.AggregateStatus;
                            localData.IsIndexed = aTopFolder.Indexer.IsIndexed;
                            // Index is read only when the folder is indexed. Non-indexed folders
                            // store an empty string, so the snapshot never holds a stale index.
                            if (localData.IsIndexed)
                            {
                                localData.Index = aTopFolder.Indexer.Index;
                            }
                            else
                            {
                                localData.Index = "";
                            }

                            localAction.ContentBOList.Add(localData);
			            }                        
                    }
                }
                // AddIndex runs after the snapshot in every case, and its result is returned.
                retData = AddIndex(localFolders);
            }
            return retData;
        }

        /// <summary>
        /// Handler to get Index Error Report.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionGetIndexReport action.</param>
        /// <returns>Returns the index error report action.</returns>
        private Object handleGetIndexErrorReport(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionGetIndexErrorReport)
            {
                // Null is returned when the action is of another type.
                retData = GetIndexErrorReport();
            }
            return retData;
        }

        /// <summary>
        /// Handler to cancel Index Error Changes.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionCancelIndexErrorChanges action.</param>
        /// <returns>Returns true if Index Error Changes are cancelled successfully. Else returns false.</returns>
        private Object handleCancelIndexErrorChanges(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionCancelIndexErrorChanges)
            {
                retData = CancelIndexErrorChanges();
            }
            return retData;
        }

        /// <summary>
        /// Handler to check whether the content is Sorted For Effective Date or not.
        /// </summary>
        /// <param name="baseAction">The WorkspaceActionHasSortedForEffectiveDate action.</param>
        /// <returns>Returns true if the content is Sorted For Effective Date.  False otherwise.</returns>
        private Object handleWorkspaceActionHasSortedForEffectiveDate(AbstractAction baseAction)
        {
            Object retData = null;
            if (baseAction is WorkspaceActionHasSortedForEffectiveDate)
            {
                // The flag is returned boxed. Null means the action type did not match.
                retData = this.HasSortedForEffectiveDate;
            }
            return retData;
        }

    }
}
