// Stands in for the remote content server's mapping of its data to the platform's serialized folder, document and workspace classes.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using WireCommon = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace ContentServer
{
    public static class Shapes
    {
        public static ArcCommon.createdOn CreatedOn(DateTime time)
        {
            return new ArcCommon.createdOn { Milliseconds = Replies.Ms(time) };
        }

        public static ArcCommon.lastModifiedOn ModifiedOn(DateTime time)
        {
            return new ArcCommon.lastModifiedOn { Milliseconds = Replies.Ms(time) };
        }

        public static ArcCommon.createdBy CreatedBy(Store store, long userId)
        {
            Account account = store.FindUser(userId);
            return new ArcCommon.createdBy { Firstname = account != null ? account.FirstName : "", Secondname = account != null ? account.LastName : "" };
        }

        public static ArcCommon.lastModifiedBy ModifiedBy(Store store, long userId)
        {
            Account account = store.FindUser(userId);
            return new ArcCommon.lastModifiedBy { FirstName = account != null ? account.FirstName : "", Secondname = account != null ? account.LastName : "" };
        }

        public static ArcReply.CustomFields Fields(List<NameValue> values)
        {
            if (values == null || values.Count == 0)
            {
                return null;
            }
            ArcReply.CustomFields fields = new ArcReply.CustomFields();
            fields.fields = values.Select(v => new ArcReply.Field { Id = v.Name, FieldValue = v.Value }).ToArray();
            return fields;
        }

        /// <summary>
        /// Whether the caller may add documents or folders below the folder: publishers may everywhere,
        /// others only where a permission of one of their groups allows it.
        /// </summary>
        public static bool Allows(Workspace workspace, Participant participant, long folderId, Func<ContentPermission, string> flag)
        {
            if (participant == null)
            {
                return false;
            }
            switch (participant.Role)
            {
                case "MANAGER":
                case "MANAGER_PLUS":
                case "MANAGER_LTD":
                case "HIDDEN_MANAGER_PLUS":
                case "PUBLISHER":
                case "PUBLISHER_PLUS":
                case "WS_ADMIN":
                    return true;
            }
            HashSet<long> grantees = new HashSet<long>(workspace.Groups.Where(g => !g.Deleted && g.Members.Any(m => m.ParticipantId == participant.Id)).Select(g => g.Id));
            grantees.Add(participant.Id);
            return workspace.Permissions.Any(p => p.ContentId == folderId && grantees.Contains(p.GranteeId) && flag(p) == "T");
        }

        public static WireCommon.folder Folder(Store store, Workspace workspace, Folder folder, Participant caller, bool withFields)
        {
            WireCommon.folder shape = new WireCommon.folder();
            shape.Id = folder.Id.ToString();
            shape.Name = folder.Name;
            shape.ParentID = folder.ParentId.ToString();
            shape.IndexNumber = folder.IndexNumber;
            shape.OrderNumber = folder.OrderNumber.ToString();
            shape.Version = folder.Version.ToString();
            shape.Note = folder.Note;
            shape.IndexingDisabled = folder.IndexingDisabled;
            shape.HasChildFolders = Replies.Flag(workspace.Folders.Any(f => f.ParentId == folder.Id && !f.Deleted));
            shape.CreateAllowed = Replies.Flag(Allows(workspace, caller, folder.Id, p => p.CreateAllowed));
            shape.FolderCreateAllowed = Replies.Flag(Allows(workspace, caller, folder.Id, p => p.FolderCreateAllowed));
            shape.FolderCFUpdateAllowed = Replies.Flag(Allows(workspace, caller, folder.Id, p => p.FolderCFUpdateAllowed));
            shape.IsFavorite = "F";
            shape.CreatedOn = CreatedOn(folder.CreatedOn);
            shape.CreatedBy = CreatedBy(store, folder.CreatedBy);
            shape.LastModifiedOn = ModifiedOn(folder.LastModifiedOn);
            shape.LastModifiedBy = ModifiedBy(store, folder.LastModifiedBy);
            if (withFields)
            {
                shape.CustomFields = Fields(folder.FieldValues);
            }
            return shape;
        }

        public static ArcReply.documentDW Document(Store store, Workspace workspace, Document document, bool withFields, bool withOwnership)
        {
            ArcReply.documentDW shape = new ArcReply.documentDW();
            shape.Id = document.Id.ToString();
            shape.Name = document.Name;
            // The client holds an extension with its dot, as a local file's extension reads.
            shape.Extension = document.Extension.Length > 0 ? "." + document.Extension : "";
            shape.MimeType = document.MimeType;
            shape.WorkspaceId = workspace.Id.ToString();
            shape.ParentId = document.ParentId.ToString();
            shape.IndexNumber = document.IndexNumber;
            shape.OrderNumber = document.OrderNumber.ToString();
            shape.Version = document.Version.ToString();
            shape.VersionNumber = document.VersionNumber.ToString();
            shape.FileSize = document.Content.LongLength.ToString();
            shape.PageCount = "1";
            shape.IsPrivate = document.IsPrivate;
            shape.NoteRequired = "F";
            shape.Note = document.Note;
            shape.HasNote = Replies.Flag(!string.IsNullOrEmpty(document.Note));
            shape.PdfProtection = document.PdfProtection;
            shape.UpdateReason = document.UpdateReason;
            shape.IsFavorite = "F";
            Folder parent = workspace.FindFolder(document.ParentId);
            shape.ParentName = parent != null ? parent.Name : "";
            shape.FullPath = workspace.FolderPath(document.ParentId);
            shape.CreatedOn = CreatedOn(document.CreatedOn);
            shape.CreatedBy = CreatedBy(store, document.CreatedBy);
            shape.SubmittedOn = CreatedOn(document.CreatedOn);
            shape.SubmittedBy = CreatedBy(store, document.CreatedBy);
            shape.LastModifiedOn = ModifiedOn(document.LastModifiedOn);
            shape.LastModifiedBy = ModifiedBy(store, document.LastModifiedBy);
            if (!string.IsNullOrEmpty(document.EffectiveDate))
            {
                shape.EffectiveDate = new ArcCommon.effectiveDate { Milliseconds = document.EffectiveDate };
            }
            if (withFields)
            {
                shape.CustomFields = Fields(document.FieldValues);
            }
            if (withOwnership && !string.IsNullOrEmpty(document.OwnershipType))
            {
                shape.Ownership = Ownership(store, workspace, document);
            }
            return shape;
        }

        public static ArcReply.Ownership Ownership(Store store, Workspace workspace, Document document)
        {
            ArcReply.Ownership ownership = new ArcReply.Ownership();
            ownership.OwnershipType = document.OwnershipType;
            Group group = workspace.FindGroup(document.OwningGroupId);
            if (group != null)
            {
                ownership.OwnershipGroup = new ArcReply.OwnershipGroup { GroupId = group.Id.ToString(), GroupName = group.Name, GroupType = group.GroupType };
            }
            Participant participant = workspace.FindParticipant(document.OwningParticipantId);
            Account account = participant != null ? store.FindUser(participant.UserId) : null;
            if (account != null)
            {
                ownership.OwnershipUser = new ArcReply.OwnershipUser
                {
                    Id = participant.Id.ToString(),
                    UserId = account.Id.ToString(),
                    EmailId = account.Email,
                    FirstName = account.FirstName,
                    LastName = account.LastName,
                    FirstNameSort = account.FirstName,
                    LastNameSort = account.LastName,
                    Organization = account.Organization,
                    OrganizationSort = account.Organization,
                    RoleType = participant.Role
                };
            }
            return ownership;
        }

        public static ArcCommon.WorkspaceMetadata Metadata(Store store, Workspace workspace)
        {
            ArcCommon.WorkspaceMetadata metadata = new ArcCommon.WorkspaceMetadata();
            metadata.Id = workspace.Id;
            metadata.WorkspaceName = workspace.Name;
            metadata.Type = "ARC";
            metadata.Phase = workspace.Phase;
            metadata.Version = workspace.Version.ToString();
            metadata.Description = workspace.Description;
            metadata.Host = workspace.Host;
            metadata.OrganizationName = workspace.OrganizationName;
            metadata.ParentTemplateId = workspace.TemplateId;
            metadata.SecurityLevel = workspace.SecurityLevel;
            metadata.CreatedOn = CreatedOn(workspace.CreatedOn);
            metadata.LastModifiedOn = ModifiedOn(workspace.LastModifiedOn);
            metadata.CustomFields = Fields(workspace.FieldValues);
            return metadata;
        }
    }
}
