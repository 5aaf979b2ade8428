/*
 * Turns an array of content-info strings into new folders and documents, places them into, before
 * or after a destination object, and then updates the workspace tree around them. Both creation
 * paths run the same pipeline. They check folder and workspace create rights, load the parent's
 * children if needed, and convert the strings with MnAFolderHelper. Each new item is then
 * inserted, wired to a parent folder or to the workspace, checked for duplicate names and marked
 * dirty. Finally the top folders are renumbered, the tree is reindexed and the top level is
 * sorted. CreateContentImplementation also handles GUIDs, an effective date and custom field
 * values, while the drag-and-drop path returns the created objects and leaves custom fields to
 * AssignCustomFieldsToDragAndDropContent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Runtime.Serialization;
using Newtonsoft.Json;


using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    #region ArcWorkspace

    [Serializable()]
    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {
        #region Data Members

        private object thisLock = new object();
        /// <summary>
        /// Starts empty and is replaced by the current context user's name only when both the
        /// context and its user exist at construction.
        /// </summary>
        private string userName = string.Empty;
        private string selectedFile;
        private int holdLevelCounter;
        private CompareResult compareResult;
        private List<string> groupMemberRoles;
        private ArcWorkspace absWs;
        private IFolder[] folderList;
        private List<AvailableActions> availActionsList;
        private int noOfDocuments;
        private int noOfFolders;
        /// <summary>
        /// Initialized to an empty list, so it is never null right after construction.
        /// </summary>
        private List<DocumentAlertSubjectMessage> documentAlertSubjectMessages =
            new List<DocumentAlertSubjectMessage>();

        private ContentSort contentSortOrderBy;
        private bool indexed;

        /// <summary>
        /// Initialized to an empty dictionary rather than left null.
        /// </summary>
        private Dictionary<string, string> customFieldsList = new Dictionary<string, string>();

        private bool isCFDefinitionsLazyLoaded;

        private List<CustomFieldValue> customFields;
        private ExchangeStatisticsDetails statistics;
        private readonly object thisActiveCFLock = new object();

        // USS Mobile IL-4116 Integration: Need to get these info from Server since client guid is
        // not applicable for other platform. 
        private ContentDeclarationDetails userContentDeclarationDetails;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets up topFolders and folderMap before anything else, because the creation methods
        /// below read and renumber topFolders. IndexManager is set to an ArcIndexManager instance.
        /// </summary>
        public ArcWorkspace()
        {
            topFolders = new List<AbstractFolder>();
            folderMap = new Dictionary<string, AbstractFolder>();
            // Both checks are needed; with no context or no user, userName keeps its empty-string
            // default.
            if (Context.currentContext != null && Context.currentContext.User != null)
                userName = Context.currentContext.User.Name;
            availActionsList = new List<AvailableActions>();
            IndexManager = new ArcIndexManager();
        }

        #endregion

        #region Properties

        public string SelectedFile
        {
            get
            {
                return selectedFile;
            }

            set
            {
                selectedFile = value;
            }
        }

        public override ContentSort ContentSortOrderBy
        {
            get { return contentSortOrderBy; }
            set { contentSortOrderBy = value; }
        }

        public override bool Indexed
        {
            get { return indexed; }
            set { indexed = value; }
        }

        /// <summary>
        /// Builds a new MnAFactory on every read, so two reads return two distinct factory
        /// instances.
        /// </summary>
        public override AbstractFactory ObjectFactory
        {
            get { return new MnAFactory(); }
        }

        /// <summary>
        /// Reads and writes effectiveDateEnabled, which is the value IsEffectiveDateEnabled
        /// reports.
        /// </summary>
        public override bool EffectiveDateEnabled
        {
            get { return effectiveDateEnabled; }
            set { effectiveDateEnabled = value; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Maps the EffectiveDateEnabled flag to Response.Success when true and Response.Failure
        /// when false.
        /// </summary>
        public override Response IsEffectiveDateEnabled()
        {
            Response response = Response.Failure;
            if (EffectiveDateEnabled)
            {
                response = Response.Success;
            }
            else
            {
                response = Response.Failure;
            }
            return response;
        }

        public override Response CreateContent(string contentName, string[] contentInfo,
            IBusinessObject destinationObject, ContentLocation contentLocation, bool applyCustomFieldValues)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        //PLANET-67050 : Drag and drop in exchange should update contents at server and refresh the same in exchange
        public override Tuple<IBusinessObject[], bool, bool> CreateContentWithDragAndDrop(
            string[] contentInfo,
            IBusinessObject destinationObject,
            ContentLocation contentLocation,
            bool trimIndexes,
            bool replaceContent)
        {
            // Both flags start false and are filled by reference in
            // CreateContentImplementationWithReplace. The tuple returns the created objects, then
            // whether any new folder was made, then whether any new document was made. No custom
            // field values are applied here.
            bool anyNewFolder = false;
            bool anyNewDoc = false;
            IBusinessObject[] objectList = CreateContentImplementationWithReplace(contentInfo, destinationObject,
                                                                      contentLocation, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);
            return new Tuple<IBusinessObject[], bool, bool>(objectList, anyNewFolder, anyNewDoc);
        }

        // PLANET-67050 : Drag and drop in exchange should update contents at server and refresh the same in exchange
        public override bool AssignCustomFieldsToDragAndDropContent(IBusinessObject[] contentList, bool applyCustomFieldValues)
        {
            // Returns true when values were applied or the defaults path ran. With
            // applyCustomFieldValues true, values are applied only if contentList is non-null and
            // IsCFEnabledToApply passes. With it false and custom fields enabled, defaults are set
            // and applied to a non-null list with at least one active field, and true is returned
            // even when nothing was applied. With applyCustomFieldValues true but contentList
            // null, neither branch runs and false is returned.
            var assigned = false;
            // A single & evaluates both operands, which is harmless here because neither has side
            // effects.
            if (contentList != null & applyCustomFieldValues)
            {
                if (IsCFEnabledToApply())
                {
                    ApplyCFValuesToNewContent(contentList);
                    assigned = true;
                }
            }
            else if (!applyCustomFieldValues && IsCFEnabledToApply())
            {
                ICustomField[] activeCustomFields = GetActivePublishedCustomFields(CustomFieldType.Document);
                SetDefaultValuesToCustomFields(activeCustomFields);
                if (activeCustomFields != null && activeCustomFields.Length > 0 && contentList != null)
                {
                    ApplyCFValuesToNewContent(contentList);
                }
                assigned = true;
            }
            return assigned;
        }

        public override Response CreateContent(string[] contentInfo, IBusinessObject destinationObject,
            ContentLocation contentLocation, bool applyCustomFields, string[] guids, bool useCopyAPI, List<CopyDocumentReviewResultCF> copyDocCFs, DateTime? effectiveDate)
        {
            // Passes every argument straight through; trimIndexes and replaceContent take their
            // false defaults.
            return CreateContentImplementation(contentInfo, destinationObject, contentLocation, applyCustomFields, guids, useCopyAPI, copyDocCFs, effectiveDate);
        }

        public override Response CreateContent(string[] contentInfo, IBusinessObject destinationObject,
            ContentLocation contentLocation, bool applyCustomFieldValues, bool trimIndexes, bool replaceContent)
        {
            // With no GUIDs, no copy API and no effective date, the GUID, effective-date and copy
            // branches in CreateContentImplementation are all skipped. Custom field handling then
            // depends only on applyCustomFieldValues.
            DateTime? dummyEffectiveDate = null;
            return CreateContentImplementation(contentInfo, destinationObject, contentLocation, applyCustomFieldValues, null, false,null, dummyEffectiveDate,trimIndexes, replaceContent);
        }

        /// <summary>
        /// Pairs GUIDs with converted items by position, and only when the two counts are equal.
        /// For example, with three items (document, folder, document) and three GUIDs, the
        /// documents get guids[0] and guids[2] as InnerData and guids[1] goes unused. With 3 items
        /// and 2 GUIDs, nothing is assigned.
        /// </summary>
        private void AssignGuidsToContentList(List<Tuple<AbstractContent, bool>> contentList, string[] guids, bool useCopyAPI)
        {
            if (contentList != null && contentList.Count > 0 && guids != null && guids.Length > 0 && contentList.Count == guids.Length)
            {
                for (int i = 0; i < contentList.Count; i++)
                {
                    if (contentList[i].Item1 is AbstractDocument)
                    {
                        (contentList[i].Item1 as AbstractDocument).InnerData = guids[i];
                        // Documents that get a GUID under the copy API are also flagged as bulk
                        // upload candidates.
                        if (useCopyAPI)
                        {
                            (contentList[i].Item1 as AbstractDocument).BulkDocumentUploadCandidate = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same validation, placement and tree update as CreateContentImplementation, but
        /// with no GUIDs, effective date or custom fields. It returns the created objects instead
        /// of a Response. anyNewFolder and anyNewDoc report back what the conversion produced.
        /// </summary>
        private IBusinessObject[] CreateContentImplementationWithReplace(string[] contentInfo,
            IBusinessObject destinationObject, ContentLocation contentLocation, bool trimIndexes, bool replaceContent, ref bool anyNewFolder, ref bool anyNewDoc)
        {
            // Reset first so a failed validation leaves the caller's flags false rather than
            // holding earlier values.
            anyNewFolder = false;
            anyNewDoc = false;

            List<IBusinessObject> createdObjects = new List<IBusinessObject>();
            try
            {
                // An empty array is rejected the same way as null. These ArgumentNullExceptions
                // fall into the general catch below, so the caller gets an empty array rather than
                // an exception.
                if (contentInfo == null || contentInfo.Length == 0)
                    throw new ArgumentNullException("contentInfo", "Argument cannot be null");
                if (destinationObject == null)
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                MnAFolderHelper foldHelper = new MnAFolderHelper();

                // GetParentFolder may return null; that case is treated as the workspace itself
                // further down.
                AbstractBusinessObject parentFolder = GetParentFolder(destinationObject, contentLocation);

                // A parent folder that disallows creation stops the whole batch.
                // CreateContentException is the one type the catch blocks rethrow to the caller.
                if (parentFolder != null && parentFolder is AbstractFolder &&
                    !(parentFolder as AbstractFolder).CreateAllowed)
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateNotAllowed_Exception"));

                // The helper call with false is paired with the folder rights and the folder
                // message key. Failing it requires lacking both FolderCreate and
                // CreateFolderandFILE.
                if (!WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.FolderCreate) && !WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.CreateFolderandFILE) &&
                    foldHelper.HasContentInfoAnyFileFolder(contentInfo, false))
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateFolNotAllowed_Exception"));

                // The helper call with true is paired with document rights, and creation is
                // refused only when both DocumentCreate and DocumentUpdate are missing.
                if (!WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentCreate) &&
                    !WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentUpdate) && foldHelper.HasContentInfoAnyFileFolder(contentInfo, true))
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateNotAllowed_Exception"));

                // In a lazily loaded workspace, the parent's children are fetched before
                // conversion, so the helper works against the folder's actual contents.
                if (IsWorkspaceLazyLoaded && parentFolder != null && parentFolder is AbstractFolder &&
                    !(parentFolder as AbstractFolder).IsChildrenLoaded)
                {
                    (parentFolder as AbstractFolder).GetFolderContents();
                }
                // From here on, parentFolder is never null; it is either a folder or this
                // workspace.
                if (parentFolder == null)
                    parentFolder = this;


                // Convert the contentInfo into AbstractBusinessObjectCollections
                List<Tuple<AbstractContent, bool>> newObjectList =
                    foldHelper.ConvertFileInfoToBusinessObjects(contentInfo, this,
                        parentFolder, trimIndexes, replaceContent, ref anyNewFolder, ref anyNewDoc);

                // Item2 decides whether an item is inserted, wired, name-checked and given a
                // status. Every item is marked dirty whatever its Item2 value.
                if (newObjectList != null && newObjectList.Count > 0)
                {
                    foreach (var item in newObjectList)
                    {
                        //PLANET-67050 : Drag and drop in exchange should update contents at server and refresh the same in exchange
                        MnAFolder parentFolder1 = null;

                        // Defaults to the workspace's Indexed value, or false when PDF link
                        // remapping is on. The Before and After cases may override it for
                        // top-level folders.
                        bool indexFlag = false;
                        if (!PDFLinkRemappingEnabled)
                        { indexFlag = Indexed; }

                        // Into a folder makes that folder the parent, while Into the workspace
                        // leaves parentFolder1 null so the item is wired to the workspace. Before
                        // or After a folder or document uses the destination's Parent. For
                        // example, After a top-level folder gives a null Parent, so indexFlag
                        // comes from that folder's Indexer.IsIndexed and the item is wired to the
                        // workspace. Other combinations insert nothing and leave parentFolder1
                        // null.
                        switch (contentLocation)
                        {
                            case ContentLocation.Into:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertInto(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject) as MnAFolder;
                                }
                                else if (destinationObject is ArcWorkspace)
                                {
                                    if (item.Item2)
                                    {
                                        ((ArcWorkspace)destinationObject).InsertInto(item.Item1 as MnAFolder);
                                    }
                                }
                                break;
                            case ContentLocation.After:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertAfter(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject).Parent as MnAFolder;
                                    if (parentFolder1 == null)
                                        indexFlag = ((AbstractContent)(MnAFolder)destinationObject).Indexer.IsIndexed;

                                }
                                else if (destinationObject is MnADocument)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnADocument)destinationObject).InsertAfter(item.Item1);
                                    }
                                    parentFolder1 = ((MnADocument)destinationObject).Parent as MnAFolder;
                                }
                                break;
                            case ContentLocation.Before:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertBefore(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject).Parent as MnAFolder;

                                    if (parentFolder1 == null)
                                        indexFlag = ((AbstractContent)(MnAFolder)destinationObject).Indexer.IsIndexed;

                                }
                                else if (destinationObject is MnADocument)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnADocument)destinationObject).InsertBefore(item.Item1);
                                    }
                                    parentFolder1 = ((MnADocument)destinationObject).Parent as MnAFolder;
                                }
                                break;
                        }

                        // With a parent folder, the item is wired to it. Otherwise it is cast to
                        // MnAFolder and wired to the workspace with the indexFlag worked out
                        // above.
                        if (item.Item2)
                        {
                            if (parentFolder1 != null)
                            {
                                foldHelper.WireNewContentWithParent(parentFolder1, item.Item1);
                            }
                            else
                            {
                                foldHelper.WireNewFolderWithWorkspace(item.Item1 as MnAFolder, this, indexFlag);
                            }
                        }
                        if (item.Item2)
                        {
                            // IL3.5- shared folder folderDateUpdate async issue: added to fix dup folder at ILC when top level folder insert async update and another folder insert replace
                            // which make these folder parent point to old top level folder and event not update it.
                            // new added folder is not from shared folder and not replace another folder, then safe to call parent.chidren.add. donot need to call reload from server.
                            checkNameForDupAndAdjustIfNeeded(item.Item1);
                        }
                        // New documents are marked Created and their parent Updated, so the change
                        // status reflects both sides of the insert.
                        if (item.Item2 && item.Item1 is MnADocument)
                        {
                            ((MnADocument)(item.Item1)).setStatus(ChangeStatus.Created);
                            ((MnADocument)(item.Item1)).setParentStatus(ChangeStatus.Updated);
                        }

                        // The item is marked dirty, along with either its parent folder or, when
                        // there is none, the workspace.
                        item.Item1.MarkDirty();

                        if (parentFolder1 != null)
                            parentFolder1.MarkDirty();
                        else
                            MarkDirty();

                    }

                    // Only when the parent is the workspace are the top folders renumbered by list
                    // position as strings, e.g. three folders become "1", "2" and "3". This runs
                    // before Reindex and sortTopLevelFolders, so both see the new numbers.
                    if (parentFolder is ArcWorkspace && topFolders != null && topFolders.Count > 0)
                    {
                        for (int i = 0; i < topFolders.Count; i++)
                        {
                            topFolders[i].ILorderNumber = (i + 1).ToString();
                        }
                    }
                    //PLANET-15136 reindex the object
                    Reindex();
                    sortTopLevelFolders();

                    // The result is filled only after every step succeeds, so an exception part
                    // way through returns an empty array.
                    createdObjects.AddRange(newObjectList.Select(x => x.Item1).ToArray());
                }
            }
            catch (CreateContentException iex)
            {
                // Create-right failures are handled and then rethrown. All other exceptions are
                // handled and swallowed.
                ILCException.HandleException(iex);
                throw iex;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return createdObjects.ToArray();
        }

        /// <summary>
        /// Shares the pipeline of CreateContentImplementationWithReplace and adds GUID assignment,
        /// an effective date and custom field values. It returns Response.Success unless an
        /// exception other than CreateContentException is caught.
        /// </summary>
        private Response CreateContentImplementation(string[] contentInfo, IBusinessObject destinationObject,
            ContentLocation contentLocation, bool applyCustomFieldValues, string[] guids, bool useCopyAPI, List<CopyDocumentReviewResultCF> copyDocCFs, DateTime? effectiveDate, bool trimIndexes = false, bool replaceContent = false)
        {
            Response response = Response.Success;

            try
            {
                // As in the replace path, null or empty input ends up in the general catch, so
                // these throws become Response.Failure.
                if (contentInfo == null || contentInfo.Length == 0)
                    throw new ArgumentNullException("contentInfo", "Argument cannot be null");
                if (destinationObject == null)
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                // The rights checks that follow must pass before any conversion happens, so a
                // refused batch creates nothing.
                MnAFolderHelper foldHelper = new MnAFolderHelper();

                AbstractBusinessObject parentFolder = GetParentFolder(destinationObject, contentLocation);

                if (parentFolder != null && parentFolder is AbstractFolder &&
                    !(parentFolder as AbstractFolder).CreateAllowed)
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateNotAllowed_Exception"));

                if (!WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.FolderCreate) && !WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.CreateFolderandFILE) &&
                    foldHelper.HasContentInfoAnyFileFolder(contentInfo, false))
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateFolNotAllowed_Exception"));

                if (!WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentCreate) &&
                    !WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentUpdate) && foldHelper.HasContentInfoAnyFileFolder(contentInfo, true))
                    throw new CreateContentException(
                        Lanvivio.Common.ILResources.ILResources.GetString("LP_CreateNotAllowed_Exception"));

                if (IsWorkspaceLazyLoaded && parentFolder != null && parentFolder is AbstractFolder &&
                    !(parentFolder as AbstractFolder).IsChildrenLoaded)
                {
                    (parentFolder as AbstractFolder).GetFolderContents();
                }
                // Falls back to the workspace, as in the replace path, so the helper always gets a
                // non-null parent.
                if (parentFolder == null)
                    parentFolder = this;

                // Getting all the folders needed to populate an entire tree structure in the contentInfo array
                bool anyNewFolder = false;
                // Getting all the documents needed to update any dup docs in the contentInfo array
                bool anyNewDoc = false;

                // Convert the contentInfo into AbstractBusinessObjectCollections
                List<Tuple<AbstractContent, bool>> newObjectList =
                    foldHelper.ConvertFileInfoToBusinessObjects(contentInfo, this,
                        parentFolder, trimIndexes, replaceContent, ref anyNewFolder,
                        ref anyNewDoc);

                // GUIDs are attached before placement, so documents already carry InnerData when
                // they are wired and marked dirty.
                AssignGuidsToContentList(newObjectList, guids, useCopyAPI);

                if (newObjectList != null && newObjectList.Count > 0)
                {
                    foreach (var item in newObjectList)
                    {
                        //PLANET-67050 : Drag and drop in exchange should update contents at server and refresh the same in exchange
                        MnAFolder parentFolder1 = null;

                        bool indexFlag = false;
                        if (!PDFLinkRemappingEnabled)
                        { indexFlag = Indexed; }

                        // Placement follows the same rules as in
                        // CreateContentImplementationWithReplace, including the indexFlag override
                        // for top-level folders.
                        switch (contentLocation)
                        {
                            case ContentLocation.Into:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertInto(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject) as MnAFolder;
                                }
                                else if (destinationObject is ArcWorkspace)
                                {
                                    if (item.Item2)
                                    {
                                        ((ArcWorkspace)destinationObject).InsertInto(item.Item1 as MnAFolder);
                                    }
                                }
                                break;
                            case ContentLocation.After:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertAfter(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject).Parent as MnAFolder;
                                    if (parentFolder1 == null)
                                        indexFlag = ((AbstractContent)(MnAFolder)destinationObject).Indexer.IsIndexed;

                                }
                                else if (destinationObject is MnADocument)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnADocument)destinationObject).InsertAfter(item.Item1);
                                    }
                                    parentFolder1 = ((MnADocument)destinationObject).Parent as MnAFolder;
                                }
                                break;
                            case ContentLocation.Before:
                                if (destinationObject is MnAFolder)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnAFolder)destinationObject).InsertBefore(item.Item1);
                                    }
                                    parentFolder1 = ((MnAFolder)destinationObject).Parent as MnAFolder;

                                    if (parentFolder1 == null)
                                        indexFlag = ((AbstractContent)(MnAFolder)destinationObject).Indexer.IsIndexed;

                                }
                                else if (destinationObject is MnADocument)
                                {
                                    if (item.Item2)
                                    {
                                        ((MnADocument)destinationObject).InsertBefore(item.Item1);
                                    }
                                    parentFolder1 = ((MnADocument)destinationObject).Parent as MnAFolder;
                                }
                                break;
                        }

                        // Wiring, the duplicate-name check, status and dirty marking match the
                        // replace path item for item.
                        if (item.Item2)
                        {
                            if (parentFolder1 != null)
                            {
                                foldHelper.WireNewContentWithParent(parentFolder1, item.Item1);
                            }
                            else
                            {
                                foldHelper.WireNewFolderWithWorkspace(item.Item1 as MnAFolder, this, indexFlag);
                            }
                        }
                        if (item.Item2)
                        {
                            // IL3.5- shared folder folderDateUpdate async issue: added to fix dup folder at ILC when top level folder insert async update and another folder insert replace
                            // which make these folder parent point to old top level folder and event not update it.
                            // new added folder is not from shared folder and not replace another folder, then safe to call parent.chidren.add. donot need to call reload from server.
                            checkNameForDupAndAdjustIfNeeded(item.Item1);
                        }
                        if (item.Item2 && item.Item1 is MnADocument)
                        {
                            ((MnADocument)(item.Item1)).setStatus(ChangeStatus.Created);
                            ((MnADocument)(item.Item1)).setParentStatus(ChangeStatus.Updated);
                        }

                        item.Item1.MarkDirty();

                        if (parentFolder1 != null)
                            parentFolder1.MarkDirty();
                        else
                            MarkDirty();

                    }

                    // Effective Date Enhancement: 
                    if (effectiveDate.HasValue)
                    {
                        // Only the first converted item receives the effective date; any later
                        // items keep theirs.
                        if (newObjectList != null && newObjectList.Count > 0)
                        {
                            newObjectList[0].Item1.setEffectiveDate(effectiveDate);
                        }
                    }

                    // Exactly one of the three custom field branches runs, and the copy branch
                    // takes precedence. If the copy conditions hold but custom fields are not
                    // enabled or published, nothing is applied, because the else-if branches are
                    // skipped.
                    if (useCopyAPI && copyDocCFs != null && copyDocCFs.Count > 0)
                    {
                        // Repeats the IsCFEnabledToApply conditions inline and additionally
                        // requires at least one active published document field.
                        if (FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
                        {
                            ICustomField[] activeCustomFields = GetActivePublishedCustomFields(CustomFieldType.Document);
                            if (activeCustomFields != null && activeCustomFields.Length > 0)
                            {
                                var applyCFValues = new List<CustomFieldValue>();
                                // Each copied entry is matched against the active fields by label,
                                // ignoring case, and the first match wins. Entries that are null,
                                // unmatched or have an empty value are skipped.
                                foreach (CopyDocumentReviewResultCF name in copyDocCFs)
                                {
                                    if (name != null)
                                    {
                                        ICustomField matchedCf = null;
                                        foreach (var cf in activeCustomFields)
                                        {
                                            // For example, a field labelled "Region" matches an
                                            // entry named "region" only if that entry's value is
                                            // not empty.
                                            if (cf != null && string.Compare(cf.Label, name.CustomFieldName, true) == 0 && !string.IsNullOrEmpty(name.CustomFieldValue))
                                            {
                                                matchedCf = cf;
                                                break;
                                            }
                                        }

                                        if (matchedCf != null && newObjectList != null && newObjectList.Count > 0)
                                        {
                                            // Each value is applied to the first converted item
                                            // only. OldFieldValue is set equal to the new value.
                                            var applyCFValue = new CustomFieldValue(this);
                                            applyCFValue.online();
                                            applyCFValue.register(this.Id.WorkspaceId);
                                            applyCFValue.CustomField = matchedCf;
                                            applyCFValue.AppliedTo = newObjectList[0].Item1;
                                            applyCFValue.SetFieldValue(name.CustomFieldValue);
                                            applyCFValue.OldFieldValue = name.CustomFieldValue;
                                            applyCFValues.Add(applyCFValue);

                                            // Check to see if there are any children to the parent cf value
                                            if (name.ChildCustomField != null && name.ChildCustomField.Count > 0)
                                            {
                                                foreach (var childCFVal in name.ChildCustomField)
                                                {
                                                    ICustomField matchedChildCf = null;

                                                    if (childCFVal != null)
                                                    {
                                                        // Child fields are looked up from the matched parent
                                                        // using the parent's value, then matched to each
                                                        // child entry by label in the same case-insensitive
                                                        // way.
                                                        ICustomField[] childCfs = matchedCf.GetChildrens(name.CustomFieldValue);
                                                        if (childCfs != null && childCfs.Length > 0)
                                                        {
                                                            foreach (var childCF in childCfs)
                                                            {
                                                                if (childCF != null && string.Compare(childCF.Label, childCFVal.CustomFieldName, true) == 0 && !string.IsNullOrEmpty(childCFVal.CustomFieldValue))
                                                                {
                                                                    matchedChildCf = childCF;
                                                                    break;
                                                                }
                                                            }
                                                        }

                                                        if (matchedChildCf != null)
                                                        {
                                                            var applyChildCFValue = new CustomFieldValue(this);
                                                            applyChildCFValue.online();
                                                            applyChildCFValue.register(this.Id.WorkspaceId);
                                                            applyChildCFValue.CustomField = matchedChildCf;
                                                            applyChildCFValue.AppliedTo = newObjectList[0].Item1;
                                                            applyChildCFValue.SetFieldValue(childCFVal.CustomFieldValue);
                                                            applyChildCFValue.OldFieldValue = childCFVal.CustomFieldValue;
                                                            applyCFValues.Add(applyChildCFValue);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Collected values are stored only when the first converted item
                                // is an MnADocument; otherwise they are dropped.
                                if (applyCFValues.Count > 0 && newObjectList != null && newObjectList.Count > 0 && newObjectList[0].Item1 is MnADocument)
                                {
                                    (newObjectList[0].Item1 as MnADocument).SetCustomFields(applyCFValues);
                                }
                            }
                        }
                    }
                    else if (applyCustomFieldValues && IsCFEnabledToApply())
                    {
                        // Applies the configured values to every converted item, not just the
                        // first.
                        ApplyCFValuesToNewContent(newObjectList.Select(x => x.Item1).ToArray());
                    }
                    else if (!applyCustomFieldValues && IsCFEnabledToApply())
                    {
                        ICustomField[] activeCustomFields = GetActivePublishedCustomFields(CustomFieldType.Document);
                        // For bulk uploads that came with GUIDs, default values are set per
                        // document. Otherwise defaults are set on the active fields and applied to
                        // all items when at least one active field exists.
                        if (MarkForBulkDocumentUpload && guids != null && guids.Length > 0 && newObjectList != null)
                        {
                            SetDocumentDefaultCustomFieldValues(activeCustomFields, newObjectList.Select(x => x.Item1).ToList<AbstractContent>());
                        }
                        else
                        {
                            SetDefaultValuesToCustomFields(activeCustomFields);
                            if (activeCustomFields != null && activeCustomFields.Length > 0 && newObjectList != null)
                            {
                                ApplyCFValuesToNewContent(newObjectList.Select(x => x.Item1).ToArray());
                            }
                        }
                    }
                    // Same renumbering as in the replace path, and likewise done before Reindex
                    // and sortTopLevelFolders.
                    if (parentFolder is ArcWorkspace && topFolders != null && topFolders.Count > 0)
                    {
                        for (int i = 0; i < topFolders.Count; i++)
                        {
                            topFolders[i].ILorderNumber = (i + 1).ToString();
                        }
                    }
                    //PLANET-15136 reindex the object
                    Reindex();
                    sortTopLevelFolders();
                }
            }
            catch (CreateContentException iex)
            {
                ILCException.HandleException(iex);
                throw iex;
            }
            catch (Exception ex)
            {
                // Only exceptions other than CreateContentException turn the result into Failure;
                // those are handled and not rethrown.
                response = Response.Failure;
                ILCException.HandleException(ex);
            }
            return response;
        }

        /// <summary>
        /// All four conditions must hold: custom fields enabled, status published on the server,
        /// and FieldDefinitions non-null with at least one entry. A null or empty FieldDefinitions
        /// gives false.
        /// </summary>
        private bool IsCFEnabledToApply()
        {
            if (IsCustomFieldEnabled && IsCustomFieldStatusServerPublished && FieldDefinitions != null &&
                FieldDefinitions.Count > 0)
            {
                return true;
            }
            return false;
        }

        #endregion
    }

    #endregion
}
