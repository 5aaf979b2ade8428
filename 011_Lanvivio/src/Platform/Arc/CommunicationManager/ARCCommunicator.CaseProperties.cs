/*
 * Rebuilds case-process configuration objects read from one workspace so they can be written into
 * another, passed in as cloneExchange, by translating group, role, document, custom field and
 * workspace-group-role ids through lookups on that workspace. CreateILCase handles a whole case:
 * it makes a DRAFT copy, passes each case property through CreateCaseProperty, and sends each case
 * item to a builder chosen by its Reason and ResourceTypeName. Aspect actor rules and site-case
 * rules are rebuilt with the same grantee and criteria mapping. Ids that cannot be resolved are
 * dropped, and rules, aspects, items and lists that end up empty are dropped too, in several
 * places as null rather than empty. GetCaseProcesses is separate: it fetches a workspace's case
 * processes through m_communicator and turns a failure response into a thrown
 * WSBCommunicationException.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using ArcSerializedResponseObject = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class is used to create a InTT request object and sending request to WSB and getting response
    /// </summary>
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Copies only properties that are non-null and have a non-empty Key and PropertyValue into
        /// new Property objects; no id translation happens here. cloneExchange is only checked for
        /// null, and a null workspace, null array or empty array gives an empty list, never null.
        /// </summary>
        private List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> CreateProperties(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property[] sourceProperties, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property> returnResult = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property>();
            if (sourceProperties != null && sourceProperties.Length > 0 && cloneExchange != null)
            {
                foreach (var property in sourceProperties)
                {
                    // A property with an empty value is dropped along with its key, so for example
                    // a source of {A="1", B=""} yields a single property A.
                    if (property != null && !string.IsNullOrEmpty(property.Key) && !string.IsNullOrEmpty(property.PropertyValue))
                    {
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property newProperty = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Property();
                        newProperty.Key = property.Key;
                        newProperty.PropertyValue = property.PropertyValue;
                        returnResult.Add(newProperty);
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Builds a new Links object for the clone workspace, or returns null when the inputs are
        /// null or no link survives. Document links are translated through GetDocumentId, while
        /// attachment links take CloneAttachmentId straight from the source link.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links CreateLinks(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links sourceLinks, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links returnResult = null;
            if (sourceLinks != null && cloneExchange != null)
            {
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink> tempDocumentLinkList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink>();
                List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink> tempAttachmentList = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink>();
                if (sourceLinks.DocumentLink != null && sourceLinks.DocumentLink.Length > 0)
                {
                    foreach (var documentLink in sourceLinks.DocumentLink)
                    {
                        // The document id must resolve in cloneExchange; an empty or null result
                        // drops the link, while the name is carried over unchanged.
                        string cloneDocId = cloneExchange.GetDocumentId(documentLink.DocumentId);
                        if (!string.IsNullOrEmpty(cloneDocId))
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink newDocumentLink = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.DocumentLink();
                            newDocumentLink.DocumentId = cloneDocId;
                            newDocumentLink.DocumentName = documentLink.DocumentName;
                            tempDocumentLinkList.Add(newDocumentLink);
                        }
                    }
                }
                if (sourceLinks.AttachmentLink != null && sourceLinks.AttachmentLink.Length > 0)
                {
                    foreach (var attachmentLink in sourceLinks.AttachmentLink)
                    {
                        // Attachments are not looked up; only a non-empty CloneAttachmentId
                        // already set on the source keeps the attachment.
                        if (!string.IsNullOrEmpty(attachmentLink.CloneAttachmentId))
                        {
                            Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink newAttachmentLink = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AttachmentLink();
                            newAttachmentLink.AttachmentId = attachmentLink.CloneAttachmentId;
                            tempAttachmentList.Add(newAttachmentLink);
                        }
                    }
                }
                // A Links object is produced only if at least one link survived; when only one
                // kind survived, the other array is empty rather than null.
                if (tempDocumentLinkList.Count > 0 || tempAttachmentList.Count > 0)
                {
                    returnResult = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Links();
                    returnResult.AttachmentLink = tempAttachmentList.ToArray();
                    returnResult.DocumentLink = tempDocumentLinkList.ToArray();
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Copies each non-null aspect with its id, configurable flag, type and value. An aspect
        /// without an AvailabilityAspect is always kept. An aspect with one is kept only if
        /// CreateActorRules returns at least one rule, so an aspect whose rules all fail to map is
        /// dropped entirely rather than kept without availability. Returns an empty list, not null,
        /// when nothing is kept.
        /// </summary>
        private List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect> CreateAspects(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect[] sourceAspects, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect> returnResult = new List<Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect>();
            if (sourceAspects != null && sourceAspects.Length > 0 && cloneExchange != null)
            {
                foreach (var aspect in sourceAspects)
                {
                    if (aspect != null)
                    {
                        Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect newAspect = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Aspect();
                        newAspect.AspectId = aspect.AspectId;
                        newAspect.IsConfigurable = aspect.IsConfigurable;
                        newAspect.Type = aspect.Type;
                        newAspect.AspectValue = aspect.AspectValue;
                        if (aspect.AvailabilityAspect != null)
                        {
                            List<ArcSerializedResponseObject.CaseRule> tempActorRules = CreateActorRules(aspect.AvailabilityAspect.ActorRules, cloneExchange);
                            // CreateActorRules signals "nothing survived" with null rather than an
                            // empty list, which is why both checks are needed here.
                            if (tempActorRules != null && tempActorRules.Count > 0)
                            {
                                newAspect.AvailabilityAspect = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.AvailabilityAspect();
                                newAspect.AvailabilityAspect.ActorRules = tempActorRules.ToArray();
                                returnResult.Add(newAspect);
                            }
                        }
                        else
                        {
                            returnResult.Add(newAspect);
                        }
                    }
                }
            }
            return returnResult;
        }

        /// <summary>
        /// Rebuilds each non-null actor rule for cloneExchange in three independent parts: ActorIds
        /// translated by ActorType, casePermissions translated by GranteeType, and ruleCriteria
        /// translated by custom field id. A part stays null when nothing in it survives, and a rule
        /// is kept when at least one part is non-null. Returns null, not an empty list, when no
        /// rule is kept or the inputs are null or empty.
        /// </summary>
        private List<ArcSerializedResponseObject.CaseRule> CreateActorRules(ArcSerializedResponseObject.CaseRule[] sourceActorRules, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            List<ArcSerializedResponseObject.CaseRule> returnResult = new List<ArcSerializedResponseObject.CaseRule>();
            if (sourceActorRules != null && sourceActorRules.Length > 0 && cloneExchange != null)
            {
                foreach (var actorRule in sourceActorRules)
                {
                    if (actorRule != null)
                    {
                        ArcSerializedResponseObject.CaseRule newActorRule = new ArcSerializedResponseObject.CaseRule();
                        newActorRule.RuleName = actorRule.RuleName;
                        newActorRule.ActorType = actorRule.ActorType;
                        newActorRule.RuleType = actorRule.RuleType;
                        if (actorRule.ActorIds != null && actorRule.ActorIds.Length > 0)
                        {
                            List<string> newActorIds = new List<string>();
                            // ActorType is compared by exact, case-sensitive string equality with
                            // the enum member names, so at most one of the three branches runs,
                            // and any other type leaves newActorIds empty. User ids are not
                            // translated: an id is kept unchanged only if cloneExchange finds a
                            // user with it.
                            if (actorRule.ActorType == Common.ActorType.User.ToString())
                            {
                                foreach (var actorid in actorRule.ActorIds)
                                {
                                    Common.BusinessObject.Interface.IWorkspaceUser temp = cloneExchange.GetUserByUserId(actorid);
                                    if (temp != null)
                                    {
                                        newActorIds.Add(actorid);
                                    }
                                }
                            }
                            if (actorRule.ActorType == Common.ActorType.WorkspaceGroup.ToString())
                            {
                                foreach (var actorid in actorRule.ActorIds)
                                {
                                    // Group ids, unlike user ids, are replaced by the clone
                                    // workspace's group id; only a null result excludes the id.
                                    string cloneActorId = cloneExchange.GetGroupId(actorid);
                                    if (cloneActorId != null)
                                    {
                                        newActorIds.Add(cloneActorId);
                                    }
                                }
                            }
                            if (actorRule.ActorType == Common.ActorType.Role.ToString())
                            {
                                foreach (var actorid in actorRule.ActorIds)
                                {
                                    // Role ids are translated the same way through
                                    // getWorkspaceRoleId, again excluding only a null result.
                                    string targetRoleId = cloneExchange.getWorkspaceRoleId(actorid);
                                    if (targetRoleId != null)
                                    {
                                        newActorIds.Add(targetRoleId);
                                    }
                                }
                            }
                            // ActorIds is left null, not set to an empty array, when nothing
                            // mapped; the keep check at the end of the rule relies on that.
                            if (newActorIds.Count > 0)
                            {
                                newActorRule.ActorIds = newActorIds.ToArray();
                            }
                        }
                        if (actorRule.casePermissions != null && actorRule.casePermissions.Length > 0)
                        {
                            List<ArcSerializedResponseObject.CasePermission> tempCasePermissions = new List<ArcSerializedResponseObject.CasePermission>();
                            foreach (var casePermission in actorRule.casePermissions)
                            {
                                // GranteeType decides the translation: Group goes through
                                // GetGroupId, SYSTEM is copied as is, User is kept only if the
                                // user exists, WorkspaceGroupRole goes through
                                // getWorkspaceGroupUserRoleId, and WorkspaceRole goes through
                                // getWorkspaceRoleId. Any other type leaves GranteeId null.
                                ArcSerializedResponseObject.CasePermission newCasePermission = new ArcSerializedResponseObject.CasePermission();
                                newCasePermission.GranteeType = casePermission.GranteeType;
                                if (casePermission.GranteeType == Common.GranteeType.Group.ToString())
                                {
                                    newCasePermission.GranteeId = cloneExchange.GetGroupId(casePermission.GranteeId);
                                }
                                if (casePermission.GranteeType == Common.GranteeType.SYSTEM.ToString())
                                {
                                    newCasePermission.GranteeId = casePermission.GranteeId;
                                }
                                if (casePermission.GranteeType == Common.GranteeType.User.ToString())
                                {
                                    newCasePermission.GranteeId = cloneExchange.GetUserByUserId(casePermission.GranteeId) != null ? casePermission.GranteeId : null;
                                }
                                if (casePermission.GranteeType == Common.GranteeType.WorkspaceGroupRole.ToString())
                                {
                                    // This needs cloneExchange to be an ArcWorkspace, because the
                                    // as cast yields null for any other type and the call then
                                    // throws NullReferenceException.
                                    newCasePermission.GranteeId = (cloneExchange as Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace).getWorkspaceGroupUserRoleId(casePermission.GranteeId);
                                }
                                if (casePermission.GranteeType == Common.GranteeType.WorkspaceRole.ToString())
                                {
                                    newCasePermission.GranteeId = cloneExchange.getWorkspaceRoleId(casePermission.GranteeId);
                                }
                                // A permission survives only with a non-empty translated
                                // GranteeId, so unknown grantee types and unresolved ids are both
                                // dropped here.
                                if (!string.IsNullOrEmpty(newCasePermission.GranteeId))
                                {
                                    tempCasePermissions.Add(newCasePermission);
                                }
                            }
                            if (tempCasePermissions.Count > 0)
                            {
                                newActorRule.casePermissions = tempCasePermissions.ToArray();
                            }
                        }
                        if (actorRule.ruleCriteria != null && actorRule.ruleCriteria.Length > 0)
                        {
                            List<ArcSerializedResponseObject.RuleCriteria> tempRuleCriteria = new List<ArcSerializedResponseObject.RuleCriteria>();
                            foreach (var ruleCrieria in actorRule.ruleCriteria)
                            {
                                // Criteria without a CfRule are skipped. For the rest, the field
                                // id is translated, and whichever of the list, text, date and
                                // number rules are set are assigned to the new CfRule as they are.
                                if (ruleCrieria.CfRule != null)
                                {
                                    ArcSerializedResponseObject.RuleCriteria newRuleCretria = new ArcSerializedResponseObject.RuleCriteria();
                                    newRuleCretria.RuleTypeName = ruleCrieria.RuleTypeName;
                                    newRuleCretria.CfRule = new ArcSerializedResponseObject.cfRule();
                                    newRuleCretria.CfRule.FieldId = cloneExchange.GetCustomFieldId(ruleCrieria.CfRule.FieldId);
                                    if (ruleCrieria.CfRule.ListStringRule != null)
                                    {
                                        newRuleCretria.CfRule.ListStringRule = ruleCrieria.CfRule.ListStringRule;
                                    }
                                    if (ruleCrieria.CfRule.ContainsTextRule != null)
                                    {
                                        newRuleCretria.CfRule.ContainsTextRule = ruleCrieria.CfRule.ContainsTextRule;
                                    }
                                    if (ruleCrieria.CfRule.DateRangeRule != null)
                                    {
                                        newRuleCretria.CfRule.DateRangeRule = ruleCrieria.CfRule.DateRangeRule;
                                    }
                                    if (ruleCrieria.CfRule.NumberRangeRule != null)
                                    {
                                        newRuleCretria.CfRule.NumberRangeRule = ruleCrieria.CfRule.NumberRangeRule;
                                    }
                                    // A criterion whose custom field does not exist in
                                    // cloneExchange is dropped, even if its value rules are set.
                                    if (!string.IsNullOrEmpty(newRuleCretria.CfRule.FieldId))
                                    {
                                        tempRuleCriteria.Add(newRuleCretria);
                                    }
                                }
                                
                            }
                            if (tempRuleCriteria.Count > 0)
                            {
                                newActorRule.ruleCriteria = tempRuleCriteria.ToArray();
                            }
                        }

                        // For example, a rule whose actor ids all fail to map and that has no
                        // permissions but has one criterion with a mapped field is still kept,
                        // carrying only that criterion.
                        if (newActorRule.ActorIds != null || newActorRule.ruleCriteria != null || newActorRule.casePermissions != null)
                        {
                            returnResult.Add(newActorRule);
                        }

                    }
                }
            }
            // Returning null here rather than an empty list lets CreateAspects treat "no usable
            // rules" with a single null check.
            if (returnResult.Count > 0)
            {
                return returnResult;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Requests the case processes of the given workspace and returns the caseProcessResponse
        /// part of the reply. The workspace id string must parse as a long; long.Parse throws
        /// FormatException or OverflowException otherwise. A failure response is reported to
        /// ILCException.HandleException and then thrown as a WSBCommunicationException.
        /// </summary>
        public ArcSerializedResponseObject.CaseProcessResponse GetCaseProcesses(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            
            RequestProperty reqProperty = new RequestProperty();
            string errorCode = string.Empty;
            string subErrorcode = string.Empty;
            reqProperty.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetCaseProcessRequest getCaseProcessRequest = new GetCaseProcessRequest();
            getCaseProcessRequest.caseProcessRequest(reqProperty);
            // The as cast yields null when Invoke returns null or another response type, and the
            // null-conditional return below then gives null instead of throwing.
            GetCaseProcessResponse getCaseProcessResponse = m_communicator.Invoke(getCaseProcessRequest) as GetCaseProcessResponse;
            //throw exception if failure response is not null
            if (getCaseProcessResponse != null && getCaseProcessResponse.failureResponse != null)
            {
                WSBCommunicationException WsbException = new WSBCommunicationException(getCaseProcessResponse.failureResponse.m_status.message);
                errorCode = getCaseProcessResponse.failureResponse.m_status.code;
                subErrorcode = getCaseProcessResponse.failureResponse.m_status.subcode;
                // The exception keeps the server's message, and its ErrorCode is derived from both
                // the status code and subcode for the SNL destination.
                WsbException.ErrorCode = CommonUtilities.ConvertWSBErrorCode(errorCode,
                subErrorcode, ErrorCodeDestination.SNL);
                ILCException.HandleException(WsbException);
                throw WsbException;
            }
            else
            {
                return getCaseProcessResponse?.caseProcessResponse;
            }
        }

        /// <summary>
        /// Translates every value of the property as a group id through GetGroupId and keeps the
        /// name. The result array has the same length and order as the source, and unresolved
        /// values are not removed, so each slot holds whatever GetGroupId returned. Returns null
        /// when there are no values.
        /// </summary>
        public ArcSerializedResponseObject.CaseProperty GetCasePropertyTargetGroupIdRule(ArcSerializedResponseObject.CaseProperty sourceCaseProperty, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ArcSerializedResponseObject.CaseProperty reultProperty = null;
            if (sourceCaseProperty != null && cloneExchange != null && sourceCaseProperty.Values != null && sourceCaseProperty.Values.Length > 0)
            {
                reultProperty = new ArcSerializedResponseObject.CaseProperty();
                reultProperty.Name = sourceCaseProperty.Name;
                reultProperty.Values = new string[sourceCaseProperty.Values.Length];
                int i = 0;
                foreach (var item in sourceCaseProperty.Values)
                {
                    reultProperty.Values[i] = cloneExchange.GetGroupId(item);
                    i++;
                }

            }
            return reultProperty;
        }

        /// <summary>
        /// Translates each value through getWorkspaceGroupUserRoleId, keeping name, length and
        /// order. It returns null when cloneExchange has no WorkspaceGroupMemberRoles, which makes
        /// CreateILCase leave the property out of the cloned case.
        /// </summary>
        public ArcSerializedResponseObject.CaseProperty GetCasePropertyProcessVisibility(ArcSerializedResponseObject.CaseProperty sourceCaseProperty, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ArcSerializedResponseObject.CaseProperty reultProperty = null;
            if (sourceCaseProperty != null && cloneExchange != null && sourceCaseProperty.Values != null && sourceCaseProperty.Values.Length > 0 && cloneExchange.WorkspaceGroupMemberRoles != null && cloneExchange.WorkspaceGroupMemberRoles.Count > 0)
            {
                reultProperty = new ArcSerializedResponseObject.CaseProperty();
                reultProperty.Name = sourceCaseProperty.Name;
                reultProperty.Values = new string[sourceCaseProperty.Values.Length];
                int i = 0;
                foreach (var item in sourceCaseProperty.Values)
                {
                    // As in CreateActorRules, cloneExchange must be an ArcWorkspace, or the as
                    // cast gives null and the call throws NullReferenceException.
                    reultProperty.Values[i] = (cloneExchange as ArcWorkspace).getWorkspaceGroupUserRoleId(item);
                    i++;
                }
            }
            return reultProperty;
        }

        /// <summary>
        /// A name is accepted if its lowercase form is in the GetRequireCaseProperties list or its
        /// uppercase form starts with one of the two PROCESS_CONFIG rule prefixes. For example,
        /// "ProcessDueDate" matches "processduedate", "process_config_owner_rule_3" matches by
        /// prefix, and "foo" is rejected. name must not be null, since ToLower would throw.
        /// </summary>
        public bool IsValidCasePropertyName(string name)
        {
            bool result = false;
            // GetRequireCaseProperties builds a new list on each call, so this is a linear search
            // over a fresh list every time.
            if(this.GetRequireCaseProperties().Contains(name.ToLower()))
            {
                result = true;
            }
            else if(name.ToUpper().StartsWith("PROCESS_CONFIG_OWNER_RULE_"))
            {
                result = true;
            }
            else if (name.ToUpper().StartsWith("PROCESS_CONFIG_TARGET_RULE_"))
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns null for a null property, a null workspace or a name IsValidCasePropertyName
        /// rejects. The two recognised names get translated copies, and every other accepted name
        /// returns the same source instance rather than a copy.
        /// </summary>
        public ArcSerializedResponseObject.CaseProperty CreateCaseProperty(ArcSerializedResponseObject.CaseProperty sourceCaseProperty, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ArcSerializedResponseObject.CaseProperty returnResult = null;
            if (sourceCaseProperty != null && cloneExchange != null && IsValidCasePropertyName(sourceCaseProperty.Name))
            {
                // The switch uses the lowercased name, so the case labels only match if they are
                // lowercase.
                switch(sourceCaseProperty.Name.ToLower())
                {
                    case PROCESSVISIBILITY:
                        returnResult = GetCasePropertyProcessVisibility(sourceCaseProperty, cloneExchange);
                        break;
                    case TARGETGROUPIDRULE:
                        returnResult = GetCasePropertyTargetGroupIdRule(sourceCaseProperty, cloneExchange);
                        break;
                    default:
                        returnResult = sourceCaseProperty;
                        break;
                }
            }
            return returnResult;
        }
        /// <summary>
        /// The names are stored in lowercase because IsValidCasePropertyName lowercases the input
        /// before comparing; any name added here must also be lowercase to be found.
        /// </summary>
        public List<string> GetRequireCaseProperties()
        {
            return new List<string> {"processcomment",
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
"task_rule_2_no_of_owner_sign"};
        }

        /// <summary>
        /// Creates a new case for cloneExchange, or returns null when either argument is null.
        /// Name, description and case type id are copied, properties are filtered through
        /// CreateCaseProperty, and case items are rebuilt by the builder matching their reason and
        /// resource type.
        /// </summary>
        public ArcSerializedResponseObject.ILCase CreateILCase(ArcSerializedResponseObject.ILCase sourceCase, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ArcSerializedResponseObject.ILCase returnResult = null;
            if (sourceCase != null && cloneExchange != null)
            {
                returnResult = new ArcSerializedResponseObject.ILCase();
                returnResult.Name = sourceCase.Name;
                returnResult.Description = sourceCase.Description;
                returnResult.CaseTypeId = sourceCase.CaseTypeId;
                // The cloned case always starts in the DRAFT state, whatever state the source had.
                returnResult.State = "DRAFT";
                // The workspace id comes from the clone workspace, while CaseTypeId above is
                // copied unchanged from the source.
                returnResult.WorkspaceId = cloneExchange.getWorkSpaceID();
                if (sourceCase.CaseProperties != null && sourceCase.CaseProperties.Length > 0)
                {
                    returnResult.CaseProperties = new CaseProperty[sourceCase.CaseProperties.Length];
                    List<CaseProperty> tempCaseProperties = new List<CaseProperty>();
                    foreach(var property in sourceCase.CaseProperties)
                    {
                        CaseProperty tempCaseProperty = CreateCaseProperty(property, cloneExchange);
                        if (tempCaseProperty != null)
                        {
                            tempCaseProperties.Add(tempCaseProperty);
                        }
                    }
                    // When every property was rejected or failed to map, CaseProperties becomes
                    // null rather than an empty array.
                    if(tempCaseProperties.Count > 0)
                    {
                        returnResult.CaseProperties = tempCaseProperties.ToArray();
                    }
                    else
                    {
                        returnResult.CaseProperties = null;
                    }
                }
                if (sourceCase.CaseItems != null && sourceCase.CaseItems.Length > 0)
                {
                    List<CaseItem> tempCaseItems = new List<CaseItem>();
                    foreach (var item in sourceCase.CaseItems)
                    {
                        // Items are routed by Reason and ResourceTypeName: SiteCase with Folder,
                        // ProcessOwner with Folder, and TaskOwner with CaseDocumentItem. Any other
                        // combination is dropped, and a null result from a builder is skipped.
                        if(item.Reason == Common.Reason.SiteCase.ToString())
                        {
                            if (item.ResourceTypeName == Common.ResourceTypeName.Folder.ToString())
                            {
                                CaseItem tempCaseItem = CreateCaseItemForSiteCase(item, cloneExchange);
                                if(tempCaseItem != null)
                                {
                                    tempCaseItems.Add(tempCaseItem);
                                }
                            }
                        }
                        if(item.Reason == Common.Reason.ProcessOwner.ToString())
                        {
                            if(item.ResourceTypeName == Common.ResourceTypeName.Folder.ToString())
                            {
                                CaseItem tempCaseItem = CreateCaseItemForProcessOwner(item, cloneExchange);
                                if (tempCaseItem != null)
                                {
                                    tempCaseItems.Add(tempCaseItem);
                                }
                            }
                        }
                        if(item.Reason == Common.Reason.TaskOwner.ToString())
                        {
                            if (item.ResourceTypeName == Common.ResourceTypeName.CaseDocumentItem.ToString())
                            {
                                CaseItem tempCaseItem = this.CreateCaseItemForTask(item, cloneExchange);
                                if (tempCaseItem != null)
                                {
                                    tempCaseItems.Add(tempCaseItem);
                                }
                            }
                        }
                    }
                    // CaseItems is only assigned when at least one item was rebuilt; otherwise it
                    // keeps whatever value a new ILCase starts with.
                    if (tempCaseItems.Count > 0)
                    {
                        returnResult.CaseItems = tempCaseItems.ToArray();
                    }
                }
                          
            }
            return returnResult;
        }

        /// <summary>
        /// Rebuilds a site-case item's rules for cloneExchange using the same grantee and custom
        /// field translation as CreateActorRules, but without actor ids. It requires a non-empty
        /// Content.CaseRules and returns null when that is missing or when no rule survives.
        /// </summary>
        public ArcSerializedResponseObject.CaseItem CreateCaseItemForSiteCase(ArcSerializedResponseObject.CaseItem sourceCaseItem, Lanvivio.Platform.ObjectImpl.AbstractWorkspace cloneExchange)
        {
            ArcSerializedResponseObject.CaseItem returnResult = null;
            if (sourceCaseItem != null && cloneExchange != null && sourceCaseItem.Content != null && sourceCaseItem.Content.CaseRules != null && sourceCaseItem.Content.CaseRules.Length > 0)
            {
                returnResult = new ArcSerializedResponseObject.CaseItem();
                returnResult.Reason = sourceCaseItem.Reason;
                returnResult.ResourceTypeName = sourceCaseItem.ResourceTypeName;
                // A fresh Content object is created and only CaseRules is filled in, so no other
                // content from the source item is carried over.
                returnResult.Content = new ArcSerializedResponseObject.CaseItemContent();
                List<CaseRule> tempCaseRules = new List<CaseRule>();
                foreach(var caseRule in sourceCaseItem.Content.CaseRules)
                {
                    if(caseRule != null)
                    {
                        CaseRule newCaseRule = new CaseRule();
                        newCaseRule.RuleName = caseRule.RuleName;
                        newCaseRule.RuleType = caseRule.RuleType;
                        if(caseRule.casePermissions != null && caseRule.casePermissions.Length > 0)
                        {
                            List<CasePermission> tempCasePermissions = new List<CasePermission>();
                            foreach(var permission in caseRule.casePermissions)
                            {
                                // GranteeType is copied first and GranteeId is then set by the
                                // branch for that type. An unknown type leaves GranteeId null, so
                                // the permission is dropped below.
                                CasePermission newPermission = new CasePermission();
                                newPermission.GranteeType = permission.GranteeType;
                                if(permission.GranteeType == Common.GranteeType.Group.ToString())
                                {
                                    newPermission.GranteeId = cloneExchange.GetGroupId(permission.GranteeId);
                                }
                                if (permission.GranteeType == Common.GranteeType.SYSTEM.ToString())
                                {
                                    newPermission.GranteeId = permission.GranteeId;
                                }
                                if (permission.GranteeType == Common.GranteeType.User.ToString())
                                {
                                    newPermission.GranteeId = cloneExchange.GetUserByUserId(permission.GranteeId) != null ? permission.GranteeId : null;
                                }
                                if (permission.GranteeType == Common.GranteeType.WorkspaceGroupRole.ToString())
                                {
                                    // The as cast again requires cloneExchange to be an
                                    // ArcWorkspace; otherwise the call throws
                                    // NullReferenceException.
                                    newPermission.GranteeId = (cloneExchange as Platform.Arc.ObjectImpl.ArcWorkspace).getWorkspaceGroupUserRoleId(permission.GranteeId);
                                }
                                if (permission.GranteeType == Common.GranteeType.WorkspaceRole.ToString())
                                {
                                    newPermission.GranteeId = cloneExchange.getWorkspaceRoleId(permission.GranteeId);
                                }
                                if(!string.IsNullOrEmpty(newPermission.GranteeId))
                                {
                                    tempCasePermissions.Add(newPermission);
                                }
                            }
                            if(tempCasePermissions.Count > 0)
                            {
                                newCaseRule.casePermissions = tempCasePermissions.ToArray();
                            }
                        }
                        if (caseRule.ruleCriteria != null && caseRule.ruleCriteria.Length > 0)
                        {
                            List<RuleCriteria> tempRuleCriteria = new List<RuleCriteria>();
                            foreach (var ruleCrieria in caseRule.ruleCriteria)
                            {
                                if (ruleCrieria.CfRule != null)
                                {
                                    RuleCriteria newRuleCretria = new RuleCriteria();
                                    newRuleCretria.RuleTypeName = ruleCrieria.RuleTypeName;
                                    newRuleCretria.CfRule = new cfRule();
                                    // A criterion is kept only if its custom field id translates
                                    // to a non-empty id in cloneExchange; the value rules that are
                                    // set are assigned unchanged.
                                    newRuleCretria.CfRule.FieldId = cloneExchange.GetCustomFieldId(ruleCrieria.CfRule.FieldId);
                                    if (ruleCrieria.CfRule.ListStringRule != null)
                                    {
                                        newRuleCretria.CfRule.ListStringRule = ruleCrieria.CfRule.ListStringRule;
                                    }
                                    if (ruleCrieria.CfRule.ContainsTextRule != null)
                                    {
                                        newRuleCretria.CfRule.ContainsTextRule = ruleCrieria.CfRule.ContainsTextRule;
                                    }
                                    if (ruleCrieria.CfRule.DateRangeRule != null)
                                    {
                                        newRuleCretria.CfRule.DateRangeRule = ruleCrieria.CfRule.DateRangeRule;
                                    }
                                    if (ruleCrieria.CfRule.NumberRangeRule != null)
                                    {
                                        newRuleCretria.CfRule.NumberRangeRule = ruleCrieria.CfRule.NumberRangeRule;
                                    }
                                    if (!string.IsNullOrEmpty(newRuleCretria.CfRule.FieldId))
                                    {
                                        tempRuleCriteria.Add(newRuleCretria);
                                    }
                                }

                            }
                            if (tempRuleCriteria.Count > 0)
                            {
                                newCaseRule.ruleCriteria = tempRuleCriteria.ToArray();
                            }
                        }
                        // A rule survives only if at least one permission or criterion mapped. For
                        // example, a rule whose two User grantees both do not exist and which has
                        // no criteria is dropped.
                        if(newCaseRule.casePermissions != null || newCaseRule.ruleCriteria != null)
                        {
                            tempCaseRules.Add(newCaseRule);
                        }
                    }
                }
                if(tempCaseRules.Count > 0)
                {
                    returnResult.Content.CaseRules = tempCaseRules.ToArray();
                }
                // If no rule survived, CaseRules is still null and the whole item is discarded, so
                // CreateILCase does not add it.
                if(returnResult.Content.CaseRules == null)
                {
                    returnResult = null;
                }
            }
            return returnResult;
        }
    }
}
