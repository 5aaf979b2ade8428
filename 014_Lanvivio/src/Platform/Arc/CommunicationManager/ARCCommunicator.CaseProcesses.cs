/*
 * Copies case-process definitions from a source workspace into a target workspace, passed in as
 * cloneExchange, and fetches the process list from the service. GetCaseProcesses sends a
 * GetCaseProcessRequest through m_communicator and returns its payload, or throws if the reply
 * carries a failure. CreateILCase builds a new case from a source case. It routes each property
 * through CreateCaseProperty and each case item through a per-reason builder. The remaining
 * helpers clone properties, links, aspects and actor rules. Throughout, ids are translated with
 * lookups on the target workspace, entries whose ids do not resolve are dropped, and an empty
 * result usually comes back as null so the caller leaves that part out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.File;
using System.Xml.Serialization;
using System.Xml.Schema;
using HighSpeedFileTransfer;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Copies each property that has a non-empty Key and PropertyValue into a new Property
        /// object; entries that are null or have an empty key or value are skipped. The target
        /// workspace is only checked for null here, and values are copied unchanged without any id
        /// translation. The method always returns a list, which is empty when the input is null,
        /// empty, or when cloneExchange is null.
        /// </summary>
        private List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property>
            CreateProperties(
                Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property[]
                    sourceProperties,
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> result =
                new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property>();
            // A null cloneExchange yields an empty list rather than an exception, matching the
            // other clone helpers in this class.
            if (sourceProperties != null && sourceProperties.Length > 0 && cloneExchange != null)
            {
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property property in
                    sourceProperties)
                {
                    if (property != null && !String.IsNullOrEmpty(property.Key) && !String.IsNullOrEmpty(property.PropertyValue))
                    {
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property cloneProperty =
                            new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property();
                        cloneProperty.Key = property.Key;
                        cloneProperty.PropertyValue = property.PropertyValue;
                        result.Add(cloneProperty);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds a Links object for the target workspace. Each document id is translated through
        /// GetDocumentId, and each attachment takes the CloneAttachmentId already stored on the
        /// source link. The method returns null unless at least one document or attachment
        /// survives, so callers can treat null as "no links".
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links CreateLinks(
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links sourceLinks,
            Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links result = null;
            if (sourceLinks != null && cloneExchange != null)
            {
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink> cloneDocuments =
                    new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink>();
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink> cloneAttachments =
                    new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink>();
                //Documents
                if (sourceLinks.DocumentLink != null && sourceLinks.DocumentLink.Length > 0)
                {
                    foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink document in sourceLinks.DocumentLink)
                    {
                        // Documents with no counterpart in the target workspace (a null or empty
                        // translated id) are dropped; the document name is carried over unchanged.
                        string cloneId = cloneExchange.GetDocumentId(document.DocumentId);
                        if (!String.IsNullOrEmpty(cloneId))
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink cloneDoc =
                                new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink();
                            cloneDoc.DocumentId = cloneId;
                            cloneDoc.DocumentName = document.DocumentName;
                            cloneDocuments.Add(cloneDoc);
                        }
                    }
                }
                // Attachments 
                if (sourceLinks.AttachmentLink != null && sourceLinks.AttachmentLink.Length > 0)
                {
                    foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink attachment in sourceLinks.AttachmentLink)
                    {
                        // The attachment link is rebuilt from CloneAttachmentId, not AttachmentId,
                        // so only attachments that have already been paired with a target-side
                        // copy are kept.
                        if (!String.IsNullOrEmpty(attachment.CloneAttachmentId))
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink cloneAttac =
                                new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink();
                            cloneAttac.AttachmentId = attachment.CloneAttachmentId;
                            cloneAttachments.Add(cloneAttac);
                        }
                    }
                }

                // Both arrays are set even if only one list has entries, so an empty array rather
                // than null can appear on the result; for example, two resolved documents and no
                // attachments give DocumentLink of length 2 and AttachmentLink of length 0.
                if (cloneDocuments.Count > 0 || cloneAttachments.Count > 0)
                {
                    result = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links();
                    result.AttachmentLink = cloneAttachments.ToArray();
                    result.DocumentLink = cloneDocuments.ToArray();
                }
            }
            return result;
        }

        /// <summary>
        /// Clones each non-null aspect, copying its id, configurable flag, type and value as they
        /// are. An aspect without an AvailabilityAspect is always kept. An aspect with one is kept
        /// only if CreateActorRules returns at least one rule that still resolves in the target
        /// workspace; otherwise the whole aspect is dropped. The result is always a list, empty on
        /// null input or a null cloneExchange.
        /// </summary>
        private List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect>
            CreateAspects(
                Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect[] sourceAspects,
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect> result =
                new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect>();
            if (sourceAspects != null && sourceAspects.Length > 0 && cloneExchange != null)
            {
                foreach (Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect sourceAspect in
                    sourceAspects)
                {
                    if (sourceAspect != null)
                    {
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect cloneAspect =
                            new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect();
                        cloneAspect.AspectId = sourceAspect.AspectId;
                        cloneAspect.IsConfigurable = sourceAspect.IsConfigurable;
                        cloneAspect.Type = sourceAspect.Type;
                        cloneAspect.AspectValue = sourceAspect.AspectValue;
                        // This branch decides whether the aspect survives, not just whether the
                        // availability part is filled in.
                        if (sourceAspect.AvailabilityAspect != null)
                        {
                            // CreateActorRules returns null rather than an empty list when nothing
                            // resolves, so both the null check and the count check are needed
                            // here.
                            List<CaseRule> cloneActorRules = this.CreateActorRules(sourceAspect.AvailabilityAspect.ActorRules, cloneExchange);
                            if (cloneActorRules != null && cloneActorRules.Count > 0)
                            {
                                cloneAspect.AvailabilityAspect = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AvailabilityAspect();
                                cloneAspect.AvailabilityAspect.ActorRules = cloneActorRules.ToArray();
                                result.Add(cloneAspect);
                            }
                        }
                        else
                        {
                            // Aspects with no availability rules need no id translation and are
                            // always carried over.
                            result.Add(cloneAspect);
                        }
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Rebuilds a set of case rules for the target workspace. Actor ids, permission grantees
        /// and custom-field ids are each translated, and every part that does not resolve is
        /// dropped. A rule is kept only if at least one of ActorIds, casePermissions or
        /// ruleCriteria survives. Name and types alone do not keep it. Returns null, not an empty
        /// list, when no rule survives.
        /// </summary>
        private List<CaseRule> CreateActorRules(CaseRule[] sourceActorRules,
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<CaseRule> results = new List<CaseRule>();
            if (sourceActorRules != null && sourceActorRules.Length > 0 && cloneExchange != null)
            {
                foreach (CaseRule sourceRule in sourceActorRules)
                {
                    if (sourceRule != null)
                    {
                        CaseRule cloneRule = new CaseRule();
                        cloneRule.RuleName = sourceRule.RuleName;
                        cloneRule.ActorType = sourceRule.ActorType;
                        cloneRule.RuleType = sourceRule.RuleType;
                        // ActorType is compared by exact string equality with the enum names, so a
                        // type spelled in another case, or a type outside USER, GROUP and ROLE,
                        // leaves cloneActors empty and ActorIds unset.
                        if (sourceRule.ActorIds != null && sourceRule.ActorIds.Length > 0)
                        {
                            List<string> cloneActors = new List<string>();
                            if (sourceRule.ActorType == Common.ActorType.USER.ToString())
                            {
                                foreach (string actorId in sourceRule.ActorIds)
                                {
                                    // Users keep their original id and are only checked for
                                    // existence in the target workspace; a user not found there is
                                    // dropped.
                                    if (cloneExchange.GetUserByUserId(actorId) != null)
                                    {
                                        cloneActors.Add(actorId);
                                    }
                                }
                            }
                            if (sourceRule.ActorType == Common.ActorType.GROUP.ToString())
                            {
                                foreach (string actorId in sourceRule.ActorIds)
                                {
                                    // Group ids are translated. For example, ActorIds ["g1","g2"],
                                    // where only g1 maps to "n1", gives ActorIds ["n1"].
                                    string cloneGroupId = cloneExchange.GetGroupId(actorId);
                                    if (cloneGroupId != null)
                                    {
                                        cloneActors.Add(cloneGroupId);
                                    }
                                }
                            }
                            if (sourceRule.ActorType == Common.ActorType.ROLE.ToString())
                            {
                                foreach (string actorId in sourceRule.ActorIds)
                                {

                                    // Roles are translated through the target workspace's role
                                    // lookup, and unmatched roles are dropped.
                                    string cloneRoleId = cloneExchange.getWorkspaceRoleId(actorId);
                                    if (cloneRoleId != null)
                                    {
                                        cloneActors.Add(cloneRoleId);
                                    }
                                }
                            }
                            // ActorIds stays null rather than an empty array when nothing
                            // resolved, which the keep-or-drop test at the end of the loop relies
                            // on.
                            if (cloneActors.Count > 0)
                            {
                                cloneRule.ActorIds = cloneActors.ToArray();
                            }
                        }
                        // Each permission is remapped by grantee type. A grantee type matching
                        // none of the five branches leaves GranteeId null, so that permission is
                        // dropped.
                        if (sourceRule.casePermissions != null && sourceRule.casePermissions.Length > 0)
                        {
                            List<CasePermission> cloneCasePermission = new List<CasePermission>();
                            foreach (CasePermission sourcePermission in sourceRule.casePermissions)
                            {
                                CasePermission clonePermission = new CasePermission();
                                clonePermission.GranteeType = sourcePermission.GranteeType;
                                // GROUP and ALL_WORKSPACE_MEMBERS grantees are both translated as
                                // group ids in the target workspace.
                                if (sourcePermission.GranteeType == Common.GranteeType.GROUP.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.USER.ToString())
                                {
                                    // USER grantees are copied without any lookup, unlike user
                                    // actors above, which are checked against the target
                                    // workspace.
                                    clonePermission.GranteeId = sourcePermission.GranteeId;
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.ALL_WORKSPACE_MEMBERS.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.USER_ROLE_BY_GROUP.ToString())
                                {
                                    // USER_ROLE_BY_GROUP grantees are resolved through the
                                    // ArcWorkspace view of the target workspace, using the same
                                    // lookup that GetCasePropertyProcessVisibility uses.
                                    clonePermission.GranteeId =
                                        (cloneExchange as Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace).
                                        getWorkspaceGroupUserRoleId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.ROLE.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.getWorkspaceRoleId(sourcePermission.GranteeId);
                                }
                                // Permissions whose translated grantee is null or empty are
                                // discarded.
                                if (!String.IsNullOrEmpty(clonePermission.GranteeId))
                                {
                                    cloneCasePermission.Add(clonePermission);
                                }
                            }
                            if (cloneCasePermission.Count > 0)
                            {
                                cloneRule.casePermissions = cloneCasePermission.ToArray();
                            }
                        }
                        if (sourceRule.ruleCriteria != null && sourceRule.ruleCriteria.Length > 0)
                        {
                            List<RuleCriteria> cloneRuleCriteria = new List<RuleCriteria>();
                            foreach (RuleCriteria sourceCriteria in sourceRule.ruleCriteria)
                            {
                                // Only criteria with a custom-field rule are cloned; criteria
                                // without a CfRule are skipped entirely.
                                if (sourceCriteria.CfRule != null)
                                {
                                    RuleCriteria cloneCriteria = new RuleCriteria();
                                    cloneCriteria.RuleTypeName = sourceCriteria.RuleTypeName;
                                    cloneCriteria.CfRule = new cfRule();
                                    // The field id is translated to the target workspace. The
                                    // list, text, date and number sub-rules below are assigned
                                    // directly without any remapping.
                                    cloneCriteria.CfRule.FieldId = cloneExchange.GetCustomFieldId(sourceCriteria.CfRule.FieldId);
                                    if (sourceCriteria.CfRule.ListStringRule != null)
                                    {
                                        cloneCriteria.CfRule.ListStringRule = sourceCriteria.CfRule.ListStringRule;
                                    }
                                    if (sourceCriteria.CfRule.ContainsTextRule != null)
                                    {
                                        cloneCriteria.CfRule.ContainsTextRule = sourceCriteria.CfRule.ContainsTextRule;
                                    }
                                    if (sourceCriteria.CfRule.DateRangeRule != null)
                                    {
                                        cloneCriteria.CfRule.DateRangeRule = sourceCriteria.CfRule.DateRangeRule;
                                    }
                                    if (sourceCriteria.CfRule.NumberRangeRule != null)
                                    {
                                        cloneCriteria.CfRule.NumberRangeRule = sourceCriteria.CfRule.NumberRangeRule;
                                    }
                                    // A criterion is kept only when its custom field exists in the
                                    // target workspace.
                                    if (!String.IsNullOrEmpty(cloneCriteria.CfRule.FieldId))
                                    {
                                        cloneRuleCriteria.Add(cloneCriteria);
                                    }
                                }
                            }
                            if (cloneRuleCriteria.Count > 0)
                            {
                                cloneRule.ruleCriteria = cloneRuleCriteria.ToArray();
                            }
                        }
                        // A rule whose actors, permissions and criteria all failed to resolve is
                        // dropped, even though its name and types were copied.
                        if (cloneRule.ActorIds != null || cloneRule.ruleCriteria != null || cloneRule.casePermissions != null)
                        {
                            results.Add(cloneRule);
                        }
                    }
                }
            }
            // Returning null for an empty result lets callers such as CreateAspects test for
            // "nothing to keep".
            if (results.Count <= 0)
            {
                return null;
            }
            return results;
        }

        /// <summary>
        /// Asks the service for the case processes of the given workspace. It builds a
        /// RequestProperty holding the numeric workspace id, sends a GetCaseProcessRequest through
        /// m_communicator, and returns the caseProcessResponse from the reply. A failure reply is
        /// turned into a WSBCommunicationException and thrown.
        /// </summary>
        public CaseProcessResponse GetCaseProcesses(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            Lanvivio.Common.Utilities.RequestProperty ReqProperty = new RequestProperty();
            string strErrroCode = string.Empty;
            string strErrroSubCode = string.Empty;

            // long.Parse throws FormatException or OverflowException if the workspace id is not a
            // valid 64-bit integer string.
            ReqProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            Lanvivio.Platform.Arc.CommunicationManager.Request.GetCaseProcessRequest reqGetCaseProcessRequest =
                new Lanvivio.Platform.Arc.CommunicationManager.Request.GetCaseProcessRequest();
            reqGetCaseProcessRequest.caseProcessRequest(ReqProperty);
            // The as-cast yields null if Invoke returns some other response type, which the
            // failure check below treats the same as a missing failure block.
            Lanvivio.Platform.Arc.CommunicationManager.Response.GetCaseProcessResponse response =
                m_communicator.Invoke(reqGetCaseProcessRequest) as
                Lanvivio.Platform.Arc.CommunicationManager.Response.GetCaseProcessResponse;

            // Status code and subcode from the failure block are converted into a
            // workspace-services error code before the exception is raised.
            if (response != null && response.failureResponse != null)
            {
                WSBCommunicationException wsbException = new WSBCommunicationException(response.failureResponse.m_status.message);
                strErrroCode = response.failureResponse.m_status.code;
                strErrroSubCode = response.failureResponse.m_status.subcode;
                wsbException.ErrorCode = Lanvivio.Common.Utilities.CommonUtilities.ConvertWSBErrorCode(strErrroCode,
                    strErrroSubCode, Lanvivio.Common.Utilities.ErrorCodeDestination.WorkspaceServices);
                // The exception is passed to the shared handler first and then thrown, so callers
                // still see it.
                ILCException.HandleException(wsbException);
                throw wsbException;
            }

            return response.caseProcessResponse;
        }

        /// <summary>
        /// Clones a property whose values are group ids by translating each value with GetGroupId.
        /// Returns null when the source, its values or cloneExchange is missing. An empty Values
        /// array also gives null.
        /// </summary>
        public CaseProperty GetCasePropertyTargetGroupIdRule(CaseProperty sourceCaseProperty, Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            CaseProperty clonePropertyProcessVisibility = null;
            if (sourceCaseProperty != null
                && cloneExchange != null
                && sourceCaseProperty.Values != null
                && sourceCaseProperty.Values.Length > 0)
            {
                clonePropertyProcessVisibility = new CaseProperty();
                clonePropertyProcessVisibility.Name = sourceCaseProperty.Name;
                // The output array matches the source length one-to-one. A value the lookup cannot
                // resolve is not removed; it stays in its slot as whatever GetGroupId returned.
                clonePropertyProcessVisibility.Values = new string[sourceCaseProperty.Values.Length];
                int valueCount = 0;
                foreach (string sourceValue in sourceCaseProperty.Values)
                {
                    clonePropertyProcessVisibility.Values[valueCount] = cloneExchange.GetGroupId(sourceValue);
                    valueCount++;
                }
            }
            return clonePropertyProcessVisibility;
        }

        /// <summary>
        /// Clones the process-visibility property, whose values are translated as group-user-role
        /// ids through the ArcWorkspace lookup. Returns null, so CreateILCase drops the property,
        /// when the target workspace has no WorkspaceGroupMemberRoles.
        /// </summary>
        public CaseProperty GetCasePropertyProcessVisibility(CaseProperty sourceCaseProperty, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            CaseProperty clonePropertyProcessVisibility = null;
            if (sourceCaseProperty != null
                && cloneExchange != null
                && sourceCaseProperty.Values != null
                && sourceCaseProperty.Values.Length > 0
                && cloneExchange.WorkspaceGroupMemberRoles != null
                && cloneExchange.WorkspaceGroupMemberRoles.Count > 0)
            {
                clonePropertyProcessVisibility = new CaseProperty();
                clonePropertyProcessVisibility.Name = sourceCaseProperty.Name;
                clonePropertyProcessVisibility.Values = new string[sourceCaseProperty.Values.Length];
                int valueCount = 0;
                foreach (string sourceValue in sourceCaseProperty.Values)
                {
                    // As in the target-group variant, positions are preserved and unresolved
                    // values are not filtered out.
                    clonePropertyProcessVisibility.Values[valueCount] =
                        (cloneExchange as Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace).getWorkspaceGroupUserRoleId(sourceValue);
                    valueCount++;
                }
            }
            return clonePropertyProcessVisibility;
        }

        /// <summary>
        /// Accepts a name if its lowercase form is in GetRequireCaseProperties, or if its uppercase
        /// form starts with one of the owner-rule or target-rule prefixes. For example,
        /// "ProcessDueDate" matches as "processduedate", and "process_config_owner_rule_3" matches
        /// the owner prefix. Name must not be null, because ToLower is called on it directly.
        /// </summary>
        public bool IsValidCasePropertyName(string name)
        {
            bool bPropertyValid = false;
            // GetRequireCaseProperties builds a new list on every call, so each name check
            // allocates the full list once.
            if (GetRequireCaseProperties().Contains(name.ToLower()))
            {
                bPropertyValid = true;
            }
            else if (name.ToUpper().StartsWith("PROCESS_CONFIG_OWNER_RULE_"))
            {
                bPropertyValid = true;
            }
            else if (name.ToUpper().StartsWith("PROCESS_CONFIG_TARGET_RULE_"))
            {
                bPropertyValid = true;
            }
            return bPropertyValid;
        }

        /// <summary>
        /// Clones one case property if its name passes IsValidCasePropertyName and returns null
        /// otherwise. Properties with an invalid name, or whose clone fails, are therefore left out
        /// by CreateILCase.
        /// </summary>
        public CaseProperty CreateCaseProperty(CaseProperty sourceCaseProperty, Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            CaseProperty cloneCaseProperty = null;
            if (sourceCaseProperty != null && cloneExchange != null && IsValidCasePropertyName(sourceCaseProperty.Name))
            {
                // The name is lowercased before matching, so the two case labels only match if
                // their constants are lowercase.
                switch (sourceCaseProperty.Name.ToLower())
                {
                    case PROCESSVISIBILITY:
                        cloneCaseProperty = GetCasePropertyProcessVisibility(sourceCaseProperty, cloneExchange);
                        break;
                    case TARGETGROUPIDRULE:
                        cloneCaseProperty = GetCasePropertyTargetGroupIdRule(sourceCaseProperty, cloneExchange);
                        break;
                    default:
                        // Any other valid property is returned as the same source instance, not a
                        // copy; its values need no id translation.
                        cloneCaseProperty = sourceCaseProperty;
                        break;
                }
            }
            return cloneCaseProperty;
        }

        /// <summary>
        /// Lists the fixed property names accepted for a process. The entries are lowercase because
        /// IsValidCasePropertyName compares them with the lowercased name.
        /// </summary>
        public List<string> GetRequireCaseProperties()
        {
            return new List<string>
            {
                "processcomment",
                "processduedate",
                "processduedateday",
                "enablefax",
                "processvisibility",
                "isprocessinitiationalert",
                "processinitiationalertsubject",
                "processinitiationalertcontent",
                "isprocessupdatealert",
                "processupdatealertsubject",
                "processupdatealertcontent",
                "isprocesscompletionalert",
                "processcompletionalertsubject",
                "processcompletionalertcontent",
                "isduedateapproachingalert",
                "duedateapproachingalertdays",
                "duedateapproachingalertsubject",
                "duedateapproachingalertcontent",
                "isoverduealert",
                "isdailyoverduealert",
                "overduealertsubject",
                "overduealertcontent",
                "initiationalertfromaddressoption",
                "commentcreatedbyoption",
                "task_rule_1_no_of_target_sign",
                "task_rule_1_no_of_owner_sign",
                "task_rule_2_no_of_target_sign",
                "task_rule_2_no_of_owner_sign"
            };
        }

        /// <summary>
        /// Builds a new draft case in the target workspace from a source case. Name, description
        /// and case type are copied. Properties go through CreateCaseProperty. Case items are
        /// cloned only for three reason/resource-type pairs, and anything that does not resolve is
        /// dropped. Returns null when the source case or cloneExchange is null.
        /// </summary>
        public ILCase CreateILCase(ILCase sourceCase, Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ILCase cloneCase = null;
            if (sourceCase != null && cloneExchange != null)
            {
                cloneCase = new ILCase();
                cloneCase.Name = sourceCase.Name;
                cloneCase.Description = sourceCase.Description;
                cloneCase.CaseTypeId = sourceCase.CaseTypeId;
                // The clone always starts in DRAFT, whatever state the source case is in.
                cloneCase.State = "DRAFT";
                // The workspace id comes from the target workspace, so the clone belongs there
                // rather than to the source.
                cloneCase.WorkspaceId = cloneExchange.getWorkSpaceID();

                //Handle CaseProperties for Process
                if (sourceCase.CaseProperties != null && sourceCase.CaseProperties.Length > 0)
                {
                    // This array has the source length and is replaced only if some property
                    // survives; if none does, CaseProperties stays an array of that length with
                    // every slot null.
                    cloneCase.CaseProperties = new CaseProperty[sourceCase.CaseProperties.Length];
                    List<CaseProperty> validCasePropertyList = new List<CaseProperty>();
                    foreach (CaseProperty sourceProperty in sourceCase.CaseProperties)
                    {
                        CaseProperty cloneCaseProperty = CreateCaseProperty(sourceProperty, cloneExchange);
                        if (cloneCaseProperty != null)
                        {
                            validCasePropertyList.Add(cloneCaseProperty);
                        }
                    }
                    if (validCasePropertyList.Count > 0)
                    {
                        // For example, three source properties of which one passes
                        // CreateCaseProperty give a CaseProperties array of length 1.
                        cloneCase.CaseProperties = validCasePropertyList.ToArray();
                    }
                }

                //Handle CaseItems for Process
                if (sourceCase.CaseItems != null && sourceCase.CaseItems.Length > 0)
                {
                    // Only items matching one of the three reason and resource-type pairs below
                    // are cloned; any other item is dropped from the clone.
                    List<CaseItem> cloneCaseItems = new List<CaseItem>();
                    foreach (CaseItem sourceCaseItem in sourceCase.CaseItems)
                    {
                        //Handle SiteCase
                        if (sourceCaseItem.Reason == Common.Reason.CaseProcessConfigHasEntitlement.ToString())
                        {
                            // Entitlement items on the workspace go to CreateCaseItemForSiteCase,
                            // which returns null when none of its rules resolve.
                            if (sourceCaseItem.ResourceTypeName == Common.ResourceTypeName.Workspace.ToString())
                            {
                                CaseItem cloneCaseItem = this.CreateCaseItemForSiteCase(sourceCaseItem, cloneExchange);
                                if (cloneCaseItem != null)
                                {
                                    cloneCaseItems.Add(cloneCaseItem);
                                }
                            }
                        }
                        //Handle OwnerRule
                        if (sourceCaseItem.Reason == Common.Reason.CaseProcessConfigHasOwnerRule.ToString())
                        {
                            if (sourceCaseItem.ResourceTypeName == Common.ResourceTypeName.Workspace.ToString())
                            {
                                // Owner-rule items on the workspace are built by
                                // CreateCaseItemForProcessOwner, and a null result is skipped.
                                CaseItem cloneCaseItem = this.CreateCaseItemForProcessOwner(sourceCaseItem, cloneExchange);
                                if (cloneCaseItem != null)
                                {
                                    cloneCaseItems.Add(cloneCaseItem);
                                }
                            }
                        }
                        //Handle Task
                        if (sourceCaseItem.Reason == Common.Reason.TaskHasRuleAction.ToString())
                        {
                            if (sourceCaseItem.ResourceTypeName == Common.ResourceTypeName.Task.ToString())
                            {
                                // Rule-action items on tasks are built by CreateCaseItemForTask,
                                // and a null result is skipped.
                                CaseItem cloneCaseItem = this.CreateCaseItemForTask(sourceCaseItem, cloneExchange);
                                if (cloneCaseItem != null)
                                {
                                    cloneCaseItems.Add(cloneCaseItem);
                                }
                            }
                        }
                    }
                    // CaseItems stays null when no item survives, so the clone then carries no
                    // items at all.
                    if (cloneCaseItems.Count > 0)
                    {
                        cloneCase.CaseItems = cloneCaseItems.ToArray();
                    }
                }
            }
            return cloneCase;
        }

        /// <summary>
        /// Clones a workspace entitlement item by rebuilding each of its case rules for the target
        /// workspace. Only permissions and custom-field criteria are translated, as in
        /// CreateActorRules; actor type and actor ids are not copied. Returns null when the source
        /// has no rules, or when no rule keeps a permission or a criterion.
        /// </summary>
        public CaseItem CreateCaseItemForSiteCase(CaseItem sourceCaseItem, Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            CaseItem cloneCaseItem = null;
            if (sourceCaseItem != null
                && cloneExchange != null
                && sourceCaseItem.Content != null
                && sourceCaseItem.Content.CaseRules != null
                && sourceCaseItem.Content.CaseRules.Length > 0)
            {
                cloneCaseItem = new CaseItem();
                cloneCaseItem.Reason = sourceCaseItem.Reason;
                cloneCaseItem.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                // Only CaseRules is filled in on the new content object; no other content of the
                // source item is carried over.
                cloneCaseItem.Content = new CaseItemContent();
                List<CaseRule> cloneCaseRules = new List<CaseRule>();
                foreach (CaseRule sourceRule in sourceCaseItem.Content.CaseRules)
                {
                    if (sourceRule != null)
                    {
                        CaseRule cloneRule = new CaseRule();
                        cloneRule.RuleName = sourceRule.RuleName;
                        // Unlike CreateActorRules, ActorType is not copied for these rules.
                        cloneRule.RuleType = sourceRule.RuleType;
                        if (sourceRule.casePermissions != null && sourceRule.casePermissions.Length > 0)
                        {
                            List<CasePermission> cloneCasePermission = new List<CasePermission>();
                            foreach (CasePermission sourcePermission in sourceRule.casePermissions)
                            {
                                CasePermission clonePermission = new CasePermission();
                                clonePermission.GranteeType = sourcePermission.GranteeType;
                                if (sourcePermission.GranteeType == Common.GranteeType.GROUP.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.USER.ToString())
                                {
                                    // USER grantees keep their original id without a lookup in the
                                    // target workspace, matching the same branch in
                                    // CreateActorRules.
                                    clonePermission.GranteeId = sourcePermission.GranteeId;
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.ALL_WORKSPACE_MEMBERS.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.USER_ROLE_BY_GROUP.ToString())
                                {
                                    clonePermission.GranteeId =
                                        (cloneExchange as Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace).
                                        getWorkspaceGroupUserRoleId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == Common.GranteeType.ROLE.ToString())
                                {
                                    clonePermission.GranteeId = cloneExchange.getWorkspaceRoleId(sourcePermission.GranteeId);
                                }
                                // Permissions whose grantee did not resolve, or whose grantee type
                                // matched no branch, are dropped.
                                if (!String.IsNullOrEmpty(clonePermission.GranteeId))
                                {
                                    cloneCasePermission.Add(clonePermission);
                                }
                            }
                            if (cloneCasePermission.Count > 0)
                            {
                                cloneRule.casePermissions = cloneCasePermission.ToArray();
                            }
                        }
                        if (sourceRule.ruleCriteria != null && sourceRule.ruleCriteria.Length > 0)
                        {
                            List<RuleCriteria> cloneRuleCriteria = new List<RuleCriteria>();
                            foreach (RuleCriteria sourceCriteria in sourceRule.ruleCriteria)
                            {
                                if (sourceCriteria.CfRule != null)
                                {
                                    RuleCriteria cloneCriteria = new RuleCriteria();
                                    cloneCriteria.RuleTypeName = sourceCriteria.RuleTypeName;
                                    cloneCriteria.CfRule = new cfRule();
                                    // The custom-field id is translated to the target workspace.
                                    // The sub-rules below are assigned directly without any
                                    // remapping.
                                    cloneCriteria.CfRule.FieldId = cloneExchange.GetCustomFieldId(sourceCriteria.CfRule.FieldId);
                                    if (sourceCriteria.CfRule.ListStringRule != null)
                                    {
                                        cloneCriteria.CfRule.ListStringRule = sourceCriteria.CfRule.ListStringRule;
                                    }
                                    if (sourceCriteria.CfRule.ContainsTextRule != null)
                                    {
                                        cloneCriteria.CfRule.ContainsTextRule = sourceCriteria.CfRule.ContainsTextRule;
                                    }
                                    if (sourceCriteria.CfRule.DateRangeRule != null)
                                    {
                                        cloneCriteria.CfRule.DateRangeRule = sourceCriteria.CfRule.DateRangeRule;
                                    }
                                    if (sourceCriteria.CfRule.NumberRangeRule != null)
                                    {
                                        cloneCriteria.CfRule.NumberRangeRule = sourceCriteria.CfRule.NumberRangeRule;
                                    }
                                    if (!String.IsNullOrEmpty(cloneCriteria.CfRule.FieldId))
                                    {
                                        cloneRuleCriteria.Add(cloneCriteria);
                                    }
                                }
                            }
                            if (cloneRuleCriteria.Count > 0)
                            {
                                cloneRule.ruleCriteria = cloneRuleCriteria.ToArray();
                            }
                        }
                        // A rule is kept only if at least one permission or one criterion
                        // resolved; here actor ids play no part in the decision.
                        if (cloneRule.casePermissions != null || cloneRule.ruleCriteria != null)
                        {
                            cloneCaseRules.Add(cloneRule);
                        }
                    }
                }
                if (cloneCaseRules.Count > 0)
                {
                    cloneCaseItem.Content.CaseRules = cloneCaseRules.ToArray();
                }
                // If every rule was dropped, CaseRules is still null, and the whole item is
                // discarded so that CreateILCase leaves it out.
                if (cloneCaseItem.Content.CaseRules == null)//If there are no valid casePermissions or ruleCriteria, return null so no case item is sent
                {
                    cloneCaseItem = null;
                }
            }
            return cloneCaseItem;
        }

    }
}
