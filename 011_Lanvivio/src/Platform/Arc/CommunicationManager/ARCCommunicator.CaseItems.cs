/*
 * Clones workflow configuration from a source workspace into a cloned workspace: case items for
 * tasks and process owners, their case rules, permissions and custom-field criteria, and BPM cases
 * with their modules, properties and actors. Ids tied to a workspace (documents, groups, workspace
 * group user roles, workspace roles, custom fields) are translated through lookups on the clone
 * workspace, while user ids and rule values are carried over as they are.
 * CopyWorkspaceGroupUserRole and CopyWorkspaceRole reload role lists on both workspaces and stamp
 * each clone role with the CurrentId of the same-named source role. CopyBPMProcesses drives the
 * BPM path: for each sync command it copies roles, fetches the source processes, builds each clone
 * BPM case, sends it to the server as serialized XML, and records the command's status.
 */
#region ----------------- Using directives -----------------

using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.SyncManager;

#endregion

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Builds a task case item for the clone workspace, or returns null when either argument,
        /// the source content or its TaskDefinition is null. Scalar task fields are copied, the
        /// document id is translated through the clone workspace, and each non-empty rule array is
        /// rebuilt by CreateCaseRules. cloneExchange must be an ArcWorkspace, because the document
        /// lookup casts it.
        /// </summary>
        public CaseItem CreateCaseItemForTask(CaseItem sourceCaseItem, AbstractWorkspace cloneExchange)
        {
            CaseItem cloneCase = null;
            if (sourceCaseItem != null && cloneExchange != null && sourceCaseItem.Content != null && sourceCaseItem.Content.TaskDefinition != null)
            {
                cloneCase = new CaseItem();
                cloneCase.Reason = sourceCaseItem.Reason;
                cloneCase.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                cloneCase.Content = new CaseItemContent();
                cloneCase.Content.TaskDefinition = new TaskDefinition();
                cloneCase.Content.TaskDefinition.BusinessProcessDefinitionName = sourceCaseItem.Content.TaskDefinition.BusinessProcessDefinitionName;
                cloneCase.Content.TaskDefinition.Comment = sourceCaseItem.Content.TaskDefinition.Comment;
                cloneCase.Content.TaskDefinition.DistributionTaskName = sourceCaseItem.Content.TaskDefinition.DistributionTaskName;
                cloneCase.Content.TaskDefinition.DocumentName = sourceCaseItem.Content.TaskDefinition.DocumentName;
                // The translated id is checked at the end of the method: an empty result for a
                // non-empty source id makes the whole case item null.
                cloneCase.Content.TaskDefinition.DocumentId = ((ArcWorkspace)cloneExchange).GetDocumentId(sourceCaseItem.Content.TaskDefinition.DocumentId);
                cloneCase.Content.TaskDefinition.InteractionType = sourceCaseItem.Content.TaskDefinition.InteractionType;
                cloneCase.Content.TaskDefinition.IsDeleted = sourceCaseItem.Content.TaskDefinition.IsDeleted;
                cloneCase.Content.TaskDefinition.SubmissionTaskName = sourceCaseItem.Content.TaskDefinition.SubmissionTaskName;

                // Null or empty rule arrays stay unset on the clone instead of becoming empty
                // arrays.
                if (sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules != null && sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules.Length != 0)
                {
                    cloneCase.Content.TaskDefinition.DocDistributionCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.DocDistributionCaseRules, cloneExchange);
                }
                if (sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules != null && sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules.Length != 0)
                {
                    cloneCase.Content.TaskDefinition.DocSubmissionCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.DocSubmissionCaseRules, cloneExchange);
                }
                if (sourceCaseItem.Content.TaskDefinition.MemberCaseRules != null && sourceCaseItem.Content.TaskDefinition.MemberCaseRules.Length != 0)
                {
                    cloneCase.Content.TaskDefinition.MemberCaseRules = CreateCaseRules(sourceCaseItem.Content.TaskDefinition.MemberCaseRules, cloneExchange);
                }
                // An empty name is not copied, so the clone's Name stays null rather than an empty
                // string.
                if (sourceCaseItem.Content.TaskDefinition.Name != null && sourceCaseItem.Content.TaskDefinition.Name.Length > 0)
                {
                    cloneCase.Content.TaskDefinition.Name = sourceCaseItem.Content.TaskDefinition.Name;
                }

                // If Source Document ID is not Empty and Target does not have corresponding Docuemtn ID
                if (!string.IsNullOrEmpty(sourceCaseItem.Content.TaskDefinition.DocumentId) && string.IsNullOrEmpty(cloneCase.Content.TaskDefinition.DocumentId))
                {
                    // The document has no counterpart in the clone, so no case item is produced;
                    // callers must expect null here as well as from the argument checks above.
                    return null;
                }
            }
            return cloneCase;
        }

        /// <summary>
        /// Rebuilds a rule array position by position. The result has the same length as the input,
        /// and a null source rule leaves a null slot at the same index because i advances for every
        /// element. Permissions and criteria are mapped into the clone workspace, but unlike
        /// CreateCaseItemForProcessOwner nothing is dropped when a lookup returns an empty id.
        /// Returns null for a null input.
        /// </summary>
        public CaseRule[] CreateCaseRules(CaseRule[] SourceCaseRules, AbstractWorkspace cloneExchange)
        {
            CaseRule[] cloneCaseRules = null;

            if (SourceCaseRules == null)
                return cloneCaseRules;

            cloneCaseRules = new CaseRule[SourceCaseRules.Length];

            int i = 0;

            foreach (CaseRule objCaseRule in SourceCaseRules)
            {
                if (objCaseRule != null)
                {
                    cloneCaseRules[i] = new CaseRule();
                    cloneCaseRules[i].RuleName = objCaseRule.RuleName;
                    cloneCaseRules[i].RuleType = objCaseRule.RuleType;
                    // The permission array keeps the source length, and each GranteeType is
                    // compared against the enum member names as strings to choose how GranteeId is
                    // mapped.
                    if (objCaseRule.casePermissions != null && objCaseRule.casePermissions.Length != 0)
                    {
                        cloneCaseRules[i].casePermissions = new CasePermission[objCaseRule.casePermissions.Length];
                        int j = 0;

                        foreach (CasePermission objCasePermission in objCaseRule.casePermissions)
                        {
                            // A grantee type that matches none of the five names below leaves
                            // GranteeId unset on the clone permission.
                            cloneCaseRules[i].casePermissions[j] = new CasePermission();
                            cloneCaseRules[i].casePermissions[j].GranteeType = objCasePermission.GranteeType;

                            //check for the groupId, We will do this only for GroupMemberType
                            if (objCasePermission.GranteeType == GranteeType.Group.ToString())
                            {
                                // Group grantees are translated through the clone's group lookup,
                                // the same lookup used for workspace-group grantees below.
                                cloneCaseRules[i].casePermissions[j].GranteeId = cloneExchange.GetGroupId(objCasePermission.GranteeId);
                            }
                            //check for the userId, We will do this only for UserMemberType.
                            if (objCasePermission.GranteeType == GranteeType.User.ToString())
                            {
                                // User grantees keep the same id, with no check that the user
                                // exists in the clone; the process-owner path does check.
                                cloneCaseRules[i].casePermissions[j].GranteeId = objCasePermission.GranteeId;
                            }
                            //check for the groupId, We will do this only for WorkSpaceGroupMemberType
                            if (objCasePermission.GranteeType == GranteeType.Workspace_Group.ToString())
                            {
                                cloneCaseRules[i].casePermissions[j].GranteeId = cloneExchange.GetGroupId(objCasePermission.GranteeId);
                            }
                            //check for the GroupUserRoleId, We will do this only for WorkspaceGroupUserRoleType 
                            if (objCasePermission.GranteeType == GranteeType.Workspace_Group_User_Role.ToString())
                            {
                                // This lookup exists only on ArcWorkspace, so cloneExchange must
                                // be one here too.
                                cloneCaseRules[i].casePermissions[j].GranteeId = ((ArcWorkspace)cloneExchange).getWorkspaceGroupUserRoleId(objCasePermission.GranteeId);
                            }
                            //check for the RoleId, We will do this only for WorkspaceRoleType 
                            if (objCasePermission.GranteeType == GranteeType.WorkspaceRole.ToString())
                            {
                                cloneCaseRules[i].casePermissions[j].GranteeId = cloneExchange.getWorkspaceRoleId(objCasePermission.GranteeId);
                            }
                            j++;
                        }
                       
                    }
                    // The criteria array also keeps the source length; an entry whose CfRule is
                    // null stays null in the clone because ctr still advances.
                    if (objCaseRule.ruleCriteria != null)
                    {
                        cloneCaseRules[i].ruleCriteria = new RuleCriteria[objCaseRule.ruleCriteria.Length];
                        int ctr = 0;
                        foreach (RuleCriteria objRuleCriteria in objCaseRule.ruleCriteria)
                        {
                            if (objRuleCriteria.CfRule != null)
                            {
                                cloneCaseRules[i].ruleCriteria[ctr] = new RuleCriteria();
                                cloneCaseRules[i].ruleCriteria[ctr].RuleTypeName = objRuleCriteria.RuleTypeName;

                                cloneCaseRules[i].ruleCriteria[ctr].CfRule = new cfRule();
                                // The custom field id is translated into the clone, and an empty
                                // result is kept here, unlike in the process-owner path.
                                cloneCaseRules[i].ruleCriteria[ctr].CfRule.FieldId = cloneExchange.GetCustomFieldId(objRuleCriteria.CfRule.FieldId);

                                // The four rule values are assigned directly rather than rebuilt
                                // like the surrounding objects.
                                if (objRuleCriteria.CfRule.ListStringRule != null)
                                {
                                    cloneCaseRules[i].ruleCriteria[ctr].CfRule.ListStringRule = objRuleCriteria.CfRule.ListStringRule;
                                }
                                if (objRuleCriteria.CfRule.ContainsTextRule != null)
                                {
                                    cloneCaseRules[i].ruleCriteria[ctr].CfRule.ContainsTextRule = objRuleCriteria.CfRule.ContainsTextRule;
                                }
                                if (objRuleCriteria.CfRule.DateRangeRule != null)
                                {
                                    cloneCaseRules[i].ruleCriteria[ctr].CfRule.DateRangeRule = objRuleCriteria.CfRule.DateRangeRule;
                                }
                                if (objRuleCriteria.CfRule.NumberRangeRule != null)
                                {
                                    cloneCaseRules[i].ruleCriteria[ctr].CfRule.NumberRangeRule = objRuleCriteria.CfRule.NumberRangeRule;
                                }
                            }
                            ctr++;
                        }
                    }
                   
                }
                // Advancing i for null source rules keeps each clone rule at the same index as its
                // source rule.
                i++;
            }
            return cloneCaseRules;
        }

        /// <summary>
        /// Builds a process-owner case item from the source's CaseRules, returning null when an
        /// argument, the content or the rule array is null or empty. Unlike CreateCaseRules it
        /// filters while copying: permissions whose translated GranteeId is empty are dropped,
        /// criteria whose translated FieldId is empty are dropped, rules left with neither are
        /// dropped, and if no rule remains the whole item is null. For example, a rule whose only
        /// permission names a user unknown to the clone, and which has no criteria, yields no rule.
        /// </summary>
        public CaseItem CreateCaseItemForProcessOwner(CaseItem sourceCaseItem, AbstractWorkspace cloneExchange)
        {
            CaseItem cloneCase = null;
            if (sourceCaseItem != null && cloneExchange != null && sourceCaseItem.Content != null && sourceCaseItem.Content.CaseRules != null && sourceCaseItem.Content.CaseRules.Length != 0)
            {
                cloneCase = new CaseItem();
                cloneCase.Reason = sourceCaseItem.Reason;
                cloneCase.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                // On this path Content receives only CaseRules; no TaskDefinition is set.
                cloneCase.Content = new CaseItemContent();

                List<CaseRule> cloneCaseRules = new List<CaseRule>();
                foreach (CaseRule objCaseRule in sourceCaseItem.Content.CaseRules)
                {
                    if (objCaseRule != null)
                    {
                        CaseRule cloneCaseRule = new CaseRule();
                        cloneCaseRule.RuleName = objCaseRule.RuleName;
                        cloneCaseRule.RuleType = objCaseRule.RuleType;
                        if (objCaseRule.casePermissions != null && objCaseRule.casePermissions.Length != 0)
                        {
                            List<CasePermission> caseClonePermissions = new List<CasePermission>();
                            foreach (CasePermission objCasePermission in objCaseRule.casePermissions)
                            {
                                CasePermission caseClonePermission = new CasePermission();
                                caseClonePermission.GranteeType = objCasePermission.GranteeType;

                                //check for the groupId, We will do this only for GroupMemberType
                                if (objCasePermission.GranteeType == GranteeType.Group.ToString())
                                {
                                    caseClonePermission.GranteeId = cloneExchange.GetGroupId(objCasePermission.GranteeId);
                                }
                                //check for the userId, We will do this only for UserMemberType.
                                if (objCasePermission.GranteeType == GranteeType.User.ToString())
                                {
                                    // A user grantee is kept only if the clone workspace finds
                                    // that user; otherwise GranteeId stays null and the permission
                                    // is discarded below.
                                    if (cloneExchange.GetUserByUserId(objCasePermission.GranteeId) != null)
                                    {
                                        caseClonePermission.GranteeId = objCasePermission.GranteeId;
                                    }
                                }
                                //check for the groupId, We will do this only for WorkSpaceGroupMemberType
                                if (objCasePermission.GranteeType == GranteeType.Workspace_Group.ToString())
                                {
                                    caseClonePermission.GranteeId = cloneExchange.GetGroupId(objCasePermission.GranteeId);
                                }
                                //check for the GroupUserRoleId, We will do this only for WorkspaceGroupUserRoleType 
                                if (objCasePermission.GranteeType == GranteeType.Workspace_Group_User_Role.ToString())
                                {
                                    caseClonePermission.GranteeId = ((ArcWorkspace)cloneExchange).getWorkspaceGroupUserRoleId(objCasePermission.GranteeId);
                                }
                                //check for the RoleId, We will do this only for WorkspaceRoleType 
                                if (objCasePermission.GranteeType == GranteeType.WorkspaceRole.ToString())
                                {
                                    caseClonePermission.GranteeId = cloneExchange.getWorkspaceRoleId(objCasePermission.GranteeId);
                                }
                                // if grantee id is empty then we should not create this case permission.
                                if (!string.IsNullOrEmpty(caseClonePermission.GranteeId))
                                {
                                    caseClonePermissions.Add(caseClonePermission);
                                }
                            }
                            // An empty permission list leaves casePermissions null, which the keep
                            // test on the rule relies on.
                            if (caseClonePermissions.Count > 0)
                            {
                                cloneCaseRule.casePermissions = caseClonePermissions.ToArray();
                            }
                        }
                        // An empty criteria array is skipped outright here, whereas
                        // CreateCaseRules allocates a zero-length array for it.
                        if (objCaseRule.ruleCriteria != null && objCaseRule.ruleCriteria.Length != 0)
                        {
                            List<RuleCriteria> cloneruleCriterias = new List<RuleCriteria>();
                            foreach (RuleCriteria objRuleCriteria in objCaseRule.ruleCriteria)
                            {
                                // Criteria with a null CfRule are skipped, so the clone list can
                                // be shorter than the source array.
                                if (objRuleCriteria.CfRule != null)
                                {
                                    RuleCriteria cloneRuleCriteria = new RuleCriteria();
                                    cloneRuleCriteria.RuleTypeName = objRuleCriteria.RuleTypeName;

                                    cloneRuleCriteria.CfRule = new cfRule();
                                    cloneRuleCriteria.CfRule.FieldId = cloneExchange.GetCustomFieldId(objRuleCriteria.CfRule.FieldId);

                                    if (objRuleCriteria.CfRule.ListStringRule != null)
                                    {
                                        cloneRuleCriteria.CfRule.ListStringRule = objRuleCriteria.CfRule.ListStringRule;
                                    }
                                    if (objRuleCriteria.CfRule.ContainsTextRule != null)
                                    {
                                        cloneRuleCriteria.CfRule.ContainsTextRule = objRuleCriteria.CfRule.ContainsTextRule;
                                    }
                                    if (objRuleCriteria.CfRule.DateRangeRule != null)
                                    {
                                        cloneRuleCriteria.CfRule.DateRangeRule = objRuleCriteria.CfRule.DateRangeRule;
                                    }
                                    if (objRuleCriteria.CfRule.NumberRangeRule != null)
                                    {
                                        cloneRuleCriteria.CfRule.NumberRangeRule = objRuleCriteria.CfRule.NumberRangeRule;
                                    }
                                   // A rule criteria can ony exist when fieldId is provided.
                                    if (!string.IsNullOrEmpty(cloneRuleCriteria.CfRule.FieldId))
                                    {
                                        cloneruleCriterias.Add(cloneRuleCriteria);
                                    }
                                }
                            }
                            if (cloneruleCriterias.Count > 0)
                            {
                                cloneCaseRule.ruleCriteria = cloneruleCriterias.ToArray();
                            }
                        }
                        // A rule survives only if at least one permission or one criterion
                        // survived; its name and type alone are not enough.
                        if (cloneCaseRule.casePermissions != null || cloneCaseRule.ruleCriteria != null)
                        {
                            cloneCaseRules.Add(cloneCaseRule);
                        }
                    }
                }
                // The list is converted only when non-empty, so CaseRules stays null when every
                // rule was dropped, which the check below relies on.
                if (cloneCaseRules.Count > 0)
                {
                    cloneCase.Content.CaseRules = cloneCaseRules.ToArray();
                }
                // If none of the case rules are valid, dont create case item at all.
                if (cloneCase.Content.CaseRules == null)
                {
                    cloneCase = null;
                }
            }
            return cloneCase;
        }

        // Copy workspace group user roles to workspaceGroupUserRoles list in the clone exchange.
        public void CopyWorkspaceGroupUserRole( AbstractWorkspace cloneExchange, AbstractWorkspace sourceExchange)
        {
            // Does nothing when either workspace is null. Both role lists are reloaded first so
            // matching runs on current data: the source reloads itself, while the clone is loaded
            // through this communicator's GetWorkspaceGroupMemberRoles overload.
            if (sourceExchange != null && cloneExchange != null)
            {
                // Get the latest workspace group user roles from both source and target exchange
                sourceExchange.GetWorkspaceGroupMemberRoles();
                GetWorkspaceGroupMemberRoles(cloneExchange);

                // iterate through source exchange and target exchange and populate sourceCurrentIds properly.
                List<WorkspaceGroupMemberRole> sourceWorkspaceGroupMemberRole = sourceExchange.WorkspaceGroupMemberRoles;
                List<WorkspaceGroupMemberRole> cloneWorkspaceGroupMemberRole = cloneExchange.WorkspaceGroupMemberRoles;
                if (sourceWorkspaceGroupMemberRole != null && cloneWorkspaceGroupMemberRole != null)
                {
                    foreach (WorkspaceGroupMemberRole sourceWorkspaceGroupUserRoleObj in sourceWorkspaceGroupMemberRole)
                    {
                        foreach (WorkspaceGroupMemberRole cloneWorkspaceGroupUserRoleObj in cloneWorkspaceGroupMemberRole)
                        {
                            // Names are compared after lower-casing, so "Reviewers" matches
                            // "reviewers". Every source and clone pair is compared, so if two
                            // source roles share a name the later one's CurrentId wins. Clone
                            // roles with no matching name keep whatever SourceCurrentId they
                            // already had.
                            if (sourceWorkspaceGroupUserRoleObj.Name.ToLower().Equals(cloneWorkspaceGroupUserRoleObj.Name.ToLower()))
                            {
                                cloneWorkspaceGroupUserRoleObj.SourceCurrentId = sourceWorkspaceGroupUserRoleObj.CurrentId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same name matching as CopyWorkspaceGroupUserRole, but for workspace roles. Both
        /// workspaces reload their role lists, then each clone role whose lower-cased name equals a
        /// source role's gets that role's CurrentId as SourceCurrentId. Both workspaces must be
        /// ArcWorkspace for the WorkspaceRoles cast. CopyBPMProcesses calls this before creating
        /// any BPM case.
        /// </summary>
        public void CopyWorkspaceRole(AbstractWorkspace cloneExchange, AbstractWorkspace sourceExchange) 
        {
            if (sourceExchange != null && cloneExchange != null)
            {
                // Get the latest workspace roles from both source and target exchange
                sourceExchange.GetWorkspaceRoles();
                cloneExchange.GetWorkspaceRoles();
                
                // iterate through source exchange and target exchange and populate sourceCurrentIds properly.
                List<WorkspaceRoleType> sourceWorkspaceRole = ((ArcWorkspace)sourceExchange).WorkspaceRoles;
                List<WorkspaceRoleType> cloneWorkspaceRole = ((ArcWorkspace)cloneExchange).WorkspaceRoles;
                if (sourceWorkspaceRole != null && cloneWorkspaceRole != null)
                {
                    foreach (WorkspaceRoleType sourceWorkspaceRoleObj in sourceWorkspaceRole)
                    {
                        foreach (WorkspaceRoleType cloneWorkspaceRoleObj in cloneWorkspaceRole)
                        {
                            if (sourceWorkspaceRoleObj.Name.ToLower().Equals(cloneWorkspaceRoleObj.Name.ToLower()))
                            {
                                cloneWorkspaceRoleObj.SourceCurrentId = sourceWorkspaceRoleObj.CurrentId;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list on each call holding the only property names CreateBPMCase keeps at
        /// case level. The names are lower case because IsValidBPMPropertyName lower-cases its
        /// input before the lookup.
        /// </summary>
        public List<string> GetRequireBPMProperties()
        {
            var requireBPMPropertyNames = new List<string>() { 
                "percenttobeeffective", "datemadeeffective"
            };
            return requireBPMPropertyNames;
        }

        /// <summary>
        /// Builds the clone BPM case sent to the server. The state is forced to "DRAFT" whatever
        /// the source state, the workspace id is the clone's, and the definition and name fields
        /// are copied; a null source gives null. Workflow processes are taken from the source
        /// object as they stand, so CopyBPMProcesses replaces them with copied workflows before
        /// calling this.
        /// </summary>
        private BPMCase CreateBPMCase(BPMCase sourceBPMCase, AbstractWorkspace cloneExchange)
        {
            if (sourceBPMCase == null)
                return null;

            BPMCase cloneBPMCase = new BPMCase();
            cloneBPMCase.CaseType = sourceBPMCase.CaseType;
            cloneBPMCase.State = "DRAFT";
            cloneBPMCase.CaseDeclarationName = sourceBPMCase.CaseDeclarationName;
            cloneBPMCase.DefinitionId = sourceBPMCase.DefinitionId;
            cloneBPMCase.DefinitionCaseName = sourceBPMCase.DefinitionCaseName;
            cloneBPMCase.WorkspaceId = cloneExchange.getWorkSpaceID();
            cloneBPMCase.Name = sourceBPMCase.Name;
            cloneBPMCase.Description = sourceBPMCase.Description;

            if (sourceBPMCase.BPMModules != null && sourceBPMCase.BPMModules.Length != 0)
            {
                cloneBPMCase.BPMModules= CreateBPMModules(sourceBPMCase.BPMModules, cloneExchange).ToArray();
            }
            if (sourceBPMCase.BPMProperties != null && sourceBPMCase.BPMProperties.Length != 0)
            {
                // Only case-level properties named in GetRequireBPMProperties are kept, so
                // "DateMadeEffective" passes and any other name is dropped. If none pass, the
                // clone gets an empty array, not null. Module properties are not filtered this
                // way.
                BPMProperty[] requireBPMProperties = Array.FindAll(sourceBPMCase.BPMProperties,
                    bpmProperty => IsValidBPMPropertyName(bpmProperty.Name));
                cloneBPMCase.BPMProperties = CreateBPMProperties(requireBPMProperties, cloneExchange).ToArray();
            }
            if (sourceBPMCase.BPMActors != null && sourceBPMCase.BPMActors.Length != 0)
            {
                cloneBPMCase.BPMActors = CreateBPMActors(sourceBPMCase.BPMActors, cloneExchange).ToArray();
            }
            cloneBPMCase.BPMWorkflowBusinessProcesses = sourceBPMCase.BPMWorkflowBusinessProcesses;
            return cloneBPMCase;
        }

        /// <summary>
        /// Copies each non-null actor's name, role, inherit flag and cloned metadata, and rebuilds
        /// its rules with CreateActorRules against the clone workspace. A null result from
        /// CreateActorRules leaves CaseRules unset. Always returns a list, empty when the array or
        /// workspace is null, so callers can call ToArray directly.
        /// </summary>
        private List<BPMActor> CreateBPMActors(BPMActor[] sourceBPMActors, AbstractWorkspace cloneExchange)
        {
            List<BPMActor> cloneBPMActors = new List<BPMActor>();
            if (sourceBPMActors != null && cloneExchange != null)
            {
                foreach (var sourceBPMActor in sourceBPMActors)
                {
                    if (sourceBPMActor != null)
                    {

                        BPMActor cloneBPMActor = new BPMActor();
                        cloneBPMActor.Name = sourceBPMActor.Name;
                        cloneBPMActor.Role = sourceBPMActor.Role;
                        cloneBPMActor.ShouldInherit = sourceBPMActor.ShouldInherit;
                        if (sourceBPMActor.CommonMetaData != null)
                        {
                            cloneBPMActor.CommonMetaData = sourceBPMActor.CommonMetaData.Clone();
                        }
                        List<CaseRule> cloneActorRules = CreateActorRules(sourceBPMActor.CaseRules, cloneExchange);
                        if (cloneActorRules != null)
                        {
                            cloneBPMActor.CaseRules = cloneActorRules.ToArray();
                        }
                        cloneBPMActors.Add(cloneBPMActor);
                    }
                }
            }
            return cloneBPMActors;
        }

        /// <summary>
        /// Copies each non-null module's type, descriptor id, name and cloned metadata, plus all of
        /// its properties unfiltered. Returns an empty list for a null input. cloneExchange is not
        /// checked here, but a null one makes CreateBPMProperties return an empty list.
        /// </summary>
        private List<BPMModule> CreateBPMModules(BPMModule[] sourceBPMModules, AbstractWorkspace cloneExchange)
        {
            List<BPMModule> cloneBPMModules = new List<BPMModule>();
            if (sourceBPMModules != null)
            {
                foreach (BPMModule sourceBPMModule in sourceBPMModules)
                {
                    if (sourceBPMModule != null)
                    {

                        BPMModule cloneBPMModule = new BPMModule();
                        cloneBPMModule.Type = sourceBPMModule.Type;
                        cloneBPMModule.DescriptorId = sourceBPMModule.DescriptorId;
                        cloneBPMModule.Name = sourceBPMModule.Name;
                        if (sourceBPMModule.CommonMetaData != null)
                        {
                            cloneBPMModule.CommonMetaData = sourceBPMModule.CommonMetaData.Clone();
                        }
                        if (sourceBPMModule.BPMProperties != null && sourceBPMModule.BPMProperties.Length != 0)
                        {
                            cloneBPMModule.BPMProperties = CreateBPMProperties(sourceBPMModule.BPMProperties, cloneExchange).ToArray();
                        }
                        cloneBPMModules.Add(cloneBPMModule);
                    }
                }
            }
            return cloneBPMModules;
        }

        /// <summary>
        /// Copies the name, value and cloned metadata of each non-null property, and returns an
        /// empty list, never null, when either argument is null.
        /// </summary>
        private List<BPMProperty> CreateBPMProperties(BPMProperty[] sourceBPMProperties, AbstractWorkspace cloneExchange)
        {
            List<BPMProperty> cloneBPMProperties = new List<BPMProperty>();
            if (sourceBPMProperties != null && cloneExchange != null)
            {
                foreach (var sourceBPMProperty in sourceBPMProperties)
                {
                    if (sourceBPMProperty != null)
                    {
                        BPMProperty cloneBPMproperty = new BPMProperty();
                        cloneBPMproperty.Name = sourceBPMProperty.Name;
                        cloneBPMproperty.PropertyValue = sourceBPMProperty.PropertyValue;
                        if (sourceBPMProperty.CommonMetaData != null)
                        {
                            cloneBPMproperty.CommonMetaData = sourceBPMProperty.CommonMetaData.Clone();
                        }
                        cloneBPMProperties.Add(cloneBPMproperty);
                    }
                }
            }
            return cloneBPMProperties;
        }

        /****************************************************************************
         * Function:	CopyBPMProcesses()
		 * 
		 * Parameters:		List<SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands
		 * Return Value:    void
		 * 
		 * Description:	Copies the BPM Process from source exchange to the newly cloned exchange.
		 ******************************************************************************/

        public void CopyBPMProcesses(List<SyncCopyBPMProcessesCommand> syncCopyBPMProcessCommands)
        {
            // These error fields persist across the whole command loop and are not reset per
            // command; only isCallSuccess is reset at the top of each iteration.
            string errorCode = string.Empty;
            string errorReason = string.Empty;
            string WSBErrorCode = string.Empty;
            string subCode = string.Empty;
            // isCallSuccess becomes false only when the try block runs to its end, and a false
            // value leads to the Complete status below. Any caught exception leaves it true, which
            // leads to Error.
            bool isCallSuccess = true;
            GetCaseProcessCreateResponse response = null;

            if (syncCopyBPMProcessCommands != null)
            {
                foreach (SyncCopyBPMProcessesCommand objSyncCopyBPMProcessesCommand in syncCopyBPMProcessCommands)
                {
                    isCallSuccess = true;
                    // The command is stamped and marked in progress before any remote call, so an
                    // exception that is rethrown below leaves it in that state with no end time.
                    objSyncCopyBPMProcessesCommand.StartDateTime = DateTime.Now;
                    objSyncCopyBPMProcessesCommand.setStatus(SyncCommandStatus.InProgress);

                    try
                    {
                        // get clone exchange 
                        var objCloneExchange = objSyncCopyBPMProcessesCommand.Workspace;

                        string sourceExchangeId = objCloneExchange.getSourceWorkSpaceID();

                        // The source workspace is looked up among the current user's workspaces by
                        // the id stored on the clone. The as-cast gives null if the object is not
                        // an AbstractWorkspace, and CopyWorkspaceRole then does nothing.
                        var objSourceExchange = Context.currentContext.User.GetWorkspaceById(sourceExchangeId) as AbstractWorkspace;

                        // Copy Target Exchange Roles first before copying BPM Processes
                        // This would be required to creare Relevant Actors in BPM Process
                        CopyWorkspaceRole(objCloneExchange, objSourceExchange);

                        // get source exchange bpm processes and create them in clone exchange
                        List<BPMCase> sourceBPMProcesses = GetBPMProcesses(objSourceExchange);

                        if (sourceBPMProcesses != null && sourceBPMProcesses.Count > 0)
                        {
                            foreach (var sourceBPMProcess in sourceBPMProcesses)
                            {
                                if (sourceBPMProcess != null)
                                {
                                    // Workflows are copied into the clone first and written back
                                    // onto the fetched source process, because CreateBPMCase takes
                                    // BPMWorkflowBusinessProcesses from it unchanged.
                                    sourceBPMProcess.BPMWorkflowBusinessProcesses = CopyBPMWorkflows(sourceBPMProcess.BPMWorkflowBusinessProcesses, objSourceExchange, objCloneExchange).ToArray();

                                    RequestProperty reqProperty = new RequestProperty();
                                    // long.Parse throws if the clone's workspace id is not
                                    // numeric; that exception lands in the general catch and marks
                                    // the command as Error.
                                    reqProperty.WorkspaceId = long.Parse(objCloneExchange.getWorkSpaceID());

                                    BPMConfigurationCreateRequest bpmConfigurationCreateRequest = new BPMConfigurationCreateRequest();
                                    bpmConfigurationCreateRequest.BPMCase = CreateBPMCase(sourceBPMProcess, objCloneExchange);

                                    CreateBPMConfigurationRequest communicatorObject = new CreateBPMConfigurationRequest();
                                    // The create request is serialized to XML and trimmed before
                                    // being set on the request object and sent through
                                    // m_communicator.
                                    string strRequestXml = SerializeToXml(bpmConfigurationCreateRequest, typeof(BPMConfigurationCreateRequest));
                                    reqProperty.Xml = strRequestXml.Trim();
                                    communicatorObject.createBPMConfigurationRequest(reqProperty);
                                    CreateBPMConfigurationResponse response1 = m_communicator.Invoke(communicatorObject) as CreateBPMConfigurationResponse;

                                    // A failure response ends this command: the exception carries
                                    // the process's definition id, name and server message plus a
                                    // converted error code, is logged, and is thrown to the catch
                                    // blocks below, so the remaining processes of this command are
                                    // not sent. A null response is not treated as a failure.
                                    if (response1 != null && response1.failureResponse != null)
                                    {
                                        WSBCommunicationException objWSBCommunicationException = new WSBCommunicationException("Creating BPM Case to clone exchange failed (DefinitionID + processName) -( " + sourceBPMProcess.DefinitionId + "+" + sourceBPMProcess.Name + response1.failureResponse.m_status.message);
                                        errorCode = response1.failureResponse.m_status.code;
                                        subCode = response1.failureResponse.m_status.subcode;
                                        objWSBCommunicationException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode, subCode, ErrorCodeDestination.Arc);
                                        ILCException.HandleException(objWSBCommunicationException);
                                        throw objWSBCommunicationException;
                                    }
                                }
                            }
                        }
                       
                        isCallSuccess = false;

                    }
                    catch (ILCBaseApplicationException ilcException)
                    {
                        ILCException.HandleException(ilcException, LogMessageType.Error);
                        // Session, permission and web-service errors stop the whole method after
                        // logging, leaving this command InProgress and later commands unprocessed;
                        // other application errors fail only this command.
                        if (ilcException is SessionExpiredException || ilcException is PermissionException || ilcException is WebServiceCommunicationException)
                        {
                            throw ilcException; // rethrow to be handled by higher function
                        }
                        errorCode = ilcException.ErrorCode;
                        errorReason = ilcException.Message;
                    }
                    catch (ThreadAbortException objThreadAbortException)
                    {
                        // The abort is only logged. No ResetAbort is called, so the runtime raises
                        // the abort again when this block ends and the status updates below are
                        // skipped.
                        ILCException.HandleException(objThreadAbortException);
                        //do nothing
                    }
                    catch (Exception enumException)
                    {
                        ILCException.HandleException(enumException, LogMessageType.Error);
                        errorReason = enumException.Message;
                    }
                    objSyncCopyBPMProcessesCommand.EndDateTime = DateTime.Now;
                   
                    if (!isCallSuccess)
                    {

                        objSyncCopyBPMProcessesCommand.setStatus(SyncCommandStatus.Complete);
                        // Complete is reported with this fixed code. The status block that follows
                        // changes it only when response holds a status.
                        objSyncCopyBPMProcessesCommand.WSBErrorCode = "IL_ARC_200_200";
                        if (response != null && response.caseProcessCreateResponse!=null && response.caseProcessCreateResponse.Status != null)
                        {
                            objSyncCopyBPMProcessesCommand.ErrorReason = response.caseProcessCreateResponse.Status.message;
                            if (response.caseProcessCreateResponse.Status.code == "200" || response.caseProcessCreateResponse.Status.code == "201" || response.caseProcessCreateResponse.Status.code == "202")
                                objSyncCopyBPMProcessesCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.caseProcessCreateResponse.Status.code, response.caseProcessCreateResponse.Status.code, ErrorCodeDestination.Arc);
                            else
                                objSyncCopyBPMProcessesCommand.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(response.caseProcessCreateResponse.Status.code, response.caseProcessCreateResponse.Status.m_subcode, ErrorCodeDestination.Arc);
                        }
                    }
                    else
                    {
                        // Error status carries the code and message gathered by the catch blocks.
                        // A generic exception updates only errorReason, so errorCode keeps
                        // whatever value it was last given.
                        objSyncCopyBPMProcessesCommand.setStatus(SyncCommandStatus.Error);
                        objSyncCopyBPMProcessesCommand.WSBErrorCode = errorCode;
                        objSyncCopyBPMProcessesCommand.ErrorReason = errorReason;

                    }
                }
            }
        }

        /// <summary>
        /// Case-insensitive membership test against GetRequireBPMProperties: "PercentToBeEffective"
        /// lower-cases to "percenttobeeffective" and returns true. A null name throws on ToLower.
        /// </summary>
        public bool IsValidBPMPropertyName(string name)
        {
            bool isBPMPropertyNameValid = false;
            if (GetRequireBPMProperties().Contains(name.ToLower()))
            {
                isBPMPropertyNameValid = true;
            }
            return isBPMPropertyNameValid;
        }
    }
}
