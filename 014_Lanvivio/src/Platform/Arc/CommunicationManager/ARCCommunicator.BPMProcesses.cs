/*
 * Copies BPM configuration and case items from a source workspace into a clone workspace,
 * rebuilding each object and mapping ids through lookups on the clone. CopyBPMProcesses drives the
 * BPM path: for each sync command it finds the source workspace, matches workspace roles by name,
 * copies each source case's workflows, builds a draft case with CreateBPMCase, serializes it to
 * XML and sends it through m_communicator. CreateBPMCase fills the new case through
 * CreateBPMModules, CreateBPMProperties and CreateBPMActors. CreateCaseItemForTask and
 * CreateCaseItemForProcessOwner are separate entry points that rebuild case items and their rules
 * for the clone. State shared between steps lives on the workspace objects, such as the
 * SourceCurrentId stamped onto clone roles and the workflow array written back onto each source
 * case.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Communication;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.CommunicationManager;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	/// <summary>
	/// This class handles the implementation of ARC communicator
	/// </summary>
	public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Creates the case item for task.
        /// </summary>
        /// <param name="sourceCaseItem">The source case item.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        public CaseItem CreateCaseItemForTask(CaseItem sourceCaseItem,
            AbstractWorkspace cloneExchange)
        {
            // Stays null unless the source item, its content, its task definition and the clone
            // workspace are all present, so callers must be ready for a null result.
            CaseItem targetCaseItem = null;
            if (sourceCaseItem != null && cloneExchange != null &&
                sourceCaseItem.Content != null && sourceCaseItem.Content.TaskDefinition != null)
            {
                // A fresh item is built field by field rather than reusing the source, so the
                // clone never holds references to the source's item, content or task definition
                // objects.
                targetCaseItem = new CaseItem();
                targetCaseItem.Reason = sourceCaseItem.Reason;
                targetCaseItem.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                targetCaseItem.Content = new CaseItemContent();
                targetCaseItem.Content.TaskDefinition = new TaskDefinition();
                targetCaseItem.Content.TaskDefinition.BusinessProcessDefinitionName = sourceCaseItem.Content.TaskDefinition.BusinessProcessDefinitionName;
                targetCaseItem.Content.TaskDefinition.Comment = sourceCaseItem.Content.TaskDefinition.Comment;
                targetCaseItem.Content.TaskDefinition.DistributionTaskName = sourceCaseItem.Content.TaskDefinition.DistributionTaskName;
                targetCaseItem.Content.TaskDefinition.DocumentName = sourceCaseItem.Content.TaskDefinition.DocumentName;
                // The document id is mapped into the clone's id space. The as cast needs
                // cloneExchange to be an ArcWorkspace, or the call is made on null and throws.
                targetCaseItem.Content.TaskDefinition.DocumentId = (cloneExchange as ArcWorkspace).GetDocumentId(sourceCaseItem.Content.TaskDefinition.DocumentId);
                targetCaseItem.Content.TaskDefinition.InteractionType = sourceCaseItem.Content.TaskDefinition.InteractionType;
                targetCaseItem.Content.TaskDefinition.IsDeleted = sourceCaseItem.Content.TaskDefinition.IsDeleted;
                targetCaseItem.Content.TaskDefinition.SubmissionTaskName = sourceCaseItem.Content.TaskDefinition.SubmissionTaskName;

                // Each rule array is rebuilt only when it has at least one element. A null or
                // empty source array leaves the target property at its default.
                if (sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules != null &&
                    sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules.Length != 0)
                {
                    targetCaseItem.Content.TaskDefinition.DocDistributionCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules, cloneExchange);
                }
                if (sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules != null &&
                    sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules.Length != 0)
                {
                    targetCaseItem.Content.TaskDefinition.DocSubmissionCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules, cloneExchange);
                }

                if (sourceCaseItem.Content.TaskDefinition.MemberCaseRules != null && 
                    sourceCaseItem.Content.TaskDefinition.MemberCaseRules.Length != 0)
                {
                    targetCaseItem.Content.TaskDefinition.MemberCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.MemberCaseRules, cloneExchange);
                }

                // Copies the name only when it is non-empty, so an empty source name leaves the
                // target's name at its default.
                if (sourceCaseItem.Content.TaskDefinition.Name != null && sourceCaseItem.Content.TaskDefinition.Name.Length > 0)
                {
                    targetCaseItem.Content.TaskDefinition.Name = sourceCaseItem.Content.TaskDefinition.Name;
                }
                // If the source task points at a document but the mapping at the document id step
                // found no id for it in the clone, the whole task item is dropped by returning
                // null rather than keeping a task with no document.
                if (!string.IsNullOrEmpty(sourceCaseItem.Content.TaskDefinition.DocumentId) && string.IsNullOrEmpty(targetCaseItem.Content.TaskDefinition.DocumentId))
                {
                    return null;
                }
            }

            return targetCaseItem;
        }

        /// <summary>
        /// Creates the case rules.
        /// </summary>
        /// <param name="SourceCaseRules">The source case rules.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        public CaseRule[] CreateCaseRules(CaseRule[] SourceCaseRules,
            AbstractWorkspace cloneExchange)
        {
            // A null input gives a null result. Otherwise the output has exactly the input's
            // length and keeps every position.
            CaseRule[] targetCaseRules = null;
            if (SourceCaseRules == null)
            {
                return targetCaseRules;
            }
            targetCaseRules = new CaseRule[SourceCaseRules.Length];
            int index = 0;
            // index advances for every slot, including null ones, so positions line up with the
            // source. For example, [r0, null, r2] becomes [copy of r0, null, copy of r2].
            foreach (CaseRule caseRule in SourceCaseRules)
            {
                if (caseRule != null)
                {
                    targetCaseRules[index] = new CaseRule();
                    targetCaseRules[index].RuleName = caseRule.RuleName;
                    targetCaseRules[index].RuleType = caseRule.RuleType;
                    // Each permission is rebuilt with its grantee id mapped according to its
                    // grantee type. Nothing is filtered out here, so a permission whose id could
                    // not be mapped is kept with an empty or null GranteeId.
                    if(caseRule.casePermissions != null && caseRule.casePermissions.Length != 0)
                    {
                        targetCaseRules[index].casePermissions = new CasePermission[caseRule.casePermissions.Length];
                        int permissionIndex = 0;
                        foreach(CasePermission permission in caseRule.casePermissions)
                        {
                            targetCaseRules[index].casePermissions[permissionIndex] = new CasePermission();
                            targetCaseRules[index].casePermissions[permissionIndex].GranteeType = permission.GranteeType;
                            // The grantee type is stored as a string and compared against the enum
                            // member names. A type matching none of the five checks leaves
                            // GranteeId unset.
                            if (permission.GranteeType == GranteeType.GROUP.ToString())
                            {
                                targetCaseRules[index].casePermissions[permissionIndex].GranteeId = cloneExchange.GetGroupId(permission.GranteeId);
                            }
                            // User ids are copied unchanged. Unlike the process-owner path, this
                            // does not check that the user exists in the clone.
                            if (permission.GranteeType == GranteeType.USER.ToString())
                            {
                                targetCaseRules[index].casePermissions[permissionIndex].GranteeId = permission.GranteeId;
                            }
                            // Workspace grantees are mapped through the same group lookup as GROUP
                            // grantees.
                            if (permission.GranteeType == GranteeType.WORKSPACE.ToString())
                            {
                                targetCaseRules[index].casePermissions[permissionIndex].GranteeId = cloneExchange.GetGroupId(permission.GranteeId);
                            }
                            if (permission.GranteeType == GranteeType.WORKSPACEROLEANDGROUP.ToString())
                            {
                                // Requires cloneExchange to be an ArcWorkspace, because the as
                                // cast otherwise gives null.
                                targetCaseRules[index].casePermissions[permissionIndex].GranteeId = (cloneExchange as ArcWorkspace).
                                    getWorkspaceGroupUserRoleId(permission.GranteeId);
                            }
                            if (permission.GranteeType == GranteeType.WORKSPACEROLE.ToString())
                            {
                                targetCaseRules[index].casePermissions[permissionIndex].GranteeId = cloneExchange.getWorkspaceRoleId(permission.GranteeId);
                            }
                            permissionIndex++;
                        }
                    }

                    // Only a null array is skipped here. An empty source array produces an empty
                    // target array.
                    if (caseRule.ruleCriteria != null)
                    {
                        targetCaseRules[index].ruleCriteria = new RuleCriteria[caseRule.ruleCriteria.Length];
                        int criteriaIndex = 0;
                        foreach (RuleCriteria criteria in caseRule.ruleCriteria)
                        {
                            // A criterion without a CfRule leaves a null slot, but criteriaIndex
                            // still advances so positions match the source.
                            if (criteria.CfRule != null)
                            {
                                targetCaseRules[index].ruleCriteria[criteriaIndex] = new RuleCriteria();
                                targetCaseRules[index].ruleCriteria[criteriaIndex].RuleTypeName = criteria.RuleTypeName;
                                targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule = new cfRule();
                                // The custom field id is mapped into the clone. The value
                                // sub-rules below are assigned as-is instead of being rebuilt.
                                targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule.FieldId = cloneExchange.GetCustomFieldId(criteria.CfRule.FieldId);
                                if (criteria.CfRule.ListStringRule != null)
                                {
                                    targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule.ListStringRule = criteria.CfRule.ListStringRule;
                                }
                                if (criteria.CfRule.ContainsTextRule != null)
                                {
                                    targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule.ContainsTextRule = criteria.CfRule.ContainsTextRule;
                                }
                                if (criteria.CfRule.DateRangeRule != null)
                                {
                                    targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule.DateRangeRule = criteria.CfRule.DateRangeRule;
                                }
                                if (criteria.CfRule.NumberRangeRule != null)
                                {
                                    targetCaseRules[index].ruleCriteria[criteriaIndex].CfRule.NumberRangeRule = criteria.CfRule.NumberRangeRule;
                                }
                            }
                            criteriaIndex++;
                        }
                    }
                }
                // Incremented outside the null check so that a null source rule still consumes its
                // slot.
                index++;
            }
            
            return targetCaseRules;
        }

        /// <summary>
        /// Creates the case item for process owner.
        /// </summary>
        /// <param name="sourceCaseItem">The source case item.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        public CaseItem CreateCaseItemForProcessOwner(CaseItem sourceCaseItem,
            AbstractWorkspace cloneExchange)
        {
            // Returns null unless the source has at least one case rule. Unlike CreateCaseRules,
            // this path drops every rule, permission or criterion that cannot be carried into the
            // clone.
            CaseItem targetCaseItem = null;
            if (sourceCaseItem != null && cloneExchange != null &&
                sourceCaseItem.Content != null && sourceCaseItem.Content.CaseRules != null &&
                sourceCaseItem.Content.CaseRules.Length != 0)
            {
                targetCaseItem = new CaseItem();
                targetCaseItem.Reason = sourceCaseItem.Reason;
                targetCaseItem.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                targetCaseItem.Content = new CaseItemContent();
                List<CaseRule> targetCaseRuleList = new List<CaseRule>();
                // Null rules are skipped entirely, so the result can be shorter than the source
                // and positions are not kept.
                foreach (CaseRule sourceCaseRule in sourceCaseItem.Content.CaseRules)
                {
                    if (sourceCaseRule != null)
                    {
                        CaseRule targetCaseRule = new CaseRule();
                        targetCaseRule.RuleName = sourceCaseRule.RuleName;
                        targetCaseRule.RuleType = sourceCaseRule.RuleType;
                        if (sourceCaseRule.casePermissions != null &&
                            sourceCaseRule.casePermissions.Length != 0)
                        {
                            List<CasePermission> casePermissionList = new List<CasePermission>();
                            foreach (CasePermission sourcePermission in sourceCaseRule.casePermissions)
                            {
                                CasePermission targetPermission = new CasePermission();
                                targetPermission.GranteeType = sourcePermission.GranteeType;
                                if (sourcePermission.GranteeType == GranteeType.GROUP.ToString())
                                {
                                    targetPermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                // A user grantee is kept only when the clone can resolve that user
                                // id. Otherwise GranteeId stays unset and the filter at the
                                // GranteeId check discards the permission.
                                if (sourcePermission.GranteeType == GranteeType.USER.ToString() &&
                                    cloneExchange.GetUserByUserId(sourcePermission.GranteeId) != null)
                                {
                                    targetPermission.GranteeId = sourcePermission.GranteeId;
                                }
                                if (sourcePermission.GranteeType == GranteeType.WORKSPACE.ToString())
                                {
                                    targetPermission.GranteeId = cloneExchange.GetGroupId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == GranteeType.WORKSPACEROLEANDGROUP.ToString())
                                {
                                    targetPermission.GranteeId = (cloneExchange as ArcWorkspace).
                                        getWorkspaceGroupUserRoleId(sourcePermission.GranteeId);
                                }
                                if (sourcePermission.GranteeType == GranteeType.WORKSPACEROLE.ToString())
                                {
                                    targetPermission.GranteeId = cloneExchange.getWorkspaceRoleId(sourcePermission.GranteeId);
                                }
                                // Any permission whose mapped id is null or empty, including
                                // unrecognised grantee types, is left out.
                                if (!string.IsNullOrEmpty(targetPermission.GranteeId))
                                {
                                    casePermissionList.Add(targetPermission);
                                }
                            }

                            // An empty filtered list leaves casePermissions null, and the check
                            // before a rule is kept relies on that null.
                            if (casePermissionList.Count > 0)
                            {
                                targetCaseRule.casePermissions = casePermissionList.ToArray();
                            }
                        }

                        if (sourceCaseRule.ruleCriteria != null &&
                            sourceCaseRule.ruleCriteria.Length != 0)
                        {
                            List<RuleCriteria> ruleCriteriaList = new List<RuleCriteria>();
                            foreach (RuleCriteria sourceCriteria in sourceCaseRule.ruleCriteria)
                            {
                                // Criteria without a CfRule are skipped, and so are those whose
                                // field has no id in the clone, as checked at the FieldId step.
                                if (sourceCriteria.CfRule != null)
                                {
                                    RuleCriteria targetCriteria = new RuleCriteria();
                                    targetCriteria.RuleTypeName = sourceCriteria.RuleTypeName;
                                    targetCriteria.CfRule = new cfRule();
                                    targetCriteria.CfRule.FieldId = cloneExchange.GetCustomFieldId(sourceCriteria.CfRule.FieldId);
                                    if (sourceCriteria.CfRule.ListStringRule != null)
                                    {
                                        targetCriteria.CfRule.ListStringRule =
                                            sourceCriteria.CfRule.ListStringRule;
                                    }

                                    if (sourceCriteria.CfRule.ContainsTextRule != null)
                                    {
                                        targetCriteria.CfRule.ContainsTextRule =
                                           sourceCriteria.CfRule.ContainsTextRule;
                                    }

                                    if (sourceCriteria.CfRule.DateRangeRule != null)
                                    {
                                        targetCriteria.CfRule.DateRangeRule =
                                           sourceCriteria.CfRule.DateRangeRule;
                                    }

                                    if (sourceCriteria.CfRule.NumberRangeRule != null)
                                    {
                                        targetCriteria.CfRule.NumberRangeRule =
                                           sourceCriteria.CfRule.NumberRangeRule;
                                    }

                                    if (!string.IsNullOrEmpty(targetCriteria.CfRule.FieldId))
                                    {
                                        ruleCriteriaList.Add(targetCriteria);
                                    }
                                }
                            }

                            if (ruleCriteriaList.Count > 0)
                            {
                                targetCaseRule.ruleCriteria = ruleCriteriaList.ToArray();
                            }
                        }
                        // A rule survives only if at least one permission or one criterion
                        // survived. For example, a rule whose only permission names a user missing
                        // from the clone and whose only criterion uses an unmapped field is
                        // dropped.
                        if (targetCaseRule.casePermissions != null || targetCaseRule.ruleCriteria != null)
                        {
                            targetCaseRuleList.Add(targetCaseRule);
                        }
                    }
                }

                // CaseRules is assigned only from a non-empty list, so a null value at the next
                // check means no rule survived.
                if (targetCaseRuleList.Count > 0)
                {
                    targetCaseItem.Content.CaseRules = targetCaseRuleList.ToArray();
                }

                if (targetCaseItem.Content.CaseRules == null)
                {
                    // An item with no usable rules is discarded, giving the same null result as
                    // invalid input.
                    targetCaseItem = null;
                }
            }
            return targetCaseItem;
        }

        /// <summary>
        /// Copies the workspace group user role.
        /// </summary>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <param name="sourceExchange">The source exchange.</param>
        public void CopyWorkspaceGroupUserRole(AbstractWorkspace cloneExchange, AbstractWorkspace sourceExchange)
        {
            // Does nothing unless both workspaces are given.
            if (sourceExchange != null && cloneExchange != null)
            {
                // The source's group member roles load through the workspace itself, while the
                // clone's load through this communicator's GetWorkspaceGroupMemberRoles. Both
                // lists are read back from the workspace properties afterwards.
                sourceExchange.GetWorkspaceGroupMemberRoles();
                GetWorkspaceGroupMemberRoles(cloneExchange);
                List<WorkspaceGroupMemberRole> sourceGroupMemberRoleList = sourceExchange.WorkspaceGroupMemberRoles;
                List<WorkspaceGroupMemberRole> targetGroupMemberRoleList = cloneExchange.WorkspaceGroupMemberRoles;

                if (sourceGroupMemberRoleList != null && targetGroupMemberRoleList != null)
                {
                    // Each source role is compared with every target role, so the cost grows with
                    // the product of the two list sizes.
                    foreach (var sourceWorkspaceGroupMemberRole in sourceGroupMemberRoleList)
                    {
                        foreach (var targetWorkspaceGroupMemberRole in targetGroupMemberRoleList)
                        {
                            // Names are compared case-insensitively after ToLower. A null Name on
                            // either side throws.
                            if (sourceWorkspaceGroupMemberRole.Name.ToLower().Equals(targetWorkspaceGroupMemberRole.Name.ToLower()))
                            {
                                // Every target with a matching name is stamped. If several source
                                // roles share a name, the one visited last wins.
                                targetWorkspaceGroupMemberRole.SourceCurrentId = sourceWorkspaceGroupMemberRole.CurrentId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the workspace role.
        /// </summary>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <param name="sourceExchange">The source exchange.</param>
        public void CopyWorkspaceRole(AbstractWorkspace cloneExchange, AbstractWorkspace sourceExchange)
        {
            // Same name-matching scheme as CopyWorkspaceGroupUserRole, applied to workspace roles.
            // Both workspaces load their roles through their own GetWorkspaceRoles.
            if (sourceExchange != null && cloneExchange != null)
            {
                sourceExchange.GetWorkspaceRoles();
                cloneExchange.GetWorkspaceRoles();
                // Both casts need ArcWorkspace instances, or the list reads throw.
                List<WorkspaceRoleType> sourceWorkspaceRoleList = (sourceExchange as ArcWorkspace).WorkspaceRoles;
                List<WorkspaceRoleType> targetWorkspaceRoleList = (cloneExchange as ArcWorkspace).WorkspaceRoles;

                if (sourceWorkspaceRoleList != null && targetWorkspaceRoleList != null)
                {
                    foreach (var sourceWorkspaceRole in sourceWorkspaceRoleList)
                    {
                        foreach (var targetWorkspaceRole in targetWorkspaceRoleList)
                        {
                            // Matching is case-insensitive, so a source role "Reviewer" stamps a
                            // clone role "reviewer".
                            if (sourceWorkspaceRole.Name.ToLower().Equals(targetWorkspaceRole.Name.ToLower()))
                            {
                                // The source role's CurrentId is recorded on the matching clone
                                // role, linking the two for later lookups in the clone.
                                targetWorkspaceRole.SourceCurrentId = sourceWorkspaceRole.CurrentId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the require bpmproperties.
        /// </summary>
        /// <returns></returns>
        public List<string> GetRequireBPMProperties()
        {
            // Only these two property names are carried into a cloned case. They are lowercase
            // because IsValidBPMPropertyName lowercases its argument before comparing, and a new
            // list is built on every call.
            return new List<string>() { "percenttobeeffective", "datemadeeffective" };
        }

        /// <summary>
        /// Determines whether [is valid BPM property name] [the specified name].
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [is valid BPM property name] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValidBPMPropertyName(string name)
        {
            bool validPropertyName = false;
            // The name is lowercased first, so "DateMadeEffective" and "datemadeeffective" both
            // count as valid. A null name throws.
            if (GetRequireBPMProperties().Contains(name.ToLower()))
            {
                validPropertyName = true;
            }
            return validPropertyName;
        }

        /// <summary>
        /// Creates the BPM case.
        /// </summary>
        /// <param name="sourceBPMCase">The source BPM case.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        private BPMCase CreateBPMCase(BPMCase sourceBPMCase, AbstractWorkspace cloneExchange)
        {
            // This is the only null guard. cloneExchange must be non-null, because its workspace
            // id is read below.
            if (sourceBPMCase == null)
            {
                return null;
            }

            // The copy always starts in the "DRAFT" state, whatever the source case's state is.
            var targetBPMCase = new BPMCase
            {
                CaseType = sourceBPMCase.CaseType,
                State = "DRAFT"
            };

            targetBPMCase.CaseDeclarationName = sourceBPMCase.CaseDeclarationName;
            targetBPMCase.DefinitionId = sourceBPMCase.DefinitionId;
            targetBPMCase.DefinitionCaseName = sourceBPMCase.DefinitionCaseName;
            // The case is tied to the clone workspace, while DefinitionId and the names are copied
            // unchanged from the source.
            targetBPMCase.WorkspaceId = cloneExchange.getWorkSpaceID();
            targetBPMCase.Name = sourceBPMCase.Name;
            targetBPMCase.Description = sourceBPMCase.Description;

            if (sourceBPMCase.BPMModules != null && sourceBPMCase.BPMModules.Length != 0)
            {
                // Modules keep every one of their properties, and only case-level properties are
                // filtered below.
                targetBPMCase.BPMModules = CreateBPMModules(sourceBPMCase.BPMModules, cloneExchange).ToArray();
            }

            if (sourceBPMCase.BPMProperties != null && sourceBPMCase.BPMProperties.Length != 0)
            {
                // For example, source properties named PercentToBeEffective and Owner give a copy
                // that holds only PercentToBeEffective.
                var filteredBPMProperties = Array.FindAll(sourceBPMCase.BPMProperties, bpmProperty => IsValidBPMPropertyName(bpmProperty.Name));
                targetBPMCase.BPMProperties = CreateBPMProperties(filteredBPMProperties, cloneExchange).ToArray();
            }

            if (sourceBPMCase.BPMActors != null && sourceBPMCase.BPMActors.Length != 0)
            {
                targetBPMCase.BPMActors = CreateBPMActors(sourceBPMCase.BPMActors, cloneExchange).ToArray();
            }
            //Copy BPM Workflows
            targetBPMCase.BPMWorkflowBusinessProcesses = sourceBPMCase.BPMWorkflowBusinessProcesses;
            // The workflow array is taken by reference. CopyBPMProcesses has already replaced it
            // with the clone's copies before calling this method.
            return targetBPMCase;
        }

        /// <summary>
        /// Creates the BPM actors.
        /// </summary>
        /// <param name="sourceBPMActors">The source BPM actors.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        private List<BPMActor> CreateBPMActors(BPMActor[] sourceBPMActors, AbstractWorkspace cloneExchange)
        {
            // Always returns a list. A null actor array or a null clone gives an empty one, and
            // null actors are skipped.
            var targetBPMActors = new List<BPMActor>();
            if (sourceBPMActors != null && cloneExchange != null)
            {

                foreach (var sourceBPMActor in sourceBPMActors)
                {
                    if (sourceBPMActor != null)
                    {
                        var targetBPMActor = new BPMActor();
                        targetBPMActor.Name = sourceBPMActor.Name;
                        targetBPMActor.Role = sourceBPMActor.Role;
                        targetBPMActor.ShouldInherit = sourceBPMActor.ShouldInherit;
                        if (sourceBPMActor.CommonMetaData != null)
                        {
                            // Metadata is duplicated through Clone so that the copy does not share
                            // the source's metadata object.
                            targetBPMActor.CommonMetaData = sourceBPMActor.CommonMetaData.Clone();
                        }
                        // Actor rules are built by CreateActorRules. When it returns null, the
                        // actor's CaseRules stays unset instead of becoming an empty array.
                        var targetBPMActorRules = CreateActorRules(sourceBPMActor.CaseRules, cloneExchange);
                        if (targetBPMActorRules != null)
                        {
                            targetBPMActor.CaseRules = targetBPMActorRules.ToArray();
                        }
                        targetBPMActors.Add(targetBPMActor);
                    }
                }
            }
            return targetBPMActors;
        }

        /// <summary>
        /// Creates the BPM modules.
        /// </summary>
        /// <param name="sourceBPMModules">The source BPM modules.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        private List<BPMModule> CreateBPMModules(BPMModule[] sourceBPMModules, AbstractWorkspace cloneExchange)
        {
            // Null modules are skipped, and the result is empty when the array is null. This
            // method does not check cloneExchange, but CreateBPMProperties returns an empty list
            // when it is null.
            var targetBPMModules = new List<BPMModule>();
            if (sourceBPMModules != null)
            {

                foreach (var sourceBPMModule in sourceBPMModules)
                {
                    if (sourceBPMModule != null)
                    {
                        var targetBPMModule = new BPMModule();
                        targetBPMModule.Type = sourceBPMModule.Type;
                        targetBPMModule.DescriptorId = sourceBPMModule.DescriptorId;
                        targetBPMModule.Name = sourceBPMModule.Name;
                        if (sourceBPMModule.CommonMetaData != null)
                        {
                            // Metadata is cloned, while Type, DescriptorId and Name are copied as
                            // they are.
                            targetBPMModule.CommonMetaData = (sourceBPMModule.CommonMetaData).Clone();
                        }
                        if (sourceBPMModule.BPMProperties != null && sourceBPMModule.BPMProperties.Length != 0)
                        {
                            targetBPMModule.BPMProperties = CreateBPMProperties(sourceBPMModule.BPMProperties, cloneExchange).ToArray();
                        }
                        targetBPMModules.Add(targetBPMModule);
                    }
                }
            }
            return targetBPMModules;
        }


        /// <summary>
        /// Creates the BPM properties.
        /// </summary>
        /// <param name="sourceBPMProperties">The source BPM properties.</param>
        /// <param name="cloneExchange">The clone exchange.</param>
        /// <returns></returns>
        private List<BPMProperty> CreateBPMProperties(BPMProperty[] sourceBPMProperties, AbstractWorkspace cloneExchange)
        {
            // Returns an empty list when either argument is null. cloneExchange is not used for
            // any mapping here, so names and values carry over unchanged.
            var targetBPMProperties = new List<BPMProperty>();
            if (sourceBPMProperties != null && cloneExchange != null)
            {
                foreach (BPMProperty sourceBPMProperty in sourceBPMProperties)
                {
                    if (sourceBPMProperty != null)
                    {
                        var targetBPMProperty = new BPMProperty();
                        targetBPMProperty.Name = sourceBPMProperty.Name;
                        targetBPMProperty.PropertyValue = sourceBPMProperty.PropertyValue;
                        if (sourceBPMProperty.CommonMetaData != null)
                        {
                            targetBPMProperty.CommonMetaData = sourceBPMProperty.CommonMetaData.Clone();
                        }
                        targetBPMProperties.Add(targetBPMProperty);
                    }
                }
            }
            return targetBPMProperties;
        }

        /// <summary>
        /// Copies the BPM processes.
        /// </summary>
        /// <param name="syncCopyBPMProcessCommands">The sync copy BPM process commands.</param>
        public void CopyBPMProcesses(List<SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands)
        {
            // These error holders are declared once for the whole batch and are reassigned only
            // when a command fails.
            string errorCode = string.Empty;
            string errorMessage = string.Empty;
            string httpStatusCode = string.Empty;
            string wsbErrorCode = string.Empty;
            // Reset to true at the start of each command and cleared only after all of that
            // command's cases are sent, so any exception leaves the command marked failed.
            bool hasCommandFailed = true;
            GetCaseProcessCreateResponse caseProcessCreateResponse = null;
            if (syncCopyBPMProcessCommands != null)
            {
                foreach (SyncCopyBPMProcessesCommand syncCopyBPMProcessCommand in syncCopyBPMProcessCommands)
                {
                    hasCommandFailed = true;
                    // The start time and Processing status are set before any work, so a command
                    // that escapes through a rethrown exception keeps the Processing status and
                    // gets no end time.
                    syncCopyBPMProcessCommand.StartDateTime = DateTime.Now;
                    syncCopyBPMProcessCommand.setStatus(SyncCommandStatus.Processing);
                    try
                    {
                        AbstractWorkspace cloneExchange = syncCopyBPMProcessCommand.Workspace;
                        // The clone workspace knows its source's id, and the source workspace is
                        // found among the current user's workspaces. A failed lookup or cast gives
                        // null, which makes CopyWorkspaceRole do nothing.
                        string sourceWorkspaceID = cloneExchange.getSourceWorkSpaceID();
                        AbstractWorkspace sourceExchange = Context.currentContext.User.GetWorkspaceById(sourceWorkspaceID) as AbstractWorkspace;
                        // Roles are matched by name before any case is built, so the clone's roles
                        // already carry their source ids. Group member roles are not matched on
                        // this path.
                        CopyWorkspaceRole(cloneExchange, sourceExchange);
                        // Each case returned for the source workspace becomes one create request.
                        // An empty or null list still counts as success for the command.
                        List<BPMCase> sourceBPMCaseList = GetBPMProcesses(sourceExchange);
                        if (sourceBPMCaseList != null && sourceBPMCaseList.Count > 0)
                        {
                            foreach (BPMCase sourceBPMCase in sourceBPMCaseList)
                            {
                                if (sourceBPMCase != null)
                                {
                                    //Copies the BPM Workflows
                                    sourceBPMCase.BPMWorkflowBusinessProcesses = CopyBPMWorkflows(sourceBPMCase.BPMWorkflowBusinessProcesses, sourceExchange, cloneExchange).ToArray();

                                    RequestProperty requestProperty = new RequestProperty();
                                    // A workspace id that is not numeric makes long.Parse throw,
                                    // which the general catch turns into a failed command.
                                    requestProperty.WorkspaceId = long.Parse(cloneExchange.getWorkSpaceID());
                                    Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.BPMConfigurationCreateRequest bpmConfigurationCreateRequest =
                                        new Communicator.ARC.SerializedClass.SerializedRequestObject.BPMConfigurationCreateRequest();
                                    bpmConfigurationCreateRequest.BPMCase = CreateBPMCase(sourceBPMCase, cloneExchange);

                                    CreateBPMConfigurationRequest bpmConfigurationCreateRequestCommand = new CreateBPMConfigurationRequest();
                                    // The request is serialized to XML and trimmed before it is
                                    // attached to the request properties that carry the clone's
                                    // workspace id.
                                    string createBPMConfigurationRequest = SerializeToXml(bpmConfigurationCreateRequest,
                                        typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.BPMConfigurationCreateRequest));
                                    requestProperty.Xml = createBPMConfigurationRequest.Trim();
                                    bpmConfigurationCreateRequestCommand.createBPMConfigurationRequest(requestProperty);
                                    // A response that is null, or not a
                                    // CreateBPMConfigurationResponse, is not treated as an error.
                                    // Only a response carrying a failureResponse stops the
                                    // command.
                                    CreateBPMConfigurationResponse bpmConfigurationCreateResponse = m_communicator.Invoke(bpmConfigurationCreateRequestCommand) as CreateBPMConfigurationResponse;
                                    if (bpmConfigurationCreateResponse != null && bpmConfigurationCreateResponse.failureResponse != null)
                                    {
                                        // The message joins the definition id, the case name and
                                        // the server's status message, so a log entry identifies
                                        // which case failed.
                                        WSBCommunicationException exception = new WSBCommunicationException("Creating BPM Case to clone exchange failed (DefinitionID + processName) -( " + sourceBPMCase.DefinitionId + "+" + sourceBPMCase.Name
                                            + bpmConfigurationCreateResponse.failureResponse.m_status.message);
                                        httpStatusCode = bpmConfigurationCreateResponse.failureResponse.m_status.code;
                                        wsbErrorCode = bpmConfigurationCreateResponse.failureResponse.m_status.subcode;
                                        // The HTTP status code and the subcode from the response
                                        // are combined into the command's error code.
                                        exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(httpStatusCode, wsbErrorCode, ErrorCodeDestination.RESTCall);
                                        ILCException.HandleException(exception);
                                        // Throwing here abandons the remaining cases of this
                                        // command. The catch blocks below decide whether only this
                                        // command fails or the error leaves the method.
                                        throw exception;
                                    }
                                }
                            }
                        }
                        hasCommandFailed = false;
                    }
                    catch (ILCBaseApplicationException ex)
                    {
                        // Application errors are logged. Session, permission and web service
                        // communication failures then leave the method, ending processing for this
                        // and every later command.
                        ILCException.HandleException(ex, LogMessageType.ERROR);
                        if (ex is SessionExpiredException || ex is PermissionException || ex is WebServiceCommunicationException)
                        {
                            throw ex;
                        }
                        // Other application errors mark only this command as failed, with their
                        // code and message recorded below.
                        errorCode = ex.ErrorCode;
                        errorMessage = ex.Message;
                    }
                    catch (System.Threading.ThreadAbortException e)
                    {
                        // Logged only, and hasCommandFailed stays true. On .NET Framework the
                        // runtime raises the abort again at the end of this block unless it is
                        // reset.
                        ILCException.HandleException(e);
                    }
                    catch (Exception ex)
                    {
                        ILCException.HandleException(ex, LogMessageType.ERROR);
                        // Only the message is captured for other exceptions, so the error code
                        // keeps whatever value it already held.
                        errorMessage = ex.Message;
                    }
                    // The end time is set for every command that finishes, whether it succeeded or
                    // failed.
                    syncCopyBPMProcessCommand.EndDateTime = DateTime.Now;
                    if (!hasCommandFailed)
                    {
                        syncCopyBPMProcessCommand.setStatus(SyncCommandStatus.Succeeded);
                        // A succeeded command always gets this code first. It changes only when a
                        // case process response with a status is present.
                        syncCopyBPMProcessCommand.WSBErrorCode = "IL_ARC_200_200";
                        if (caseProcessCreateResponse != null && caseProcessCreateResponse.caseProcessCreateResponse != null
                            && caseProcessCreateResponse.caseProcessCreateResponse.Status != null)
                        {
                            syncCopyBPMProcessCommand.ErrorReason = caseProcessCreateResponse.caseProcessCreateResponse.Status.message;
                            if (caseProcessCreateResponse.caseProcessCreateResponse.Status.code == "200" ||
                                caseProcessCreateResponse.caseProcessCreateResponse.Status.code == "201" ||
                                    caseProcessCreateResponse.caseProcessCreateResponse.Status.code == "202")
                            {
                                syncCopyBPMProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(caseProcessCreateResponse.caseProcessCreateResponse.Status.code,
                                    caseProcessCreateResponse.caseProcessCreateResponse.Status.code, ErrorCodeDestination.RESTCall);
                            }
                            else
                            {
                                syncCopyBPMProcessCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(caseProcessCreateResponse.caseProcessCreateResponse.Status.code,
                                    caseProcessCreateResponse.caseProcessCreateResponse.Status.m_subcode, ErrorCodeDestination.RESTCall);
                            }
                        }
                    }
                    else
                    {
                        // Failed commands get the error code and message captured in the catch
                        // blocks.
                        syncCopyBPMProcessCommand.setStatus(SyncCommandStatus.Failed);
                        syncCopyBPMProcessCommand.WSBErrorCode = errorCode;
                        syncCopyBPMProcessCommand.ErrorReason = errorMessage;
                    }
                }
            }
        }
    }
}
