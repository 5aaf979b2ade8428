// Stands in for the remote content server's folder and document calls: listing, create (with the uploaded file), copy, update, move, delete, batches and smart folders.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcAsk = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedRequestObject;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using CommRequest = Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using DeleteRequest = Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject.DocumentDeleteRequest;
using WireCommon = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using WireReply = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class Contents : Service
    {
        private const int NewSinceLastLogin = 23;
        private const int NewSinceLastWeek = 25;
        private const int NewSinceLastMonth = 26;
        private const int UnreadDocuments = 27;
        private const int DeletedDocuments = 49;

        public Contents(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/folders", ListFolders);
            router.Add("POST", "/workspaces/folders", CreateFolder);
            router.Add("PUT", "/workspaces/folders", UpdateFolders);
            router.Add("DELETE", "/workspaces/folders", DeleteFolder);
            router.Add("GET", "/workspaces/folders/items", FolderItems);
            router.Add("DELETE", "/workspaces/folders/items", DeleteItems);
            router.Add("POST", "/workspaces/folderTree", CreateFolderTree);
            router.Add("GET", "/workspaces/documents", ListDocuments);
            router.Add("POST", "/workspaces/documents", CreateDocument);
            router.Add("PUT", "/workspaces/documents", UpdateDocuments);
            router.Add("DELETE", "/workspaces/documents", DeleteDocument);
            router.Add("POST", "/workspaces/copyDocuments", CopyDocuments);
            router.Add("POST", "/workspaces/movedContents", Move);
            router.Add("POST", "/workspaces/batches", CreateBatch);
            router.Add("GET", "/workspaces/batches/items", BatchItems);
            router.Add("GET", "/batches/items", BatchItems);
            router.Add("GET", "/workspaces/smartfolders/items", SmartFolder);
        }

        private bool Open(ServerCall call, out Logon logon, out Workspace workspace, out Participant participant)
        {
            participant = null;
            workspace = null;
            logon = Caller(call);
            if (logon == null)
            {
                return false;
            }
            workspace = CallerWorkspace(call, logon);
            if (workspace == null)
            {
                return false;
            }
            participant = workspace.FindParticipantForUser(logon.UserId);
            return true;
        }

        /// <summary>
        /// Whether the participant sees the item: publishers see everything; others see what a
        /// permission on it or on a folder above grants them or their groups, or everything while
        /// the workspace has no permissions at all.
        /// </summary>
        private static bool Sees(Workspace workspace, Participant participant, ContentItem item)
        {
            if (CanPublish(participant) || workspace.Permissions.Count == 0)
            {
                return true;
            }
            HashSet<long> grantees = new HashSet<long>(workspace.Groups.Where(g => !g.Deleted && g.Members.Any(m => m.ParticipantId == participant.Id)).Select(g => g.Id));
            grantees.Add(participant.Id);
            long current = item.Id;
            long parent = item.ParentId;
            int depth = 0;
            while (depth < 1000)
            {
                List<ContentPermission> grants = workspace.Permissions.Where(p => p.ContentId == current && grantees.Contains(p.GranteeId)).ToList();
                if (grants.Count > 0)
                {
                    return grants.Any(p => p.Permission != "REVOKED");
                }
                if (parent == 0)
                {
                    return false;
                }
                current = parent;
                Folder folder = workspace.Folders.FirstOrDefault(f => f.Id == parent);
                parent = folder != null ? folder.ParentId : 0;
                depth++;
            }
            return false;
        }

        private void ListFolders(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            bool withFields = IsTrue(call["returnCustomFields"]);
            long under = ToLong(call["folderId"]);
            IEnumerable<Folder> folders = workspace.Folders.Where(f => !f.Deleted && Sees(workspace, participant, f));
            if (under != 0)
            {
                // With a folder id the reply describes that folder alone, as it stands on the server now.
                folders = folders.Where(f => f.Id == under).ToList();
                if (!folders.Any())
                {
                    Fail(call, "404", "1-5-2-1", "Folder " + under + " does not exist.");
                    return;
                }
            }
            ArcReply.FolderListResponse reply = new ArcReply.FolderListResponse();
            reply.Folders = folders.OrderBy(f => f.ParentId).ThenBy(f => f.OrderNumber)
                .Select(f => Shapes.Folder(Store, workspace, f, participant, withFields)).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// The folder must exist when a parent is given and the caller must be allowed to create
        /// folders there; a name already used in the same folder is refused.
        /// </summary>
        private void CreateFolder(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            CommRequest.FolderCreateRequest request = Replies.Read<CommRequest.FolderCreateRequest>(call["xml"]);
            if (request == null || request.folderCreates == null || request.folderCreates.m_folder == null || string.IsNullOrEmpty((request.folderCreates.m_folder.Name ?? "").Trim()))
            {
                Fail(call, "400", "1-5-1-1", "The folder create request has no folder name.");
                return;
            }
            WireCommon.folder asked = request.folderCreates.m_folder;
            long parentId = ToLong(asked.ParentID);
            if (parentId == 0 && request.folderCreates.destination != null && request.folderCreates.destination.m_entityId != null)
            {
                parentId = ToLong(request.folderCreates.destination.m_entityId.Id);
            }
            string error = CheckNewItem(workspace, participant, parentId, asked.Name, true);
            if (error != null)
            {
                Fail(call, error.StartsWith("404") ? "404" : "403", "1-5-1-2", error.Substring(4));
                return;
            }
            Folder folder = new Folder();
            folder.Id = Store.NewId();
            folder.Name = asked.Name.Trim();
            folder.ParentId = parentId;
            folder.Note = asked.Note ?? "";
            folder.IndexingDisabled = IsTrue(asked.IndexingDisabled) ? "T" : "F";
            folder.OrderNumber = OrderFor(workspace, parentId, asked.OrderNumber);
            folder.IndexNumber = asked.IndexNumber ?? "";
            folder.CreatedBy = logon.UserId;
            folder.LastModifiedBy = logon.UserId;
            folder.CreatedOn = DateTime.UtcNow;
            folder.LastModifiedOn = DateTime.UtcNow;
            if (asked.CustomFields != null && asked.CustomFields.fields != null)
            {
                foreach (ArcReply.Field field in asked.CustomFields.fields)
                {
                    folder.SetFieldValue(field.Id, field.FieldValue);
                }
            }
            workspace.Folders.Add(folder);
            if (request.FolderNodePermissions != null && request.FolderNodePermissions.FolderNodePermissioned != null)
            {
                Permissions.Apply(workspace, folder.Id, request.FolderNodePermissions.FolderNodePermissioned.PermissionInfo);
            }
            workspace.Renumber();
            workspace.Touch();
            WireReply.FolderCreateResponse reply = new WireReply.FolderCreateResponse();
            reply.FolderPartial = FolderPartial(folder);
            Ok(call, reply);
        }

        /// <summary>
        /// Null when an item may be added below the parent; else "404 " or "403 " and the reason.
        /// </summary>
        private static string CheckNewItem(Workspace workspace, Participant participant, long parentId, string name, bool isFolder)
        {
            if (parentId != 0 && workspace.FindFolder(parentId) == null)
            {
                return "404 Folder " + parentId + " does not exist.";
            }
            bool allowed = parentId == 0
                ? CanPublish(participant)
                : Shapes.Allows(workspace, participant, parentId, p => isFolder ? p.FolderCreateAllowed : p.CreateAllowed);
            if (!allowed)
            {
                return "403 You may not add " + (isFolder ? "folders" : "documents") + " here.";
            }
            if (isFolder && workspace.Folders.Any(f => !f.Deleted && f.ParentId == parentId && string.Equals(f.Name, name.Trim(), StringComparison.OrdinalIgnoreCase)))
            {
                return "403 A folder named " + name.Trim() + " already exists here.";
            }
            return null;
        }

        private static long OrderFor(Workspace workspace, long parentId, string asked)
        {
            long order = ToLong(asked);
            return order > 0 && !workspace.Children(parentId).Any(i => i.OrderNumber == order) ? order : workspace.NextOrderNumber(parentId);
        }

        private static WireCommon.folderPartial FolderPartial(Folder folder)
        {
            WireCommon.folderPartial partial = new WireCommon.folderPartial();
            partial.id = folder.Id;
            partial.name = folder.Name;
            partial.indexNumber = folder.IndexNumber;
            partial.orderNumber = folder.OrderNumber;
            partial.version = folder.Version.ToString();
            return partial;
        }

        private static WireCommon.DocumentPartial DocumentPartial(Document document)
        {
            WireCommon.DocumentPartial partial = new WireCommon.DocumentPartial();
            partial.id = document.Id;
            partial.name = document.Name;
            partial.indexNumber = document.IndexNumber;
            partial.orderNumber = document.OrderNumber;
            partial.version = document.Version.ToString();
            return partial;
        }

        /// <summary>
        /// A stale version (one the item no longer has) is refused, as another user changed it first.
        /// </summary>
        private static bool Stale(ContentItem item, string version)
        {
            long asked;
            return !string.IsNullOrEmpty(version) && long.TryParse(version, out asked) && asked != item.Version;
        }

        private void UpdateFolders(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            WireRequest.FolderUpdateRequest request = Replies.Read<WireRequest.FolderUpdateRequest>(call["xml"]);
            if (request == null || request.folders == null || request.folders.Length == 0)
            {
                Fail(call, "400", "1-5-3-1", "The folder update request has no folder.");
                return;
            }
            foreach (WireCommon.folder asked in request.folders)
            {
                Folder folder = workspace.FindFolder(ToLong(asked.Id));
                if (folder == null)
                {
                    Fail(call, "404", "1-5-3-2", "Folder " + asked.Id + " does not exist.");
                    return;
                }
                if (Stale(folder, asked.Version))
                {
                    Fail(call, "409", "1-5-3-3", "Folder " + asked.Id + " was changed by someone else.");
                    return;
                }
                if (!Shapes.Allows(workspace, participant, folder.Id, p => p.FolderCFUpdateAllowed) && !CanPublish(participant))
                {
                    Fail(call, "403", "1-5-3-4", "You may not change folder " + asked.Id + ".");
                    return;
                }
            }
            List<Folder> changed = new List<Folder>();
            foreach (WireCommon.folder asked in request.folders)
            {
                Folder folder = workspace.FindFolder(ToLong(asked.Id));
                if (!string.IsNullOrEmpty((asked.Name ?? "").Trim()))
                {
                    folder.Name = asked.Name.Trim();
                }
                if (asked.Note != null)
                {
                    folder.Note = asked.Note;
                }
                if (asked.IndexingDisabled != null)
                {
                    folder.IndexingDisabled = IsTrue(asked.IndexingDisabled) ? "T" : "F";
                }
                if (workspace.IsOn("DOC_FOL_FREEZE_INDEX") && !string.IsNullOrEmpty(asked.IndexNumber))
                {
                    folder.IndexNumber = asked.IndexNumber;
                }
                if (asked.CustomFields != null && asked.CustomFields.fields != null)
                {
                    foreach (ArcReply.Field field in asked.CustomFields.fields)
                    {
                        folder.SetFieldValue(field.Id, field.FieldValue);
                    }
                }
                folder.Changed(logon.UserId);
                if (request.Permissions != null && request.Permissions.PermissionInfo != null)
                {
                    Permissions.Apply(workspace, folder.Id, request.Permissions.PermissionInfo);
                }
                changed.Add(folder);
            }
            workspace.Renumber();
            workspace.Touch();
            WireReply.folderUpdateResponse.FolderUpdateResponse reply = new WireReply.folderUpdateResponse.FolderUpdateResponse();
            reply.FolderPartial = changed.Select(FolderPartial).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// Deleting a folder with content needs deleteFolderContents=T; its documents are then kept as deleted.
        /// </summary>
        private void DeleteFolder(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            WireRequest.FolderDeleteRequest request = Replies.Read<WireRequest.FolderDeleteRequest>(call["xml"]);
            Folder folder = request != null && request.EntityId != null ? workspace.FindFolder(ToLong(request.EntityId.Id)) : null;
            if (folder == null)
            {
                Fail(call, "404", "1-5-2-1", "The folder to delete does not exist.");
                return;
            }
            if (Stale(folder, request.EntityId.Version))
            {
                Fail(call, "409", "1-5-2-3", "Folder " + folder.Id + " was changed by someone else.");
                return;
            }
            if (!IsTrue(call["deleteFolderContents"]) && workspace.Children(folder.Id).Count > 0)
            {
                Fail(call, "400", "1-5-2-2", "Folder " + folder.Name + " is not empty.");
                return;
            }
            Remove(workspace, folder, logon.UserId);
            workspace.Renumber();
            workspace.Touch();
            Ok(call, new WireReply.DeleteContainedResponse());
        }

        private static void Remove(Workspace workspace, ContentItem item, long userId)
        {
            item.Deleted = true;
            item.LastModifiedBy = userId;
            item.LastModifiedOn = DateTime.UtcNow;
            workspace.Permissions.RemoveAll(p => p.ContentId == item.Id);
            if (item is Folder)
            {
                foreach (ContentItem child in workspace.Children(item.Id))
                {
                    Remove(workspace, child, userId);
                }
            }
        }

        private void DeleteItems(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            ArcAsk.folderItemsDeleteRequest request = Replies.Read<ArcAsk.folderItemsDeleteRequest>(call["xml"]);
            if (request == null || request.EntityId == null || request.EntityId.Length == 0)
            {
                Fail(call, "400", "1-5-2-4", "The delete request names no items.");
                return;
            }
            List<ContentItem> items = new List<ContentItem>();
            foreach (WireCommon.entityId.entityId entity in request.EntityId)
            {
                long id = ToLong(entity.Id);
                ContentItem item = (ContentItem)workspace.FindFolder(id) ?? workspace.FindDocument(id);
                if (item == null)
                {
                    Fail(call, "404", "1-5-2-1", "Item " + entity.Id + " does not exist.");
                    return;
                }
                items.Add(item);
            }
            foreach (ContentItem item in items)
            {
                Remove(workspace, item, logon.UserId);
            }
            workspace.Renumber();
            workspace.Touch();
            Ok(call, new WireReply.DeleteContainedResponse());
        }

        /// <summary>
        /// With a folder id, what lies directly in it; with type=FOLDER, the top-level folders.
        /// </summary>
        private void FolderItems(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            long folderId = ToLong(call["folderId"]);
            if (folderId != 0 && workspace.FindFolder(folderId) == null)
            {
                Fail(call, "404", "1-5-5-1", "Folder " + folderId + " does not exist.");
                return;
            }
            List<ContentItem> items = workspace.Children(folderId).Where(i => Sees(workspace, participant, i)).ToList();
            bool foldersOnly = string.Equals(call["type"], "FOLDER", StringComparison.OrdinalIgnoreCase);
            ArcReply.FolderItemsResponse reply = new ArcReply.FolderItemsResponse();
            reply.contentList = new ArcReply.ContentList();
            reply.contentList.folderList = items.OfType<Folder>().Select(f => Shapes.Folder(Store, workspace, f, participant, true)).ToArray();
            if (!foldersOnly)
            {
                reply.contentList.documentList = items.OfType<Document>().Select(d => Shapes.Document(Store, workspace, d, true, false)).ToArray();
            }
            Ok(call, reply);
        }

        /// <summary>
        /// Creates nested folders in one call and answers with the same tree carrying the new ids.
        /// </summary>
        private void CreateFolderTree(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            ArcAsk.folderTreeRequestRootNode request = Replies.Read<ArcAsk.folderTreeRequestRootNode>(call["xml"]);
            if (request == null || request.FolderNode == null || request.FolderNode.Count == 0)
            {
                Fail(call, "400", "1-5-1-3", "The folder tree request has no folders.");
                return;
            }
            foreach (ArcCommon.folderNode node in request.FolderNode)
            {
                string error = CheckTree(workspace, participant, ToLong(node.ParentID), node);
                if (error != null)
                {
                    Fail(call, error.StartsWith("404") ? "404" : "403", "1-5-1-2", error.Substring(4));
                    return;
                }
            }
            foreach (ArcCommon.folderNode node in request.FolderNode)
            {
                CreateTree(workspace, logon, ToLong(node.ParentID), node);
            }
            workspace.Renumber();
            workspace.Touch();
            ArcReply.folderTreeResponseRootNode reply = new ArcReply.folderTreeResponseRootNode();
            reply.FolderNode = request.FolderNode;
            Ok(call, reply);
        }

        private static string CheckTree(Workspace workspace, Participant participant, long parentId, ArcCommon.folderNode node)
        {
            if (string.IsNullOrEmpty((node.Name ?? "").Trim()))
            {
                return "403 A folder in the tree has no name.";
            }
            return CheckNewItem(workspace, participant, parentId, node.Name, true);
        }

        private void CreateTree(Workspace workspace, Logon logon, long parentId, ArcCommon.folderNode node)
        {
            Folder folder = new Folder();
            folder.Id = Store.NewId();
            folder.Name = node.Name.Trim();
            folder.ParentId = parentId;
            folder.Note = node.Note ?? "";
            folder.IndexingDisabled = IsTrue(node.IndexingDisabled) ? "T" : "F";
            folder.OrderNumber = OrderFor(workspace, parentId, node.OrderNumber);
            folder.CreatedBy = logon.UserId;
            folder.LastModifiedBy = logon.UserId;
            folder.CreatedOn = DateTime.UtcNow;
            folder.LastModifiedOn = DateTime.UtcNow;
            if (node.CustomFields != null && node.CustomFields.fields != null)
            {
                foreach (ArcReply.Field field in node.CustomFields.fields)
                {
                    folder.SetFieldValue(field.Id, field.FieldValue);
                }
            }
            workspace.Folders.Add(folder);
            if (node.FolderNodePermissions != null && node.FolderNodePermissions.FolderNodePermissioned != null)
            {
                Permissions.Apply(workspace, folder.Id, node.FolderNodePermissions.FolderNodePermissioned.PermissionInfo);
            }
            node.Id = folder.Id.ToString();
            node.ParentID = parentId.ToString();
            node.OrderNumber = folder.OrderNumber.ToString();
            node.VersionNumber = folder.Version.ToString();
            if (node.Foldernode != null)
            {
                foreach (ArcCommon.folderNode child in node.Foldernode)
                {
                    CreateTree(workspace, logon, folder.Id, child);
                }
            }
        }

        /// <summary>
        /// type=document lists the workspace's documents; documentId gives one document; a group id
        /// lists what that group is permissioned to.
        /// </summary>
        private void ListDocuments(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            if (!string.IsNullOrEmpty(call["documentId"]))
            {
                Document document = workspace.FindDocument(ToLong(call["documentId"]));
                if (document == null || !Sees(workspace, participant, document))
                {
                    Fail(call, "404", "1-6-1-1", "Document " + call["documentId"] + " does not exist.");
                    return;
                }
                ArcReply.GetDocumentEntityXMLResponse entity = new ArcReply.GetDocumentEntityXMLResponse();
                entity.entityDocument = Shapes.Document(Store, workspace, document, true, true);
                int versionNumber;
                if (int.TryParse(call["versionNumber"], out versionNumber) && versionNumber >= 1 && versionNumber <= document.Versions.Count)
                {
                    entity.entityDocument.VersionNumber = versionNumber.ToString();
                    entity.entityDocument.FileSize = document.Versions[versionNumber - 1].LongLength.ToString();
                }
                Ok(call, entity);
                return;
            }
            IEnumerable<Document> documents = workspace.Documents.Where(d => !d.Deleted);
            if (!string.IsNullOrEmpty(call["permissionedToGroupId"]))
            {
                documents = GroupDocuments(workspace, ToLong(call["permissionedToGroupId"]));
            }
            else
            {
                documents = documents.Where(d => Sees(workspace, participant, d));
            }
            ArcReply.documentListResponse reply = new ArcReply.documentListResponse();
            bool withFields = IsTrue(call["returnCustomFields"]);
            bool withOwnership = IsTrue(call["returnDocumentOwnershipDetails"]);
            reply.document = documents.OrderBy(d => d.ParentId).ThenBy(d => d.OrderNumber)
                .Select(d => Shapes.Document(Store, workspace, d, withFields, withOwnership)).ToArray();
            Ok(call, reply);
        }

        private static IEnumerable<Document> GroupDocuments(Workspace workspace, long groupId)
        {
            foreach (Document document in workspace.Documents.Where(d => !d.Deleted))
            {
                long current = document.Id;
                long parent = document.ParentId;
                int depth = 0;
                while (depth < 1000)
                {
                    ContentPermission grant = workspace.Permissions.FirstOrDefault(p => p.ContentId == current && p.GranteeId == groupId);
                    if (grant != null)
                    {
                        if (grant.Permission != "REVOKED")
                        {
                            yield return document;
                        }
                        break;
                    }
                    if (parent == 0)
                    {
                        break;
                    }
                    current = parent;
                    Folder folder = workspace.Folders.FirstOrDefault(f => f.Id == parent);
                    parent = folder != null ? folder.ParentId : 0;
                    depth++;
                }
            }
        }

        /// <summary>
        /// Creates a document from the xml field and, when one is posted, the uploaded file; the
        /// document joins the batch the call names. A call without xml but with a group id is the
        /// group permission listing, which arrives on the same path.
        /// </summary>
        private void CreateDocument(ServerCall call)
        {
            if (string.IsNullOrEmpty(call["xml"]) && !string.IsNullOrEmpty(call["permissionedToGroupId"]))
            {
                ListDocuments(call);
                return;
            }
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            WireRequest.DocumentCreateRequest request = Replies.Read<WireRequest.DocumentCreateRequest>(call["xml"]);
            if (request == null || request.m_documentCreate == null || request.m_documentCreate.document == null || string.IsNullOrEmpty((request.m_documentCreate.document.m_name ?? "").Trim()))
            {
                Fail(call, "400", "1-6-2-1", "The document create request has no document name.");
                return;
            }
            WireRequest.documentCreate create = request.m_documentCreate;
            string error = CheckNewDocument(workspace, participant, create);
            if (error != null)
            {
                Fail(call, error.StartsWith("404") ? "404" : "403", "1-6-2-2", error.Substring(4));
                return;
            }
            Batch batch = null;
            if (!string.IsNullOrEmpty(call["batchId"]))
            {
                batch = Store.Batches.FirstOrDefault(b => b.Id == call["batchId"] && b.WorkspaceId == workspace.Id);
                if (batch == null)
                {
                    Fail(call, "404", "1-6-2-3", "Batch " + call["batchId"] + " does not exist.");
                    return;
                }
            }
            UploadedFile file = call.File("documentFile") ?? call.Files.FirstOrDefault();
            Document source = null;
            if (!string.IsNullOrEmpty(create.SourceDocumentId))
            {
                source = workspace.FindDocument(ToLong(create.SourceDocumentId));
            }
            Document document = AddDocument(workspace, logon, create, file, source);
            if (batch != null)
            {
                batch.DocumentIds.Add(document.Id);
            }
            workspace.Renumber();
            workspace.Touch();
            Console.WriteLine("Document {0} {1} in folder {2} of workspace {3} permissioned to: {4}", document.Id, document.Name, document.ParentId, workspace.Id,
                string.Join(", ", workspace.Permissions.Where(p => p.ContentId == document.Id).Select(p => p.GranteeId + " " + p.Permission)));
            WireReply.DocumentCreateResponse reply = new WireReply.DocumentCreateResponse();
            reply.DocumentPartial = DocumentPartial(document);
            Ok(call, reply);
        }

        /// <summary>
        /// Why the document a create names cannot be made in its folder (with the error code in
        /// front), or null.
        /// </summary>
        private static string CheckNewDocument(Workspace workspace, Participant participant, WireRequest.documentCreate create)
        {
            return CheckNewItem(workspace, participant, ParentOf(create), create.document.m_name, false);
        }

        private static long ParentOf(WireRequest.documentCreate create)
        {
            long parentId = ToLong(create.document.m_parentId);
            if (parentId == 0 && create.destination != null && create.destination.m_entityId != null)
            {
                parentId = ToLong(create.destination.m_entityId.Id);
            }
            return parentId;
        }

        /// <summary>
        /// Adds the document a create describes, with the uploaded file or else the source
        /// document's content, its field values, ownership and permissions.
        /// </summary>
        private Document AddDocument(Workspace workspace, Logon logon, WireRequest.documentCreate create, UploadedFile file, Document source)
        {
            WireCommon.document asked = create.document;
            long parentId = ParentOf(create);
            Document document = new Document();
            document.Id = Store.NewId();
            document.Name = asked.m_name.Trim();
            document.ParentId = parentId;
            // The uploaded file's name gives its MIME type, whatever the client calls it; a
            // document without a file is a placeholder, "none/none".
            document.MimeType = file != null ? MimeTypeOf(file) : !string.IsNullOrEmpty(asked.m_mimeType) ? asked.m_mimeType : (source != null ? source.MimeType : "none/none");
            document.Extension = Extension(file != null ? file.FileName : null, source, document.MimeType);
            if (document.Name.EndsWith("." + document.Extension, StringComparison.OrdinalIgnoreCase) && document.Extension.Length > 0)
            {
                document.Name = document.Name.Substring(0, document.Name.Length - document.Extension.Length - 1);
            }
            document.Note = asked.m_note ?? "";
            document.UpdateReason = asked.m_updateReason ?? "";
            document.IsPrivate = IsTrue(asked.m_isPrivate) ? "T" : "F";
            document.IndexingDisabled = IsTrue(asked.m_indexingDisabled) ? "T" : "F";
            document.IndexNumber = asked.m_indexNumber ?? "";
            document.EffectiveDate = asked.m_effectiveDate != null ? asked.m_effectiveDate.Milliseconds ?? "" : "";
            document.OrderNumber = OrderFor(workspace, parentId, asked.m_orderNumber);
            document.CreatedBy = logon.UserId;
            document.LastModifiedBy = logon.UserId;
            document.CreatedOn = DateTime.UtcNow;
            document.LastModifiedOn = DateTime.UtcNow;
            document.Versions.Add(file != null ? file.Content : (source != null ? source.Content : new byte[0]));
            if (asked.CustomFields != null && asked.CustomFields.fields != null)
            {
                foreach (ArcReply.Field field in asked.CustomFields.fields)
                {
                    document.SetFieldValue(field.Id, field.FieldValue);
                }
            }
            SetOwnership(workspace, document, asked.Ownership);
            workspace.Documents.Add(document);
            if (create.Permission != null && create.Permission.PermissionInfo != null)
            {
                Permissions.Apply(workspace, document.Id, create.Permission.PermissionInfo);
            }
            return document;
        }

        /// <summary>
        /// Copies documents of the source workspace into folders of the called workspace: each
        /// entry of the xml names its source document and the new document's folder, name and
        /// details. Every entry is checked before any copy is made.
        /// </summary>
        private void CopyDocuments(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            Workspace sourceWorkspace = CallerWorkspace(call, logon, call["sourceWorkspaceId"]);
            if (sourceWorkspace == null)
            {
                return;
            }
            WireRequest.DocumentCopyRequest request = Replies.Read<WireRequest.DocumentCopyRequest>(call["xml"]);
            if (request == null || request.m_documentsCopy == null || request.m_documentsCopy.Length == 0 || request.m_documentsCopy.Any(c => c == null || c.document == null || string.IsNullOrEmpty((c.document.m_name ?? "").Trim())))
            {
                Fail(call, "400", "1-6-5-1", "The document copy request has no document name.");
                return;
            }
            List<Document> sources = new List<Document>();
            foreach (WireRequest.documentCreate copy in request.m_documentsCopy)
            {
                Document source = sourceWorkspace.FindDocument(ToLong(copy.SourceDocumentId));
                if (source == null || source.Deleted)
                {
                    Fail(call, "404", "1-6-5-2", "Document " + copy.SourceDocumentId + " does not exist.");
                    return;
                }
                string error = CheckNewDocument(workspace, participant, copy);
                if (error != null)
                {
                    Fail(call, error.StartsWith("404") ? "404" : "403", "1-6-5-3", error.Substring(4));
                    return;
                }
                sources.Add(source);
            }
            List<Document> copies = new List<Document>();
            for (int i = 0; i < sources.Count; i++)
            {
                Document document = AddDocument(workspace, logon, request.m_documentsCopy[i], null, sources[i]);
                copies.Add(document);
                Console.WriteLine("Document {0} {1} in folder {2} of workspace {3} copied from document {4} of workspace {5}", document.Id, document.Name, document.ParentId, workspace.Id, sources[i].Id, sourceWorkspace.Id);
            }
            workspace.Renumber();
            workspace.Touch();
            WireReply.DocumentCopyResponse reply = new WireReply.DocumentCopyResponse();
            reply.DocumentPartial = copies.Select(DocumentPartial).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// The MIME type of an uploaded file, from its name; a .csv file is named as the client's
        /// type table knows a CSV file.
        /// </summary>
        private static string MimeTypeOf(UploadedFile file)
        {
            string name = file.FileName ?? "";
            return name.EndsWith(".csv", StringComparison.OrdinalIgnoreCase) ? "text/tab-separated-values" : System.Web.MimeMapping.GetMimeMapping(name);
        }

        private static string Extension(string fileName, Document source, string mimeType)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string extension = System.IO.Path.GetExtension(fileName);
                if (!string.IsNullOrEmpty(extension))
                {
                    return extension.TrimStart('.');
                }
            }
            if (source != null)
            {
                return source.Extension;
            }
            switch ((mimeType ?? "").ToLowerInvariant())
            {
                case "application/pdf":
                    return "pdf";
                case "text/plain":
                    return "txt";
                default:
                    return "";
            }
        }

        private static void SetOwnership(Workspace workspace, Document document, ArcReply.Ownership ownership)
        {
            if (ownership == null)
            {
                return;
            }
            document.OwnershipType = ownership.OwnershipType ?? "";
            document.OwningGroupId = ownership.OwnershipGroup != null ? ToLong(ownership.OwnershipGroup.GroupId) : 0;
            document.OwningParticipantId = ownership.OwnershipUser != null ? ToLong(ownership.OwnershipUser.Id) : 0;
        }

        /// <summary>
        /// Changes name, note, dates, fields and ownership of the listed documents; a posted file (with
        /// documentId) becomes the document's new version.
        /// </summary>
        private void UpdateDocuments(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            WireRequest.DocumentUpdateRequest request = Replies.Read<WireRequest.DocumentUpdateRequest>(call["xml"]);
            UploadedFile file = call.File("documentFile") ?? call.Files.FirstOrDefault();
            List<WireCommon.document> asked = request != null && request.documents != null ? request.documents.ToList() : new List<WireCommon.document>();
            if (asked.Count == 0 && file != null && !string.IsNullOrEmpty(call["documentId"]))
            {
                asked.Add(new WireCommon.document { m_id = call["documentId"] });
            }
            if (asked.Count == 0)
            {
                Fail(call, "400", "1-6-3-1", "The document update request names no document.");
                return;
            }
            foreach (WireCommon.document item in asked)
            {
                Document document = workspace.FindDocument(ToLong(string.IsNullOrEmpty(item.m_id) ? call["documentId"] : item.m_id));
                if (document == null)
                {
                    Fail(call, "404", "1-6-3-2", "Document " + (item.m_id ?? call["documentId"]) + " does not exist.");
                    return;
                }
                if (Stale(document, item.m_version))
                {
                    Fail(call, "409", "1-6-3-3", "Document " + document.Id + " was changed by someone else.");
                    return;
                }
            }
            List<Document> changed = new List<Document>();
            foreach (WireCommon.document item in asked)
            {
                Document document = workspace.FindDocument(ToLong(string.IsNullOrEmpty(item.m_id) ? call["documentId"] : item.m_id));
                if (!string.IsNullOrEmpty((item.m_name ?? "").Trim()))
                {
                    string name = item.m_name.Trim();
                    if (document.Extension.Length > 0 && name.EndsWith("." + document.Extension, StringComparison.OrdinalIgnoreCase))
                    {
                        name = name.Substring(0, name.Length - document.Extension.Length - 1);
                    }
                    document.Name = name;
                }
                if (item.m_note != null)
                {
                    document.Note = item.m_note;
                }
                if (item.m_updateReason != null)
                {
                    document.UpdateReason = item.m_updateReason;
                }
                if (item.m_isPrivate != null)
                {
                    document.IsPrivate = IsTrue(item.m_isPrivate) ? "T" : "F";
                }
                if (item.m_indexingDisabled != null)
                {
                    document.IndexingDisabled = IsTrue(item.m_indexingDisabled) ? "T" : "F";
                }
                if (item.m_effectiveDate != null)
                {
                    document.EffectiveDate = item.m_effectiveDate.Milliseconds ?? "";
                }
                if (!string.IsNullOrEmpty(item.m_mimeType))
                {
                    document.MimeType = item.m_mimeType;
                }
                if (workspace.IsOn("DOC_FOL_FREEZE_INDEX") && !string.IsNullOrEmpty(item.m_indexNumber))
                {
                    document.IndexNumber = item.m_indexNumber;
                }
                if (item.CustomFields != null && item.CustomFields.fields != null)
                {
                    foreach (ArcReply.Field field in item.CustomFields.fields)
                    {
                        document.SetFieldValue(field.Id, field.FieldValue);
                    }
                }
                SetOwnership(workspace, document, item.Ownership);
                if (file != null)
                {
                    document.Versions.Add(file.Content);
                    document.MimeType = MimeTypeOf(file);
                    string extension = System.IO.Path.GetExtension(file.FileName ?? "");
                    if (!string.IsNullOrEmpty(extension))
                    {
                        document.Extension = extension.TrimStart('.');
                    }
                    document.ReadBy.Clear();
                }
                document.Changed(logon.UserId);
                if (request != null && request.Permission != null && request.Permission.PermissionInfo != null)
                {
                    Permissions.Apply(workspace, document.Id, request.Permission.PermissionInfo);
                }
                changed.Add(document);
            }
            workspace.Renumber();
            workspace.Touch();
            WireReply.DocumentUpdateResponse reply = new WireReply.DocumentUpdateResponse();
            reply.DocumentPartial = changed.Select(DocumentPartial).ToArray();
            Ok(call, reply);
        }

        private void DeleteDocument(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            DeleteRequest request = Replies.Read<DeleteRequest>(call["xml"]);
            Document document = request != null && request.EntityId != null ? workspace.FindDocument(ToLong(request.EntityId.Id)) : null;
            if (document == null)
            {
                Fail(call, "404", "1-6-4-1", "The document to delete does not exist.");
                return;
            }
            if (Stale(document, request.EntityId.Version))
            {
                Fail(call, "409", "1-6-4-2", "Document " + document.Id + " was changed by someone else.");
                return;
            }
            Remove(workspace, document, logon.UserId);
            workspace.Renumber();
            workspace.Touch();
            Ok(call, new WireReply.DeleteContainedResponse());
        }

        /// <summary>
        /// Moves the listed folders and documents into the destination folder (a workspace destination
        /// is the top level), after the items already there unless a position is given.
        /// </summary>
        private void Move(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            WireRequest.MoveContent request = Replies.Read<WireRequest.MoveContent>(call["xml"]);
            if (request == null || request.m_contentIdList == null || request.m_contentIdList.m_entityId == null || request.m_contentIdList.m_entityId.Length == 0)
            {
                Fail(call, "400", "1-5-6-1", "The move request names nothing to move.");
                return;
            }
            long destinationId = 0;
            if (request.m_destination != null && request.m_destination.m_entityId != null
                && request.m_destination.m_entityId.Type != Lanvivio.Common.Utilities.EntityType.WORKSPACE)
            {
                destinationId = ToLong(request.m_destination.m_entityId.Id);
                if (workspace.FindFolder(destinationId) == null)
                {
                    Fail(call, "404", "1-5-6-2", "The destination folder does not exist.");
                    return;
                }
            }
            List<ContentItem> items = new List<ContentItem>();
            foreach (WireCommon.entityId.entityId entity in request.m_contentIdList.m_entityId)
            {
                long id = ToLong(entity.Id);
                ContentItem item = (ContentItem)workspace.FindFolder(id) ?? workspace.FindDocument(id);
                if (item == null)
                {
                    Fail(call, "404", "1-5-6-3", "Item " + entity.Id + " does not exist.");
                    return;
                }
                if (item is Folder && workspace.IsWithin(destinationId, item.Id))
                {
                    Fail(call, "400", "1-5-6-4", "A folder cannot be moved into itself.");
                    return;
                }
                items.Add(item);
            }
            long sourceFolderId = items[0].ParentId;
            long position = ToLong(request.m_position);
            List<WireReply.movedContent> moved = new List<WireReply.movedContent>();
            foreach (ContentItem item in items)
            {
                long sourceOrder = item.OrderNumber;
                item.ParentId = destinationId;
                if (position > 0)
                {
                    foreach (ContentItem other in workspace.Children(destinationId).Where(i => i != item && i.OrderNumber >= position))
                    {
                        other.OrderNumber++;
                    }
                    item.OrderNumber = position;
                    position++;
                }
                else
                {
                    item.OrderNumber = workspace.NextOrderNumber(destinationId);
                }
                item.Changed(logon.UserId);
                WireReply.movedContent entry = new WireReply.movedContent();
                entry.m_entityId = new WireCommon.entityId.entityId();
                entry.m_entityId.Type = item is Folder ? Lanvivio.Common.Utilities.EntityType.FOLDER : Lanvivio.Common.Utilities.EntityType.DOCUMENT;
                entry.m_entityId.Id = item.Id.ToString();
                entry.sortOrderAtSource = sourceOrder.ToString();
                entry.name = item.Name;
                moved.Add(entry);
            }
            workspace.Renumber();
            workspace.Touch();
            foreach (WireReply.movedContent entry in moved)
            {
                ContentItem item = (ContentItem)workspace.FindFolder(ToLong(entry.m_entityId.Id)) ?? workspace.FindDocument(ToLong(entry.m_entityId.Id));
                entry.m_entityId.Version = item.Version.ToString();
                entry.indexNumber = item.IndexNumber;
            }
            WireReply.ContentMovedResponse reply = new WireReply.ContentMovedResponse();
            reply.m_status = new WireReply.MoveStatus { code = "200", message = "" };
            reply.m_moveDetail = new WireReply.moveDetail();
            reply.m_moveDetail.m_sourceFolderId = sourceFolderId.ToString();
            reply.m_moveDetail.m_movedContentList = new WireReply.movedContentList();
            reply.m_moveDetail.m_movedContentList.m_movedContent = moved.ToArray();
            Ok(call, reply);
        }

        private void CreateBatch(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant) || !RequirePublisher(call, workspace, logon))
            {
                return;
            }
            Batch batch = new Batch();
            batch.Id = Store.NewId().ToString();
            batch.WorkspaceId = workspace.Id;
            batch.OperationType = call["operationType"] ?? "";
            batch.Size = ToLong(call["batchSize"]);
            WireRequest.BatchItemRequest request = Replies.Read<WireRequest.BatchItemRequest>(call["xml"]);
            if (request != null && request.ContentId != null && request.ContentId.EntityId != null)
            {
                batch.DocumentIds.AddRange(request.ContentId.EntityId.Select(e => ToLong(e.Id)).Where(id => workspace.FindDocument(id) != null));
            }
            Store.Batches.Add(batch);
            WireReply.CreateBatchXMLResponse reply = new WireReply.CreateBatchXMLResponse();
            reply.BatchID = batch.Id;
            Ok(call, reply);
        }

        private void BatchItems(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Batch batch = Store.Batches.FirstOrDefault(b => b.Id == call["batchId"]);
            Workspace workspace = batch != null ? Store.FindWorkspace(batch.WorkspaceId.ToString()) : null;
            if (batch == null || workspace == null || workspace.FindParticipantForUser(logon.UserId) == null)
            {
                Fail(call, "404", "1-6-5-1", "Batch " + call["batchId"] + " does not exist.");
                return;
            }
            ArcReply.batchItemsResponse reply = new ArcReply.batchItemsResponse();
            reply.contentList = new ArcReply.contentList();
            reply.contentList.document = batch.DocumentIds.Select(id => workspace.FindDocument(id)).Where(d => d != null)
                .Select(d => Shapes.Document(Store, workspace, d, false, false)).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// The documents a smart folder holds for the caller; folders the server does not keep come back empty.
        /// </summary>
        private void SmartFolder(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            Participant participant;
            if (!Open(call, out logon, out workspace, out participant))
            {
                return;
            }
            IEnumerable<Document> documents;
            DateTime now = DateTime.UtcNow;
            switch ((int)ToLong(call["smartfolderId"]))
            {
                case NewSinceLastLogin:
                    documents = workspace.Documents.Where(d => !d.Deleted && d.LastModifiedOn > participant.LastAccessedOn);
                    break;
                case NewSinceLastWeek:
                    documents = workspace.Documents.Where(d => !d.Deleted && d.LastModifiedOn > now.AddDays(-7));
                    break;
                case NewSinceLastMonth:
                    documents = workspace.Documents.Where(d => !d.Deleted && d.LastModifiedOn > now.AddDays(-30));
                    break;
                case UnreadDocuments:
                    documents = workspace.Documents.Where(d => !d.Deleted && !d.ReadBy.Contains(logon.UserId));
                    break;
                case DeletedDocuments:
                    documents = workspace.IsOn("DOC_SAVE_DELETED") ? workspace.Documents.Where(d => d.Deleted) : Enumerable.Empty<Document>();
                    break;
                default:
                    documents = Enumerable.Empty<Document>();
                    break;
            }
            ArcReply.smartFolderItems reply = new ArcReply.smartFolderItems();
            reply.contentList = new ArcReply.contentList();
            reply.contentList.document = documents.Where(d => d.Deleted || Sees(workspace, participant, d))
                .Select(d => Shapes.Document(Store, workspace, d, false, false)).ToArray();
            Ok(call, reply);
        }
    }
}
