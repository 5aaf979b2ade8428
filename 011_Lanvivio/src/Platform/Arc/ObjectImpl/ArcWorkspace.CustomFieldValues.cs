/*
 * Handles the custom-field, multi-factor entry, deleted-document and persistence work of the ARC
 * workspace. ApplyCFValues merges edited custom-field definitions with the existing value objects
 * into one list, and that list replaces the custom fields of the target business object.
 * GetMultiFactorEntry wraps GetMultiFactorEntryImpl, which asks the server for entry and turns
 * each refusal state into a typed exception; the wrapper can retry when the server reports
 * offline. The Get...WhereCustomFieldsRequire methods filter newly created groups, folders and
 * documents. GetObjectData and the serialization constructor must use the same key names so that a
 * saved workspace can be restored.
 */
#region using
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.AlertText;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using System.Xml.XPath;
#endregion

namespace Lanvivio.Platform.Arc.ObjectImpl
{
  public partial class ArcWorkspace : AbstractWorkspace, ISerializable
  {
    /// <summary>
    /// Builds one value per definition that is marked for edit. It reuses the value in fieldValues
    /// whose CustomField.FieldId matches, or else creates a new value registered to this workspace.
    /// Definitions not marked for edit carry their existing values over unchanged. Example: A is
    /// edited to "x" and B is not edited, and fieldValues holds B's value; the list then gets a new
    /// value for A and B's existing value.
    /// </summary>
    public override void ApplyCFValues(IBusinessObject businessObject, ICustomFieldValue[] fieldValues,
      ICustomField[] fieldDefinitions)
    {
      // Collects every value that will replace the business object's custom fields; the final pass
      // checks membership so it does not add the same value twice.
      List<Platform.ObjectImpl.CustomFieldValue> list = new List<Platform.ObjectImpl.CustomFieldValue>();
      if (fieldDefinitions != null && fieldDefinitions.Length != 0)
      {
        foreach (ICustomField fieldDefinition in fieldDefinitions)
        {
          // Set when no existing value matches, meaning a new value object must be created; it is
          // reset for each child.
          bool flag = false;
          if (fieldDefinition != null)
          {
            if (fieldDefinition.IsSelectedForValueEdit)
            {
              // An empty value or one carrying an ErrorCode is skipped, so text from the editor
              // that failed validation is never written.
              if (!string.IsNullOrEmpty(fieldDefinition.FieldValue) &&
                  string.IsNullOrEmpty(fieldDefinition.ErrorCode))
              {
                // For SelectOne fields the localized placeholder option, compared
                // case-insensitively through ToUpper, means nothing was chosen. It is not stored
                // here; the final pass below clears such values instead.
                if (!((fieldDefinition.FieldValue.ToUpper() ==
                       ILResources.GetString("CF_SelectOptionItem").ToUpper()) &&
                      fieldDefinition.DataType == DataTypes.SelectOne))
                {
                  if (fieldValues == null || fieldValues.Length == 0)
                  {
                    flag = true;
                  }
                  else
                  {
                    // Array.Find returns the first value whose definition has the same FieldId, or
                    // null when none matches.
                    ICustomFieldValue customFieldValue =
                      Array.Find<ICustomFieldValue>(fieldValues, (cfValObj) =>
                        cfValObj.CustomField.FieldId == fieldDefinition.FieldId);
                    if (customFieldValue == null)
                    {
                      flag = true;
                    }
                    else
                    {
                      // OldFieldValue is given the same text, so the old and current values agree
                      // after the apply.
                      customFieldValue.UpdateFieldValue(fieldDefinition.FieldValue);
                      ((Platform.ObjectImpl.CustomFieldValue)customFieldValue).OldFieldValue = fieldDefinition.FieldValue;
                      list.Add(customFieldValue as Platform.ObjectImpl.CustomFieldValue);
                    }
                  }

                  if (flag)
                  {
                    // A new value is put online and registered under this workspace id before it
                    // is linked to its definition and business object. AppliedTo becomes null when
                    // businessObject is not an AbstractBusinessObject, because the cast uses as.
                    Platform.ObjectImpl.CustomFieldValue item = new Platform.ObjectImpl.CustomFieldValue(this);
                    item.online();
                    item.register(this.Id.WorkspaceId);
                    item.CustomField = fieldDefinition;
                    item.AppliedTo = businessObject as Platform.ObjectImpl.AbstractBusinessObject;
                    item.SetFieldValue(fieldDefinition.FieldValue);
                    item.OldFieldValue = fieldDefinition.FieldValue;
                    list.Add(item);
                  }
                }
              }

              // Children are visited only when the parent is marked for edit, and each child is
              // matched on its own, whether or not the parent itself produced a value.
              if (fieldDefinition.Childrens != null && fieldDefinition.Childrens.Length != 0)
              {
                foreach (ICustomField childCustomField in fieldDefinition.Childrens)
                {
                  flag = false;
                  if (childCustomField != null)
                  {
                    if (childCustomField.IsSelectedForValueEdit)
                    {
                      // Applies the same three checks as the parent, written as a single
                      // condition.
                      if (!string.IsNullOrEmpty(childCustomField.FieldValue) &&
                          string.IsNullOrEmpty(childCustomField.ErrorCode) &&
                          (!(childCustomField.FieldValue.ToUpper() ==
                             ILResources.GetString("CF_SelectOptionItem").ToUpper()) ||
                           childCustomField.DataType != DataTypes.SelectOne))
                      {
                        if (fieldValues == null || fieldValues.Length == 0)
                        {
                          flag = true;
                        }
                        else
                        {
                          ICustomFieldValue customFieldValue = Array.Find<ICustomFieldValue>(fieldValues,
                            (cfValObj) => cfValObj.CustomField.FieldId == childCustomField.FieldId);
                          if (customFieldValue == null)
                          {
                            flag = true;
                          }
                          else
                          {
                            customFieldValue.UpdateFieldValue(childCustomField.FieldValue);
                            ((Platform.ObjectImpl.CustomFieldValue)customFieldValue).OldFieldValue =
                              childCustomField.FieldValue;
                            list.Add(customFieldValue as Platform.ObjectImpl.CustomFieldValue);
                          }
                        }

                        if (flag)
                        {
                          Platform.ObjectImpl.CustomFieldValue customFieldValue = new Platform.ObjectImpl.CustomFieldValue(this);
                          customFieldValue.online();
                          customFieldValue.register(this.Id.WorkspaceId);
                          customFieldValue.CustomField = childCustomField;
                          customFieldValue.AppliedTo = businessObject as Platform.ObjectImpl.AbstractBusinessObject;
                          customFieldValue.SetFieldValue(childCustomField.FieldValue);
                          customFieldValue.OldFieldValue = childCustomField.FieldValue;
                          list.Add(customFieldValue);
                        }
                      }
                    }
                    else if (fieldValues != null && fieldValues.Length != 0)
                    {
                      ICustomFieldValue customFieldValue = Array.Find<ICustomFieldValue>(fieldValues,
                        (cfValObj) => cfValObj.CustomField.FieldId == childCustomField.FieldId);
                      if (customFieldValue != null)
                      {
                        list.Add(customFieldValue as Platform.ObjectImpl.CustomFieldValue);
                      }
                    }
                  }
                }
              }
            }
            else if (fieldValues != null && fieldValues.Length != 0)
            {
              ICustomFieldValue customFieldValue = Array.Find<ICustomFieldValue>(fieldValues,
                (cfValObj) => cfValObj.CustomField.FieldId == fieldDefinition.FieldId);
              if (customFieldValue != null)
              {
                list.Add(customFieldValue as Platform.ObjectImpl.CustomFieldValue);

                if ((fieldDefinition as Platform.ObjectImpl.CustomField).AllChildrens != null &&
                    (fieldDefinition as Platform.ObjectImpl.CustomField).AllChildrens.Count > 0)
                {
                  foreach (Platform.ObjectImpl.CustomField childCF in (fieldDefinition as Platform.ObjectImpl.CustomField).AllChildrens)
                  {
                    ICustomFieldValue customFieldValue2 = Array.Find<ICustomFieldValue>(fieldValues,
                      (cfValObj) => cfValObj.CustomField.FieldId == childCF.FieldId);
                    if (customFieldValue2 != null)
                    {
                      list.Add(customFieldValue2 as Platform.ObjectImpl.CustomFieldValue);
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Null fieldValues is treated as empty. Any incoming value whose definition now holds no
      // text, or the placeholder for a SelectOne field, is blanked and marked Updated so the
      // clearing is saved.
      foreach (ICustomFieldValue fieldValue in fieldValues ?? new ICustomFieldValue[0])
      {
        if (
          (fieldValue.CustomField.DataType == DataTypes.SelectOne &&
           (string.IsNullOrEmpty(fieldValue.CustomField.FieldValue) ||
            fieldValue.CustomField.FieldValue.ToUpper() ==
            ILResources.GetString("CF_SelectOptionItem").ToUpper())) ||
          string.IsNullOrEmpty(fieldValue.CustomField.FieldValue))
        {
          Platform.ObjectImpl.CustomFieldValue item = fieldValue as Platform.ObjectImpl.CustomFieldValue;
          // Values that were reused above are already in the list and are skipped, which keeps
          // them from being added twice.
          if (item != null && !list.Contains(item))
          {
            item.FieldValue = string.Empty;
            item.setStatus(ChangeStatus.Updated);
            list.Add(item);
          }
        }
      }

      // An MnADocument does not return here, so the type checks that follow still run for it.
      if (businessObject is MnADocument)
      {
        (businessObject as MnADocument).SetCustomFields(list);
      }

      if (businessObject is MnAFolder)
      {
        (businessObject as MnAFolder).SetCustomFields(list);
        return;
      }

      if (businessObject is ArcWorkspaceUserGroup)
      {
        (businessObject as ArcWorkspaceUserGroup).SetCustomFieldValues(list);
        return;
      }

      // For a workspace, the list replaces this instance's customFields field.
      if (businessObject is ArcWorkspace)
      {
        this.customFields = list;
      }
    }

    /// <summary>
    /// Loads the definitions on the first lookup through GetFieldDefinitions, then searches them in
    /// order and returns the first definition with the given FieldId, or null. The foreach casts
    /// every item to Platform.ObjectImpl.CustomField.
    /// </summary>
    public ICustomField GetCustomFieldById(string fieldId)
    {
      if (FieldDefinitions == null)
      {
        GetFieldDefinitions();
      }

      if (FieldDefinitions != null)
      {
        foreach (Platform.ObjectImpl.CustomField item in FieldDefinitions)
        {
          if (item.FieldId == fieldId)
          {
            return item;
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Contacts the server only when entry has not yet been validated, the workspace was not loaded
    /// locally, the user is online and the workspace is secured. Otherwise it returns a new,
    /// unchanged WSBResponse. The communicator call stores its outcome on the context user as
    /// WorkspaceEntryState and ErrorCode, so these must be read after that call.
    /// </summary>
    private WSBResponse GetMultiFactorEntryImpl(string oneTimePassword, string challengeAnswer, string MobileNumber)
    {
      WSBResponse wSBResponse = new WSBResponse();
      if (!is2FAValidated && !LoadFromLocally && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online &&
          IsSecuredWorkspace)
      {
        getCommunicator().GetWorkspaceEntry(getWorkSpaceID(), Context.currentContext.User, oneTimePassword,
          challengeAnswer, MobileNumber);
        WorkspaceEntryResponse workspaceEntryState = Context.currentContext.User.WorkspaceEntryState;
        if (workspaceEntryState != WorkspaceEntryResponse.ALLOW)
        {
          // The workspace is marked dirty on every refused entry, before any exception is thrown.
          MarkDirty();
          MultiFactorAuthenticationException ex = new MultiFactorAuthenticationException();
          // ACCEPT_SPLASH, ASK_QUESTION, OTP and SELECT_OTP_DELIVERY_OPTION become a
          // MultiFactorAuthenticationException with an error code the caller can use to prompt.
          // BLOCK and OFFLINE throw other exception types at once.
          if (workspaceEntryState == WorkspaceEntryResponse.ACCEPT_SPLASH)
          {
            ((ILCBaseApplicationException)ex).ErrorCode = "MultiFactorAuthentication_AcceptSplash";
          }
          else
          {
            if (workspaceEntryState == WorkspaceEntryResponse.BLOCK)
            {
              // A block that carries this server error code or a session-expired code is rethrown
              // with that meaning. The user's ErrorCode is cleared first so the stale code does
              // not affect the next attempt.
              if (Context.currentContext.User.ErrorCode == "IL_ARC_400_32_10")
              {
                ((ILCBaseApplicationException)ex).ErrorCode = "IL_ARC_400_32_10";
                Context.currentContext.User.ErrorCode = string.Empty;
                throw ex;
              }

              if (Context.currentContext.User.ErrorCode == "SessionExpiredException")
              {
                SessionExpiredException ex2 = new SessionExpiredException();
                Context.currentContext.User.ErrorCode = string.Empty;
                throw ex2;
              }

              // Any other block becomes a PermissionException with the entry-blocked code.
              PermissionException ex3 = new PermissionException();
              ((ILCBaseApplicationException)ex3).ErrorCode = "MultiFactorAuthentication_EntryBlocked";
              throw ex3;
            }

            // This offline code is the one GetMultiFactorEntry may retry on.
            if (workspaceEntryState == WorkspaceEntryResponse.OFFLINE)
            {
              PermissionException ex4 = new PermissionException();
              ((ILCBaseApplicationException)ex4).ErrorCode = "MultiFactorAuthentication_Offline";
              throw ex4;
            }

            if (workspaceEntryState == WorkspaceEntryResponse.ASK_QUESTION)
            {
              ((ILCBaseApplicationException)ex).ErrorCode = "MultiFactorAuthentication_SecurityQuestion";
            }
            else if (workspaceEntryState == WorkspaceEntryResponse.OTP)
            {
              ((ILCBaseApplicationException)ex).ErrorCode = "MultiFactorAuthentication_OneTimePassword";
            }
            else if (workspaceEntryState == WorkspaceEntryResponse.SELECT_OTP_DELIVERY_OPTION)
            {
              ((ILCBaseApplicationException)ex).ErrorCode = "MultiFactorAuthentication_OtpDeliveryOption";
              // The delivery-option prompt carries the user's mobile numbers and email so that one
              // of them can be chosen.
              ex.MobileNumbers = Context.currentContext.User.MobileNummbers;
              ex.Email = Context.currentContext.User.Email;
            }
          }

          wSBResponse.MainResponse = Response.Failure;
          // The workspace id is attached so the handler knows which workspace needs the prompt.
          ex.WorkspaceId = getWorkSpaceID();
          throw ex;
        }

        // On ALLOW both validation flags are set and the workspace is added to the user's entered
        // list; after that, calls skip the server check through is2FAValidated.
        this.is2FAValidated = true;
        this.Is2FAValidatedForClone = true;
        wSBResponse.MainResponse = Response.Success;
        if (Context.currentContext.User != null)
        {
          Context.currentContext.User.AddWorkspaceTo2FAEnteredList(getWorkSpaceID());
        }
      }

      return wSBResponse;
    }

    /// <summary>
    /// Delegates to GetMultiFactorEntryImpl. Only a PermissionException with the offline code, and
    /// only when the configured ClientName matches one specific value (case-insensitively), leads
    /// to retries. Every other exception is rethrown.
    /// </summary>
    public override WSBResponse GetMultiFactorEntry(string oneTimePassword, string challengeAnswer,
      string MobileNumber)
    {
      WSBResponse result = new WSBResponse();
      try
      {
        return this.GetMultiFactorEntryImpl(oneTimePassword, challengeAnswer, MobileNumber);
      }
      catch (PermissionException ex)
      {
        if (string.Compare(BusinessConfiguration.GetConfigurationValue("ClientName"), "meltevel", true) == 0)
        {
          if ((ex != null) && (string.Compare(ex.ErrorCode, "MultiFactorAuthentication_Offline", true) == 0))
          {
            // MaxILPAPIRetries falls back to 5 when it is missing, unparsable or zero. A negative
            // value skips the loop, so the method returns the empty WSBResponse created above.
            var maxRetries = 0;
            int.TryParse(BusinessConfiguration.GetConfigurationValue("MaxILPAPIRetries"), out maxRetries);
            if (maxRetries == 0)
            {
              maxRetries = 5;
            }
            if (maxRetries > 0)
            {
              var counter = 0;
              Exception remaining = null;
              for (counter = 0; counter < maxRetries; counter++)
              {
                // The wait grows by a minute per attempt: 1 minute before the first retry, 2
                // before the second, and so on. With the default of 5 retries that adds up to 15
                // minutes, and the calling thread stays blocked throughout.
                Thread.Sleep((int)TimeSpan.FromMinutes(counter + 1).TotalMilliseconds);
                try
                {
                  result = this.GetMultiFactorEntryImpl(oneTimePassword, challengeAnswer, MobileNumber);
                  remaining = null;
                  break;
                }
                catch (PermissionException ex1)
                {
                  remaining = ex1;
                  // A PermissionException with any other code ends the retries and is rethrown; so
                  // is any other exception type.
                  if ((ex1 == null) || (string.Compare(ex1.ErrorCode, "MultiFactorAuthentication_Offline", true) != 0))
                  {
                    throw ex1;
                  }
                }
                catch (Exception ex2)
                {
                  remaining = ex2;
                  throw ex2;
                }
              }
              // When every retry still reports offline, the last such exception is thrown. A
              // successful attempt breaks out early, and its result is returned below.
              if (counter >= maxRetries && remaining != null)
              {
                throw remaining;
              }
            }
          }
          else
          {
            throw ex;
          }
        }
        else
        {
          throw ex;
        }
        
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return result;
    }

    /// <summary>
    /// Returns an empty array unless custom fields are enabled. Otherwise it returns the newly
    /// created groups for which HasRequireCustomFields is false.
    /// </summary>
    public override IBusinessObject[] GetGroupWhereCustomFieldsRequire()
    {
      List<WorkspaceUserGroup> list = new List<WorkspaceUserGroup>();
      if (IsCustomFieldEnabled)
      {
        List<WorkspaceUserGroup> newlyCreatedGroups = GetNewlyCreatedGroups();
        if (newlyCreatedGroups != null && newlyCreatedGroups.Count > 0)
        {
          foreach (WorkspaceUserGroup item in newlyCreatedGroups)
          {
            if (!((AbstractBusinessObject)item).HasRequireCustomFields())
            {
              list.Add(item);
            }
          }
        }
      }

      return list.ToArray();
    }

    public override IBusinessObject[] GetFolderWhereCustomFieldsRequire()
    {
      List<AbstractContent> list = new List<AbstractContent>();
      // Unlike groups, folders also require CustomFieldStatus NONE and a status published to the
      // server before any are returned.
      if (IsCustomFieldEnabled && CustomFieldStatus == Lanvivio.Common.CustomFieldStatus.NONE && IsCustomFieldStatusServerPublished)
      {
        foreach (AbstractContent newlyCreatedFolder in GetWorkspaceHelper().GetNewlyCreatedFolders())
        {
          if (!((AbstractBusinessObject)newlyCreatedFolder).HasRequireCustomFields())
          {
            list.Add(newlyCreatedFolder);
          }
        }
      }

      return list.ToArray();
    }

    public override IBusinessObject[] GetContentWhereCustomFieldsRequire()
    {
      List<AbstractContent> list = new List<AbstractContent>();
      // Applies the same gate and filter as the folder version, but to newly created documents.
      if (IsCustomFieldEnabled && CustomFieldStatus == Lanvivio.Common.CustomFieldStatus.NONE && IsCustomFieldStatusServerPublished)
      {
        foreach (AbstractContent newlyCreatedDocument in GetWorkspaceHelper().GetNewlyCreatedDocuments())
        {
          if (!((AbstractBusinessObject)newlyCreatedDocument).HasRequireCustomFields())
          {
            list.Add(newlyCreatedDocument);
          }
        }
      }

      return list.ToArray();
    }

    /// <summary>
    /// Does nothing for a null folder or an empty list. Each document is attached under the smart
    /// folder, registered to this workspace, given the localized deleted-documents path and marked
    /// Updated.
    /// </summary>
    public void SetDeletedDocsSmartFolder(AbstractFolder smartFolder, List<AbstractDocument> documentObjects)
    {
      if (smartFolder != null && documentObjects != null && documentObjects.Count > 0)
      {
        foreach (AbstractDocument documentObject in documentObjects)
        {
          smartFolder.addChild(documentObject);
          documentObject.online();
          documentObject.register(base.Id.WorkspaceId);
          documentObject.setParent(smartFolder);
          documentObject.SetDocumentWorkspacePath(ILResources.GetString("DW_Deleted_Documents"));
          documentObject.setStatus(ChangeStatus.Updated);
        }
      }
    }

    /// <summary>
    /// Each call creates a new smart folder with cleared ids and a removed index and appends it to
    /// smartFolderList, so repeated calls add further folders. The returned array holds the same
    /// document objects that were attached.
    /// </summary>
    public override IDocument[] PopulateDeletedDocuments()
    {
      MnASmartFolder mnASmartFolder = new MnASmartFolder(this);
      mnASmartFolder.ILname = ILResources.GetString("DW_Deleted_Documents");
      mnASmartFolder.OriginalName = mnASmartFolder.ILname;
      mnASmartFolder.CurrentID = null;
      mnASmartFolder.ParentID = null;
      mnASmartFolder.Indexer.RemoveIndex();
      mnASmartFolder.Name = mnASmartFolder.ILname;
      smartFolderList.Add(mnASmartFolder);
      List<AbstractDocument> list = getCommunicator().PopulateDeletedDocuments(this);
      SetDeletedDocsSmartFolder(mnASmartFolder, list);
      return list.ToArray();
    }

    /// <summary>
    /// Writes the base state first and then the workspace fields under keys that the serialization
    /// constructor reads back. Any failure is passed to HandleException and wrapped in
    /// SaveRetrievePersistedDataException.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      try
      {
        base.GetObjectData(info, context);

        info.AddValue("Indexed", Indexed);
        info.AddValue("ContentSortOrderBy", ContentSortOrderBy);
        info.AddValue("WorkspaceGroupMemberRoles", WorkspaceGroupMemberRoles);
        info.AddValue("groupMemberRoles", groupMemberRoles);
        info.AddValue("DocumentAlertWrapper", DocumentAlertWrapper);
        #region Persist ARC Banking Fields
        info.AddValue("IsCusipEnabled", this.IsCusipEnabled);
        info.AddValue("CusipId", this.CusipId);
        info.AddValue("IndustryTemplateId", this.IndustryTemplateId);
        #endregion
      } 
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        throw new SaveRetrievePersistedDataException("Error saving ArcWorkspace", ex);
      }
    }

    /// <summary>
    /// Restores the persisted fields, with false as the default for missing booleans. It then sets
    /// up state that is not persisted: topFolders and folderMap become empty if the base left them
    /// null, userName comes from the current context user, and availActionsList and IndexManager
    /// are created fresh. Context.currentContext.User must therefore be set during deserialization.
    /// </summary>
    public ArcWorkspace(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      try
      {
        this.Indexed = info.SetSerializedBoolValue("Indexed", false);
        #region Read persisted Banking Fields
        this.IsCusipEnabled = info.SetSerializedBoolValue("IsCusipEnabled", false);
        this.IndustryTemplateId = info.GetStringPropertyValue("IndustryTemplateId");
        this.CusipId = info.GetStringPropertyValue("CusipId");
        #endregion
        this.ContentSortOrderBy = (ContentSort) info.GetObjectPropertyValue("ContentSortOrderBy", typeof (ContentSort));
        this.WorkspaceGroupMemberRoles =
          (List<WorkspaceGroupMemberRole>)info.GetObjectPropertyValue("WorkspaceGroupMemberRoles", typeof(List<WorkspaceGroupMemberRole>));
        this.groupMemberRoles =
          (List<string>) info.GetObjectPropertyValue("groupMemberRoles", typeof (List<string>));
        this.DocumentAlertWrapper =
          (WorkspaceDocumentAlertWrapper) info.GetObjectPropertyValue("DocumentAlertWrapper", typeof (WorkspaceDocumentAlertWrapper));
        if (this.topFolders == null)
        {
          this.topFolders = new List<AbstractFolder>();
        }
        if (this.folderMap == null)
        {
          this.folderMap = new Dictionary<string, AbstractFolder>();
        }
        this.userName = Context.currentContext.User.Name;
        this.availActionsList = new List<AvailableActions>();
        this.IndexManager = new ArcIndexManager();
      }
      catch (Exception ex)
      {
        ILCException.HandleException(ex);
        throw new SaveRetrievePersistedDataException("Error retrieving ArcWorkspace", ex);
      }
    }
  }
}
