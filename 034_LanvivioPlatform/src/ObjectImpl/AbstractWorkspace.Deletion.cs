/*
 * Deletes, undeletes and restores workspace content, groups and users, resets the cached workspace
 * state, maps source ids to current ids, lazily loads two communicators by reflection, and saves
 * and loads per-user workspace preferences. The content batch methods (DeleteSingle, Delete,
 * Undelete, setDCMSettings) share one pattern: walk the array, stop at the first Failure, and on
 * Success call Reindex once for the whole batch. The delete and undelete batches also run a
 * duplicate-name check on each entry after that. The lookups walk the topFolders field, which
 * RemoveWorkspaceFromCache empties but keeps non-null, so lookups after a reset find nothing
 * instead of throwing. Exceptions are logged and turned into Failure, except in setDCMSettings,
 * which rethrows them after logging.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.PersistenceHelper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary> DESCRIPTION: This class serves as the base class of the implementation of
    /// the IWorkspace interface. Provides basic methods that work space do.
    /// </summary>
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        #region "Public Methods"

        /// <summary>
        /// Sets every load, dirty and download flag to false so nothing counts as loaded any more,
        /// then empties the cached collections. Finally it empties the permission pools and the
        /// permissions clipboard, which are reached through their Instance singletons and so are
        /// not tied to this workspace object. It returns Success in every case; an exception from
        /// any step leaves the method instead of being turned into a Response.
        /// </summary>
        public virtual Response RemoveWorkspaceFromCache()
        {
            MarkForBulkDocumentUpload = false;
            loaded = false;
            OnlyDocumentLoaded = false;
            isDocsDownloaded = false;
            OnlyFoldersLoaded = false;
            IsContainChanged = false;
            IsWorkSpaceSettingLoad = false;
            IsWorkSpaceDataLoaded = false;
            IsWorkSpaceMetaDataLoaded = false;
            TempVarWasExchangeDirty = false;
            hasAnyChangesToBeUploaded = false;
            // Each collection is checked for null first, because it is only non-null once it has
            // been loaded.
            if (topFolders != null)
            {
                topFolders.Clear();
            }
            if (workspaceUsers != null)
            {
                workspaceUsers.Clear();
            }
            if (workspaceGroups != null)
            {
                workspaceGroups.Clear();
                // Unlike topFolders and workspaceUsers, which stay as empty lists, this field and
                // the next two are left null after clearing.
                workspaceGroups = null;
            }
            if (FieldDefinitions != null)
            {
                FieldDefinitions.Clear();
                FieldDefinitions = null;
            }
            if (wsCloningOptions != null)
            {
                if (wsCloningOptions.WorkspaceCloningOptionList != null)
                {
                    wsCloningOptions.WorkspaceCloningOptionList.Clear();
                }
                wsCloningOptions = null;
            }
            // These three singletons are reset after the instance fields, once the workspace data
            // itself is gone.
            UserPermissionGenerator.Instance.ClearPermissionPool();
            GroupPermissionGenerator.Instance.ClearPermissionPool();
            ContentPermissionsClipboard.Instance.EmptyClipboard();
            return Response.Success;
        }

        /// <summary>
        /// lastResponse holds only the result of the last object processed. A null array, an empty
        /// array or an array of only nulls therefore returns Failure, with no Reindex. Example: for
        /// [A, null, B], where A succeeds and B fails, the result is Failure. A stays deleted,
        /// because nothing earlier is rolled back.
        /// </summary>
        public virtual Response DeleteSingle(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteSingle ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            Response lastResponse = Response.Failure;
            try
            {
                if (selectedObjects != null)
                {
                    foreach (IBusinessObject obj in selectedObjects)
                    {
                        if (obj != null)
                        {
                            AbstractBusinessObject abo = obj as AbstractBusinessObject;

                            // Only folders and documents get a parent here, read before the delete
                            // call; for any other business object the parent is null and nothing
                            // is marked dirty.
                            AbstractBusinessObject parentBusinessOb;
                            if (abo is AbstractFolder)
                                parentBusinessOb = (abo as AbstractFolder).Parent as AbstractBusinessObject;
                            else if (abo is AbstractDocument)
                                parentBusinessOb = (abo as AbstractDocument).Parent as AbstractBusinessObject;
                            else
                                parentBusinessOb = null;
                            // If the entry is not an AbstractBusinessObject, abo is null and this
                            // call throws, which the catch below turns into Failure.
                            lastResponse = abo.DeleteSingle();
                            if (parentBusinessOb != null)
                            {
                                // The parent is marked dirty even when this delete returned
                                // Failure, before the loop breaks.
                                parentBusinessOb.MarkDirty();
                            }
                            if (lastResponse == Response.Failure)
                            {
                                break;
                            }
                        }
                    }
                    // Reindex runs once for the whole batch; the name check then visits every
                    // entry in the array, and entries that are not AbstractContent are passed as
                    // null.
                    if (lastResponse == Response.Success)
                    {
                        Reindex();
                        foreach (IBusinessObject c in selectedObjects)
                        {
                            checkNameForDupAndAdjustIfNeeded(c as AbstractContent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception in the loop, in Reindex or in the name check is logged and
                // reported as Failure; the caller never sees the exception.
                lastResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteSingle ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return lastResponse;
        }

        /// <summary>
        /// UnDelete workspace Group 
        /// </summary>
        /// <param name="groups">array obj for undeleting.</param>
        /// <param name="unDeleteUsers">whether the members are undeleted too.</param>
        /// <returns>return the WSBResponse type Obj WSBResponse</returns>
        public WSBResponse UnDeleteWorkspaceGroups(IBusinessObject[] groups, bool unDeleteUsers)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace UnDeleteWorkspaceGroups ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            WSBResponse wsbRes = new WSBResponse();
            wsbRes.MainResponse = Response.Failure;
            try
            {
                if (groups != null)
                {
                    foreach (IBusinessObject group in groups)
                    {
                        if (group != null)
                        {
                            AbstractBusinessObject g = group as AbstractBusinessObject;
                            // Each group is undeleted in array order, and the loop stops at the
                            // first group that returns Failure.
                            wsbRes.MainResponse = g.Undelete();
                            if (wsbRes.MainResponse == Response.Failure)
                                break;
                        }
                    }
                    // Members are undeleted even when the group loop ended in Failure. Each entry
                    // is cast to WorkspaceUserGroup, so an entry of another type throws and the
                    // catch reports Failure.
                    if (unDeleteUsers)
                    {
                        foreach (WorkspaceUserGroup g in groups)
                        {
                            g.UnDeleteMembers();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                wsbRes.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace UnDeleteWorkspaceGroups ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return wsbRes;
        }

        /// <summary>
        /// Delete workspace Group with users.
        /// </summary>
        /// <param name="groups">array obj for deleting.</param>
        /// <param name="deleteUsers">whether the members are deleted too.</param>
        /// <returns>return the WSBResponse type Obj WSBResponse</returns>
        public WSBResponse DeleteWorkspaceGroups(IBusinessObject[] groups, bool deleteUsers)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteWorkspaceGroups ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            WSBResponse wsbRes = new WSBResponse();
            wsbRes.MainResponse = Response.Failure;
            try
            {
                if (groups != null)
                {
                    foreach (IBusinessObject group in groups)
                    {
                        if (group != null)
                        {
                            AbstractBusinessObject g = group as AbstractBusinessObject;
                            wsbRes.MainResponse = g.Delete();
                            if (wsbRes.MainResponse == Response.Failure)
                                break;
                        }
                    }
                    // Members are deleted after the group loop, and only when every group in the
                    // array was deleted. Each entry is cast to WorkspaceUserGroup here.
                    if (deleteUsers && wsbRes.MainResponse == Response.Success)
                    {
                        foreach (WorkspaceUserGroup g in groups)
                        {
                            if (g != null)
                                g.DeleteMembers();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                wsbRes.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteWorkspaceGroups ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return wsbRes;
        }

        /// <summary>
        /// Delete workspace user.
        /// </summary>
        /// <param name="users">workspace user obj</param>
        /// <param name="customAlertNote">nofications to rs user</param>
        /// <returns>WSBResponse obj</returns>
        public WSBResponse DeleteWorkspaceUsers(IBusinessObject[] users, string customAlertNote)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteWorkspaceUsers ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            WSBResponse wsbRes = new WSBResponse();
            wsbRes.MainResponse = Response.Failure;
            try
            {
                // The note is stored in a field before any user is deleted and stays set after the
                // method returns, whether or not the deletes succeed.
                removeUserCustomAlertNote = customAlertNote;
                if (users != null)
                {
                    foreach (IBusinessObject user in users)
                    {
                        if (user != null)
                        {
                            AbstractBusinessObject userObject = user as AbstractBusinessObject;
                            // Users go through Delete one by one, stopping at the first Failure;
                            // no Reindex or name check follows, unlike the content batches.
                            wsbRes.MainResponse = userObject.Delete();
                            if (wsbRes.MainResponse == Response.Failure)
                                break;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                wsbRes.MainResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteWorkspaceUsers ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return wsbRes;
        }

        /// <summary>
        /// Works the same way as DeleteSingle, but each object goes through Delete instead of
        /// DeleteSingle. Parents are marked dirty, the loop stops at the first Failure, and on
        /// Success there is one Reindex and then a name check per entry.
        /// </summary>
        public virtual Response Delete(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace Delete ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            Response lastResponse = Response.Failure;
            try
            {
                if (selectedObjects != null)
                {
                    foreach (IBusinessObject obj in selectedObjects)
                    {
                        if (obj != null)
                        {
                            AbstractBusinessObject abo = obj as AbstractBusinessObject;

                            AbstractBusinessObject parentBusinessOb;
                            if (abo is AbstractFolder)
                                parentBusinessOb = (abo as AbstractFolder).Parent as AbstractBusinessObject;
                            else if (abo is AbstractDocument)
                                parentBusinessOb = (abo as AbstractDocument).Parent as AbstractBusinessObject;
                            else
                                parentBusinessOb = null;

                            // Objects before a failing one stay deleted; only the response of the
                            // last object processed reaches the caller.
                            lastResponse = abo.Delete();
                            if (parentBusinessOb != null)
                            {
                                parentBusinessOb.MarkDirty();
                            }
                            if (lastResponse == Response.Failure)
                            {
                                break;
                            }
                        }
                    }
                    if (lastResponse == Response.Success)
                    {
                        // Reindex comes before the name checks, so each check runs on the
                        // reindexed workspace.
                        Reindex();
                        foreach (IBusinessObject c in selectedObjects)
                        {
                            checkNameForDupAndAdjustIfNeeded(c as AbstractContent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lastResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace Delete ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return lastResponse;
        }

        /// <summary>
        /// Same flow as Delete, but it undeletes. Here the cast is a direct cast, so an entry that
        /// is not an AbstractBusinessObject throws InvalidCastException, which the catch turns into
        /// Failure.
        /// </summary>
        public virtual Response Undelete(IBusinessObject[] selectedObjects)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace UnDelete ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            Response lastResponse = Response.Failure;
            try
            {
                if (selectedObjects != null)
                {
                    foreach (IBusinessObject obj in selectedObjects)
                    {
                        if (obj != null)
                        {
                            AbstractBusinessObject abo = (AbstractBusinessObject)obj;
                            // The parent stays null for anything that is not a folder or document.
                            AbstractBusinessObject parent = null;
                            if (abo is AbstractFolder)
                                parent = (abo as AbstractFolder).Parent as AbstractBusinessObject;
                            else if (abo is AbstractDocument)
                                parent = (abo as AbstractDocument).Parent as AbstractBusinessObject;

                            // The parent is marked dirty after the undelete call whether it
                            // succeeded or not.
                            lastResponse = abo.Undelete();
                            if (parent != null)
                            {
                                parent.MarkDirty();
                            }
                            if (lastResponse == Response.Failure)
                            {
                                break;
                            }
                        }
                    }
                    if (lastResponse == Response.Success)
                    {
                        Reindex();
                        foreach (IBusinessObject c in selectedObjects)
                        {
                            // After the name check each restored entry is also marked dirty
                            // itself, which the delete methods do not do.
                            checkNameForDupAndAdjustIfNeeded(c as AbstractContent);
                            (c as AbstractContent).MarkDirty();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                lastResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace UnDelete ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return lastResponse;
        }

        /// <summary>
        /// Lazily created on the first get and then cached in the field. When loading throws, the
        /// error is logged, the field stays null, null is returned, and the next get tries again.
        /// CreateInstance returns null when the configured type name is not found in the assembly,
        /// which also leaves the field null.
        /// </summary>
        public virtual ICommunicator ARCAPICommunicator
        {
            get
            {
                if (arcAPICommunicator == null)
                {
                    // Load the communicator from the configured DLL.  Not found = exception
                    try
                    {
                        string arcAssemblyLocation = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");

                        // The plugin prefix is applied only when ApplicationType is exactly
                        // "PLUGIN"; string.Compare here is case-sensitive, so "plugin" or a
                        // missing setting keeps the configured location as it is.
                        String appType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];
                        if (!string.IsNullOrEmpty(appType) && string.Compare(appType, "PLUGIN") == 0)
                        {
                            arcAssemblyLocation = Path.Combine(CommonUtilities.GetPlugInBasePath(), arcAssemblyLocation);
                        }

                        // GetAssemblyName reads the assembly identity from the file at the
                        // location, and Assembly.Load then loads the assembly by that identity.
                        Assembly arcAssembly = Assembly.Load(AssemblyName.GetAssemblyName(arcAssemblyLocation));
                        // If the created object does not implement ICommunicator, the cast throws
                        // and the catch below logs it.
                        arcAPICommunicator = (ICommunicator)arcAssembly.CreateInstance(BusinessConfiguration.GetConfigurationValue("ARCCommunicatorClassName"));
                    }
                    catch (Exception e)
                    {
                        ILCLogging.HandleLogging("Exception occured while loading ARC assembly for ARC API communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.LOW);
                        ILCException.HandleException(e);
                    }
                }
                return arcAPICommunicator;
            }
        }

        /// <summary>
        /// Same lazy load-on-first-get pattern as ARCAPICommunicator, with its own configuration
        /// keys. The setter can replace the cached instance; setting null makes the next get load
        /// it again from configuration.
        /// </summary>
        public virtual ICommunicator AgreementCommunicator
        {
            get
            {
                if (agreementCommunicator == null)
                {
                    // Load the communicator from the configured DLL.  Not found = exception
                    try
                    {
                        string x5AssemblyLocation = BusinessConfiguration.GetConfigurationValue("X5Assembly");
                        
                        String appType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];
                        // As in ARCAPICommunicator, only an exact, case-sensitive "PLUGIN" value
                        // prefixes the plugin base path.
                        if (!string.IsNullOrEmpty(appType) && string.Compare(appType, "PLUGIN") == 0)
                        {
                            x5AssemblyLocation = Path.Combine(CommonUtilities.GetPlugInBasePath(), x5AssemblyLocation);
                        }
                        
                        Assembly x5Assembly = Assembly.Load(AssemblyName.GetAssemblyName(x5AssemblyLocation));
                        agreementCommunicator = (ICommunicator)x5Assembly.CreateInstance(BusinessConfiguration.GetConfigurationValue("X5CommunicatorClassName"));
                    }
                    catch (Exception e)
                    {
                        ILCLogging.HandleLogging("Exception occured while loading 5x assembly for agreement communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.LOW);
                        ILCException.HandleException(e);
                    }
                }
                return agreementCommunicator;
            }
            set
            {
                agreementCommunicator = value;
            }
        }

        /// <summary>
        /// Duplicate folder name on same level.
        /// </summary>
        /// <param name="newName">newName</param>
        /// <param name="objDest">objDest</param>
        /// <param name="number">number</param>
        /// <returns>bool</returns>
        public bool DuplicateOnSameLevel(string newName, IFolder objDest, int number)
        {
            // Returns true if any folder at that level has exactly newName as its name; documents
            // with that name are ignored. A null newName throws once there is a folder to compare.
            bool found = false;
            // The folders inside objDest are compared, or the top-level folders when objDest is
            // null. The match is case-sensitive. The loop keeps running after the first match.
            IContent[] folders = objDest != null ? objDest.Children : Workspace.TopLevelFolders.ToArray();
            if (folders != null)
            {
                foreach (IContent f in folders)
                {
                    if (f is IFolder && newName.Equals(f.getName()))
                    {
                        found = true;
                    }
                }
            }
            return found;
        }



        /// <summary>
        /// Duplicate folder name on same level.
        /// </summary>
        /// <param name="newName">newName</param>
        /// <param name="objDest">objDest</param>
        /// <param name="number">number</param>
        public AbstractContent DuplicateFolderNameOnSameLevel(AbstractContent newName, AbstractFolder objDest, int number)
        {
            // Compares the name case-insensitively with each child of objDest, skipping children
            // equal to this workspace and children whose runtime type name is exactly
            // "X5Publication". Each match calls appendSuffix with number incremented first.
            // currentName is read once, so later children are compared with the original name.
            // Example: number 0 and children "Report" and "report" give appendSuffix(1) and then
            // appendSuffix(2).
            if (newName != null)
            {
                string currentName = newName.getName();
                // objDest must be non-null here; only newName is checked for null.
                foreach (IContent kid in objDest.Children)
                {
                    if (kid != null && !kid.Equals(this))
                    {
                        if (currentName.ToLower().Equals(kid.getName().ToLower()) && kid.GetType().Name != "X5Publication")
                        {
                            newName.appendSuffix(++number);
                        }
                    }
                }
            }
            return newName;
        }

        public Response UpdateWorkspace()
        {
            // The synchronization manager does the update; on Success the current user's undo and
            // redo stacks are cleared, and on Failure they are kept.
            Response lastResponse = SynchronizationManager.Instance.UpdateWorkspace(this);
            if (lastResponse == Response.Success)
            {
                Context.currentContext.User.ClearUndoRedoStacks();
            }
            return lastResponse;
        }

        public override string getDisplayName()
        {
            return getName();
        }

        /// <summary>
        /// Each non-null entry gets the whole obj array, not just itself. The loop stops at the
        /// first Failure, and Reindex runs only on Success. A null or empty array returns Failure
        /// without logging the exit.
        /// </summary>
        public Response setDCMSettings(IBusinessObject[] obj, DateTime? p_effectiveDate, bool p_privateContent)
        {
            Response lastResponse = Response.Failure;
            ILCLogging.HandleLogging("Entered AbstractWorkspace setDCMSettings", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            try
            {
                if (obj != null)
                {
                    foreach (IBusinessObject content in obj)
                    {
                        if (content != null)
                        {
                            // An entry that is not AbstractContent becomes null here, and the call
                            // throws.
                            lastResponse = (content as AbstractContent).setDCMSettings(obj, p_effectiveDate, p_privateContent);
                            if (lastResponse == Response.Failure)
                            {
                                break;
                            }
                        }
                    }
                    if (lastResponse == Response.Success)
                    {
                        Reindex();
                    }
                }
            }
            catch (Exception e)
            {
                lastResponse = Response.Failure;
                ILCException.HandleException(e, LogMessageType.ERROR);
                // Unlike the other batch methods, the exception is logged and then rethrown, so
                // the caller gets the exception instead of a Response, and the exit log line is
                // skipped.
                throw;
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace setDCMSettings", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return lastResponse;
        }

        public virtual Response IsEffectiveDateEnabled()
        {
            // The base class reports Failure; only an override can return anything else.
            return Response.Failure;
        }

        public virtual Response IsPublicPrivateEnabled()
        {
            return Response.Failure;
        }
        #endregion

        /// <summary>
        /// Maps a user id from the source to the user's current id through GetUser, and returns
        /// null when no user matches.
        /// </summary>
        public string GetUserId(string sourceUserId)
        {
            string currentUserId = null;

            AbstractWorkspaceUser user = GetUser(sourceUserId);

            if (user != null)
            {
                currentUserId = user.CurrentId;
            }

            return currentUserId;
        }

        public string GetGroupId(string sourceGroupId)
        {
            string currentGroupId = null;

            // Returns null when GetGroup finds no group for the source id.
            WorkspaceUserGroup group = GetGroup(sourceGroupId);

            if (group != null)
            {
                currentGroupId = group.CurrentID;
            }

            return currentGroupId;
        }

        public String GetFolderId(string sourceFolderId)
        {
            string currentFolderId = null;

            // GetFolderId and GetDocumentId use the same content search, so either one returns the
            // current id of whatever content has that source id, folder or document.
            AbstractContent content = GetContentAsSource(sourceFolderId);

            if (content != null)
            {
                currentFolderId = content.CurrentID;
            }

            return currentFolderId;
        }

        public string GetDocumentId(string sourceDocumentId)
        {
            string currentDocumentId = null;

            AbstractContent content = GetContentAsSource(sourceDocumentId);

            if (content != null)
            {
                currentDocumentId = content.CurrentID;
            }

            return currentDocumentId;
        }

        public string GetCustomFieldId(string sourceCustomFieldId)
        {
            string currentCustomFieldId = null;

            // If GetFieldDefinitions returns something other than a CustomField array, the as-cast
            // gives null and the method returns null.
            CustomField[] CustomFields = GetFieldDefinitions() as CustomField[];
            if (CustomFields != null)
            {
                // Fields are checked in order: first the field's own SourceFieldId, then its
                // children. The first hit wins, so a top-level match comes before any match deeper
                // in a later field. Example: if field A has no match but one of its children does,
                // that child's id is returned and field B is never checked.
                foreach (CustomField customField in CustomFields)
                {
                    // String == compares by value with an ordinal, case-sensitive comparison.
                    if (customField.SourceFieldId == sourceCustomFieldId)
                    {
                        currentCustomFieldId = customField.FieldId;
                        break;
                    }

                    currentCustomFieldId = customField.GetCustomFieldIdFromChildren(sourceCustomFieldId);

                    if (currentCustomFieldId != null)
                    {
                        break;
                    }
                }
            }
            return currentCustomFieldId;
        }

        /// <summary>
        /// Depth-first: each top folder is compared itself, then its subtree is searched, before
        /// the next top folder. It returns null when nothing matches, including when topFolders was
        /// emptied by RemoveWorkspaceFromCache.
        /// </summary>
        public AbstractContent GetContentAsSource(string sourceCurrentId)
        {
            AbstractContent found = null;

            foreach (AbstractFolder folder in topFolders)
            {
                // The folder's SourceCurrentID is the target of Equals, so that value must be
                // non-null on every top folder visited.
                if (folder.SourceCurrentID.Equals(sourceCurrentId))
                {
                    found = folder;
                    break;
                }

                found = folder.GetContentAsSource(sourceCurrentId);

                if (found != null)
                {
                    break;
                }
            }

            return found;
        }

        public IBusinessObject GetContentAsBusinessObject(string currentID)
        {
            AbstractBusinessObject found = null;

            // Top folders with a null or empty CurrentID are skipped together with their whole
            // subtree, so content under such a folder is never found by this overload.
            foreach (AbstractFolder folder in topFolders)
            {
                if (!string.IsNullOrEmpty(folder.CurrentID))
                {
                    if (folder.CurrentID.Equals(currentID))
                    {
                        found = folder;
                        break;
                    }

                    found = folder.GetContentAsBusinessObject(currentID);

                    if (found != null)
                    {
                        break;
                    }
                }
            }

            return found;
        }

        public AbstractBusinessObject GetContentAsBusinessObject(string name, string currentID)
        {
            AbstractBusinessObject found = null;

            foreach (AbstractFolder folder in topFolders)
            {
                // A top folder matches only when the name matches case-insensitively through
                // ToLower and currentID matches exactly; otherwise its subtree is searched with
                // both values.
                if (folder.getName().ToLower().Equals(name.ToLower()) && folder.CurrentID.Equals(currentID))
                {
                    found = folder;
                    break;
                }

                found = folder.GetContentAsBusinessObject(name, currentID);

                if (found != null)
                {
                    break;
                }
            }

            return found;
        }

        /// <summary>
        /// An ObjectId matches when both its WorkspaceId and its Index are equal. Each top folder
        /// is compared before its subtree, and the first match found is returned; null means no
        /// match anywhere.
        /// </summary>
        public AbstractBusinessObject findCurrentContent(ObjectId findId)
        {
            AbstractBusinessObject current = null;
            foreach (AbstractFolder folderIt in topFolders)
            {
                if (folderIt.Id.WorkspaceId == findId.WorkspaceId && folderIt.Id.Index == findId.Index)
                {

                    return folderIt;
                }
                current = findContent(folderIt, findId);
                if (current != null)
                {
                    return current;
                }
            }
            return null;
        }

        /// <summary>
        /// For each child it first compares that child directly. It then walks all of the folder's
        /// children, recursing into subfolders and comparing non-folder entries, and returns the
        /// first match found. Children that are not AbstractBusinessObject throw on the foreach
        /// cast.
        /// </summary>
        private AbstractBusinessObject findContent(AbstractFolder folder, ObjectId id)
        {
            AbstractBusinessObject occurrence = null;
            foreach (AbstractBusinessObject it in folder.Children)
            {
                if (it.Id.WorkspaceId == id.WorkspaceId && it.Id.Index == id.Index)
                {
                    return it;
                }
                foreach (AbstractBusinessObject abo in folder.Children)
                {
                    if (abo is AbstractFolder)
                    {
                        occurrence = findContent((AbstractFolder)abo, id);
                        if (occurrence != null)
                        {
                            return occurrence;
                        }

                    }
                    else if (abo.Id.WorkspaceId == id.WorkspaceId && abo.Id.Index == id.Index)
                    {
                        return abo;
                    }
                }
            }
            return null;
        }

        public virtual WSBResponse SaveWorkspaceOption(WorkspacePreferences workspacePreferences)
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace SaveUserOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            WSBResponse wsbResponse = new WSBResponse();
            try
            {
                // The option key is built from the workspace id and the userName field, so each
                // user gets a separate preferences entry per workspace.
                String OptionKey = CommonUtilities.GetWSBWorkspaceOptionFileName(getWorkSpaceID(), userName);
                // The key is registered in the dictionary file with the path default user folder +
                // "\" + key + FILEEXT before the data is written. If persistData then throws, that
                // dictionary entry is still there.
                PersistenceHelper.PersistenceHelper.addIntoDictionary(userName, OptionKey, PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(userName) + "\\" + OptionKey + FILEEXT, CommonUtilities.GetDictionaryFileName());
                PersistenceHelper.PersistenceHelper.persistData(workspacePreferences, OptionKey, userName, "DEFAULTPATH", false, "");

                wsbResponse.MainResponse = Response.Success;
            }
            catch (Exception e)
            {
                wsbResponse.MainResponse = Response.Failure;
                // Any exception from building the key, registering it or persisting the data gives
                // Failure with this error code.
                wsbResponse.ErrorCode = "IL_2_25_201";

                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace SaveUserOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return wsbResponse;
        }

        /// <summary>
        /// Cancels the index error changes.
        /// </summary>
        /// <returns>WSBResponse</returns>
        public WSBResponse CancelIndexErrorChanges()
        {
            WSBResponse wsbResponse = new WSBResponse();
            try
            {
                // Clearing loaded means the workspace counts as unloaded again; if
                // indexErrorReportCol is null, Clear throws and the catch reports Failure.
                loaded = false;
                IsContainChanged = false;
                indexErrorReportCol.Clear();
                wsbResponse.MainResponse = Response.Success;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
                wsbResponse.MainResponse = Response.Failure;
            }
            return wsbResponse;
        }

        public virtual WorkspacePreferences RetrieveWorkspaceOption()
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveUserOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            WorkspacePreferences workspacePreferences = null;
            try
            {
                String OptionKey = CommonUtilities.GetWSBWorkspaceOptionFileName(getWorkSpaceID(), userName);
                // Stored preferences are used when they exist for this key; otherwise a fresh
                // default object is built, and nothing is persisted in that case.
                if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(OptionKey, userName, ""))
                {
                    // If the stored data is not WorkspacePreferences, the cast throws, and the
                    // method returns whatever was assigned before the throw, here null.
                    workspacePreferences = (WorkspacePreferences)PersistenceHelper.PersistenceHelper.retrievePersistedData(OptionKey, userName, "");
                }
                else
                {
                    workspacePreferences = RetrieveDefaultWorkspaceOption();
                }
                // On success the method returns from inside the try, so the exit log line below
                // runs only after an exception.
                return workspacePreferences;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveUserOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return workspacePreferences;
        }

        public virtual WorkspacePreferences RetrieveDefaultWorkspaceOption()
        {
            ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveDefaultWorkspaceOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);

            // The object is created before the try, so an exception while filling it returns a
            // partly filled object instead of null.
            WorkspacePreferences workspacePreferences = new WorkspacePreferences();
            try
            {
                workspacePreferences.CreatePublicationForEachFile = true;
                workspacePreferences.CreatePublicationForEachFolderFile = true;
                workspacePreferences.CreatePublicationForEachFolderFilesFolders = true;
                workspacePreferences.UseFileFolderCreateOptionsEverywhere = false;
                workspacePreferences.Indexunindex = true;
                workspacePreferences.WorkspaceId = getWorkSpaceID();
                workspacePreferences.IsViewPreferencePromt = false;
                workspacePreferences.ReplacementOption = true;
                workspacePreferences.UseLocalFolderName = true;
                workspacePreferences.OneFolderOnePublication = true;
                // The unresolved-folder, unresolved-document and filler placeholder limits all
                // default to 10.
                workspacePreferences.MaxNumberOfUnresolvedFolders = 10;
                workspacePreferences.MaxNumberOfUnresolvedDocuments = 10;
                workspacePreferences.MaxNumberOfFillerPlaceHolders = 10;
                return workspacePreferences;
            }
            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.ERROR);
            }
            ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveDefaultWorkspaceOption ", LogMessageType.INFORMATION, LogMessagePriority.HIGH);
            return workspacePreferences;
        }

        private void AssignLevelLocalInfo(LocalInfo localInfo, int level)
        {
            // level is a value parameter, so incrementing it affects only this call and its
            // recursion. A folder's own level is set after its children have been given level + 1.
            // Example: a call with level 0 on a root folder gives the root 1, its files 2 and
            // their nested files 3. Entries that are neither folder info nor file info get no
            // level.
            level = level = level + 1;
            if (localInfo is LocalFolderInfo)
            {
                foreach (LocalInfo i in ((LocalFolderInfo)localInfo).Children)
                {
                    AssignLevelLocalInfo(i, level);
                }
                localInfo.Level = level;
            }
            else if (localInfo is LocalFileInfo)
            {
                localInfo.Level = level;
            }
        }

        /// <summary>
        /// Assigning Level to all the existing folders and documents
        /// </summary>
        /// <param name="content"></param>
        /// <param name="level"></param>
        private void AssignLevelExistingFolders(AbstractContent content, int level)
        {
            // Same scheme as AssignLevelLocalInfo, applied to loaded content: a call with level 0
            // on a top folder gives it 1 and its direct documents 2. Content that is neither a
            // folder nor a document, and anything below it, keeps its level.
            level = level = level + 1;
            if (content is AbstractFolder)
            {
                foreach (AbstractContent i in ((AbstractFolder)content).Children)
                {
                    AssignLevelExistingFolders(i, level);
                }
                content.Level = level;
            }
            else if (content is AbstractDocument)
            {
                content.Level = level;
            }
        }

        private void SynchronizeLocalInfo(LocalInfo localInfo, AbstractContent content, int level)
        {
            level++;
            if (localInfo is LocalFolderInfo)
            {
            }
        }

        /// <summary>
        /// Method called for *FOLDERBUSTERS* to save the last backup time denoted TimeStamp.
        /// </summary>
        /// <param name="localInfos">local folders to record.</param>
        public void SaveBackupFolderCollection(List<LocalFolderInfo> localInfos)
        {
            // The collection is created once and then reused on later calls.
            if (backupFolderCollection == null)
            {
                backupFolderCollection = new BackupFolderCollection();
            }
            // The collection is cleared on every call, so the saved list holds only the folders
            // from this call.
            backupFolderCollection.Clear();
            foreach (LocalFolderInfo localFolderInfo in localInfos)
            {
                // Only folders whose status is DIRTY or NEW are recorded; each one gets the value
                // RetrieveLastBackupDate returns at the time it is added.
                if (localFolderInfo.Status == SynchronizeStatus.DIRTY ||
                    localFolderInfo.Status == SynchronizeStatus.NEW)
                {
                    BackupFolder backupFolder = new BackupFolder();
                    backupFolder.Name = localFolderInfo.Name;
                    backupFolder.FullLocalPath = localFolderInfo.Path;
                    backupFolder.LastBackupDateTime = CommonUtilities.RetrieveLastBackupDate();
                    backupFolderCollection.Add(backupFolder);
                }
            }
            // The list is saved under the key "BackupFolderList" for the current context user, not
            // for the userName field used by the preferences methods. An empty or all-clean input
            // saves an empty list, and a null input throws before anything is saved.
            PersistenceHelper.PersistenceHelper.persistData(backupFolderCollection,
                "BackupFolderList", Context.currentContext.User.Name, "", false, "");
        }
    }
}
