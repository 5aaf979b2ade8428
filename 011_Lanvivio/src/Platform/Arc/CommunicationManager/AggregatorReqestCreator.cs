/*
 * Turns a batch of sync commands into one aggregated XML request for the server. aggRequest sorts
 * each command into a per-type list held by the instance, and CreateXML then walks those lists in
 * a fixed order. For each command it calls the builder method for that command type, which yields
 * request entries that pair a relative service URL with the serialized XML body of one operation,
 * both stored as CDATA sections. The entries are wrapped in an aggregatorSerializeRequest
 * envelope, serialized into a MemoryStream and returned inside a RequestProperty.
 * FreezUnfreezIndex must be set before aggRequest whenever the batch holds workspace updates, and
 * a static list shared by all instances collects the documents touched by document updates and
 * permission changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using CommonSerializableClass = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using SerializedResponseObjects = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using ArcRequestObjects = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using ArcCommonClass = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using ArcResponseRequestObjects = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using ArcSerializedRequestObjects = Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// An instance keeps state between calls, namely the command lists and the freeze setting. The
    /// expected sequence is to set FreezUnfreezIndex if needed and then call aggRequest once with
    /// the whole batch. Every builder method reads its input only from the command objects and
    /// their workspace, so the output depends on the state of those business objects at the moment
    /// aggRequest runs.
    /// </summary>
    public class AggregatorReqestCreator
    {

        #region Class Variables

        /// <summary>
        /// aggRequest appends commands to these lists and CreateXML reads them. Nothing in this
        /// class removes entries, so commands accumulate for the life of the instance, and a second
        /// aggRequest call on the same instance rebuilds requests for the earlier commands as well
        /// as the new ones.
        /// </summary>
        protected List<SyncUpdateWorkspaceCommand> updateWorkspaceCommands = new List<SyncUpdateWorkspaceCommand>();
        protected List<SyncCreateDocumentCommand> createDocumentCommands = new List<SyncCreateDocumentCommand>();
        protected List<SyncCreateFolderCommand> createFolderCommands = new List<SyncCreateFolderCommand>();
        protected List<SyncDeleteDocumentCommand> deleteDocumentCommands = new List<SyncDeleteDocumentCommand>();
        protected List<SyncDeleteFolderCommand> deleteFolderCommands = new List<SyncDeleteFolderCommand>();
        protected List<SyncMoveDocumentCommand> moveDocumentCommands = new List<SyncMoveDocumentCommand>();
        protected List<SyncMoveFolderCommand> moveFolderCommands = new List<SyncMoveFolderCommand>();
        protected List<SyncUpdateDocumentCommand> updateDocumentCommands = new List<SyncUpdateDocumentCommand>();
        protected List<SyncUpdateFolderCommand> updateFolderCommands = new List<SyncUpdateFolderCommand>();
        protected List<SyncUpdateDocumentPermissionCommand> updateDocumentPermissionCommands = new List<SyncUpdateDocumentPermissionCommand>();
        protected List<SyncUpdateFolderPermissionCommand> updateFolderPermissionCommands = new List<SyncUpdateFolderPermissionCommand>();
        
        /// <summary>
        /// Read only by CreateXML, which passes it to UpdateWorkspace. If it is never set, it holds
        /// the enum's default value, which UpdateWorkspace sends as "F" unless that default is
        /// FREEZE.
        /// </summary>
        private Common.Utilities.FREEZEUNFREEZEINDEX freezUnfreezIndex;
        /// <summary>
        /// These are the literal DRM values written into permission entries. GetPermission and the
        /// two permission builders choose among these three strings.
        /// </summary>
        private const string DRM_NOSAVENOPRINT = "NOSAVENOPRINT";
        private const string DRM_NOSAVE = "NOSAVE";
        private const string DRM_NONE = "NONE";
        /// <summary>
        /// These are the literal grantee type and permission level strings placed in folder and
        /// document permission entries. REVOKED is used both for groups whose see permission is
        /// None and for groups that are dropped from the permission list.
        /// </summary>
        private const string GRANTEETYPE_WORKSPACE = "WORKSPACE";
        private const string PERMISSION = "SEE";
        private const string PERMISSION_CONTROL = "CONTROL";
        private const string PERMISSION_REVOKED = "REVOKED";
        /// <summary>
        /// This is the setting type name that UpdateWorkspace writes. Its value is set to "T" or
        /// "F" from the freeze setting.
        /// </summary>
        private const string WORKSPACE_SETTING_FREEZE = "DOC_FOL_FREEZE_INDEX";

        private long WorkSpaceId;

        /// <summary>
        /// This list is static, so it is shared by every instance in the process and keeps its
        /// contents across batches. UpdateDocument, UpdateDocumentPermission and
        /// UpdateFolderPermissions add documents to it only after a List.Contains check, which uses
        /// the document's Equals, so a document is listed once. The two permission methods also set
        /// Alert to true on documents they add, while UpdateDocument adds without touching Alert.
        /// </summary>
        private static List<MnADocument> listOfPDFDocUpdOrCreatedInAgg = new List<MnADocument>();

        #endregion
        public Common.Utilities.FREEZEUNFREEZEINDEX FreezUnfreezIndex
        {
            get { return freezUnfreezIndex; }
            set { freezUnfreezIndex = value; }
        }
        /// <summary>
        /// The public setter replaces the shared list for all instances. Any list assigned here is
        /// the one the builders later append to.
        /// </summary>
        public static List<MnADocument> ListOfPDFDocUpdOrCreatedInAgg
        {
            get { return listOfPDFDocUpdOrCreatedInAgg; }
            set { listOfPDFDocUpdOrCreatedInAgg = value; }
        }

        /// <summary>
        /// The order of entries in aggreuest is kept within each command type but not across types,
        /// because CreateXML emits types in its own fixed order. For example, a delete that arrives
        /// before a create in the input still produces its request after the create's request.
        /// </summary>
        public Common.Utilities.RequestProperty aggRequest(List<SyncCommand> aggreuest)
        {
            foreach (SyncCommand syncCmd in aggreuest)
            {
                // The type tests run in this order and the first match wins, so a command whose
                // runtime type passes more than one test lands only in the first matching list. A
                // command that passes no test is not stored and produces no request.
                if (syncCmd is SyncUpdateFolderCommand)
                    updateFolderCommands.Add((SyncUpdateFolderCommand)syncCmd);
                else if (syncCmd is SyncUpdateDocumentCommand)
                    updateDocumentCommands.Add((SyncUpdateDocumentCommand)syncCmd);
                else if (syncCmd is SyncCreateFolderCommand)
                    createFolderCommands.Add((SyncCreateFolderCommand)syncCmd);
                else if (syncCmd is SyncCreateDocumentCommand)
                    createDocumentCommands.Add((SyncCreateDocumentCommand)syncCmd);
                else if (syncCmd is SyncMoveFolderCommand)
                    moveFolderCommands.Add((SyncMoveFolderCommand)syncCmd);
                else if (syncCmd is SyncMoveDocumentCommand)
                    moveDocumentCommands.Add((SyncMoveDocumentCommand)syncCmd);
                else if (syncCmd is SyncDeleteFolderCommand)
                    deleteFolderCommands.Add((SyncDeleteFolderCommand)syncCmd);
                else if (syncCmd is SyncDeleteDocumentCommand)
                    deleteDocumentCommands.Add((SyncDeleteDocumentCommand)syncCmd);
                else if (syncCmd is SyncUpdateWorkspaceCommand)
                    updateWorkspaceCommands.Add((SyncUpdateWorkspaceCommand)syncCmd);
                else if (syncCmd is SyncUpdateDocumentPermissionCommand)
                    updateDocumentPermissionCommands.Add((SyncUpdateDocumentPermissionCommand)syncCmd);
                else if (syncCmd is SyncUpdateFolderPermissionCommand)
                    updateFolderPermissionCommands.Add((SyncUpdateFolderPermissionCommand)syncCmd);

            }
            // Requests are built from all stored commands, including any left from earlier calls
            // on this instance.
            return CreateXML();
        }

     /// <summary>
     /// Each builder returns one request per command, and the results are appended in this
     /// sequence: folder updates, document updates, folder permissions, document permissions,
     /// folder creates, document creates, folder moves, document moves, document deletes, folder
     /// deletes and workspace settings. Document deletes come before folder deletes. Changing this
     /// order changes the order of operations in the envelope.
     /// </summary>
     private Common.Utilities.RequestProperty CreateXML()
            {            
                AggregatorRequest aggreqRequest = new AggregatorRequest();
                aggregatorSerializeRequest aggSerReq = new aggregatorSerializeRequest();
                List<request> SerializedRequest = new List<request>();

                // Empty lists are skipped, so a batch with no commands at all still yields an
                // envelope whose Request array is empty.
                if (updateFolderCommands.Count > 0)
                {
                    List<request> folderrequestlist = Updatefolder(updateFolderCommands);
                    foreach (request folderrequest in folderrequestlist)
                    {
                        SerializedRequest.Add(folderrequest);
                    }
                }

                if (updateDocumentCommands.Count > 0)
                {
                    List<request> docRequestList = UpdateDocument(updateDocumentCommands);
                    foreach (request docrequest in docRequestList)
                    {
                        SerializedRequest.Add(docrequest);
                    }
                }

                if (updateFolderPermissionCommands.Count > 0)
                {
                    List<request> permisrequestlist = UpdateFolderPermissions(updateFolderPermissionCommands);
                    foreach (request permisrequest in permisrequestlist)
                    {
                        SerializedRequest.Add(permisrequest);
                    }
                }

                if (updateDocumentPermissionCommands.Count > 0)
                {
                    List<request> permisrequestlist = UpdateDocumentPermission(updateDocumentPermissionCommands);
                    foreach (request permisrequest in permisrequestlist)
                    {
                        SerializedRequest.Add(permisrequest);
                    }
                }

                if (createFolderCommands.Count > 0)
                {
                    List<request> folderrequestlist = Createfolder(createFolderCommands);
                    foreach (request folderrequest in folderrequestlist)
                    {
                        SerializedRequest.Add(folderrequest);
                    }
                }

                if (createDocumentCommands.Count > 0)
                {
                    List<request> docrequestlist = CreateDocument(createDocumentCommands);
                    foreach (request docrequest in docrequestlist)
                    {
                        SerializedRequest.Add(docrequest);
                    }
                }

                if (moveFolderCommands.Count > 0)
                {
                    List<request> folderrequestlist = Movefolder(moveFolderCommands);
                    foreach (request folderrequest in folderrequestlist)
                    {
                        SerializedRequest.Add(folderrequest);
                    }
                }

                if (moveDocumentCommands.Count > 0)
                {
                    List<request> docrequestlist = MoveDocument(moveDocumentCommands);
                    foreach (request docrequest in docrequestlist)
                    {
                        SerializedRequest.Add(docrequest);
                    }
                }

                if (deleteDocumentCommands.Count > 0)
                {
                    List<request> docrequestlist = DeleteDocument(deleteDocumentCommands);
                    foreach (request docrequest in docrequestlist)
                    {
                        SerializedRequest.Add(docrequest);
                    }
                }

                if (deleteFolderCommands.Count > 0)
                {

                    List<request> folderrequestlist = Deletefolder(deleteFolderCommands);
                    foreach (request folderrequest in folderrequestlist)
                    {
                        SerializedRequest.Add(folderrequest);
                    }
                }

                // The single FreezUnfreezIndex value is applied to every workspace command in the
                // batch, so mixed freeze and unfreeze requests cannot be expressed in one call.
                if (updateWorkspaceCommands.Count > 0)
                {
                    List<request> UpdateWS = UpdateWorkspace(updateWorkspaceCommands, FreezUnfreezIndex);
                    foreach (request updatewsrequest in UpdateWS)
                    {
                        SerializedRequest.Add(updatewsrequest);
                    }
                }
                
                // Each entry already holds its body as a finished XML string inside CDATA, so the
                // envelope serializer writes that body as text and does not re-serialize the inner
                // objects.
                aggSerReq.Request = SerializedRequest.ToArray();
                RequestProperty serializedRequestProp = new RequestProperty();
                // The whole envelope goes into a MemoryStream rather than a string. Serialization
                // failures arrive here as WSBCommunicationException.
                serializedRequestProp.XMLAsMemoryStream = SerializeToMemoryStream(aggSerReq, typeof(aggregatorSerializeRequest));
                GC.Collect();


                return serializedRequestProp;

            }
         
        /// <summary>
        /// Produces one POST entry per new folder. The body carries the name, the parent id, the
        /// order number and, when present, the indexing flag.
        /// </summary>
        private List<request> Createfolder(List<SyncCreateFolderCommand> p_createFolderCmd) 
        {
            List<request> list = new List<request>();
            foreach (SyncCreateFolderCommand createFolderCmd in p_createFolderCmd)
            {
                request serializedRequest = new request();
                MnAFolder mnafolder = createFolderCmd.Folder as MnAFolder;
                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // The workspace id and the client id are concatenated into the query string
                // without encoding. The XmlDocument created for this command owns both CDATA
                // sections built for it.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/folders?workspaceId=" + mnafolder.Workspace.getWorkSpaceID() + "&client=" + ConnectionParameters.GetClientId() + "&method=POST");
                CreateFolderRequest createFolderRequest = new CreateFolderRequest();
                ArcResponseRequestObjects.FolderCreateRequest folderSerRequest = new ArcResponseRequestObjects.FolderCreateRequest();
                ArcResponseRequestObjects.folderCreate folderCreate = new ArcResponseRequestObjects.folderCreate();
                ArcCommonClass.folder aggrequestfolder = new ArcCommonClass.folder();
                aggrequestfolder.Name = mnafolder.Name;  
                // IndexingDisabled is copied only when it is not null, so an unset value leaves
                // the element at its default in the serialized body.
                if (mnafolder.Indexer.IndexingDisabled != null)
                {
                    aggrequestfolder.IndexingDisabled = mnafolder.Indexer.IndexingDisabled;
                }
                // The order number is sent as its string form.
                aggrequestfolder.OrderNumber = mnafolder.getOrderNumber().ToString();
                aggrequestfolder.ParentID = mnafolder.ParentID;
                folderCreate.m_folder = aggrequestfolder;
                // long.Parse throws FormatException or OverflowException when the workspace id is
                // not a valid 64-bit integer. Such an exception is not wrapped, so it stops the
                // whole batch.
                long workspaceId = long.Parse(mnafolder.Workspace.getWorkSpaceID());
                folderSerRequest.folderCreates = folderCreate;
                // The same serialization routine is used for every entry: no namespace
                // declarations, UTF-8, and the text trimmed.
                string requestXml = SerializeToXml(folderSerRequest, typeof(ArcResponseRequestObjects.FolderCreateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one PUT entry per changed folder, each with a one-element folder array. Id and
        /// Version are sent on every update. The note and the custom fields are included only when
        /// they have changed.
        /// </summary>
        private List<request> Updatefolder(List<SyncUpdateFolderCommand> p_updateFolderCmd) 
        {
            List<request> list = new List<request>();
            foreach (SyncUpdateFolderCommand updateFolderCmd in p_updateFolderCmd)
            {
                request serializedRequest = new request();

                MnAFolder mnafolder = (MnAFolder)updateFolderCmd.Folder;
                long workspaceId = long.Parse(mnafolder.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/folders?workspaceId=" + mnafolder.Workspace.getWorkSpaceID() + "&client=" + ConnectionParameters.GetClientId() + "&method=PUT");

                ArcRequestObjects.FolderUpdateRequest folderSerRequest = new ArcRequestObjects.FolderUpdateRequest();
                // The request type expects an array, so a single-element array wraps the one
                // folder.
                ArcCommonClass.folder[] aggrequestfolder=new ArcCommonClass.folder[1];
                aggrequestfolder[0] = new ArcCommonClass.folder();
                aggrequestfolder[0].Name = mnafolder.Name;
                aggrequestfolder[0].Id = mnafolder.CurrentID;
                aggrequestfolder[0].Version = mnafolder.Version;
                // The indexing flag and the index number are always copied. Unlike Createfolder, a
                // null IndexingDisabled is passed through unchanged here.
                aggrequestfolder[0].IndexingDisabled = mnafolder.Indexer.IndexingDisabled;
                aggrequestfolder[0].IndexNumber = mnafolder.Indexer.Index;
                // The note is sent only when NoteHasChanged is set. Otherwise Note stays unset, so
                // an unchanged note is not part of the body.
                if (mnafolder.NoteHasChanged)
                aggrequestfolder[0].Note = mnafolder.Note;
                // Only the fields that getUpdatedCustomFields reports are sent. A null or empty
                // result leaves CustomFields unset.
                Dictionary<string, string> cfPair = mnafolder.getUpdatedCustomFields();
                if (cfPair != null && cfPair.Count > 0)
                {
                    aggrequestfolder[0].CustomFields = new SerializedResponseObjects.CustomFields();
                    aggrequestfolder[0].CustomFields.fields = new SerializedResponseObjects.Field[cfPair.Count];
                    int i = 0;
                    // The fields array is filled in the dictionary's enumeration order. For
                    // example, {"12":"A","15":"B"} yields fields[0] with Id 12 and value A, and
                    // fields[1] with Id 15 and value B.
                    foreach (KeyValuePair<String, String> p in cfPair)
                    {
                        aggrequestfolder[0].CustomFields.fields[i] = new SerializedResponseObjects.Field();
                        aggrequestfolder[0].CustomFields.fields[i].Id = p.Key;
                        aggrequestfolder[0].CustomFields.fields[i].FieldValue = p.Value;
                        i++;
                    }
                }
         
                
                folderSerRequest.folders = aggrequestfolder;
                string requestXml = SerializeToXml(folderSerRequest, typeof(ArcRequestObjects.FolderUpdateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }

            return list;
        }

    
        /// <summary>
        /// Produces one entry per folder. Each entry holds the full permission set for that folder:
        /// grants built from its current group permissions plus REVOKED entries for groups that no
        /// longer appear. It also flags every document under the folder through the shared document
        /// list.
        /// </summary>
        private List<request> UpdateFolderPermissions(List<SyncUpdateFolderPermissionCommand> updateFolderPermissionCommands)
        {
            List<request> list = new List<request>();

            foreach (SyncUpdateFolderPermissionCommand updatefolderpermissioncommand in updateFolderPermissionCommands)
            {
                request serializedRequest = new request();

                MnAFolder mnafolder = (MnAFolder)updatefolderpermissioncommand.Folder;
                long workspaceId = long.Parse(mnafolder.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // The method name comes from the HTTPTransferMethod enum, so it appears in the URL
                // as the member's name.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/permissions/folders?workspaceId=" + mnafolder.Workspace.getWorkSpaceID() + "&client=" + ConnectionParameters.GetClientId() + "&method=" + HTTPTransferMethod.CREATE);

                // The target entity is identified by the folder's CurrentID and the fixed type
                // "FOLDER".
                ArcRequestObjects.FolderPermissionUpdateRequest FolderPermisSerRequest = new ArcRequestObjects.FolderPermissionUpdateRequest();
                FolderPermisSerRequest.ContentIdList = new ArcRequestObjects.ContentIdList();
                FolderPermisSerRequest.ContentIdList.Entity = new ArcRequestObjects.PermissionEntity();
                FolderPermisSerRequest.ContentIdList.Entity.Id = mnafolder.CurrentID;
                FolderPermisSerRequest.ContentIdList.Entity.EntityType = "FOLDER";
                FolderPermisSerRequest.Permissions = new ArcRequestObjects.FolderPermissions();
                List<CommonSerializableClass.FolderPermissionInfo> folderpermissioninfoCollection = new List<CommonSerializableClass.FolderPermissionInfo>();
                // The current permissions are read once and used both for the grants and for the
                // missing-group checks below.
                IGroupPermission[] groupPermis = mnafolder.GetGroupPermissions();

                if (groupPermis != null && groupPermis.Length > 0)
                {
                    foreach (IGroupPermission groupPercommand in groupPermis)
                    {
                        // Groups with UNDELETE status are skipped entirely here, and the
                        // revocation passes below skip them too, so such a group gets no entry of
                        // any kind.
                        if (!((IBusinessObject)groupPercommand.WorkspaceUserGroup).hasStatus(ChangeStatus.UNDELETE))
                        {
                            CommonSerializableClass.FolderPermissionInfo folderpermissioninfo = new CommonSerializableClass.FolderPermissionInfo();
                            folderpermissioninfo.GranteeInfo = new CommonSerializableClass.GranteeInfo();
                            folderpermissioninfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPercommand.WorkspaceUserGroup.CurrentID);
                            folderpermissioninfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                            // Each of the three creation flags is "T" only when the value is
                            // PermissionApplied.Full. Any other value gives "F". These flags are
                            // set even when the permission turns out to be REVOKED.
                            folderpermissioninfo.GranteeInfo.CreateAllowed = groupPercommand.CreateAllowed == PermissionApplied.Full ? "T" : "F";
                            folderpermissioninfo.GranteeInfo.FolderCreateAllowed = groupPercommand.FolderCreateAllowed == PermissionApplied.Full ? "T" : "F";
                            folderpermissioninfo.GranteeInfo.FolderCFUpdateAllowed = groupPercommand.FolderCFUpdateAllowed == PermissionApplied.Full ? "T" : "F";
                            // A see value of None makes the entry REVOKED and skips DRM,
                            // KeepExistingProtection and IsInherited for that entry.
                            if (groupPercommand.Permission.IsSeeAllowed == PermissionApplied.None)
                            {
                                folderpermissioninfo.Permission = PERMISSION_REVOKED;
                            }
                            else
                            {
                                // Full control gives CONTROL, and any other control value gives
                                // SEE.
                                folderpermissioninfo.Permission = groupPercommand.Permission.IsControlAllowed == PermissionApplied.Full ? PERMISSION_CONTROL : PERMISSION;
                                // When the workspace has DRM turned off, Drm is left unset in the
                                // entry.
                                if (mnafolder.Workspace.IsDRMEnabled)
                                {
                                    if (groupPercommand.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                    {
                                        folderpermissioninfo.Drm = DRM_NONE;
                                    }
                                    else
                                    {
                                        // For example, Prevent_Print gives NOSAVENOPRINT, while
                                        // any protection type other than Do_Not_Protect and
                                        // Prevent_Print gives NOSAVE.
                                        folderpermissioninfo.Drm = groupPercommand.Permission.ProtectionType == ProtectionType.Prevent_Print ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                    }
                                }
                                // Every non-revoked folder entry sends KeepExistingProtection as
                                // "F".
                                folderpermissioninfo.KeepExistingProtection = "F";

                                // IsInherited is sent only when folder permissioning is on. It is
                                // "T" when the ArcWorkspace reports the permission as inherited
                                // for this folder.
                                if (mnafolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {

                                    folderpermissioninfo.IsInherited = ((ArcWorkspace)mnafolder.Workspace).IsInheritedContentPermission(mnafolder, groupPercommand as GroupPermission) ? "T" : "F";
                                }
                            }
                            folderpermissioninfoCollection.Add(folderpermissioninfo);
                        }
                    }
                }

                // Both revocation passes below depend on this list being non-empty. With no
                // workspace groups, no REVOKED entries are added even if original permissions
                // exist.
                IWorkspaceUserGroup[] groups = mnafolder.Workspace.GetWorkspaceGroups(true);

                if (groups != null && groups.Length > 0)
                {
                    // With folder permissioning on, revocations come from the folder's original
                    // permission list. With it off, they come from every workspace group.
                    if (mnafolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        // Example: original permissions exist for groups 4 and 5 and the current
                        // list holds only 5, so group 4 gets a REVOKED entry.
                        if (mnafolder.OriginalPermissionList != null && mnafolder.OriginalPermissionList.Count > 0)
                        {
                            foreach (GroupPermission orginalpermCommand in mnafolder.OriginalPermissionList)
                            {
                                if (!((IBusinessObject)orginalpermCommand.WorkspaceUserGroup).hasStatus(ChangeStatus.UNDELETE))
                                {

                                    bool perfound = false;
                                    if (groupPermis != null && groupPermis.Length > 0)
                                    {
                                        foreach (IGroupPermission groupPercommand in groupPermis)
                                        {
                                            // Groups are matched by CurrentID, so an original
                                            // permission counts as kept when any current
                                            // permission refers to a group with the same id.
                                            if (groupPercommand.WorkspaceUserGroup.CurrentID == orginalpermCommand.WorkspaceUserGroup.CurrentID)
                                            {
                                                perfound = true;
                                                break;
                                            }

                                        }
                                    }
                                    if (!perfound)
                                    {
                                        // A group without an updated permission is marked as revoked and included in the xml request

                                        CommonSerializableClass.FolderPermissionInfo folderpermissioninfo = new CommonSerializableClass.FolderPermissionInfo();
                                        folderpermissioninfo.GranteeInfo = new CommonSerializableClass.GranteeInfo();
                                        folderpermissioninfo.GranteeInfo.GranteeId = Convert.ToInt64(orginalpermCommand.WorkspaceUserGroup.CurrentID);
                                        folderpermissioninfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;

                                        folderpermissioninfo.Permission = PERMISSION_REVOKED;
                                        // The creation flags of a revoked group are set to "F"
                                        // only for the limited-publishing settings that are on.
                                        // For settings that are off, the flag is left unset.
                                        if (mnafolder.Workspace.WorkspaceSettings.LimitedPublishingEnabled)
                                        {
                                            folderpermissioninfo.GranteeInfo.CreateAllowed = "F";
                                        }
                                        if (mnafolder.Workspace.WorkspaceSettings.LimitedPublisherFolderEnabled)
                                        {
                                            folderpermissioninfo.GranteeInfo.FolderCreateAllowed = "F";
                                        }
                                        if (mnafolder.Workspace.WorkspaceSettings.LimitedPublisherCFEnabled)
                                        {
                                            folderpermissioninfo.GranteeInfo.FolderCFUpdateAllowed = "F";
                                        }
                                        folderpermissioninfoCollection.Add(folderpermissioninfo);
                                    }
                                }

                            }
                        }
                    }
                    else if (!mnafolder.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        // Example: workspace groups 1, 2 and 3, with a current permission only for
                        // group 1 and no UNDELETE status. This gives group 1's entry from the
                        // first loop, followed by REVOKED entries for groups 2 and 3.
                        foreach (IWorkspaceUserGroup group in groups)
                        {
                            if (!group.hasStatus(ChangeStatus.UNDELETE))
                            {
                                bool perfound = false;
                                if (groupPermis != null && groupPermis.Length > 0)
                                {
                                    foreach (IGroupPermission groupPercommand in groupPermis)
                                    {
                                        if (groupPercommand.WorkspaceUserGroup.CurrentID == group.CurrentID)
                                        {
                                            perfound = true;
                                            break;
                                        }

                                    }
                                }
                                // A group without an updated permission is marked as revoked and included in the xml request
                                if (!perfound)
                                {
                                    // In this branch all three creation flags are always "F" for a
                                    // revoked group, whatever the workspace settings are.
                                    CommonSerializableClass.FolderPermissionInfo folderpermissioninfo = new CommonSerializableClass.FolderPermissionInfo();
                                    folderpermissioninfo.GranteeInfo = new CommonSerializableClass.GranteeInfo();
                                    folderpermissioninfo.GranteeInfo.GranteeId = Convert.ToInt64(group.CurrentID);
                                    folderpermissioninfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                    folderpermissioninfo.Permission = PERMISSION_REVOKED;
                                    folderpermissioninfo.GranteeInfo.CreateAllowed = "F";
                                    folderpermissioninfo.GranteeInfo.FolderCreateAllowed = "F";
                                    folderpermissioninfo.GranteeInfo.FolderCFUpdateAllowed = "F";
                                    folderpermissioninfoCollection.Add(folderpermissioninfo);
                                }
                            }
                        }
                    }
                }
                // Entries appear in this order: grants in GetGroupPermissions order, then
                // revocations in the order of the source list.
                FolderPermisSerRequest.Permissions.PermissionInfo = folderpermissioninfoCollection.ToArray();
                // The flat content list is requested for this folder alone, and only the
                // MnADocument items in it are considered.
                IBusinessObject[] flatContent = mnafolder.Workspace.GetFlatContentList(new IBusinessObject[] { mnafolder });
                if (flatContent != null && flatContent.Length > 0)
                {
                    foreach (IBusinessObject childContent in flatContent)
                    {
                        // Only documents not yet in the shared list get Alert set to true. A
                        // document added earlier by UpdateDocument keeps its existing Alert value.
                        if (childContent is MnADocument && !ListOfPDFDocUpdOrCreatedInAgg.Contains((MnADocument)childContent))
                        {
                            ListOfPDFDocUpdOrCreatedInAgg.Add((MnADocument)childContent);
                            ((MnADocument)childContent).Alert = true;
                        }
                    }
                }
                // The shared list is updated before serialization, so it already holds the
                // folder's documents even if serialization then throws.
                string requestXml = SerializeToXml(FolderPermisSerRequest, typeof(ArcRequestObjects.FolderPermissionUpdateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one POST entry per new document. The body carries the name, the parent id, the
        /// order number, the note and the update reason.
        /// </summary>
        private List<request> CreateDocument(List<SyncCreateDocumentCommand> p_createDocumentCmd)
        {
            List<request> list = new List<request>();

            foreach (SyncCreateDocumentCommand createdocument in p_createDocumentCmd)
            {
                request serializedRequest = new request();

                MnADocument mnadocument = (MnADocument)createdocument.Document;
                long workspaceId = long.Parse(mnadocument.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // Unlike the update URL, this one carries no documentId, because the server
                // receives only the workspace and the client.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/documents?workspaceId=" + mnadocument.Workspace.getWorkSpaceID() + "&client=" + ConnectionParameters.GetClientId() + "&method=POST");

                ArcRequestObjects.DocumentCreateRequest DocSerRequest = new ArcRequestObjects.DocumentCreateRequest();
                ArcRequestObjects.documentCreate docCreate = new ArcRequestObjects.documentCreate();
                ArcCommonClass.document AggRequestDocument = new ArcCommonClass.document();
                // This reads the same command document as mnadocument above. Both variables refer
                // to the same object.
                MnADocument mnaDoc = (MnADocument)createdocument.Document;
                AggRequestDocument.m_name = mnaDoc.Name;
                AggRequestDocument.m_parentId = mnaDoc.ParentID;
                AggRequestDocument.m_orderNumber = mnaDoc.getOrderNumber().ToString();
                AggRequestDocument.m_note = mnaDoc.Note;
                // The update reason is copied as is, including null.
                AggRequestDocument.m_updateReason = mnadocument.UpdateReason;
                docCreate.document = AggRequestDocument;
                DocSerRequest.m_documentCreate = docCreate;
                
                string requestXml = SerializeToXml(DocSerRequest, typeof(ArcRequestObjects.DocumentCreateRequest));

                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one PUT entry per document, each with a one-element document array. Id, name,
        /// version and the private flag are always sent. Effective date, note, custom fields and
        /// ownership are added only under their conditions. Each document is also recorded in the
        /// shared list.
        /// </summary>
        private List<request> UpdateDocument(List<SyncUpdateDocumentCommand> p_updateDocumentCmd)
        {
            List<request> list = new List<request>();
            foreach (SyncUpdateDocumentCommand updatedocument in p_updateDocumentCmd)
            {
                request serializedRequest = new request();

                MnADocument mnaDoc = (MnADocument)updatedocument.Document;
                long workspaceId = long.Parse(mnaDoc.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // Here the document id is part of the query string in addition to appearing in the
                // body.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/documents?workspaceId=" + mnaDoc.Workspace.getWorkSpaceID() + "&documentId=" + mnaDoc.CurrentID.ToString() + "&client=" + ConnectionParameters.GetClientId() + "&method=PUT");

                ArcRequestObjects.DocumentUpdateRequest DocSerRequest = new ArcRequestObjects.DocumentUpdateRequest();
                ArcCommonClass.document document = new ArcCommonClass.document();
                ArcCommonClass.document[] AggRequestDocument = new ArcCommonClass.document[1];
                document.m_id = mnaDoc.CurrentID;
                document.m_name = mnaDoc.Name;
                document.m_version = mnaDoc.Version;
                // The cast to ArcWorkspace throws InvalidCastException if the workspace is of
                // another type. The effective date is sent only when that workspace enables it and
                // the date is both set and marked as changed.
                if (((ArcWorkspace)mnaDoc.Workspace).EffectiveDateEnabled)
                {
                    if (mnaDoc.EffectiveDate != null && mnaDoc.EffectiveDateHasChanged)
                    {
                        CommonSerializableClass.effectiveDate effDate = new CommonSerializableClass.effectiveDate();
                        
                        // The nullable date is known to be non-null at this point. It is converted
                        // with ConvertDateTimeToJavaMiliSecond and sent as a decimal string.
                        effDate.Milliseconds = Convert.ToString(effDate.ConvertDateTimeToJavaMiliSecond(mnaDoc.EffectiveDate.GetValueOrDefault()));
                        document.m_effectiveDate = effDate;
                    }
                }
                // The note and its required flag travel together and only when the note changed.
                // NoteRequired is sent as "T" or "F".
                if (mnaDoc.NoteHasChanged)
                {
                    document.m_note = mnaDoc.Note;
                    document.m_noteRequired = mnaDoc.NoteRequired ? "T" : "F";
                }

                // Custom fields follow the same rule as folders: only the updated pairs are sent,
                // in dictionary order, and a null or empty result leaves the field unset.
                Dictionary<string, string> cfPair = mnaDoc.getUpdatedCustomFields();
                if (cfPair != null && cfPair.Count > 0)
                {
                    document.CustomFields = new SerializedResponseObjects.CustomFields();
                    document.CustomFields.fields = new SerializedResponseObjects.Field[cfPair.Count];
                    int i = 0;
                    foreach (KeyValuePair<String, String> p in cfPair)
                    {
                        document.CustomFields.fields[i] = new SerializedResponseObjects.Field();
                        document.CustomFields.fields[i].Id = p.Key;
                        document.CustomFields.fields[i].FieldValue = p.Value;
                        i++;
                    }
                }

                // Ownership is sent only when the workspace enables document ownership and the
                // document's OwnershipType is not None.
                if (mnaDoc.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
                {
                    if (mnaDoc.OwnershipType != DocumentOwnershipType.None)
                    {
                        // The Ownership object is created only when at least one owner is present,
                        // and the two blocks below use the same null tests. When both owners are
                        // null, no Ownership element is sent.
                        if (mnaDoc.OwningGroup != null || mnaDoc.OwningUser != null)
                        {
                            document.Ownership = new SerializedResponseObjects.Ownership();
                        }
                        if (mnaDoc.OwningGroup != null)
                        {
                            document.Ownership.OwnershipType = "GROUP";
                            document.Ownership.OwnershipGroup = new SerializedResponseObjects.OwnershipGroup();
                            document.Ownership.OwnershipGroup.GroupId = mnaDoc.OwningGroup.CurrentID;
                            document.Ownership.OwnershipGroup.GroupName = mnaDoc.OwningGroup.GroupDetails.GroupName;
                            document.Ownership.OwnershipGroup.GroupType = mnaDoc.OwningGroup.GroupDetails.GroupType.ToString();
                        }
                        // OwnershipType is decided by which owners are present. A group alone
                        // gives "GROUP" and a user alone gives "USER". When both are present, the
                        // group block first sets "GROUP", and this block then sets "USER" and
                        // finally "GROUPUSER".
                        if (mnaDoc.OwningUser != null)
                        {
                            document.Ownership.OwnershipType = "USER";
                            if (mnaDoc.OwningGroup != null)
                            {
                                document.Ownership.OwnershipType = "GROUPUSER";
                            }
                            document.Ownership.OwnershipUser = new SerializedResponseObjects.OwnershipUser();
                            document.Ownership.OwnershipUser.Id = mnaDoc.OwningUser.CurrentId;
                            document.Ownership.OwnershipUser.EmailId = mnaDoc.OwningUser.UserDetails.EmailId;
                            document.Ownership.OwnershipUser.FirstName = mnaDoc.OwningUser.UserDetails.FirstName;
                            document.Ownership.OwnershipUser.LastName = mnaDoc.OwningUser.UserDetails.LastName;
                            document.Ownership.OwnershipUser.Organization = mnaDoc.OwningUser.UserDetails.Organization;
                            // UserID is read from the AbstractWorkspaceUser view of the owner
                            // after getUserId() has been called on it. The return value of that
                            // call is not used.
                            AbstractWorkspaceUser owningUser = mnaDoc.OwningUser as AbstractWorkspaceUser;
                            owningUser.getUserId();
                            document.Ownership.OwnershipUser.UserId = owningUser.UserID;
                        }
                    }
                }
                
                // The private flag is sent on every document update as "T" or "F".
                document.m_isPrivate = mnaDoc.IsPrivate ? "T" : "F";
                AggRequestDocument[0] = document;
                DocSerRequest.documents = AggRequestDocument;
                // The document is added to the shared list without setting Alert, unlike in the
                // permission builders.
                if (!ListOfPDFDocUpdOrCreatedInAgg.Contains(mnaDoc))
                    ListOfPDFDocUpdOrCreatedInAgg.Add(mnaDoc);

                string requestXml = SerializeToXml(DocSerRequest, typeof(ArcRequestObjects.DocumentUpdateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one entry per document with its permission list. The list holds grants from the
        /// current group permissions. Only when there are no current permissions does it instead
        /// hold REVOKED entries for the original groups. The document is then flagged in the shared
        /// list.
        /// </summary>
        private List<request> UpdateDocumentPermission(List<SyncUpdateDocumentPermissionCommand> updateDocPermissionCommands)
        {
            List<request> list = new List<request>();

            foreach (SyncUpdateDocumentPermissionCommand permisupdatedoc in updateDocPermissionCommands)
            {
                request serializedRequest = new request();

                MnADocument mnadocument = (MnADocument)permisupdatedoc.Document;
                long workspaceId = long.Parse(mnadocument.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // The URL carries overwritePermissions=T and a method name taken from
                // HTTPTransferMethod.UPDATE.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/permissions?workspaceId=" + mnadocument.Workspace.getWorkSpaceID() + "&overwritePermissions=T&client=" + ConnectionParameters.GetClientId() + "&method=" + HTTPTransferMethod.UPDATE);

                UpdateDocumentPermissionRequest updateDocumentPermissionRequest = new UpdateDocumentPermissionRequest();
                ArcRequestObjects.PermissionUpdateRequest DocPermisSerRequest = new ArcRequestObjects.PermissionUpdateRequest();
                DocPermisSerRequest.PermissionUpdate = new ArcRequestObjects.PermissionUpdate();               
                DocPermisSerRequest.PermissionUpdate.Entity = new ArcRequestObjects.PermissionEntity();
                DocPermisSerRequest.PermissionUpdate.Entity.Id = mnadocument.CurrentID;
                DocPermisSerRequest.PermissionUpdate.Entity.EntityType = "DOCUMENT";
            
                List<CommonSerializableClass.permissionInfo> docpermisinfoCollection = new List<CommonSerializableClass.permissionInfo>();
                // Document entries, unlike folder entries, carry no creation flags and no
                // KeepExistingProtection.
                IGroupPermission[] groupPermis = mnadocument.GetGroupPermissions();
                if (groupPermis != null && groupPermis.Length > 0) 
                {
                    foreach (IGroupPermission groupPercommand in groupPermis)
                    {
                        // Groups with UNDELETE status get no entry, either here or in the
                        // revocation pass.
                        if (!((IBusinessObject)groupPercommand.WorkspaceUserGroup).hasStatus(ChangeStatus.UNDELETE))
                        {
                            CommonSerializableClass.permissionInfo permisinfo = new CommonSerializableClass.permissionInfo();
                            permisinfo.GranteeInfo = new CommonSerializableClass.GranteeInfo();
                            permisinfo.GranteeInfo.GranteeId = Convert.ToInt64(groupPercommand.WorkspaceUserGroup.CurrentID);
                            permisinfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                            // See None gives REVOKED. Otherwise, Full control gives CONTROL and
                            // any other value gives SEE.
                            if (groupPercommand.Permission.IsSeeAllowed == PermissionApplied.None)
                            {
                                permisinfo.Permission = PERMISSION_REVOKED;
                            }
                            else
                            {
                                permisinfo.Permission = groupPercommand.Permission.IsControlAllowed == PermissionApplied.Full ? PERMISSION_CONTROL : PERMISSION;
                                if (mnadocument.Workspace.IsDRMEnabled)
                                {
                                    // With DRM on, the result depends on two things.
                                    // Do_Not_Protect gives NONE. Any other type gives
                                    // NOSAVENOPRINT or NOSAVE, but only when
                                    // CommonUtilities.IsValidProtectionDocument accepts the
                                    // document's MIME type under the workspace's IRM flag.
                                    if (groupPercommand.Permission.ProtectionType == ProtectionType.Do_Not_Protect)
                                    {
                                        permisinfo.Drm = DRM_NONE;
                                    }
                                    else if (mnadocument.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(mnadocument.MimeType, mnadocument.Workspace.IsIRMEnabled))
                                    {
                                        // Example: Prevent_Print on a document type that is
                                        // accepted gives NOSAVENOPRINT, and any other protection
                                        // type gives NOSAVE.
                                        permisinfo.Drm = groupPercommand.Permission.ProtectionType == ProtectionType.Prevent_Print ? DRM_NOSAVENOPRINT : DRM_NOSAVE;
                                    }
                                    else
                                    {
                                        // A document type that the protection check rejects gets
                                        // NONE even when its group asks for protection.
                                        permisinfo.Drm = DRM_NONE;
                                    }
                                }
                                // IsInherited is sent only with folder permissioning on. It comes
                                // from the ArcWorkspace check for this document and group.
                                if (mnadocument.Workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {

                                    permisinfo.IsInherited = ((ArcWorkspace)mnadocument.Workspace).IsInheritedContentPermission(mnadocument, groupPercommand as GroupPermission) ? "T" : "F";
                                }
                            }
                            docpermisinfoCollection.Add(permisinfo);
                        }
                    }
                }
                // Revocations are built only when the current list is null or empty. In that case,
                // every original group without UNDELETE status is sent as REVOKED. When any
                // current permission exists, original groups missing from it get no entry here.
                if (groupPermis == null || groupPermis.Length==0)
                {
                    if (mnadocument.OriginalPermissionList != null && mnadocument.OriginalPermissionList.Count > 0)
                    {
                        foreach (GroupPermission orginalpermCommand in mnadocument.OriginalPermissionList)
                        {
                            if (!((IBusinessObject)orginalpermCommand.WorkspaceUserGroup).hasStatus(ChangeStatus.UNDELETE))
                            {
                                // If update group is not there existing groups are marked as revoked and included in the xml request
                                CommonSerializableClass.permissionInfo permisinfo = new CommonSerializableClass.permissionInfo();
                                permisinfo.GranteeInfo = new CommonSerializableClass.GranteeInfo();
                                permisinfo.GranteeInfo.GranteeId = Convert.ToInt64(orginalpermCommand.WorkspaceUserGroup.CurrentID);
                                permisinfo.GranteeInfo.GranteeType = GRANTEETYPE_WORKSPACE;
                                permisinfo.Permission = PERMISSION_REVOKED;                                
                                docpermisinfoCollection.Add(permisinfo);                                
                            }
                        }
                    } 
                }
                // The entries are in current-permission order, or in original-permission order
                // when the revocation pass ran.
                DocPermisSerRequest.PermissionUpdate.PermissionInfo = docpermisinfoCollection.ToArray();
                // Alert is set only for a document newly added to the shared list. A document
                // already present keeps its Alert value.
                if (!ListOfPDFDocUpdOrCreatedInAgg.Contains(mnadocument))
                {
                    ListOfPDFDocUpdOrCreatedInAgg.Add(mnadocument);
                    mnadocument.Alert = true;
                }
                string requestXml = SerializeToXml(DocPermisSerRequest, typeof(ArcRequestObjects.PermissionUpdateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Maps a list of permission restrictions to a DRM string based on the count and the
        /// values. Null or empty gives NONE. One entry gives NOSAVENOPRINT for PreventPrinting,
        /// NOSAVE for PreventSaving and NONE for anything else.
        /// </summary>
        private string GetPermission(List<Common.Permissions> p_permissions)
        {
            string permission = DRM_NONE;
            if (p_permissions != null && p_permissions.Count > 0)
            {
                if (p_permissions.Count > 0)
                {
                    // Any two entries give NOSAVENOPRINT whatever their values, so [PreventSaving,
                    // PreventSaving] also maps to NOSAVENOPRINT. Three or more entries fall
                    // through to NONE.
                    if (p_permissions.Count == 1)
                    {
                        if (p_permissions[0] == Permissions.PreventPrinting)
                            permission = DRM_NOSAVENOPRINT;
                        else if (p_permissions[0] == Permissions.PreventSaving)
                            permission = DRM_NOSAVE;
                    }
                    else if (p_permissions.Count == 2)
                        permission = DRM_NOSAVENOPRINT;
                }
            }
            return permission;
        }
        
        /// <summary>
        /// Produces one movedContents entry per folder. Each entry names the destination parent
        /// folder, the position from the order number, and a single-entity content list with the
        /// folder's id and version.
        /// </summary>
        private List<request> Movefolder(List<SyncMoveFolderCommand> p_moveFolderCmd)
        {
            List<request> list = new List<request>();
            foreach (SyncMoveFolderCommand movefolderCmd in p_moveFolderCmd)
            {
                request serializedRequest = new request();
                MnAFolder mnafolder = (MnAFolder)movefolderCmd.Folder;
                long workspaceID = long.Parse(mnafolder.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // Here the parsed workspace id is what goes into the URL, so it appears in its
                // numeric string form.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/movedContents?workspaceId=" + workspaceID + "&client=" + ConnectionParameters.GetClientId() + "&method=CREATE");

                ArcRequestObjects.MoveContent AggRequestMove = new ArcRequestObjects.MoveContent();
                ArcCommonClass.destination Dest = new ArcCommonClass.destination();
                // A null or empty ParentID is sent as destination id "-1". Any other value is
                // passed through.
                if (mnafolder.ParentID == null || mnafolder.ParentID == string.Empty)
                {
                    Dest.m_entityId.Id =  "-1";
                }
                else
                {
                    Dest.m_entityId.Id =  mnafolder.ParentID;
                }
                Dest.m_entityId.Type = EntityType.FOLDER;
                AggRequestMove.m_destination = Dest;
                // The position is the folder's order number as a string.
                AggRequestMove.m_position = mnafolder.getOrderNumber().ToString();
                ArcCommonClass.entityId.entityId[] entityid = new ArcCommonClass.entityId.entityId[1];
                
                // The loop runs exactly once to fill the single slot, so moving n folders yields n
                // separate requests rather than one request with n entities.
                for (int i = 0; i < 1; i++)
                {
                    ArcCommonClass.entityId.entityId content = new ArcCommonClass.entityId.entityId();
                    content.Id =  mnafolder.CurrentID;
                    content.Type = EntityType.FOLDER;
                    content.Version= mnafolder.Version;
                    entityid[i] = content;
                }
                AggRequestMove.m_contentIdList.m_entityId = entityid;
                string requestXml = SerializeToXml(AggRequestMove, typeof(ArcRequestObjects.MoveContent));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one movedContents entry per document. It has the same shape as Movefolder, but
        /// the content type is DOCUMENT.
        /// </summary>
        private List<request> MoveDocument(List<SyncMoveDocumentCommand> p_moveDocCmd)
        {
            List<request> list = new List<request>();
            foreach (SyncMoveDocumentCommand movedocCmd in p_moveDocCmd)
            {
                request serializedRequest = new request();
                MnADocument mnaDocument = (MnADocument)movedocCmd.Document;
                long workspaceID = long.Parse(mnaDocument.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/movedContents?workspaceId=" + workspaceID + "&client=" + ConnectionParameters.GetClientId() + "&method=CREATE");

                ArcRequestObjects.MoveContent AggRequestMove = new ArcRequestObjects.MoveContent();
                ArcCommonClass.destination Dest = new ArcCommonClass.destination();
                // The parent id is used as is. Unlike Movefolder, there is no "-1" substitute for
                // an empty parent.
                Dest.m_entityId.Id = mnaDocument.ParentID;
                Dest.m_entityId.Type = EntityType.FOLDER;
                AggRequestMove.m_destination = Dest;
                AggRequestMove.m_position = mnaDocument.getOrderNumber().ToString();
                ArcCommonClass.entityId.entityId[] entityid = new ArcCommonClass.entityId.entityId[1];
                for (int i = 0; i < 1; i++)
                {
                    ArcCommonClass.entityId.entityId content = new ArcCommonClass.entityId.entityId();
                    content.Id =  mnaDocument.CurrentID;
                    content.Type = EntityType.DOCUMENT;
                    // The version is read through AbstractContent, and the server receives it with
                    // the entity id.
                    content.Version = ((AbstractContent)mnaDocument).Version;
                    entityid[i] = content;
                }
                AggRequestMove.m_contentIdList.m_entityId = entityid;
                string requestXml = SerializeToXml(AggRequestMove, typeof(ArcRequestObjects.MoveContent));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);

                list.Add(serializedRequest);
            }
            return list;
        }

        /// <summary>
        /// Produces one delete entry per folder. The body identifies the folder by id, type and
        /// version.
        /// </summary>
        private List<request> Deletefolder(List<SyncDeleteFolderCommand> p_deleteFolderCmd)
        {
            List<request> list = new List<request>();
            foreach (SyncDeleteFolderCommand deletefolderCmd in p_deleteFolderCmd)
            {
                request serializedRequest = new request();
                MnAFolder mnafolder = (MnAFolder)deletefolderCmd.Folder;
                long workspaceID = long.Parse(mnafolder.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // deleteFolderContents takes the string form of the command's DeleteFolderContents
                // value, so that value decides whether the folder's contents are deleted with it.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/folders?workspaceId=" + workspaceID + "&client=" + ConnectionParameters.GetClientId() + "&method=delete&deleteFolderContents=" + deletefolderCmd.DeleteFolderContents);

                ArcRequestObjects.FolderDeleteRequest folderDelete = new ArcRequestObjects.FolderDeleteRequest();
                
                // EntityId is written into directly here, whereas DeleteDocument creates its own
                // EntityId before filling it.
                folderDelete.EntityId.Id =  mnafolder.CurrentID;
                folderDelete.EntityId.Type = EntityType.FOLDER;
                folderDelete.EntityId.Version = ((AbstractContent)mnafolder).Version;

                string requestXml = SerializeToXml(folderDelete, typeof(ArcRequestObjects.FolderDeleteRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);

            }
            return list;
        }

        /// <summary>
        /// Produces one delete entry per document. The body identifies the document by id, type and
        /// version.
        /// </summary>
        private List<request> DeleteDocument(List<SyncDeleteDocumentCommand> p_deleteDocCmd)
        {
            List<request> list = new List<request>();
            foreach (SyncDeleteDocumentCommand deletedocCmd in p_deleteDocCmd)
            {
                request serializedRequest = new request();
                MnADocument mnaDoc = (MnADocument)deletedocCmd.Document;
                long workspaceID = long.Parse(mnaDoc.Workspace.getWorkSpaceID());

                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();

                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/documents?workspaceId=" + workspaceID + "&client=" + ConnectionParameters.GetClientId() + "&method=delete");

                ArcSerializedRequestObjects.DocumentDeleteRequest docDelete = new ArcSerializedRequestObjects.DocumentDeleteRequest();                

                // A fresh entityId is assigned before its fields are set.
                docDelete.EntityId = new ArcCommonClass.entityId.entityId();
                docDelete.EntityId.Id =  mnaDoc.CurrentID;
                docDelete.EntityId.Type = EntityType.DOCUMENT;
                docDelete.EntityId.Version = ((AbstractContent)mnaDoc).Version;

                string requestXml = SerializeToXml(docDelete, typeof(ArcSerializedRequestObjects.DocumentDeleteRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }

            return list;
        }

        private void requestCreateDocumentWithAttachemnt()
        {

        }

        /// <summary>
        /// Serializes the object into a new MemoryStream with the same settings as SerializeToXml:
        /// an empty default namespace mapping, which suppresses the xsi and xsd declarations, and
        /// UTF-8 without a byte order mark. The writer is not closed, so the stream stays open for
        /// the caller.
        /// </summary>
        private MemoryStream SerializeToMemoryStream(object serializeObject, Type type)
        {
            MemoryStream memStream = new MemoryStream();

            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // its default xmlns:xsi and xmlns:xsd attributes to the root element.
                ns.Add("", "");
                XmlSerializer xmlSer = new XmlSerializer(type);
                // Passing false omits the byte order mark, so the stream starts directly with the
                // XML declaration.
                System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);
                XmlTextWriter textWriter = new XmlTextWriter(memStream, encoding);
                xmlSer.Serialize(textWriter, serializeObject, ns);
                memStream = (MemoryStream)textWriter.BaseStream;
            }
            catch (Exception ex)
            {
                // Any serializer or writer failure is rethrown as WSBCommunicationException with
                // the original as the inner exception, so callers deal with one exception type.
                throw new WSBCommunicationException("Method Name - SerializeToXml", ex);
            }
            return memStream;

        }

        /// <summary>
        /// Serializes one request body to a string. The body is first written to a MemoryStream as
        /// UTF-8 without a byte order mark and with no default namespace declarations, then decoded
        /// back to a string and trimmed. The result is what each builder wraps in CDATA.
        /// </summary>
        private string SerializeToXml(object serializeObject, Type type)
        {

            string pXmlizedString = string.Empty;

            try
            {
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add("", "");
                MemoryStream memStream = new MemoryStream();
                XmlSerializer xmlSer = new XmlSerializer(type);
                System.Text.Encoding encoding = new System.Text.UTF8Encoding(false);
                XmlTextWriter textWriter = new XmlTextWriter(memStream, encoding);
                xmlSer.Serialize(textWriter, serializeObject, ns);
                memStream = (MemoryStream)textWriter.BaseStream;
                // Because no byte order mark was written, decoding does not leave a leading U+FEFF
                // character in the string.
                pXmlizedString = UTF8ByteArrayToString(memStream.ToArray());
            }
            catch (Exception ex)
            {
                throw new WSBCommunicationException("Method Name - SerializeToXml", ex);
            }
            // Trim removes any surrounding whitespace. An empty string is returned only if
            // serialization produced nothing, since failures throw.
            return pXmlizedString.Trim();
        }

        /// <summary>
        /// Decodes with a default UTF8Encoding, which replaces invalid byte sequences with U+FFFD
        /// instead of throwing.
        /// </summary>
        private string UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            string constructedString = encoding.GetString(characters);
            return constructedString;
        }

        /// <summary>
        /// Encodes a string to UTF-8 bytes. GetBytes never emits a byte order mark.
        /// </summary>
        private Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new System.Text.UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        /// <summary>
        /// Produces one PUT workspaceSettings entry per command. Each entry holds a single setting
        /// whose type name is DOC_FOL_FREEZE_INDEX. The setting's value comes from wsFreezeSetting
        /// and not from the command, so every entry in one call carries the same value.
        /// </summary>
        private List<request> UpdateWorkspace(List<SyncUpdateWorkspaceCommand> p_updateWorkspaceCmd, Common.Utilities.FREEZEUNFREEZEINDEX wsFreezeSetting)
        {
            List<request> list = new List<request>();
            foreach (SyncUpdateWorkspaceCommand updateworkspaceCmd in p_updateWorkspaceCmd)
            {
                request serializedRequest = new request();

                long workspaceID = long.Parse(updateworkspaceCmd.Workspace.getWorkSpaceID());
                XmlCDataSection relativeURL;
                XmlDocument xmlDoc = new XmlDocument();
                // The workspace id comes from the command's Workspace. It is also parsed above,
                // which throws on a non-numeric id.
                relativeURL = xmlDoc.CreateCDataSection("/services/workspaces/workspaceSettings?workspaceId=" + updateworkspaceCmd.Workspace.getWorkSpaceID() + "&client=" + ConnectionParameters.GetClientId() + "&method=PUT");

                FreezUnFreezWorkspaceRequest freezRequest = new FreezUnFreezWorkspaceRequest();
                ArcRequestObjects.WorkspaceSettingsUpdateRequest settingsRequest = new ArcRequestObjects.WorkspaceSettingsUpdateRequest();
                CommonSerializableClass.workspaceSetting[] workspaceSetting = new CommonSerializableClass.workspaceSetting[1];
                CommonSerializableClass.workspaceSetting workSetting = new CommonSerializableClass.workspaceSetting();
                workSetting.TypeName = WORKSPACE_SETTING_FREEZE;
                // FREEZE gives "T" and every other enum value gives "F".
                if (wsFreezeSetting == Common.Utilities.FREEZEUNFREEZEINDEX.FREEZE)
                {
                    workSetting.Value = "T";
                }
                else
                {
                    workSetting.Value = "F";
                }
                // Only this one setting is sent, and the settings request carries no other
                // workspace values.
                workspaceSetting[0] = workSetting;
                settingsRequest.m_workspaceSetting = workspaceSetting;

                string requestXml = SerializeToXml(settingsRequest, typeof(ArcRequestObjects.WorkspaceSettingsUpdateRequest));
                serializedRequest.RelativeURL = relativeURL;
                serializedRequest.RequestXML = xmlDoc.CreateCDataSection(requestXml);
                list.Add(serializedRequest);
            }              
            return list;
        }

  }
}
