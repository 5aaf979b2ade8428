/*
 * Provides workspace-level services built around custom field definitions, group permission
 * summaries, document access reports and a list of failed alerts. The access report walks the
 * workspace, folders or documents it is given down to a flat document list. It fills in missing
 * notes, builds one access record per document and writes each kept record as an XML file,
 * returning one status string per file. The custom field helpers search and update the shared
 * field definitions, which hold top-level fields and their children. GetPermissionApplied folds
 * the permission states of many groups into one summary, in which each option is Granted,
 * NotGranted, MixedGranted or NotEligible.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Event.Arguments;
using Lanvivio.Common.Event.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using LongPathsFile = Lanvivio.Common.Utilities.LongPaths.File;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        #region AbstractDocument Access Swagger Services
        public string[] GetDocAccessReport(IBusinessObject[] downObjs, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
        {
            List<AbstractDocument> sourceDocs = new List<AbstractDocument>();

            if (downObjs == null)
                return null;

            // A workspace entry adds the documents of every top folder, a folder adds its own
            // documents and a document adds itself. Objects of any other type are skipped. Nothing
            // removes duplicates, so a document that is given directly and also through its folder
            // is processed twice.
            foreach (IBusinessObject bizObj in downObjs)
            {
                if (bizObj is AbstractWorkspace)
                {
                    foreach (IFolder folder in topFolders)
                    {
                        List<AbstractDocument> tempDocs = workspaceHelper.GetFolderDocuments(folder);

                        if (tempDocs != null)
                        {
                            sourceDocs.AddRange(tempDocs);
                        }
                    }
                }
                else if (bizObj is AbstractFolder)
                {
                    List<AbstractDocument> tempDocs = workspaceHelper.GetFolderDocuments(bizObj as IFolder);

                    if (tempDocs != null)
                    {
                        sourceDocs.AddRange(tempDocs);
                    }
                }
                else if (bizObj is AbstractDocument)
                {
                    sourceDocs.Add(bizObj as AbstractDocument);
                }
            }


            List<string> docAccessReportsGenerated = new List<string>();
            if (sourceDocs.Count > 0)
            {
                // The folder is "<path>\<workspace id> <cleaned workspace name>\Access Reports
                // <timestamp>". The timestamp uses hh, which gives hours 1 to 12 with no AM/PM
                // marker.
                string docAccessReportFolder = string.Format("{0}\\{1} {2}\\Access Reports {3}",
                                                path, getWorkSpaceID(), CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(getName()),
                                                DateTime.Now.ToString("yyyy.MM.dd hh.mm.ss"));

                if (!new DirectoryInfo(docAccessReportFolder).Exists)
                    Directory.CreateDirectory(docAccessReportFolder);

                // Documents whose Note is null or empty are passed together in a single
                // PopulateNoteForDocuments call, which runs before the loop builds any report from
                // them.
                List<AbstractDocument> docsWithoutNotes = sourceDocs.FindAll(delegate(AbstractDocument doc)
                {
                    return string.IsNullOrEmpty(doc.Note);
                });

                if (docsWithoutNotes != null && docsWithoutNotes.Count > 0)
                    PopulateNoteForDocuments(docsWithoutNotes);

                foreach (AbstractDocument sourceDoc in sourceDocs)
                {
                    // The access record is disposed at the end of each iteration, after its XML
                    // has been written or the write has failed.
                    using (ExchangeAccess docExchangeAccess = workspaceHelper.BuildDocumentAccessReport(sourceDoc, groupsUsers))
                    {
                        bool addToList = true;
                        // With onlyFailedAlerts set, a document is kept only if some user entry
                        // has LastAlertFailure equal to 1. Group user access is checked first,
                        // then inactive users, then non-group users, and later checks are skipped
                        // once a match is found. For example, a document whose only failure is on
                        // an inactive user passes at the second check.
                        if (onlyFailedAlerts)
                        {
                            addToList = false;
                            if (docExchangeAccess != null && docExchangeAccess.DocumentAccess != null
                                && docExchangeAccess.DocumentAccess.GroupUserAccess != null)
                            {
                                foreach (GroupUserAccess userAccess in docExchangeAccess.DocumentAccess.GroupUserAccess)
                                {
                                    if (userAccess != null
                                        && userAccess.UserAccess != null)
                                    {
                                        if (Array.Exists(userAccess.UserAccess, x => x.LastAlertFailure == 1))
                                        {
                                            addToList = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!addToList) if (docExchangeAccess != null && docExchangeAccess.DocumentAccess != null
                                                    && docExchangeAccess.DocumentAccess.InactiveUserAccess != null
                                                    && docExchangeAccess.DocumentAccess.InactiveUserAccess.UserAccess != null)
                                                {
                                                    if (Array.Exists(docExchangeAccess.DocumentAccess.InactiveUserAccess.UserAccess, x => x.LastAlertFailure == 1))
                                                    {
                                                        addToList = true;
                                                    }
                                                }


                            if (!addToList) if (docExchangeAccess != null && docExchangeAccess.DocumentAccess != null
                                                    && docExchangeAccess.DocumentAccess.NonGroupUserAccess != null
                                                    && docExchangeAccess.DocumentAccess.NonGroupUserAccess.UserAccess != null)
                                                {
                                                    if (Array.Exists(docExchangeAccess.DocumentAccess.NonGroupUserAccess.UserAccess, x => x.LastAlertFailure == 1))
                                                    {
                                                        addToList = true;
                                                    }
                                                }
                        }

                        if (addToList)
                        {
                            // The file name is "<Id> <Name>.xml" inside the report folder. Two
                            // entries with the same Id and Name write to the same path, and
                            // because append is false the later write replaces the earlier file.
                            string filePath = string.Format("{0}\\{1} {2}.xml", docAccessReportFolder, docExchangeAccess.DocumentAccess.Id,
                                                            docExchangeAccess.DocumentAccess.Name);
                            try
                            {
                                // The serializer is built for the runtime type of the record, so
                                // any extra public members of a derived type appear in the XML as
                                // well. The file is written as UTF-8 without a byte order mark.
                                XmlSerializer x = new XmlSerializer(docExchangeAccess.GetType());
                                using (System.IO.StreamWriter sw = LongPathsFile.CreateStreamWriter(filePath, false, new System.Text.UTF8Encoding(false)))
                                {
                                    x.Serialize(sw, docExchangeAccess);
                                    sw.Close();
                                }

                                docAccessReportsGenerated.Add(string.Format("{0},{1}", true, filePath));
                            }
                            catch (Exception exc)
                            {
                                ILCException.HandleException(exc);
                                docAccessReportsGenerated.Add(string.Format("{0},{1},{2}", false, filePath, exc.Message));
                            }
                        }
                    }
                }
            }

            return docAccessReportsGenerated.ToArray();
        }
        //workspace alert queue methods
        public List<KeyValuePair<IBusinessObject, IWorkspaceUser>> GetFailedAlerts()
        {
            // Returns the live list rather than a copy, and it is null until AddFailedAlerts has
            // been called at least once.
            return m_failedAlerts;
        }

        /// <summary>
        /// Empties the existing list but keeps the same instance, so a list obtained earlier from
        /// GetFailedAlerts is emptied too.
        /// </summary>
        public void ClearFailedAlerts()
        {
            if (m_failedAlerts != null)
            {
                m_failedAlerts.Clear();
            }
        }

        /// <summary>
        /// Creates the list on first use. Each pair links the object whose alert failed with the
        /// workspace user it was meant for, and the same pair can be added more than once.
        /// </summary>
        public void AddFailedAlerts(KeyValuePair<IBusinessObject, IWorkspaceUser> failAlert)
        {
            if (m_failedAlerts == null)
            {
                m_failedAlerts = new List<KeyValuePair<IBusinessObject, IWorkspaceUser>>();
            }

            m_failedAlerts.Add(failAlert);
        }
        #endregion

        /// <summary>
        /// When ArcEnabled is off, every user can view all documents. When it is on, only the
        /// Admin, Advanceduser, Agent, Owner and Publisher roles can, and every other role gets
        /// false.
        /// </summary>
        public bool CanUserViewAllDocuments()
        {
            bool hasARCAccess = false;

            if (!ArcEnabled)
                return true;

            if (workspaceUserRole == WorkspaceUserRoleType.Admin || workspaceUserRole == WorkspaceUserRoleType.Advanceduser || workspaceUserRole == WorkspaceUserRoleType.Agent
                    || workspaceUserRole == WorkspaceUserRoleType.Owner || workspaceUserRole == WorkspaceUserRoleType.Publisher)
            {
                hasARCAccess = true;
            }

            return hasARCAccess;
        }

        /// <summary>
        /// Finds the first entry whose group has the same Id.Index and Id.WorkspaceId as wsGroup,
        /// so a group is matched by its id rather than by reference. Returns null for a null or
        /// empty list, for a null group or when nothing matches.
        /// </summary>
        private GroupPermission GetGroupPermissionInList(List<GroupPermission> grpPermList, IWorkspaceUserGroup wsGroup)
        {
            GroupPermission grpPerm = null;
            if (grpPermList != null && grpPermList.Count > 0 && wsGroup != null)
            {
                grpPerm = grpPermList.Find(delegate(GroupPermission grpPermObj)
                {
                    return grpPermObj.WorkspaceUserGroup.Id.Index == wsGroup.Id.Index
                            && grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == wsGroup.Id.WorkspaceId;
                });
            }
            return grpPerm;
        }

        /// <summary>
        /// The as-cast gives null unless the returned array really is a CustomField array, and in
        /// that case the method returns false. A field counts as required only when it is required,
        /// active and not disabled. Otherwise its children are searched at any depth through
        /// IsAnyRequiredCF, and the search stops at the first match.
        /// </summary>
        public bool IsAnyRequiredCustomFields(CustomFieldType cType)
        {
            bool isAnyReq = false;
            CustomField[] cFields = GetFieldDefinitions(cType) as CustomField[];
            if (cFields != null)
            {
                foreach (CustomField cField in cFields)
                {
                    if (cField.IsRequired && cField.IsActive && (!cField.IsDisabled))
                    {
                        isAnyReq = true;
                        break;
                    }
                    else
                    {
                        isAnyReq = IsAnyRequiredCF(cField);
                        if (isAnyReq)
                        {
                            break;
                        }
                    }
                }
            }
            return isAnyReq;
        }

        /// <summary>
        /// Walks AllChildrens depth-first. A child that fails the required, active and not-disabled
        /// test still has its own children searched, so one qualifying field at any depth makes the
        /// result true.
        /// </summary>
        private bool IsAnyRequiredCF(CustomField cField)
        {
            bool isAnyReq = false;
            if (cField.AllChildrens != null && cField.AllChildrens.Count > 0)
            {
                foreach (CustomField subField in cField.AllChildrens)
                {
                    if (subField.IsRequired && subField.IsActive && (!subField.IsDisabled))
                    {
                        isAnyReq = true;
                        break;
                    }
                    else
                    {
                        isAnyReq = IsAnyRequiredCF(subField);
                        if (isAnyReq)
                        {
                            break;
                        }
                    }
                }
            }
            return isAnyReq;
        }

        #region AbstractWorkspace Clone methods
        #region Set For Cloning methods
        /// <summary>
        /// These cloning members are virtual. In this base class every action reports Success, the
        /// all-selected check reports true and every selection count is 0, and derived workspaces
        /// can replace any of them.
        /// </summary>
        public virtual WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            WSBResponse wsResp = new WSBResponse();
            wsResp.MainResponse = Response.Success;
            return wsResp;
        }

        public virtual WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            WSBResponse wsResp = new WSBResponse();
            wsResp.MainResponse = Response.Success;
            return wsResp;
        }

        public virtual WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            WSBResponse wsResp = new WSBResponse();
            wsResp.MainResponse = Response.Success;
            return wsResp;
        }

        public virtual bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            return true;
        }

        public virtual long GetNumberofUsersSelectedForClone()
        {
            return 0;
        }

        public virtual long GetNumberOfGroupsSelectedForClone()
        {
            return 0;
        }

        public virtual long GetNumberOfBPsSelectedForClone()
        {
            return 0;
        }

        public virtual long GetNumberOfDocumentsSelectedForClone()
        {
            return 0;
        }

        public virtual long GetNumberOfFoldersSelectedForClone()
        {
            return 0;
        }
        #endregion
        #endregion

        #region Workspace Naming conventions
        /// <summary>
        /// Loads the naming rules once and caches them in namingRules. Before fetching, it calls
        /// GetMultiFactorEntry with null arguments and accepts the workspace agreement, which
        /// happens only if no earlier call in this instance has done so. If the communicator
        /// returns null, the cache is null again and the next call repeats the fetch.
        /// </summary>
        public List<NamingConvention> GetNamingRules()
        {
            if (namingRules == null)
            {
                namingRules = new List<NamingConvention>();
                var communicator = getCommunicator();
                GetMultiFactorEntry(null, null, null);
                if (!isAgreementCallDone)
                {
                    communicator.acceptWorkspaceAgreement(ILuri);
                }
                isAgreementCallDone = true;
                var robj = communicator.GetWorkspaceNamingRules(this);
                namingRules = robj;
            }

            return namingRules;
        }
        #endregion

        #region AbstractWorkspace public methods
        /// <summary>
        /// Fills in the job's workspace, start object, local path and error-only flag, then calls
        /// online, register with the workspace id and Process, in that order. It returns the same
        /// job object, so callers can follow it after Process returns.
        /// </summary>
        public IJob GenerateUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            GenerateUploadComparisonReportJob job = new GenerateUploadComparisonReportJob();
            job.Workspace = this;
            job.StartBusinessObject = startBusinessObject;
            job.LocalSystemPath = localSystemPath;
            job.OnlyErrors = onlyErrors;
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();
            return job;
        }

        /// <summary>
        /// Clears the current values first. When businessObject is null, defaults are applied only
        /// if definitions exist and custom fields are enabled and server-published. When the object
        /// has its own values, those values are written into their matching definitions. When the
        /// object has no values, defaults are applied even if those conditions do not hold. The
        /// response is Success whenever no exception escapes.
        /// </summary>
        public WSBResponse ApplyCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            DiscardCustomFieldValues();
            if (FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
            {
                var activeCustomFields = GetActivePublishedCustomFields();
                if (businessObject == null)
                    this.SetDefaultValuesToCustomFields(activeCustomFields);
            }
            if (businessObject != null)
            {
                ICustomFieldValue[] bizCustomFields = businessObject.CustomFields;
                if (bizCustomFields != null && bizCustomFields.Length > 0)
                {
                    foreach (ICustomFieldValue bizCustomField in bizCustomFields)
                    {
                        // Values whose CustomField link is null are skipped, because there is no
                        // definition to update.
                        if (bizCustomField.CustomField != null)
                            bizCustomField.CustomField.UpdateCustomFieldValue(bizCustomField.FieldValue);
                    }
                }
                else
                {
                    var activeCustomFields = GetActivePublishedCustomFields();
                    SetDefaultValuesToCustomFields(activeCustomFields);
                }
            }

            resp.MainResponse = Response.Success;
            return resp;
        }

        /// <summary>
        /// Unlike ApplyCFValuesToCFDefinitions, this method sets defaults whenever definitions
        /// exist and custom fields are enabled and published, even when a business object is given.
        /// The object's own values are then written over those defaults. A field the object has no
        /// value for therefore keeps its default instead of being left cleared.
        /// </summary>
        public WSBResponse SetCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            WSBResponse resp = new WSBResponse();
            resp.MainResponse = Response.Failure;
            DiscardCustomFieldValues();
            if (FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
            {
                var activeCustomFields = GetActivePublishedCustomFields();
                SetDefaultValuesToCustomFields(activeCustomFields);
            }
            if (businessObject != null)
            {
                ICustomFieldValue[] bizCustomFields = businessObject.CustomFields;
                if (bizCustomFields != null && bizCustomFields.Length > 0)
                {
                    foreach (ICustomFieldValue bizCustomField in bizCustomFields)
                    {
                        if (bizCustomField.CustomField != null)
                            bizCustomField.CustomField.UpdateCustomFieldValue(bizCustomField.FieldValue);
                    }
                }
                else
                {
                    var activeCustomFields = GetActivePublishedCustomFields();
                    SetDefaultValuesToCustomFields(activeCustomFields);
                }
            }

            resp.MainResponse = Response.Success;
            return resp;
        }

        /// <summary>
        /// Compares FieldId with an exact, case-sensitive string Equals. Only the top-level fields
        /// and their direct AllChildrens are searched, not deeper levels, and the first match in
        /// that order is returned. The result is null when nothing matches or there are no
        /// definitions.
        /// </summary>
        public ICustomField FindCustomField(string fieldId)
        {
            ICustomField field = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.FieldId.Equals(fieldId))
                    {
                        field = f;
                        break;
                    }
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.FieldId.Equals(fieldId))
                            {
                                field = child;
                                break;
                            }
                        }
                    }

                    if (field != null)
                        break;
                }
            }
            return field;
        }

        /// <summary>
        /// Collects the matches first and removes them afterwards, so the definitions are not
        /// changed while they are being enumerated. A deleted top-level field is removed on its
        /// own, and its children are not checked or added separately.
        /// </summary>
        public void RemoveDeletedCustomFields()
        {
            List<CustomField> customFieldsToBeRemoved = new List<CustomField>();
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.hasStatus(ChangeStatus.Deleted))
                        customFieldsToBeRemoved.Add(f);
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.hasStatus(ChangeStatus.Deleted))
                                customFieldsToBeRemoved.Add(child);
                        }
                    }
                }
            }
            foreach (CustomField tdCustomField in customFieldsToBeRemoved)
            {
                RemoveFieldDefinition(tdCustomField);
            }
        }

        /// <summary>
        /// Clears the Created flag from top-level fields and from their direct children.
        /// Option-type fields also have their option values reset to unchanged. Both branches visit
        /// the children, so a child loses Created whether or not its parent had it.
        /// </summary>
        public void ResetCreatedCustomFields()
        {
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.hasStatus(ChangeStatus.Created))
                    {
                        f.removeStatus(ChangeStatus.Created);
                        if (f.DataType == DataTypes.Option)
                            f.ResetOptionValuestoNotChange();
                        if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                        {
                            foreach (CustomField child in f.AllChildrens)
                            {
                                if (child.hasStatus(ChangeStatus.Created))
                                {
                                    child.removeStatus(ChangeStatus.Created);
                                    if (child.DataType == DataTypes.Option)
                                        child.ResetOptionValuestoNotChange();
                                }
                            }
                        }
                    }
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.hasStatus(ChangeStatus.Created))
                            {
                                child.removeStatus(ChangeStatus.Created);
                                if (child.DataType == DataTypes.Option)
                                    child.ResetOptionValuestoNotChange();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as ResetCreatedCustomFields but for the Updated flag: top-level
        /// fields and their direct children are cleared on their own, and Option-type fields also
        /// have their option values reset.
        /// </summary>
        public void ResetUpdatedCustomFields()
        {
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.hasStatus(ChangeStatus.Updated))
                    {
                        f.removeStatus(ChangeStatus.Updated);
                        if (f.DataType == DataTypes.Option)
                            f.ResetOptionValuestoNotChange();
                        if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                        {
                            foreach (CustomField child in f.AllChildrens)
                            {
                                if (child.hasStatus(ChangeStatus.Updated))
                                {
                                    child.removeStatus(ChangeStatus.Updated);
                                    if (child.DataType == DataTypes.Option)
                                        child.ResetOptionValuestoNotChange();
                                }
                            }
                        }
                    }
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.hasStatus(ChangeStatus.Updated))
                            {
                                child.removeStatus(ChangeStatus.Updated);
                                if (child.DataType == DataTypes.Option)
                                    child.ResetOptionValuestoNotChange();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches on Label with an exact, case-sensitive comparison, over top-level fields and
        /// their direct children only. When two fields share a label, the first one in that order
        /// wins.
        /// </summary>
        public ICustomField FindCustomFieldByName(string fieldName)
        {
            ICustomField field = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.Label.Equals(fieldName))
                    {
                        field = f;
                        break;
                    }
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.Label.Equals(fieldName))
                            {
                                field = child;
                                break;
                            }
                        }
                    }

                    if (field != null)
                        break;
                }
            }
            return field;
        }

        /// <summary>
        /// Unlike FindCustomFieldByName, this compares labels case-insensitively through ToLower.
        /// It searches only the top-level definitions of the given type, so child fields are never
        /// returned.
        /// </summary>
        public ICustomField FindParentCustomField(string labelName, CustomFieldType customFieldType)
        {
            ICustomField field = null;
            ICustomField[] cFields = GetFieldDefinitions(customFieldType);
            if (cFields != null && cFields.Length > 0)
            {
                foreach (CustomField cField in cFields)
                {
                    if (cField.Label.ToLower().Equals(labelName.ToLower()))
                    {
                        field = cField;
                        break;
                    }
                }
            }
            return field;
        }

        /// <summary>
        /// Looks up by SourceFieldId with exact equality, over top-level fields and their direct
        /// children only, and returns the first match or null.
        /// </summary>
        public ICustomField FindCustomFieldBySourceFieldId(string sourceFieldId)
        {
            ICustomField field = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (CustomField f in fieldDefinitions)
                {
                    if (f.SourceFieldId.Equals(sourceFieldId))
                    {
                        field = f;
                        break;
                    }
                    else if (f.AllChildrens != null && f.AllChildrens.Count > 0)
                    {
                        foreach (CustomField child in f.AllChildrens)
                        {
                            if (child.SourceFieldId.Equals(sourceFieldId))
                            {
                                field = child;
                                break;
                            }
                        }
                    }

                    if (field != null)
                        break;
                }
            }
            return field;
        }

        /// <summary>
        /// Turns off the Override option when folder permissioning is disabled and the Create
        /// option when limited publishing is disabled; these options stay NotEligible. With no
        /// group permissions, all the other options keep the defaults of a new GroupPermissionSet.
        /// </summary>
        public GroupPermissionSet GetPermissionApplied(IGroupPermission[] groupPermissions)
        {
            GroupPermissionSet grpPermApplied = new GroupPermissionSet();
            if (!WorkspaceSettings.FolderPermissioningEnabled)
            {
                grpPermApplied.OverridePermission = PermissionApplied.NotEligible;
            }
            if (!WorkspaceSettings.LimitedPublishingEnabled)
            {
                grpPermApplied.CreateAllowedPermission = PermissionApplied.NotEligible;
            }
            if (groupPermissions != null && groupPermissions.Length > 0)
            {
                int allowViewCount = 0; int allowControlCount = 0;
                int allowCreateCount = 0; int overridesCount = 0;
                int overridesAssignedCount = 0; int nonProtectedCount = 0;
                int protectedCount = 0;
                int denyControlCount = 0; int denyCreateCount = 0;
                int overrideDenyCount = 0; int protectPrintCount = 0;
                int protAndDenyViewCount = 0;
                int hierGrpCnt = 0, unemapGrpCnt = 0;
                // Counts how many groups have each option Granted and how many have it
                // MixedGranted. A NotGranted state is not counted, so it shows up only as a
                // shortfall from the total. Protected and ProtectPrint both count as protected,
                // and ProtectPrint also counts toward print protection.
                foreach (IGroupPermission groupPerm in groupPermissions)
                {
                    if (groupPerm.SeeAllowed == PermissionApplied.Granted)
                        allowViewCount++;
                    else if (groupPerm.SeeAllowed == PermissionApplied.MixedGranted)
                        protAndDenyViewCount++;
                    if (groupPerm.ControlAllowed == PermissionApplied.Granted)
                        allowControlCount++;
                    else if (groupPerm.ControlAllowed == PermissionApplied.MixedGranted)
                        denyControlCount++;
                    if (groupPerm.CreateAllowed == PermissionApplied.Granted)
                        allowCreateCount++;
                    else if (groupPerm.CreateAllowed == PermissionApplied.MixedGranted)
                        denyCreateCount++;

                    if (groupPerm.OverridePermission == PermissionApplied.Granted)
                        overridesAssignedCount++;
                    else if (groupPerm.OverridePermission == PermissionApplied.MixedGranted)
                        overrideDenyCount++;
                    if (groupPerm.IsOverrideAvailable)
                        overridesCount++;
                    if (groupPerm.ProtectionType == ProtectionType.Protected)
                        protectedCount++;
                    else if (groupPerm.ProtectionType == ProtectionType.ProtectPrint)
                    {
                        protectedCount++;
                        protectPrintCount++;
                    }
                    else if (groupPerm.ProtectionType == ProtectionType.NonProtected)
                        nonProtectedCount++;
                    if (groupPerm.WorkspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.HierarchyGroup)
                        hierGrpCnt++;
                    if (groupPerm.WorkspaceUserGroup.GroupDetails.GroupType == WorkspaceUserGroupType.UnemapGroup)
                        unemapGrpCnt++;
                }
                // Each option follows one pattern: Granted if every group is Granted, NotGranted
                // if no group is Granted or MixedGranted, otherwise MixedGranted. For example,
                // with three groups where two are Granted and one is NotGranted, see is
                // MixedGranted. With three groups where none is Granted and one is MixedGranted,
                // see is also MixedGranted.
                if (allowViewCount == groupPermissions.Length)
                    grpPermApplied.SeePermission = PermissionApplied.Granted;
                else if (allowViewCount == 0 && protAndDenyViewCount == 0)
                    grpPermApplied.SeePermission = PermissionApplied.NotGranted;
                else if (allowViewCount > 0 && allowViewCount < groupPermissions.Length)
                    grpPermApplied.SeePermission = PermissionApplied.MixedGranted;
                else if (protAndDenyViewCount > 0 && protAndDenyViewCount <= groupPermissions.Length)
                    grpPermApplied.SeePermission = PermissionApplied.MixedGranted;

                // Control is NotEligible when all groups are hierarchy groups or all are
                // UnemapGroup groups. A mix of the two types still gets the normal Granted,
                // NotGranted or MixedGranted result.
                if (hierGrpCnt == groupPermissions.Length || unemapGrpCnt == groupPermissions.Length)
                    grpPermApplied.ControlPermission = PermissionApplied.NotEligible;
                else if (allowControlCount == groupPermissions.Length)
                    grpPermApplied.ControlPermission = PermissionApplied.Granted;
                else if (allowControlCount == 0 && denyControlCount == 0)
                    grpPermApplied.ControlPermission = PermissionApplied.NotGranted;
                else if (allowControlCount > 0 && allowControlCount < groupPermissions.Length)
                    grpPermApplied.ControlPermission = PermissionApplied.MixedGranted;
                else if (denyControlCount > 0 && denyControlCount <= groupPermissions.Length)
                    grpPermApplied.ControlPermission = PermissionApplied.MixedGranted;

                // The Create and Override options are only worked out here if the setting checks
                // above left them eligible.
                if (grpPermApplied.CreateAllowedPermission != PermissionApplied.NotEligible)
                {
                    if (allowCreateCount == groupPermissions.Length)
                        grpPermApplied.CreateAllowedPermission = PermissionApplied.Granted;
                    else if (allowCreateCount == 0 && denyCreateCount == 0)
                        grpPermApplied.CreateAllowedPermission = PermissionApplied.NotGranted;
                    else if (allowCreateCount > 0 && allowCreateCount < groupPermissions.Length)
                        grpPermApplied.CreateAllowedPermission = PermissionApplied.MixedGranted;
                    else if (denyCreateCount > 0 && denyCreateCount <= groupPermissions.Length)
                        grpPermApplied.CreateAllowedPermission = PermissionApplied.MixedGranted;
                }
                if (grpPermApplied.OverridePermission != PermissionApplied.NotEligible)
                {
                    // Override becomes NotEligible when no group has an override available, before
                    // any counts are considered.
                    if (overridesCount == 0)
                        grpPermApplied.OverridePermission = PermissionApplied.NotEligible;
                    else if (overridesAssignedCount == groupPermissions.Length)
                        grpPermApplied.OverridePermission = PermissionApplied.Granted;
                    else if (overridesAssignedCount == 0 && overrideDenyCount == 0)
                        grpPermApplied.OverridePermission = PermissionApplied.NotGranted;
                    else if (overridesAssignedCount > 0 && overridesAssignedCount < groupPermissions.Length)
                        grpPermApplied.OverridePermission = PermissionApplied.MixedGranted;
                    else if (overrideDenyCount > 0 && overrideDenyCount <= groupPermissions.Length)
                        grpPermApplied.OverridePermission = PermissionApplied.MixedGranted;
                }

                // Protection and print protection are NotEligible when no group can see the
                // content at all, judged by the same see counts used above. For example, with two
                // groups that are both Protected, protection is Granted. With one group Protected
                // and one ProtectPrint, protection is Granted but print protection is
                // MixedGranted.
                if (allowViewCount == 0 && protAndDenyViewCount == 0)
                    grpPermApplied.ProtectPermission = PermissionApplied.NotEligible;
                else if (protectedCount == groupPermissions.Length)
                    grpPermApplied.ProtectPermission = PermissionApplied.Granted;
                else if (protectedCount == 0 && nonProtectedCount == 0)
                    grpPermApplied.ProtectPermission = PermissionApplied.NotGranted;
                else if (protectedCount > 0 && protectedCount < groupPermissions.Length)
                    grpPermApplied.ProtectPermission = PermissionApplied.MixedGranted;
                else if (nonProtectedCount > 0 && nonProtectedCount <= groupPermissions.Length)
                    grpPermApplied.ProtectPermission = PermissionApplied.MixedGranted;

                if (allowViewCount == 0 && protAndDenyViewCount == 0)
                    grpPermApplied.PrintProtectPermission = PermissionApplied.NotEligible;
                else if (protectPrintCount == groupPermissions.Length)
                    grpPermApplied.PrintProtectPermission = PermissionApplied.Granted;
                else if (protectPrintCount == 0 && nonProtectedCount == 0)
                    grpPermApplied.PrintProtectPermission = PermissionApplied.NotGranted;
                else if (protectPrintCount > 0 && protectPrintCount < groupPermissions.Length)
                    grpPermApplied.PrintProtectPermission = PermissionApplied.MixedGranted;
                else if (nonProtectedCount > 0 && nonProtectedCount <= groupPermissions.Length)
                    grpPermApplied.PrintProtectPermission = PermissionApplied.MixedGranted;
            }
            return grpPermApplied;
        }

        /// <summary>
        /// Passes this workspace, the group, the option and its value to SetContentGroupPermission
        /// and returns its result. Any exception is sent to the shared handler and reported as
        /// Failure instead of being thrown to the caller.
        /// </summary>
        public WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup,
                                                PermissionOptionType permissionOptionType, bool optionValue)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            try
            {
                wsbResponse.MainResponse = SetContentGroupPermission(this, workspaceGroup, permissionOptionType,
                                                                     optionValue);
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
                wsbResponse.MainResponse = Response.Failure;
            }
            return wsbResponse;
        }
        #endregion
    }
}
