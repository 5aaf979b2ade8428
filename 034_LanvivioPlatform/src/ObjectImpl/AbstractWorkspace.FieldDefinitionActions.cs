/*
 * Turns incoming workspace action objects into calls on the workspace's own operations and hands
 * the result back as a plain Object. Each handler takes an AbstractAction, casts it with "as" or
 * tests it with "is" against one concrete action type, and reads that action's data. Business
 * objects arrive as stubs that carry an Id, and each stub is swapped for the instance that
 * ObjectRegistry.getInstance().find returns for it before the workspace method runs. When the
 * action is null or of the wrong type, each handler returns a fixed fallback instead, which may be
 * null, false, 0, String.Empty, Response.Success or a WSBResponse preset to success. Creating a
 * field definition while the current user has transactional actions started also records the
 * action so it can be replayed in order.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common;



namespace Lanvivio.Platform.ObjectImpl
{
	#region Work Space class       // Revision : 4.0
	/// <summary>
  	/// Workspace Implementation
  	/// </summary>
	public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        #region Private Methods
    
        /// <summary>        
        /// Apply Content Custom Field Values
        /// </summary>
        private Object handleWorkspaceActionApplyCustomFieldValues(AbstractAction baseAction)
        {
            // The "as" cast makes a different action type yield null, and then all work is skipped
            // and the preset success response is returned.
            WorkspaceActionApplyCustomFieldValues action = baseAction as WorkspaceActionApplyCustomFieldValues;
            IBusinessObject[] contentObjects;
            // The response starts as success so that a null or mismatched action still gets a
            // usable WSBResponse back instead of null.
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            if (action != null)
            {
                // The array keeps the full stub count, but idx moves only past non-null stubs.
                // Resolved objects therefore fill the front and any unused slots at the end stay
                // null: stubs [a, null, b] give [A, B, null].
                contentObjects = new IBusinessObject[action.BusinessObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubContent in action.BusinessObjects)
                {
                    if (stubContent != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        // A stub only needs to carry an Id. The registry lookup replaces it with
                        // the instance registered under that Id, and those instances are what the
                        // apply call works on.
                        contentObjects[idx++] = reg.find(stubContent.Id);
                    }
                }
                // Whatever ApplyContentCustomFieldValues returns replaces the preset success
                // response, so the caller sees the real outcome.
                wsbResponse = this.ApplyContentCustomFieldValues(contentObjects);
            }
            return wsbResponse;
        }
        /// <summary>
        /// Apply Content Custom Field Values for edit
        /// </summary>
        private Object handleWorkspaceActionApplyCustomFieldValuesForEdit(AbstractAction baseAction)
        {
            // Follows the same flow as the plain content handler. The action's
            // CustomFieldTypeForEdit is passed on to the two-argument
            // ApplyContentCustomFieldValues overload.
            WorkspaceActionApplyCustomFieldValuesForEdit action = baseAction as WorkspaceActionApplyCustomFieldValuesForEdit;
            IBusinessObject[] contentObjects;
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            if (action != null)
            {
                // The same compaction applies here as in the plain handler: null stubs are skipped
                // and the array's trailing slots stay null.
                contentObjects = new IBusinessObject[action.BusinessObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubContent in action.BusinessObjects)
                {
                    if (stubContent != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        contentObjects[idx++] = reg.find(stubContent.Id);
                    }
                }
                // The edit field type limits which custom field values the workspace applies. The
                // result replaces the preset success.
                wsbResponse = this.ApplyContentCustomFieldValues(contentObjects, action.CustomFieldTypeForEdit);
            }
            return wsbResponse;
        } //end handleWorkspaceActionApplyCustomFieldValuesForEdit
        /// <summary>
        /// Apply Group Custom Field Values
        /// </summary>
        private Object handleWorkspaceActionApplyGroupCustomFieldValues(AbstractAction baseAction)
        {
            // Handles groups the same way as the content handlers and falls back to a success
            // WSBResponse when the action does not match.
            WorkspaceActionApplyGroupCustomFieldValues action = baseAction as WorkspaceActionApplyGroupCustomFieldValues;
            IBusinessObject[] groupObjects;
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;

            if (action != null)
            {
                // The array is sized to all stubs, while null group stubs are skipped. For
                // example, two stubs with one null leave the second slot null.
                groupObjects = new IBusinessObject[action.BusinessObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubGroup in action.BusinessObjects)
                {
                    if (stubGroup != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        groupObjects[idx++] = reg.find(stubGroup.Id);
                    }
                }
                // The resolved group instances go to ApplyGroupCustomFieldValues, and its response
                // is returned in place of the preset.
                wsbResponse = this.ApplyGroupCustomFieldValues(groupObjects);
            }
            return wsbResponse;
        } //end handleWorkspaceActionApplyGroupCustomFieldValues

        #region Workspace Settings Management

        //IL-758
        /// <summary>
        /// get WorkspaceSettings
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object handleGetWorkspaceSettings(AbstractAction baseAction)
        {
            // The action carries no data, so only its type is checked. Any other action type, or
            // null, gives null.
            if (baseAction is WorkspaceActionGetWorkspaceSettings)
            {
                return this.GetWorkspaceSettings();                
            }
            return null;
        } //end handleGetWorkspaceSettings

        #endregion

        /// <summary>
        /// Operation to Save Content Permissions
        /// </summary>
        private Object handleSaveContentPermission(AbstractAction baseAction)
        {
            // A non-matching action returns the Response.Success value itself and not a
            // WSBResponse, so callers may receive either form.
            if (baseAction is WorkspaceActionSaveContentPermission)
            {
                return this.SaveContentPermissions();
            }
            return Response.Success;
        }
         /// <summary>
        /// Operation to Apply content group Permissions
        /// </summary>
        private Object handleApplyContentGroupPermissions(AbstractAction baseAction)
        {
            WorkspaceActionApplyGroupPermissions wsAction = baseAction as WorkspaceActionApplyGroupPermissions;

            // Nothing is applied unless the action matches and names a group. In every case the
            // handler returns null, so callers get no outcome from it.
            if (wsAction != null && wsAction.WorkspaceGroup != null)
            {
                ObjectRegistry reg = ObjectRegistry.getInstance();
                // The registered object is cast with "as". If it is not an IWorkspaceUserGroup,
                // null is what reaches ApplyGroupPermissionOnContent.
                IWorkspaceUserGroup wsGroup = reg.find(wsAction.WorkspaceGroup.Id) as IWorkspaceUserGroup;

                this.ApplyGroupPermissionOnContent(wsGroup);
            }
            return null;
        }
         /// <summary>
        /// Operation to Retrieve workspace by date
        /// </summary>
        private Object handleRetrieveWSByDate(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionRetrieveWSByDate action = baseAction as WorkspaceActionRetrieveWSByDate;
            // A non-matching action leaves ret null, and that null is returned unchanged.
            if (action != null)
            {
                // The action's RetrievalDate selects which server state of the workspace is
                // fetched for download, and that result is returned.
                ret = this.RetrieveWorkspaceFromServerForDownload(action.RetrievalDate);
            }
            return ret;
        }
        /// <summary>
        /// Operation to Synchronize
        /// </summary>
        private Object handleSynchronize(AbstractAction baseAction)
        {
            WorkspaceActionSynchronize wsAction = baseAction as WorkspaceActionSynchronize;
            // Only a matching action triggers Synchronize with its LocalFolderInfos. The handler
            // returns null either way.
            if (wsAction != null)
            {
                this.Synchronize(wsAction.LocalFolderInfos);
            }
            return null;
        }

        /// <summary>
        /// Any non-null action, of any type, reads the ConvertIRMDocsToPDF property. Only a null
        /// action gives the boxed fallback false.
        /// </summary>
        public Object handleConvertIRMDocsToPDF(AbstractAction baseAction)
        {
            if (null != baseAction)
            {
                return this.ConvertIRMDocsToPDF;
            }
            return false;
        }

        /// <summary>
        /// Operation to check whether the workspace agreement needs to be accepted
        /// </summary>
        private Object handleNeedToAcceptWorkspaceAgreement(AbstractAction baseAction)
        {
            Object ret = null;
            // This is a type test only. A matching action returns whatever
            // NeedToAcceptWorkspaceAgreement reports, and anything else returns null.
            if (baseAction is WorkspaceActionNeedToAcceptWorkspaceAgreement)
            {
                ret = this.NeedToAcceptWorkspaceAgreement();
            }
            return ret;
        }
       
        /// <summary>
        /// To return weather any content is selected for protection or not 
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleIsAnyContentToProtect(AbstractAction baseAction)
        {
            if (null != baseAction)
            {
                WorkspaceActionIsAnyContentToProtect action = baseAction as WorkspaceActionIsAnyContentToProtect;
                // Returns false when the action is null, of another type, or has a null or empty
                // ContentObjects array. As a result, IsAnyContentToProtect is only reached with at
                // least one element.
                if (null != action && null != action.ContentObjects && 0 != action.ContentObjects.Length)
                {
                    IBusinessObject[] contentObjects = new IBusinessObject[action.ContentObjects.Length];
                    int idx = 0;
                    // Unlike the apply handlers, stubs are not checked for null here, so every
                    // slot is filled in the same order as ContentObjects.
                    foreach (IBusinessObject stubContent in action.ContentObjects)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        contentObjects[idx++] = reg.find(stubContent.Id);
                    }
                    return IsAnyContentToProtect(contentObjects);
                }
            }
            return false;
         }
        /// <summary>
        /// Any non-null action reads the IsDRMEnabled property regardless of its type. A null
        /// action gives false.
        /// </summary>
        public Object handleIsDRMEnabled(AbstractAction baseAction)
        {
            if(null != baseAction)
            {
                return this.IsDRMEnabled;
            }
            return false;
        }
        /// <summary>
        /// Any non-null action returns GetNewlyCreatedContentSize(). A null action returns the
        /// boxed int 0, so callers cannot tell that case apart from a real size of zero.
        /// </summary>
        public Object handleGetNewContentSize(AbstractAction baseAction)
        {
            if (null != baseAction)
            {
                return this.GetNewlyCreatedContentSize();
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// get workspace entry state (CSO or MFA)
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>iMode</returns>
        public Object handleWorkspaceActionGetWorkspaceEntryState(AbstractAction baseAction)
        {
            // Any non-null action returns the workspace's multi-factor authentication mode, and a
            // null action returns WorkspaceEntryResponse.ERROR.
            if (baseAction != null)
            {
                return this.GetMultiFactorAuthenticationMode();
            }
            return WorkspaceEntryResponse.ERROR;
        }
        /// <summary>
        /// Validate the sercurity question answer for challenge question authentication
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>WSBResponse</returns>
        public Object handleWorkspaceActionValidateChallengeAnswer(AbstractAction baseAction)
        {
            // Only a null action produces the default success response. Otherwise the challenge
            // answer on the action is checked and the result of ValidateChallengeAnswer is
            // returned.
            if (baseAction != null)
            {
                WorkspaceActionValidateChallengeAnswer _action = baseAction as WorkspaceActionValidateChallengeAnswer;
                return this.ValidateChallengeAnswer(_action.ChallengeAnswer);
            }
            // The fallback is a fresh WSBResponse with MainResponse set to success, the same shape
            // the validation path returns.
            return new Lanvivio.Common.WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// Validate the one time password
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>WSBResponse</returns>
        public Object handleWorkspaceActionValidateOneTimePassword(AbstractAction baseAction)
        {
            // A null action reports success without validating anything. A non-null action has its
            // OneTimePassword checked by ValidateOneTimePassword.
            if (null != baseAction)
            {
                WorkspaceActionValidateOneTimePassword _action = baseAction as WorkspaceActionValidateOneTimePassword;
                return this.ValidateOneTimePassword(_action.OneTimePassword);
            }
            return new Lanvivio.Common.WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// Validate token received via email or sms selected by the user
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>WSBResponse</returns>
        public Object handleWorkspaceActionValidateOneTimePasswordByDeliveryMethod(AbstractAction baseAction)
        {
            // The password and the delivery method the user picked are passed on together, so the
            // token is checked against that specific channel.
            if (null != baseAction)
            {
                WorkspaceActionValidateOneTimePasswordByDeliveryMethod action
                    = baseAction as WorkspaceActionValidateOneTimePasswordByDeliveryMethod;
                return this.ValidateOneTimePasswordByDeliveryMethod(
                    action.OneTimePassword, 
                    action.DeliveryMethodValue);
            }
            return new Lanvivio.Common.WSBResponse() { MainResponse = Response.Success };
        }

        /// <summary>
        /// Gets list of delivery methods the User can recieve OneTimePassword on
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns>List of delivery methods</returns>
        public Object handleWorkspaceActionGetDeliveryMethodsToSendOneTimePassword(AbstractAction baseAction)
        {
            // Any non-null action returns the result of GetDeliveryMethodsToSendOneTimePassword. A
            // null action returns a success WSBResponse, which is a different type from that list.
            if (null != baseAction)
            {
                return this.GetDeliveryMethodsToSendOneTimePassword();
            }
            return new Lanvivio.Common.WSBResponse() { MainResponse = Response.Success };
        }
        /// <summary>
        /// Send OneTimePassword to the user selected delivery method
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleWorkspaceActionSendDeliveryMethodValue(AbstractAction baseAction)
        {
            // The action gives the chosen delivery method and an IsViewLoadRequired flag, and both
            // are passed unchanged to SendOneTimePasswordToDeliveryMethod.
            if (null != baseAction)
            {
                WorkspaceActionSendDeliveryMethodValue action = baseAction as WorkspaceActionSendDeliveryMethodValue;
                return this.SendOneTimePasswordToDeliveryMethod(action.DeliveryMethodValue, action.IsViewLoadRequired);
            }
            return new Lanvivio.Common.WSBResponse() { MainResponse = Response.Success };
        }

        /// <summary>
        /// Get FieldDefinitions for Type
        /// </summary>
        public Object handleWorkspaceActionGetFieldDefinitionsForType(AbstractAction baseAction)
        {
            // The action's CustomFieldType picks which single-argument GetFieldDefinitions
            // overload result is returned. A null action gives null.
            if (baseAction != null)
            {
                WorkspaceActionGetFieldDefinitionsForType _actGetFieldDefinitionsForType = baseAction as WorkspaceActionGetFieldDefinitionsForType;
                return this.GetFieldDefinitions(_actGetFieldDefinitionsForType.CustomFieldType);
            }
            return null;
        }//end handleWorkspaceActionGetFieldDefinitionsForType
        /// <summary>
        /// Get FieldDefinitions 
        /// IL-754
        /// </summary>
        public Object handleWorkspaceActionGetFieldDefinitions(AbstractAction baseAction)
        {
            // A non-null action of any type returns all field definitions from the parameterless
            // overload.
            if (baseAction != null)
            {
                return this.GetFieldDefinitions();
            }
            return null;
        }//end handleWorkspaceActionGetFieldDefinitions
        /// <summary>
        /// Create New Field Definition.
        /// </summary>
        public Object handleWorkspaceActionCreateFieldDefinition(AbstractAction baseAction)
        {
            Object ret = null;
            if (baseAction != null)
            {
                // A non-matching action leaves ret null, and that null is what is returned.
                WorkspaceActionCreateFieldDefinition _actCreateFieldDefinition = baseAction as WorkspaceActionCreateFieldDefinition;
                if (_actCreateFieldDefinition != null)
                {
                    ICustomField parent = null;
                    // A parent is only looked up when the action names one. Otherwise null is
                    // passed, and the new definition is created without a parent.
                    if (_actCreateFieldDefinition.Parent != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        // The parent is resolved through the registry and cast with "as", so an
                        // object that is not an ICustomField becomes null.
                        parent = reg.find(_actCreateFieldDefinition.Parent.Id) as ICustomField;
                    }

                    // The branch depends on whether the current user has transactional actions
                    // started. Both branches create the definition with the same arguments, but
                    // only this branch records the action.
                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        ret = this.CreateFieldDefinition(parent, _actCreateFieldDefinition.ParentOptionValue, _actCreateFieldDefinition.FieldType);
                        // The action is recorded only when a definition was actually created, so a
                        // null result pushes nothing.
                        if (ret != null)
                        {
                            // The action is given the acting workspace, the current
                            // IsContainChanged flag and a new PropertyList before it is pushed.
                            _actCreateFieldDefinition.ActingObject = this;
                            _actCreateFieldDefinition.WorkspaceContentChanged = this.IsContainChanged;
                            _actCreateFieldDefinition.PropertyList = new Dictionary<string, object>();
                            // The created definition is stored under the key "NewFieldDefinition",
                            // so whatever later reads the pushed action can find the same object.
                            _actCreateFieldDefinition.PropertyList.Add("NewFieldDefinition", ret);
                            // Pushing must come after the properties are filled in, because the
                            // action object is queued with its state at this moment.
                            Context.currentContext.User.PushNextTransactionalAction(_actCreateFieldDefinition);
                        }
                    }
                    else
                    {
                        // Outside a transaction the definition is just created and returned, and
                        // no action is recorded.
                        ret = this.CreateFieldDefinition(parent, _actCreateFieldDefinition.ParentOptionValue, _actCreateFieldDefinition.FieldType);
                    }
                }
                return ret;
            }
            return ret;
        }//end handleWorkspaceActionCreateFieldDefinition
        /// <summary>
        /// Add Custom Field
        /// </summary>
        public Object handleWorkspaceActionAddCustomField(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                // The action's NewFieldDefinition is handed to AddCustomField, and its result is
                // returned. A null action returns null.
                WorkspaceActionAddCustomField _actAddCustomField = baseAction as WorkspaceActionAddCustomField;
                return this.AddCustomField(_actAddCustomField.NewFieldDefinition);
            }
            return null;
        }//end handleWorkspaceActionAddCustomField
        /// <summary>
        /// DeleteCustomFields
        /// IL-754
        /// Deletes ICustomField 
        /// </summary>
        public Object handleWorkspaceActionDeleteCustomFields(AbstractAction baseAction)
        {
            // A mismatched or null action returns null without calling DeleteCustomFields.
            WorkspaceActionDeleteCustomFields _actDeleteCustomFields = baseAction as WorkspaceActionDeleteCustomFields;
            if (_actDeleteCustomFields != null)
            {
                CustomField[] customCustomFields = null;
                // When CustomFields is null or empty, customCustomFields stays null and that null
                // is passed to DeleteCustomFields.
                if (_actDeleteCustomFields.CustomFields != null && _actDeleteCustomFields.CustomFields.Length > 0)
                {
                    int customFieldIndex = 0;
                    customCustomFields = new CustomField[_actDeleteCustomFields.CustomFields.Length];
                    foreach (ICustomField customField in _actDeleteCustomFields.CustomFields)
                    {
                        // This is a direct cast rather than "as", so a registered object that is
                        // not a CustomField throws InvalidCastException instead of becoming null.
                        customCustomFields[customFieldIndex] = (CustomField)ObjectRegistry.getInstance().find(customField.Id);
                        ++customFieldIndex;
                    }
                }
                return this.DeleteCustomFields(customCustomFields);
            }
            return null;
        }
         //end handleWorkspaceActionDeleteCustomFields
        /// <summary>
        /// SaveCustomFieldChanges
        /// IL-754
        /// Saves the Status of the custom Fields
        /// </summary>
        public Object handleWorkspaceActionSaveCustomFieldChanges(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                WorkspaceActionSaveCustomFieldChanges _actSaveCustomFieldsChanges = baseAction as WorkspaceActionSaveCustomFieldChanges;
                // The action's FieldStatus is passed to SaveCustomFieldChanges, and its result is
                // returned. A null action returns null.
                return this.SaveCustomFieldChanges(_actSaveCustomFieldsChanges.FieldStatus);
            }
            return null;
        }//end handleWorkspaceActionSaveCustomFieldChanges
        /// <summary>
        /// IL-754
        /// Updates the active status of the custom fields
        /// </summary>
        public Object handleWorkspaceActionCustomFieldActiveStatus(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                // This handler casts to CustomFieldActiveStatusAction rather than a
                // Workspace-prefixed action type, and passes on its ActiveStatus.
                CustomFieldActiveStatusAction _ActiveStatusAction = baseAction as CustomFieldActiveStatusAction;
                return this.UpdateCustomFielsActiveStauts(_ActiveStatusAction.ActiveStatus);
            }
            return null;

        }
        /// <summary>
        /// IL-754
        /// Discards the custom field changes
        /// </summary>
        public Object handleWorkspaceActionDiscardCustomFieldChanges(AbstractAction baseAction)
        {
            // Any non-null action discards pending custom field changes. A null action returns
            // null without doing anything.
            if (baseAction != null)
            {
                return this.DiscardCustomFieldChanges();
            }
            return null;
        }//end handleWorkspaceActionDiscardCustomFieldChanges
        /// <summary>
        /// SaveCustomFieldPreferences
        /// IL-754
        /// </summary>
        public Object handleWorkspaceActionSaveCustomFieldPreferences(AbstractAction baseAction)
        {
            // Any non-null action saves the custom field preferences, whatever the action type.
            if (baseAction != null)
            {
                return this.SaveCustomFieldPreferences();
            }
            return null;
        }//end handleWorkspaceActionSaveCustomFieldPreferences
        /// <summary>
        /// DisCardCustomFieldPreferences
        /// IL-754
        /// </summary>
        public Object handleWorkspaceActionDiscardCustomFieldPreferences(AbstractAction baseAction)
        {
            // Any non-null action discards the custom field preferences. A null action returns
            // null.
            if (baseAction != null)
            {
                return this.DiscardCustomFieldPreferences();
            }
            return null;
        }//end handleWorkspaceActionDiscardCustomFieldPreferences

        /// <summary>
        /// Challenge question
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleWorkspaceActionGetMultiFactorChallengeQuestion(AbstractAction baseAction)
        {
            // Any non-null action returns the challenge question from
            // GetMultiFactorChallengeQuestion, and a null action returns null.
            if(null != baseAction)
            {
                return GetMultiFactorChallengeQuestion();
            }
            return null;
        }

        /// <summary>
        /// Gets the user mobile numbers
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleWorkspaceActionGetUserMobileNumbers(AbstractAction baseAction)
        {
            // Any non-null action returns GetUserMobileNumbers(). A null action returns null.
            if (null != baseAction)
            {
                return GetUserMobileNumbers();
            }

            return null;
        }



        /// <summary>
        /// Gets the user email
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleWorkspaceActionGetUserEmail(AbstractAction baseAction)
        {
            // Any non-null action returns GetUserEmail(). A null action returns null.
            if (null != baseAction)
            {
                return GetUserEmail();
            }
            return null;
        }

        /// <summary>
        /// Delete the Content in memory upon failure of addition
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleDeleteNewContent(AbstractAction baseAction)
        {
            // Both fallback paths, a wrong action type and an empty or null content list, report
            // Response.Success without deleting anything.
            WorkspaceActionDeleteNewContent _delNewContent = baseAction as WorkspaceActionDeleteNewContent;
            if (_delNewContent != null)
            {
                if (null != _delNewContent.ContentObjects && 
                    0 != _delNewContent.ContentObjects.Length)
                {
                    IBusinessObject[] contentObjects = new IBusinessObject[_delNewContent.ContentObjects.Length];
                    int idx = 0;
                    // Stubs are not checked for null here, so each ContentObjects entry fills the
                    // next slot in order.
                    foreach (IBusinessObject stubObj in _delNewContent.ContentObjects)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        contentObjects[idx++] = reg.find(stubObj.Id);
                    }
                    // The resolved content instances are passed to DeleteNewlyCreatedContent, and
                    // its result is returned in place of the success value.
                    return DeleteNewlyCreatedContent(contentObjects);
                }
                return Response.Success;
            }

            return Response.Success;
        }   //End of handleDeleteNewContent() method

        public Object handleSetStagingPermissions(AbstractAction baseAction)
        {
            WorkspaceActionSetStagingPermissions _action = baseAction as WorkspaceActionSetStagingPermissions;
            if (_action != null)
            {
                // With content objects, staging permissions are set on just those items. Without
                // them, the parameterless overload is used instead.
                if(null != _action.ContentObjects && 
                    0 != _action.ContentObjects.Length)
                {
                    IBusinessObject[] contentObjects = new IBusinessObject[_action.ContentObjects.Length];
                    int idx = 0;
                    foreach (IBusinessObject stubObj in _action.ContentObjects)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        contentObjects[idx++] = reg.find(stubObj.Id);
                    }
                    this.SetStagingPermissions(contentObjects);
                    // Both overload paths return true no matter what SetStagingPermissions does.
                    // Only a mismatched action returns false.
                    return true;
                }
                this.SetStagingPermissions();
                return true;
            }
            return false;
        }   //End of handleSetStagingPermissions() method

        /// <summary>
        /// Get Groups to send alert mail
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleGetGroupsToSendAlert(AbstractAction baseAction)
        {
            // The action is not inspected at all, so even a null action returns
            // GetGroupsToSendAlert().
            return GetGroupsToSendAlert();
        }   //End of handleGetGroupsToSendAlert() Method

        /// <summary>
        /// Get list of ContentNote
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleGetContentNote(AbstractAction baseAction)
        {
            WorkspaceActionGetContentNote _action = baseAction as WorkspaceActionGetContentNote;
            // A null ContentObjects array leads to the fallback, but an empty array still calls
            // GetContentNote with zero items.
            if (null != _action && null != _action.ContentObjects)
            {
                IBusinessObject[] contentObjects = new IBusinessObject[_action.ContentObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubObj in _action.ContentObjects)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    contentObjects[idx++] = reg.find(stubObj.Id);
                }
                return GetContentNote(contentObjects);
            }   //End of if (null != action)

            // The no-action fallback is String.Empty, so callers get an empty note rather than
            // null.
            return String.Empty;
        }   //End of handleGetContentNote() method

        /// <summary>
        /// Set/update Content note
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleSetContentNote(AbstractAction baseAction)
        {
            WorkspaceActionSetContentNote _action = baseAction as WorkspaceActionSetContentNote;
            // As in the getter, only a null ContentObjects array is skipped, so an empty array
            // still calls SetContentNote.
            if (null != _action && null != _action.ContentObjects)
            {
                //Convert stub content objects into actual objects
                IBusinessObject[] contentObjects = new IBusinessObject[_action.ContentObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubObj in _action.ContentObjects)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    contentObjects[idx++] = reg.find(stubObj.Id);
                }
                // The same note is applied to every resolved content object in one call.
                return SetContentNote(contentObjects, _action.Note);
            }   //End of if (null != _action && null != _action.ContentObjects)

            return Response.Success;
        }   //End of handleSetContentNote() Method

        /// <summary>
        /// Get Effect Date
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleGetEffectiveDate(AbstractAction baseAction)
        {
            WorkspaceActionGetEffectiveDate _action = baseAction as WorkspaceActionGetEffectiveDate;
            // A null action or null ContentObjects array returns null. An empty array still calls
            // GetEffectiveDate.
            if (null != _action && null != _action.ContentObjects)
            {
                IBusinessObject[] contentObjects = new IBusinessObject[_action.ContentObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubObj in _action.ContentObjects)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    contentObjects[idx++] = reg.find(stubObj.Id);
                }
                return GetEffectiveDate(contentObjects);
            }   //End of if (null != action)

            return null;
        }   //End of handleGetEffectiveDate() method

        /// <summary>
        /// Set Groups to send email alert
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleSetGroupsToSendAlert(AbstractAction baseAction)
        {
            WorkspaceActionSetGroupsToSendAlert _action = baseAction as WorkspaceActionSetGroupsToSendAlert;
            // SelectedGroups must be non-null. An empty selection still calls SetGroupsToSendAlert
            // with zero groups.
            if ((null != _action) && (null != _action.SelectedGroups))
            {
                IBusinessObject[] groupObjects = new IBusinessObject[_action.SelectedGroups.Length];
                int idx = 0;
                foreach (IBusinessObject stubGroup in _action.SelectedGroups)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    groupObjects[idx++] = reg.find(stubGroup.Id);
                }
                // The resolved groups are passed to SetGroupsToSendAlert, and its result is
                // returned. Without a matching action the fallback is Response.Success.
                return SetGroupsToSendAlert(groupObjects);
            }
            return Response.Success;
        }   //End of handleSetGroupsToSendAlert() method

        /// <summary>
        /// Get All Permissioned Groups
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        public Object handleGetAllPermissionedGroups(AbstractAction baseAction)
        {
            // The action is ignored, so any call, even with null, returns
            // GetAllPermissionedGroups().
            return GetAllPermissionedGroups();
        }   //End of handleGetAllPermissionedGroups() Method

        /// <summary>
        /// Resolves the content stubs and returns whether their permissions conflict. A mismatched
        /// action or null ContentObjects array gives false.
        /// </summary>
        public Object handleIsConflictingPermission(AbstractAction baseAction)
        {
            WorkspaceActionIsConflictingPermission _action = baseAction as WorkspaceActionIsConflictingPermission;
            if ((null != _action) && (null != _action.ContentObjects))
            {
                IBusinessObject[] contentObjects = new IBusinessObject[_action.ContentObjects.Length];
                int idx = 0;
                foreach (IBusinessObject stubObj in _action.ContentObjects)
                {
                    ObjectRegistry reg = ObjectRegistry.getInstance();
                    contentObjects[idx++] = reg.find(stubObj.Id);
                }
                return IsConflictingPermissionsForContent(contentObjects);
            }
            return false;
        }//handleIsConflictingPermission

        /// <summary>
        /// Ignores the action and reports whether any newly created content already carries
        /// permissions.
        /// </summary>
        private Object handleIsAnyNewContentPermissioned(AbstractAction baseAction)
        {
            return IsAnyNewlyCreatedContentPermissioned();
        }
        /// <summary>
        /// Ignores the action and reports whether any content in the workspace carries permissions.
        /// </summary>
        private Object handleIsAnyContentPermissioned(AbstractAction baseAction)
        {
            return IsAnyContentPermissioned();
        }
        /// <summary>
        /// Undelete WorkspaceGroups
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object handleUnDeleteWorkspaceGroups(AbstractAction baseAction)
        {
            WorkspaceActionUnDeleteWorkspaceGroups deleteWorkspaceGroups = baseAction as WorkspaceActionUnDeleteWorkspaceGroups;
            IBusinessObject[] groupObjects;
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            // Both the action type and its Items array must be present. Otherwise the preset
            // success WSBResponse is returned untouched.
            if (deleteWorkspaceGroups != null && deleteWorkspaceGroups.Items!=null)
            {
                // Null items are skipped while the array keeps its full length, so items [g1,
                // null] give [G1, null].
                groupObjects = new IBusinessObject[deleteWorkspaceGroups.Items.Length];
                int idx = 0;
                foreach (IBusinessObject item in deleteWorkspaceGroups.Items)
                {
                    if (item != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        groupObjects[idx++] = reg.find(item.Id);
                    }
                }
                // The action's UnDeleteUsers flag is passed along with the groups, so restoring
                // groups can restore their users too.
                wsbResponse = this.UnDeleteWorkspaceGroups(groupObjects,deleteWorkspaceGroups.UnDeleteUsers);
            }
            return wsbResponse;
        }//handleUnDeleteWorkspaceGroups

        /// <summary>
        /// Delete WorkspaceGroups
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object handleDeleteWorkspaceGroups(AbstractAction baseAction)
        {
            WorkspaceActionDeleteWorkspaceGroups deleteWorkspaceGroups = baseAction as WorkspaceActionDeleteWorkspaceGroups;
            IBusinessObject[] groupObjects;
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            // Both the action and its Items array must be non-null. Otherwise the preset success
            // WSBResponse is returned.
            if (deleteWorkspaceGroups != null && deleteWorkspaceGroups.Items != null)
            {
                // As in the undelete handler, null items leave trailing null slots in
                // groupObjects.
                groupObjects = new IBusinessObject[deleteWorkspaceGroups.Items.Length];
                int idx = 0;
                foreach (IBusinessObject item in deleteWorkspaceGroups.Items)
                {
                    if (item != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        groupObjects[idx++] = reg.find(item.Id);
                    }
                }
                // The DeleteUsers flag is passed along with the resolved groups, so deleting
                // groups can remove their users too.
                wsbResponse = this.DeleteWorkspaceGroups(groupObjects,deleteWorkspaceGroups.DeleteUsers);
            }
            return wsbResponse;
        }//end handleDeleteWorkspaceGroups

        /// <summary>
        /// Delete WorkspaceUser
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private Object handleDeleteWorkspaceUser(AbstractAction baseAction)
        {
            WorkspaceActionDeleteWorkspaceUser deleteWorkspaceUser = baseAction as WorkspaceActionDeleteWorkspaceUser;
            IBusinessObject[] userObjects;
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            // Requires a matching action with non-null Items. Otherwise the preset success
            // WSBResponse is returned.
            if (deleteWorkspaceUser != null && deleteWorkspaceUser.Items != null)
            {
                userObjects = new IBusinessObject[deleteWorkspaceUser.Items.Length];
                int idx = 0;
                foreach (IBusinessObject userItem in deleteWorkspaceUser.Items)
                {
                    if (userItem != null)
                    {
                        ObjectRegistry reg = ObjectRegistry.getInstance();
                        userObjects[idx++] = reg.find(userItem.Id);
                    }
                }
                // The resolved users and the action's AlertNote go to DeleteWorkspaceUsers, and
                // its response replaces the preset success.
                wsbResponse = this.DeleteWorkspaceUsers(userObjects,deleteWorkspaceUser.AlertNote);
            }
            return wsbResponse;
        }//handleDeleteWorkspaceUser

        /// <summary>
        /// Requires both a matching action and non-null UserDetails. Otherwise null is returned
        /// without creating a user.
        /// </summary>
        private Object handleCreateWorkspaceUserWithoutAdd(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionCreateWorkspaceUserWithoutAdd action = baseAction as WorkspaceActionCreateWorkspaceUserWithoutAdd;
            if (null != action
                &&  null != action.UserDetails)
            {
                ret = CreateWorkspaceUserWithoutAdd(action.UserDetails);
            }
            return ret;
        } //end handleCreateWorkspaceUserWithoutAdd
        /// <summary>
        /// Calls GetUserById only when the action matches and carries a UserId, and returns null
        /// otherwise.
        /// </summary>
        private Object handleGetUserById(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionGetUserById action = baseAction as WorkspaceActionGetUserById;
            if (null != action
                && null != action.UserId)
            {
                ret = GetUserById(action.UserId);
            }
            return ret;
        } //end handleGetUserById
        /// <summary>
        /// Calls GetUserByUserId under the same conditions as the Id lookup above, and returns null
        /// otherwise.
        /// </summary>
        private Object handleGetUserByUserId(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionGetUserByUserId action = baseAction as WorkspaceActionGetUserByUserId;
            if (null != action
                && null != action.UserId)
            {
                ret = GetUserByUserId(action.UserId);
            }
            return ret;
        } //end handleGetUserByUserId
        /// <summary>
        /// Creates a workspace group from GroupDetails only when both the action and its details
        /// are present, and returns null otherwise.
        /// </summary>
        private Object handleCreateWorkspaceGroup(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionCreateWorkspaceGroup action = baseAction as WorkspaceActionCreateWorkspaceGroup;
            if (null != action
                && null != action.GroupDetails)
            {
                ret = CreateWorkspaceGroup(action.GroupDetails);
            }
            return ret;
        } //end handleCreateWorkspaceGroup
        /// <summary>
        /// Adds a group from GroupDetails only when both the action and its details are present,
        /// and returns null otherwise.
        /// </summary>
        private Object handleAddWorkspaceGroup(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionAddWorkspaceGroup action = baseAction as WorkspaceActionAddWorkspaceGroup;
            if (null != action
                && null != action.GroupDetails)
            {
                ret = AddWorkspaceGroup(action.GroupDetails);
            }
            return ret;
        } //end handleAddWorkspaceGroup
        /// <summary>
        /// Copies the action's AvId onto the workspace's AvId property. The handler returns null
        /// whether or not the copy happened.
        /// </summary>
        private Object handleWorkspaceActionSetAvID(AbstractAction baseAction)
        {
            WorkspaceActionSetAvID action = baseAction as WorkspaceActionSetAvID;
            if (null != action)
            {
                AvId = action.AvId;
            }
            return null;
        }

        private Object handleWorkspaceActionGetAvID(AbstractAction baseAction)
        {
            Object ret = null;
            // Reads AvId only for a matching action type. Anything else returns null.
            if (baseAction is WorkspaceActionGetAvID)
            {
                ret = AvId;
            }

            return ret;
        }
        /// <summary>
        /// Copies the action's DealCurrency onto the workspace's DealCurrency property. The handler
        /// always returns null.
        /// </summary>
        private Object handleWorkspaceActionSetDealCurrency(AbstractAction baseAction)
        {
            WorkspaceActionSetDealCurrency action = baseAction as WorkspaceActionSetDealCurrency;
            if (null != action)
            {
                DealCurrency = action.DealCurrency;
            }
            return null;
        }

        private Object handleWorkspaceActionGetDealCurrency(AbstractAction baseAction)
        {
            Object ret = null;
            // Reads DealCurrency only for a matching action type. Anything else returns null.
            if (baseAction is WorkspaceActionGetDealCurrency)
            {
                ret = DealCurrency;
            }

            return ret;
        }
        /// <summary>
        /// Requires a matching action with UserDetails. Otherwise null is returned without calling
        /// CreateWorkspaceUser.
        /// </summary>
        private Object handleCreateWorkspaceUser(AbstractAction baseAction)
        {
            Object ret = null;
            WorkspaceActionCreateWorkspaceUser action = baseAction as WorkspaceActionCreateWorkspaceUser;
            if (null != action
                && null != action.UserDetails)
            {
                ret = CreateWorkspaceUser(action.UserDetails);
            }
            return ret;
        } //end handleCreateWorkspaceUser

    }
    #endregion
}
