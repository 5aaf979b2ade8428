// Stands in for the remote content server's custom field calls: field definitions and the collection that says whether they are published.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class CustomFields : Service
    {
        public CustomFields(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/workspaces/fieldDefinitions", Definitions);
            router.Add("POST", "/workspaces/fieldDefinitions", CreateDefinitions);
            router.Add("PUT", "/workspaces/fieldDefinitions", UpdateDefinitions);
            router.Add("DELETE", "/workspaces/fieldDefinitions", DeleteDefinitions);
            router.Add("GET", "/workspaces/collections", Collection);
            router.Add("PUT", "/workspaces/collections", UpdateCollection);
        }

        private static ArcReply.FieldDefinition Shape(Workspace workspace, FieldDefinition field)
        {
            ArcReply.FieldDefinition shape = new ArcReply.FieldDefinition();
            shape.Id = field.Id.ToString();
            shape.FieldId = field.FieldId;
            shape.Label = field.Label;
            shape.DataType = field.DataType;
            shape.CustomFieldType = field.CustomFieldType;
            shape.Permission = field.Permission;
            shape.IsRequired = field.Required;
            shape.IsActive = field.IsActive;
            shape.IsReadOnly = field.ReadOnly;
            shape.WorkflowEnabled = field.WorkflowEnabled;
            shape.DisplayOrder = ToLong(field.DisplayOrder).ToString();
            shape.DefaultValue = field.DefaultValue;
            shape.ParentFieldId = string.IsNullOrEmpty(field.ParentFieldId) ? null : field.ParentFieldId;
            shape.ParentFieldValue = string.IsNullOrEmpty(field.ParentFieldId) ? null : field.ParentFieldValue;
            shape.InUse = Replies.Flag(InUse(workspace, field));
            shape.OptionValues = field.Options.Select(o => new ArcReply.OptionValue { Id = o.Id.ToString(), Value = o.Value, SortOrder = ToLong(o.SortOrder).ToString() }).ToArray();
            shape.CustomFieldPermissions = field.RolePermissions.Select(p => new ArcReply.CustomFieldPermissionResponse { WorkspaceRoleType = p.Name, CustomFieldPermissionType = p.Value }).ToArray();
            return shape;
        }

        /// <summary>
        /// A field is in use once any folder, document, group or the workspace holds a value for it.
        /// </summary>
        private static bool InUse(Workspace workspace, FieldDefinition field)
        {
            string id = field.Id.ToString();
            return workspace.Folders.Any(f => !f.Deleted && f.FieldValues.Any(v => v.Name == id && !string.IsNullOrEmpty(v.Value)))
                || workspace.Documents.Any(d => !d.Deleted && d.FieldValues.Any(v => v.Name == id && !string.IsNullOrEmpty(v.Value)))
                || workspace.Groups.Any(g => !g.Deleted && g.FieldValues.Any(v => v.Name == id && !string.IsNullOrEmpty(v.Value)))
                || workspace.FieldValues.Any(v => v.Name == id && !string.IsNullOrEmpty(v.Value));
        }

        private void Reply(ServerCall call, Workspace workspace, IEnumerable<FieldDefinition> fields)
        {
            ArcReply.FieldDefinitionsResponse reply = new ArcReply.FieldDefinitionsResponse();
            reply.FieldDefinitions = fields.Select(f => Shape(workspace, f)).ToArray();
            Ok(call, reply);
        }

        private bool Open(ServerCall call, bool change, out Logon logon, out Workspace workspace)
        {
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
            return !change || RequireManager(call, workspace, logon);
        }

        private void Definitions(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, false, out logon, out workspace))
            {
                return;
            }
            IEnumerable<FieldDefinition> fields = workspace.FieldDefinitions.Where(f => !f.Deleted);
            if (!string.IsNullOrEmpty(call["entityType"]))
            {
                fields = fields.Where(f => string.Equals(f.CustomFieldType, call["entityType"], StringComparison.OrdinalIgnoreCase));
            }
            Reply(call, workspace, fields.OrderBy(f => ToLong(f.DisplayOrder)));
        }

        private static List<WireRequest.FieldDefinitionRequest> Asked(ServerCall call)
        {
            WireRequest.CustomFieldDefinitionRequest request = Replies.Read<WireRequest.CustomFieldDefinitionRequest>(call["xml"]);
            List<WireRequest.FieldDefinitionRequest> list = new List<WireRequest.FieldDefinitionRequest>();
            if (request != null && request.FieldDefinitionList != null && request.FieldDefinitionList.fields != null)
            {
                list.AddRange(request.FieldDefinitionList.fields.Where(f => f != null));
            }
            return list;
        }

        /// <summary>
        /// Creates the fields (and their child fields); a label already used by a field of the same kind is refused.
        /// </summary>
        private void CreateDefinitions(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, true, out logon, out workspace))
            {
                return;
            }
            List<WireRequest.FieldDefinitionRequest> asked = Asked(call);
            if (asked.Count == 0)
            {
                Fail(call, "400", "1-9-1-1", "The field definition request names no field.");
                return;
            }
            foreach (WireRequest.FieldDefinitionRequest field in asked)
            {
                if (string.IsNullOrEmpty((field.Label ?? "").Trim()))
                {
                    Fail(call, "400", "1-9-1-2", "A field definition needs a label.");
                    return;
                }
                if (workspace.FieldDefinitions.Any(f => !f.Deleted && string.Equals(f.Label, field.Label.Trim(), StringComparison.OrdinalIgnoreCase) && f.CustomFieldType == field.CustomFieldType))
                {
                    Fail(call, "400", "1-9-1-3", "A field named " + field.Label.Trim() + " already exists.");
                    return;
                }
            }
            List<FieldDefinition> created = new List<FieldDefinition>();
            foreach (WireRequest.FieldDefinitionRequest field in asked)
            {
                Create(workspace, field, "", created);
            }
            workspace.Touch();
            Reply(call, workspace, created);
        }

        private void Create(Workspace workspace, WireRequest.FieldDefinitionRequest asked, string parentId, List<FieldDefinition> created)
        {
            FieldDefinition field = new FieldDefinition();
            field.Id = Store.NewId();
            field.FieldId = string.IsNullOrEmpty(asked.FieldId) ? field.Id.ToString() : asked.FieldId;
            Fill(field, asked);
            if (!string.IsNullOrEmpty(parentId))
            {
                field.ParentFieldId = parentId;
            }
            workspace.FieldDefinitions.Add(field);
            created.Add(field);
            if (asked.ChildFieldDefinitionList != null && asked.ChildFieldDefinitionList.fields != null)
            {
                foreach (WireRequest.FieldDefinitionRequest child in asked.ChildFieldDefinitionList.fields)
                {
                    Create(workspace, child, field.Id.ToString(), created);
                }
            }
        }

        private void Fill(FieldDefinition field, WireRequest.FieldDefinitionRequest asked)
        {
            field.Label = string.IsNullOrEmpty(asked.Label) ? field.Label : asked.Label.Trim();
            field.DataType = asked.DataType ?? field.DataType;
            field.CustomFieldType = asked.CustomFieldType ?? field.CustomFieldType;
            field.Permission = asked.Permission ?? field.Permission;
            field.Required = asked.IsRequired ?? field.Required;
            field.IsActive = asked.IsActive ?? field.IsActive;
            field.ReadOnly = asked.IsReadOnly ?? field.ReadOnly;
            field.WorkflowEnabled = asked.WorkflowEnabled ?? field.WorkflowEnabled;
            field.DisplayOrder = asked.DisplayOrder ?? field.DisplayOrder;
            field.DefaultValue = asked.DefaultValue ?? field.DefaultValue;
            field.ParentFieldId = asked.ParentFieldId ?? field.ParentFieldId;
            field.ParentFieldValue = asked.ParentFieldValue ?? field.ParentFieldValue;
            if (asked.OptionValues != null)
            {
                foreach (WireRequest.FieldDefinitionOptionValue option in asked.OptionValues)
                {
                    FieldOption current = field.Options.FirstOrDefault(o => o.Id.ToString() == option.Id);
                    if (string.Equals(option.MethodToPerform, "DELETE", StringComparison.OrdinalIgnoreCase))
                    {
                        if (current != null)
                        {
                            field.Options.Remove(current);
                        }
                        continue;
                    }
                    if (current == null)
                    {
                        current = new FieldOption { Id = Store.NewId() };
                        field.Options.Add(current);
                    }
                    current.Value = option.Value;
                    current.SortOrder = option.SortOrder ?? "";
                }
            }
            if (asked.CustomFieldPermissions != null && asked.CustomFieldPermissions.fieldPermissions != null)
            {
                field.RolePermissions = asked.CustomFieldPermissions.fieldPermissions
                    .Select(p => new NameValue { Name = p.WorkspaceRoleType, Value = p.CustomFieldPermissionType }).ToList();
            }
        }

        /// <summary>
        /// Changes the listed fields; fields marked for creation or deletion in the same call are
        /// created or deleted.
        /// </summary>
        private void UpdateDefinitions(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, true, out logon, out workspace))
            {
                return;
            }
            List<WireRequest.FieldDefinitionRequest> asked = Asked(call);
            if (asked.Count == 0)
            {
                Fail(call, "400", "1-9-2-1", "The field definition request names no field.");
                return;
            }
            foreach (WireRequest.FieldDefinitionRequest field in asked)
            {
                string method = (field.MethodToPerform ?? "").ToUpperInvariant();
                if (method != "CREATE" && method != "ADD" && workspace.FindField(ToLong(field.Id)) == null)
                {
                    Fail(call, "404", "1-9-2-2", "Field " + field.Id + " does not exist.");
                    return;
                }
            }
            List<FieldDefinition> changed = new List<FieldDefinition>();
            foreach (WireRequest.FieldDefinitionRequest asked1 in asked)
            {
                string method = (asked1.MethodToPerform ?? "").ToUpperInvariant();
                if (method == "CREATE" || method == "ADD")
                {
                    Create(workspace, asked1, "", changed);
                    continue;
                }
                FieldDefinition field = workspace.FindField(ToLong(asked1.Id));
                if (method == "DELETE")
                {
                    field.Deleted = true;
                    continue;
                }
                Fill(field, asked1);
                changed.Add(field);
            }
            workspace.Touch();
            Reply(call, workspace, changed);
        }

        private void DeleteDefinitions(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, true, out logon, out workspace))
            {
                return;
            }
            List<WireRequest.FieldDefinitionRequest> asked = Asked(call);
            List<FieldDefinition> deleted = new List<FieldDefinition>();
            if (asked.Count == 0)
            {
                deleted.AddRange(workspace.FieldDefinitions.Where(f => !f.Deleted));
            }
            else
            {
                foreach (WireRequest.FieldDefinitionRequest field in asked)
                {
                    FieldDefinition current = workspace.FindField(ToLong(field.Id));
                    if (current == null)
                    {
                        Fail(call, "404", "1-9-3-1", "Field " + field.Id + " does not exist.");
                        return;
                    }
                    deleted.Add(current);
                }
            }
            foreach (FieldDefinition field in deleted)
            {
                field.Deleted = true;
                string id = field.Id.ToString();
                foreach (ContentItem item in workspace.Folders.Cast<ContentItem>().Concat(workspace.Documents))
                {
                    item.FieldValues.RemoveAll(v => v.Name == id);
                }
                workspace.FieldValues.RemoveAll(v => v.Name == id);
            }
            workspace.Touch();
            Reply(call, workspace, deleted);
        }

        private ArcReply.CollectionsReponse CollectionReply(Workspace workspace)
        {
            ArcReply.CollectionsReponse reply = new ArcReply.CollectionsReponse();
            reply.Collection = new ArcReply.CollectionResponse();
            reply.Collection.Id = workspace.Id.ToString();
            reply.Collection.Name = "CUSTOMFIELD";
            reply.Collection.Type = "CUSTOMFIELD";
            reply.Collection.Status = workspace.FieldCollectionStatus;
            reply.Collection.Version = workspace.Version.ToString();
            reply.Collection.Description = "";
            return reply;
        }

        private void Collection(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, false, out logon, out workspace))
            {
                return;
            }
            Ok(call, CollectionReply(workspace));
        }

        /// <summary>
        /// Publishes the field definitions or puts them back to draft.
        /// </summary>
        private void UpdateCollection(ServerCall call)
        {
            Logon logon;
            Workspace workspace;
            if (!Open(call, true, out logon, out workspace))
            {
                return;
            }
            WireRequest.CollectionsRequest request = Replies.Read<WireRequest.CollectionsRequest>(call["xml"]);
            WireRequest.Collection collection = request != null && request.Collections != null ? request.Collections.FirstOrDefault(c => c != null) : null;
            if (collection == null || (collection.CollectionStatus != "Draft" && collection.CollectionStatus != "Published"))
            {
                Fail(call, "400", "1-9-4-1", "The collection update names no Draft or Published status.");
                return;
            }
            workspace.FieldCollectionStatus = collection.CollectionStatus;
            workspace.Touch();
            Ok(call, CollectionReply(workspace));
        }
    }
}
