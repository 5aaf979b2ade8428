// Stands in for the remote content server's workspace templates and workspace creation: business groups, template details, new workspaces.
using System;
using System.Collections.Generic;
using System.Linq;
using ArcCommon = Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using ArcReply = Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using WireRequest = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;

namespace ContentServer
{
    public class Templates : Service
    {
        public Templates(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("GET", "/businessGroups", BusinessGroups);
            router.Add("GET", "/templates/templateDetails", TemplateDetails);
            router.Add("POST", "/workspaces", CreateWorkspaces);
        }

        /// <summary>
        /// The business groups of the caller's organization with the templates he may create workspaces from.
        /// </summary>
        private void BusinessGroups(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            ArcReply.BusinessGroupsResponse reply = new ArcReply.BusinessGroupsResponse();
            reply.BusinessGroups = new ArcReply.BusinessGroups();
            reply.BusinessGroups.BusinessGroup = Store.GroupsOf(UserOf(logon)).Select(g => new ArcReply.BusinessGroup
            {
                Id = g.Id.ToString(),
                Name = g.Name,
                OrgName = g.OrgName,
                Templates = new ArcReply.Templates
                {
                    Template = g.Templates.Select(t => new ArcReply.Template
                    {
                        Id = t.Id.ToString(),
                        Name = t.Name,
                        Host = t.Host,
                        ArcEnabled = "T",
                        CusipEnabled = "F",
                        IndustryTemplateId = string.IsNullOrEmpty(t.TemplateId) ? t.Id.ToString() : t.TemplateId
                    }).ToArray()
                }
            }).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// A template's settings and the roles its workspaces offer.
        /// </summary>
        private void TemplateDetails(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Workspace template = Store.FindTemplate(call["workspaceId"], UserOf(logon));
            if (template == null)
            {
                Fail(call, "404", "1-2-6-1", "Template " + call["workspaceId"] + " does not exist or is not offered to you.");
                return;
            }
            ArcReply.TemplateDetailsResponse reply = new ArcReply.TemplateDetailsResponse();
            reply.TemplateSettings = template.Settings.Select(s => new ArcCommon.workspaceSetting
            {
                TypeName = s.TypeName,
                Value = s.Value ?? "",
                CanSet = s.CanSet,
                ReadOnly = s.ReadOnly,
                Description = s.Description
            }).ToArray();
            reply.TemplateRoles = template.AllowedRoles(Participants.RoleTypes)
                .Select(type => new ArcCommon.TemplateRole { Id = Array.IndexOf(Participants.RoleTypes, type) + 1, Type = type }).ToArray();
            Ok(call, reply);
        }

        /// <summary>
        /// Each asked workspace is made from its template (settings, roles, agreement, footer, field
        /// definitions and folders) with the caller as its manager. A template the caller's
        /// organization does not offer, or a workspace without a name, refuses the whole request.
        /// </summary>
        private void CreateWorkspaces(ServerCall call)
        {
            Logon logon = Caller(call);
            if (logon == null)
            {
                return;
            }
            Account account = UserOf(logon);
            WireRequest.CreateWorkspaceSerializedRequest request = Replies.Read<WireRequest.CreateWorkspaceSerializedRequest>(call["xml"]);
            if (request == null || request.WorkspacesToCreate == null || request.WorkspacesToCreate.Length == 0)
            {
                Fail(call, "400", "1-2-7-1", "The workspace create request names no workspace.");
                return;
            }
            foreach (WireRequest.WorkspaceToCreate asked in request.WorkspacesToCreate)
            {
                if (string.IsNullOrEmpty((asked.Name ?? "").Trim()))
                {
                    Fail(call, "400", "1-2-7-2", "A new workspace needs a name.");
                    return;
                }
                if (Store.FindTemplate(asked.TemplateId, account) == null)
                {
                    Fail(call, "403", "1-2-7-3", "Template " + asked.TemplateId + " does not exist or is not offered to you.");
                    return;
                }
            }
            List<ArcReply.WorkspacePartial> created = new List<ArcReply.WorkspacePartial>();
            foreach (WireRequest.WorkspaceToCreate asked in request.WorkspacesToCreate)
            {
                Workspace workspace = FromTemplate(Store.FindTemplate(asked.TemplateId, account), asked, logon.UserId);
                workspace.OrganizationName = account != null ? account.Organization : "";
                Store.Workspaces.Add(workspace);
                created.Add(new ArcReply.WorkspacePartial { WorkspaceId = workspace.Id.ToString(), WorkspaceName = workspace.Name });
            }
            ArcReply.CreateWorkspaceSerializedResponse reply = new ArcReply.CreateWorkspaceSerializedResponse();
            reply.WorkspacePartialList = created.ToArray();
            Ok(call, reply);
        }

        private Workspace FromTemplate(Workspace template, WireRequest.WorkspaceToCreate asked, long userId)
        {
            Workspace workspace = new Workspace();
            workspace.Id = Store.NewId();
            workspace.Name = asked.Name.Trim();
            workspace.Host = string.IsNullOrEmpty(asked.HostName) ? template.Host : asked.HostName;
            workspace.Phase = string.IsNullOrEmpty(asked.Phase) ? template.Phase : asked.Phase;
            workspace.Description = template.Description;
            workspace.SecurityLevel = template.SecurityLevel;
            workspace.DrmEnabled = template.DrmEnabled;
            workspace.EffectiveDateEnabled = template.EffectiveDateEnabled;
            workspace.TemplateId = template.Id.ToString();
            workspace.RoleTypes = template.RoleTypes;
            workspace.FieldCollectionStatus = template.FieldCollectionStatus;
            workspace.CreatedOn = DateTime.UtcNow;
            workspace.LastModifiedOn = DateTime.UtcNow;
            if (template.Splash != null)
            {
                workspace.Splash = new Splash
                {
                    Required = template.Splash.Required,
                    AcceptText = template.Splash.AcceptText,
                    DisplayType = template.Splash.DisplayType,
                    PrivateText = template.Splash.PrivateText,
                    Url = template.Splash.Url,
                    ImageName = template.Splash.ImageName,
                    Text = template.Splash.Text,
                    Image = template.Splash.Image
                };
            }
            foreach (Footer footer in template.Footers)
            {
                workspace.Footers.Add(new Footer { Id = Store.NewId(), FooterType = footer.FooterType, OrderNo = footer.OrderNo, Name = footer.Name, Url = footer.Url, ImageId = footer.FooterType == "IMAGE" ? Store.NewId() : 0, ImageName = footer.ImageName, Image = footer.Image });
            }
            foreach (SettingValue setting in template.Settings)
            {
                workspace.Settings.Add(new SettingValue { TypeName = setting.TypeName, Value = setting.Value, CanSet = setting.CanSet, ReadOnly = setting.ReadOnly, Description = setting.Description });
            }
            foreach (NameValue role in template.GroupRoles)
            {
                workspace.GroupRoles.Add(new NameValue { Name = role.Name, Value = role.Value });
            }
            foreach (AlertText text in template.AlertTexts)
            {
                workspace.AlertTexts.Add(new AlertText { AlertType = text.AlertType, Subject = text.Subject, Body = text.Body });
            }
            foreach (FieldDefinition field in template.FieldDefinitions.Where(f => !f.Deleted))
            {
                FieldDefinition copy = new FieldDefinition
                {
                    Id = Store.NewId(),
                    Label = field.Label,
                    DataType = field.DataType,
                    CustomFieldType = field.CustomFieldType,
                    Permission = field.Permission,
                    Required = field.Required,
                    IsActive = field.IsActive,
                    ReadOnly = field.ReadOnly,
                    WorkflowEnabled = field.WorkflowEnabled,
                    DisplayOrder = field.DisplayOrder,
                    DefaultValue = field.DefaultValue
                };
                copy.FieldId = copy.Id.ToString();
                copy.Options = field.Options.Select(o => new FieldOption { Id = Store.NewId(), Value = o.Value, SortOrder = o.SortOrder }).ToList();
                workspace.FieldDefinitions.Add(copy);
            }
            CopyFolders(template, workspace, 0, 0, userId);
            workspace.Participants.Add(new Participant { Id = Store.NewId(), UserId = userId, Role = "MANAGER", KeyContact = "T", LastAccessedOn = DateTime.UtcNow });
            workspace.Renumber();
            return workspace;
        }

        private void CopyFolders(Workspace template, Workspace workspace, long fromParentId, long toParentId, long userId)
        {
            foreach (Folder folder in template.Folders.Where(f => f.ParentId == fromParentId && !f.Deleted).OrderBy(f => f.OrderNumber))
            {
                Folder copy = new Folder();
                copy.Id = Store.NewId();
                copy.Name = folder.Name;
                copy.ParentId = toParentId;
                copy.OrderNumber = folder.OrderNumber;
                copy.IndexingDisabled = folder.IndexingDisabled;
                copy.Note = folder.Note;
                copy.CreatedBy = userId;
                copy.LastModifiedBy = userId;
                copy.CreatedOn = DateTime.UtcNow;
                copy.LastModifiedOn = DateTime.UtcNow;
                workspace.Folders.Add(copy);
                CopyFolders(template, workspace, folder.Id, copy.Id, userId);
            }
        }
    }
}
