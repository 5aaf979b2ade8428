/*
 * Keeps a form for one distribution setting in step with the business object behind it, with data
 * moving both ways. When the shared Fecilitator raises its create or update events, a new
 * DistributionSettingsUIObject is built from the current setting, paired with it through the base
 * presenter's bind, and handed to the view. Edits in the form arrive as PropertyChanged events and
 * are passed to the matching Update method on the business object. When the business object is
 * reported dirty, the same UI object is refilled in place, and the isUpdating flag stops that
 * refill from being sent back as new edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
  /// <summary>
  /// Its constructor subscribes to the events at once, so an instance starts reacting to
  /// Fecilitator and dirty-object notifications as soon as it is built.
  /// </summary>
  public class EditValueSetPresenter : FileSplitPresenter
  {
    /// <summary>
    /// The view the presenter writes Data and the Show* flags to; it is also read for InWizard.
    /// </summary>
    private IEditValueSet mView;
    /// <summary>
    /// Only a null initial value appears in this class; the business object actually edited is
    /// found through findBusinessObject on each change.
    /// </summary>
    IDistributionSetting selectedDistributionSetting = null;
    // ReSharper disable once NotAccessedField.Local
    IDistributionSetting[] distributionSettings = null;
    // ReSharper disable once NotAccessedField.Local
    private int currentIndex;
    /// <summary>
    /// Set to true only while UpdateDistributionSetting copies business values into a UI object, so
    /// the PropertyChanged handler ignores those assignments and does not write them back.
    /// </summary>
    private bool isUpdating;
    /// <summary>
    /// Static, so one value is shared by every presenter instance; OnUpdateDistributionSetting
    /// reads it to decide whether the four alert labels are shown.
    /// </summary>
    public static SendAlertType itemForAlertType = SendAlertType.Manual;
    
    private ClientManager clientManager;
    public EditValueSetPresenter(IEditValueSet mView)
      : base(mView)
    {
      // Stored before Initialize runs so that event handlers fired later can reach the view.
      this.mView = mView;
      Initialize();
    }

    void Initialize()
    {
            // The two Fecilitator events fire the rebuild paths below, and the dirty-object
            // delegate fires the in-place refresh in OnDirtyObject.
            Fecilitator.Instance.CreateNewDistribution += OnCreateNewDistribution;
            Fecilitator.Instance.UpdateDistributionSetting += OnUpdateDistributionSetting;
            DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
            // A setting may already be current when the presenter is created, so its alert options
            // are adjusted now rather than waiting for the next event.
            if(Fecilitator.Instance.CurrentDistributionSetting!=null)
            {
              Fecilitator.Instance.CurrentDistributionSetting.UpdateAlertOptionsForPDFDelimited();
            }

    }

        void OnCreateNewDistribution(object sender, EventArgs e)
        {
          // Runs only for a PDFbySetting distribution with both current objects set; unlike the
          // update handler it does not require the view to be in a wizard.
          if ((Fecilitator.Instance.CurrentDistributionSetting != null) && (Fecilitator.Instance.CurrentDistribution != null) && (Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.PDFbySetting))
          {
            Fecilitator.Instance.CurrentDistributionSetting.UpdateAlertOptionsForPDFDelimited();

            // Builds a fresh bound UI object each time, so the view gets a new instance and not
            // the previous one changed in place.
            mView.Data = CreateSettingsUIObject(Fecilitator.Instance.CurrentDistributionSetting);
            // The subject and message fields are shown only when the setting does not use the
            // default text, e.g. IsDefaultSubject true hides the subject.
            mView.ShowAlertMessage = !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage;
            mView.ShowAlertSubject = !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject;

          }
        }

    /// <summary>
    /// Repeats the rebuild done in OnCreateNewDistribution without refreshing the alert options
    /// first, and also sets the four alert labels from the static itemForAlertType.
    /// </summary>
    void OnUpdateDistributionSetting(object sender, EventArgs e)
    {
      // Only for wizards and distribution type should be Pdf by Setting
      if ((Fecilitator.Instance.CurrentDistributionSetting != null)&&
          (Fecilitator.Instance.CurrentDistribution != null) &&
          (Fecilitator.Instance.CurrentDistribution.DistributionType == DistributionType.PDFbySetting) && mView.InWizard)
      {
        mView.Data = CreateSettingsUIObject(Fecilitator.Instance.CurrentDistributionSetting);
        mView.ShowAlertMessage = !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultMessage;
        mView.ShowAlertSubject = !Fecilitator.Instance.CurrentDistributionSetting.IsDefaultSubject;
        // Manual and Both show all four labels; Automatic hides them; any other value leaves the
        // labels as they were.
        if (itemForAlertType == SendAlertType.Both ||itemForAlertType==SendAlertType.Manual)
        {
          mView.ShowAlertMessageLabel = true;
          mView.ShowAlertSubjectLabel = true;
          mView.ShowAlertLabel = true;
          mView.ShowDeliverImmediatelyLabel = true;
        }
        else if(itemForAlertType==SendAlertType.Automatic)
        {
          mView.ShowAlertMessageLabel = false;
          mView.ShowAlertSubjectLabel = false;
          mView.ShowAlertLabel = false;
          mView.ShowDeliverImmediatelyLabel = false;
        }

      }
    }

    /// <summary>
    /// Carries one edited property from the form back to the business object; property names that
    /// match no case are ignored.
    /// </summary>
    private void OnDistributionSettingsUIObjectPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Assignments made during UpdateDistributionSetting raise this event too; returning here
      // keeps a refresh from being sent back to the business object as a user edit.
      if (isUpdating)
        return;

      var uiObject = sender as DistributionSettingsUIObject;
      if (uiObject == null) return;

      // Uses the pairing made by bind in CreateSettingsUIObject; a UI object with no paired
      // IDistributionSetting is skipped.
      var bizObject = findBusinessObject(uiObject) as IDistributionSetting;
      if (bizObject == null)
        return;

      switch (e.PropertyName)
      {
        case "ExchangeID":
          bizObject.UpdateWorkspaceID(uiObject.ExchangeID);
          // The retry happens only when a workspace ID is now set and a default subject or default
          // message is still empty, e.g. IsDefaultSubject true with an empty Subject.
          if (!String.IsNullOrEmpty(bizObject.WorkspaceID) &&
               ((bizObject.IsDefaultSubject && String.IsNullOrEmpty(bizObject.Subject)) ||
               (bizObject.IsDefaultMessage && String.IsNullOrEmpty(bizObject.Message))))
          {
              bizObject.UpdateWorkspaceID(bizObject.WorkspaceID); //try to get default message and subject again
          }
          break;
        case "AlertSubject":
          bizObject.UpdateSubject(uiObject.AlertSubject);
          break;
        case "AssignPermissionsOnExecution":
          bizObject.UpdateAssignPermissionsOnExecution(uiObject.AssignPermissionsOnExecution);
          break;
        case "ApplyPermissions":
          bizObject.UpdateApplyPermissions(uiObject.ApplyPermissions);
          break;
        case "AlertNote":
          bizObject.UpdateMessage(uiObject.AlertNote);
          break;
        case "Permission":
          bizObject.UpdatePermission(uiObject.Permission);
          break;
        case "PreventPrinting":
          bizObject.UpdatePreventPrinting(uiObject.PreventPrinting);
          break;
        case "PreventSaving":
          bizObject.UpdatePreventSaving(uiObject.PreventSaving);
          break;
        case "EffectiveDate":
          bizObject.UpdateEffectiveDate(uiObject.EffectiveDate);
          break;
        case "LocalPath":
          bizObject.UpdateLocalPath(uiObject.LocalPath);
          break;
        case "ExampleFolderPath":
          bizObject.UpdateExampleTargetFolder(uiObject.ExampleFolderPath);
          break;

        // The lookup cases below all follow one pattern: read the current lookup from the business
        // object, change one field, and pass the whole lookup back through its Update method.
        case "FileNameBeforeMappingColumnText":
          {
            var filename = bizObject.FileNameasPDF;
            filename.BeforeMappingColumnText = uiObject.FileNameBeforeMappingColumnText;
            bizObject.UpdateFileNameasPDF(filename);
          }
          break;
        case "FileNameAfterMappingColumnText":
          {
            var filename = bizObject.FileNameasPDF;
            filename.AfterMappingColumnText = uiObject.FileNameAfterMappingColumnText;
            bizObject.UpdateFileNameasPDF(filename);
          }
          break;
        case "FileNameUseMapingColumn":
          {
            var filename = bizObject.FileNameasPDF;
            filename.UseMapingColumn = uiObject.FileNameUseMapingColumn;
            bizObject.UpdateFileNameasPDF(filename);
          }
          break;

        case "GroupBeforeMappingColumnText":
          {
            var group = bizObject.GroupLookup;
            group.BeforeMappingColumnText = uiObject.GroupBeforeMappingColumnText;
            bizObject.UpdateGroupLookup(group);
          }
          break;
        case "GroupAfterMappingColumnText":
          {
            var group = bizObject.GroupLookup;
            group.AfterMappingColumnText = uiObject.GroupAfterMappingColumnText;
            bizObject.UpdateGroupLookup(group);
          }
          break;
        case "GroupUseMapingColumn":
          {
            var group = bizObject.GroupLookup;
            group.UseMapingColumn = uiObject.GroupUseMapingColumn;
            bizObject.UpdateGroupLookup(group);
          }
          break;

        case "FolderNameBeforeMappingColumnText":
          {
            var folder = bizObject.FolderNameLookup;
            folder.BeforeMappingColumnText = uiObject.FolderNameBeforeMappingColumnText;
            bizObject.UpdateFolderNameLookup(folder);
          }
          break;
        case "FolderNameAfterMappingColumnText":
          {
            var folder = bizObject.FolderNameLookup;
            folder.AfterMappingColumnText = uiObject.FolderNameAfterMappingColumnText;
            bizObject.UpdateFolderNameLookup(folder);
          }
          break;
        case "FolderNameUseMapingColumn":
          {
            var folder = bizObject.FolderNameLookup;
            folder.UseMapingColumn = uiObject.FolderNameUseMapingColumn;
            bizObject.UpdateFolderNameLookup(folder);
          }
          break;

        case "PublicationBeforeMappingColumnText":
          {
            var publication = bizObject.PublicationTitle;
            publication.BeforeMappingColumnText = uiObject.PublicationBeforeMappingColumnText;
            bizObject.UpdatePublicationTitle(publication);
          }
          break;
        case "PublicationAfterMappingColumnText":
          {
            var publication = bizObject.PublicationTitle;
            publication.AfterMappingColumnText = uiObject.PublicationAfterMappingColumnText;
            bizObject.UpdatePublicationTitle(publication);
          }
          break;
        case "PublicationUseMapingColumn":
          {
            var publication = bizObject.PublicationTitle;
            publication.UseMapingColumn = uiObject.PublicationUseMapingColumn;
            bizObject.UpdatePublicationTitle(publication);
          }
          break;
        case "Upload":
          bizObject.UpdateUpload(uiObject.Upload);
          break;
        case "IsCreateFolder":
          bizObject.UpdateIsCreateFolder(uiObject.IsCreateFolder);
          break;
        case "IsCreateGroup":
          bizObject.UpdateIsCreateGroup(uiObject.IsCreateGroup);
          break;
        case "IsDefault":
          bizObject.UpdateIsDefault(uiObject.IsDefault);
          break;
        case "IsSaveLocally":
          bizObject.UpdateIsSaveLocally(uiObject.IsSaveLocally);
          break;
        case "SendAlertOption":
          bizObject.UpdateSendAlertOption(uiObject.SendAlertOption);
          break;
        case "OverrideAlertPreference":
          bizObject.UpdateOverrideUserAlertPreference(uiObject.OverrideAlertPreference);
          break;
        // Besides storing the flag, this hides the custom subject field on the view when the
        // default subject is in use.
        case "UseDefaultAlertSubject":
          bizObject.UpdateIsDefaultSubject(uiObject.UseDefaultAlertSubject);
          mView.ShowAlertSubject = !uiObject.UseDefaultAlertSubject;
          break;
        // Mirrors the subject case: the custom message field is hidden while the default message
        // is in use.
        case "UseDefaultAlertNote":
          bizObject.UpdateIsDefaultMessage(uiObject.UseDefaultAlertNote);
          mView.ShowAlertMessage = !uiObject.UseDefaultAlertNote;
          break;
        case "IsExactMatch":
          bizObject.UpdateIsExactMatch(uiObject.IsExactMatch);
          break;
        case "SendMeAlertCopy":
          bizObject.UpdateSendMeAlertCopy(uiObject.SendMeAlertCopy);
          break;
      }
    }

    /// <summary>
    /// Update the DistributionSettings UI object from the Business object
    /// </summary>
    /// <param name="distributionSettingsUIObject">UI object to be updated</param>
    /// <param name="distributionSetting">Bussiness object which contain all the data</param>
    private void UpdateDistributionSetting(DistributionSettingsUIObject distributionSettingsUIObject, IDistributionSetting distributionSetting)
    {
      // Must be set before the first assignment, because each assignment below can raise
      // PropertyChanged on the UI object.
      isUpdating = true;

      distributionSettingsUIObject.Name = distributionSetting.Name;
      distributionSettingsUIObject.DateFormat = distributionSetting.DateFormat;

      #region DefaultGrid
      distributionSettingsUIObject.EffectiveDate = distributionSetting.EffectiveDate;
      // A null lookup leaves all three of its UI fields null; the same rule applies to the folder,
      // group and publication lookups below.
      distributionSettingsUIObject.FileNameAfterMappingColumnText = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.AfterMappingColumnText : null;
      distributionSettingsUIObject.FileNameBeforeMappingColumnText = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.BeforeMappingColumnText : null;
      distributionSettingsUIObject.FileNameUseMapingColumn = distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.UseMapingColumn : null;
      distributionSettingsUIObject.FolderNameAfterMappingColumnText = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.AfterMappingColumnText : null;
      distributionSettingsUIObject.FolderNameBeforeMappingColumnText = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.BeforeMappingColumnText : null;
      distributionSettingsUIObject.FolderNameUseMapingColumn = distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.UseMapingColumn : null;
      distributionSettingsUIObject.GroupAfterMappingColumnText = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.AfterMappingColumnText : null;
      distributionSettingsUIObject.GroupBeforeMappingColumnText = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.BeforeMappingColumnText : null;
      distributionSettingsUIObject.GroupUseMapingColumn = distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.UseMapingColumn : null;
      distributionSettingsUIObject.PublicationAfterMappingColumnText = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.AfterMappingColumnText : null;
      distributionSettingsUIObject.PublicationBeforeMappingColumnText = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.BeforeMappingColumnText : null;
      distributionSettingsUIObject.PublicationUseMapingColumn = distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.UseMapingColumn : null;
      distributionSettingsUIObject.Upload = distributionSetting.Upload;
      distributionSettingsUIObject.IsCreateFolder = distributionSetting.IsCreateFolder;
      distributionSettingsUIObject.IsCreateGroup = distributionSetting.IsCreateGroup;
      distributionSettingsUIObject.IsDefault = distributionSetting.IsDefault;
      distributionSettingsUIObject.PreventPrinting = distributionSetting.PreventPrinting;
      distributionSettingsUIObject.PreventSaving = distributionSetting.PreventSaving;
      distributionSettingsUIObject.IsSaveLocally = distributionSetting.IsSaveLocally;
      distributionSettingsUIObject.SendAlertOption = distributionSetting.SendAlertOption;
      distributionSettingsUIObject.OverrideAlertPreference = distributionSetting.OverrideUserAlertPreference;
      #endregion
      #region AlertNoteGrid
      distributionSettingsUIObject.AlertSubject = distributionSetting.Subject;
      distributionSettingsUIObject.AlertNote = distributionSetting.Message;
      distributionSettingsUIObject.UseDefaultAlertSubject = distributionSetting.IsDefaultSubject;
      distributionSettingsUIObject.UseDefaultAlertNote = distributionSetting.IsDefaultMessage;
      // Error codes are turned into display text via GetErrorMessage before they are stored in the
      // UI object.
      distributionSettingsUIObject.AlertSubjectError = GetErrorMessage(distributionSetting.SubjectErrorCode);
      distributionSettingsUIObject.AlertNoteError = GetErrorMessage(distributionSetting.MessageErrorCode);
      #endregion
      #region PermissionGrid
      distributionSettingsUIObject.CanAssignPermissionsOnExecution = distributionSetting.CanAssignPermissionsOnExecution;
      distributionSettingsUIObject.AssignPermissionsOnExecution = distributionSetting.AssignPermissionsOnExecution;
      distributionSettingsUIObject.CanApplyPermissions = distributionSetting.CanApplyPermissions;
      distributionSettingsUIObject.ApplyPermissions = distributionSetting.ApplyPermissions;
      distributionSettingsUIObject.Permission = distributionSetting.Permission;
      distributionSettingsUIObject.LocalPath = distributionSetting.LocalPath;
      distributionSettingsUIObject.ExampleFolderPath = distributionSetting.ExampleTargetFolder;
      #endregion
      #region Others
      distributionSettingsUIObject.EnableAlerts = distributionSetting.IsCustomAlertAvailable;
      distributionSettingsUIObject.EnableOverrideAlertPreference = distributionSetting.EnableOverrideAlertPreference;
      // The workspace ID is shown as the ExchangeID field, which the handler's ExchangeID case
      // writes back through UpdateWorkspaceID.
      distributionSettingsUIObject.ExchangeID = distributionSetting.WorkspaceID;
      distributionSettingsUIObject.ExchangeError = GetErrorMessage(distributionSetting.WorkspaceIdErrorCode);
      distributionSettingsUIObject.IsDRMEnabled = distributionSetting.IsDRMEnabled;
      distributionSettingsUIObject.IsFolderPermissionEnabled = distributionSetting.IsFolderPermissionEnabled;
      distributionSettingsUIObject.IsEffectiveDateEnabled = distributionSetting.IsEffectiveDateEnabled;
      // Prevent-print is enabled only when saving is prevented and DRM is on, e.g. PreventSaving
      // true with IsDRMEnabled false gives false.
      distributionSettingsUIObject.EnablePreventPrint = distributionSetting.PreventSaving && distributionSetting.IsDRMEnabled;
      distributionSettingsUIObject.EnableProtect = distributionSetting.IsDRMEnabled;
      // Each custom text field is editable only when its default is not used, matching the
      // ShowAlertSubject and ShowAlertMessage rules.
      distributionSettingsUIObject.EnableAlertSubject = !distributionSetting.IsDefaultSubject;
      distributionSettingsUIObject.EnableAlertNote = !distributionSetting.IsDefaultMessage;
      distributionSettingsUIObject.LocalPathError = GetErrorMessage(distributionSetting.LocalPathErrorCode);
      distributionSettingsUIObject.EnablePermissionType = distributionSetting.ApplyPermissions;
      distributionSettingsUIObject.IsExactMatch = distributionSetting.IsExactMatch;
      distributionSettingsUIObject.SendMeAlertCopy = distributionSetting.SendMeAlertCopy;
      // Cleared only after the last field is copied, so changes made from this point on are
      // treated as edits again.
      isUpdating = false;
      #endregion
      

    }

    /// <summary>
    /// Returns null for a null setting; callers assign the result straight to mView.Data.
    /// </summary>
    private DistributionSettingsUIObject CreateSettingsUIObject(IDistributionSetting distributionSetting)
    {
      if (distributionSetting == null)
        return null;

      // The arguments are positional and must keep the order of the DistributionSettingsUIObject
      // constructor's parameters; the values are derived the same way as in
      // UpdateDistributionSetting, including the null checks on the lookups and the PreventSaving
      // && IsDRMEnabled rule.
      DistributionSettingsUIObject distributionSettings = new DistributionSettingsUIObject(distributionSetting.Name,
        distributionSetting.DateFormat,
        distributionSetting.EffectiveDate,
        distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.AfterMappingColumnText : null,
        distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.BeforeMappingColumnText : null,
        distributionSetting.FileNameasPDF != null ? distributionSetting.FileNameasPDF.UseMapingColumn : null,
        distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.AfterMappingColumnText : null,
        distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.BeforeMappingColumnText : null,
        distributionSetting.FolderNameLookup != null ? distributionSetting.FolderNameLookup.UseMapingColumn : null,
        distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.AfterMappingColumnText : null,
        distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.BeforeMappingColumnText : null,
        distributionSetting.GroupLookup != null ? distributionSetting.GroupLookup.UseMapingColumn : null,
        distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.AfterMappingColumnText : null,
        distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.BeforeMappingColumnText : null,
        distributionSetting.PublicationTitle != null ? distributionSetting.PublicationTitle.UseMapingColumn : null,
        distributionSetting.Upload,
        distributionSetting.IsCreateFolder,
        distributionSetting.IsCreateGroup,
        distributionSetting.IsDefault,
        distributionSetting.PreventPrinting,
        distributionSetting.PreventSaving,
        distributionSetting.IsSaveLocally,
        distributionSetting.SendAlertOption,
        distributionSetting.OverrideUserAlertPreference,
        distributionSetting.Subject,
        distributionSetting.Message,
        distributionSetting.IsDefaultSubject,
        distributionSetting.IsDefaultMessage,
        GetErrorMessage(distributionSetting.SubjectErrorCode),
        GetErrorMessage(distributionSetting.MessageErrorCode),
        distributionSetting.CanAssignPermissionsOnExecution,
        distributionSetting.AssignPermissionsOnExecution,
        distributionSetting.CanApplyPermissions,
        distributionSetting.ApplyPermissions,
        distributionSetting.Permission,
        distributionSetting.LocalPath,
        distributionSetting.ExampleTargetFolder,
        distributionSetting.IsCustomAlertAvailable,
        distributionSetting.EnableOverrideAlertPreference,
        distributionSetting.PreventSaving && distributionSetting.IsDRMEnabled,
        distributionSetting.WorkspaceID,
        GetErrorMessage(distributionSetting.WorkspaceIdErrorCode),
        distributionSetting.IsFolderPermissionEnabled,
        distributionSetting.IsDRMEnabled,
        distributionSetting.IsEffectiveDateEnabled,
        distributionSetting.IsDRMEnabled,
        !distributionSetting.IsDefaultSubject,
        !distributionSetting.IsDefaultMessage,
        GetErrorMessage(distributionSetting.LocalPathErrorCode),
        distributionSetting.ApplyPermissions,
        distributionSetting.IsExactMatch,
        distributionSetting.SendMeAlertCopy);

      // Set again after construction, so EnableAlerts holds IsCustomAlertAvailable directly.
      distributionSettings.EnableAlerts = distributionSetting.IsCustomAlertAvailable;

      // Subscribed only after the object is fully built, so the values passed to the constructor
      // are never treated as edits.
      distributionSettings.PropertyChanged += OnDistributionSettingsUIObjectPropertyChanged;


      // bind the bizobject and UI object
      // -reset the bizobject(from base class) 'cos some times a brand new biz object is recpmstructed from an old biz object
      unbind(distributionSetting);
      // The new UI object is paired with the business object here, which lets findBusinessObject
      // and findUIObject connect the two in the handlers.
      bind(distributionSettings, distributionSetting);
      
    
      return distributionSettings;
    }

    /// <summary>
    /// Refreshes the UI objects of changed settings in place, keeping the instance the view already
    /// holds instead of building a new one.
    /// </summary>
    protected virtual void OnDirtyObject(ICollection<IBusinessObject> bizObjectList)
    {
      // A null or empty list returns at once.
      if (bizObjectList == null || bizObjectList.Count < 1)
        return;
      foreach (var bizObject in bizObjectList)
      {
        // Items that are null, have a null Id, or are not distribution settings are skipped.
        if (bizObject != null && bizObject.Id != null && bizObject is IDistributionSetting)
        {
          // Only settings bound by this presenter have a UI object; for any other setting
          // findUIObject gives nothing and no refresh happens.
          DistributionSettingsUIObject uiObject = findUIObject(bizObject) as DistributionSettingsUIObject;
          if (uiObject != null)
          {
            UpdateDistributionSetting(uiObject, bizObject as IDistributionSetting);
          }
        }
      }
    }
  }
}
