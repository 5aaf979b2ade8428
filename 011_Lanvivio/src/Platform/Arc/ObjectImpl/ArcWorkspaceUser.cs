/*
 * Arc workspace user: a member of a workspace with contact details, a role and the groups it
 * belongs to. clone builds a detached copy with its own details object, and SetPropertiesFromClone
 * copies a chosen subset back. getMembersOf asks the server once, while online, for the groups
 * that hold the user and maps them onto the workspace's own group objects. Compare turns the
 * user's change status into CompareResult entries for synchronisation, and serialization passes
 * straight through to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    [Serializable]
    public class ArcWorkspaceUser : AbstractWorkspaceUser, ISerializable
    {
        public ArcWorkspaceUser(AbstractWorkspace workspace)
            : base(workspace)
        {
        }

        /// <summary>
        /// The clone gets a new WorkspaceUserDetails filled field by field, so setting properties
        /// on the clone's details leaves this user's details object alone; the inherited cloning
        /// flag is set for the duration.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            ArcWorkspaceUser cloneValue = new ArcWorkspaceUser(Workspace);
            cloneValue.CurrentId = CurrentId;
            cloneValue.UserDetails = new Common.BusinessObject.PM.WorkspaceUserDetails();
            cloneValue.UserDetails.Address1 = UserDetails.Address1;
            cloneValue.UserDetails.Address2 = UserDetails.Address2;
            cloneValue.UserDetails.Address3 = UserDetails.Address3;
            cloneValue.UserDetails.AliasEmailId = UserDetails.AliasEmailId;
            cloneValue.UserDetails.City = UserDetails.City;
            cloneValue.UserDetails.Country = UserDetails.Country;
            cloneValue.UserDetails.CreatedDate = UserDetails.CreatedDate;
            cloneValue.UserDetails.CustomAlertText = UserDetails.CustomAlertText;
            cloneValue.UserDetails.Declaration = UserDetails.Declaration;
            cloneValue.UserDetails.DoNotSendAlert = UserDetails.DoNotSendAlert;
            // Placeholder users carry no real email into the copy; the localized
            // PM_PlaceholderUserEmailId resource text is used instead.
            if (!UserDetails.IsPlaceHolderUser)
            {
                cloneValue.UserDetails.EmailId = UserDetails.EmailId;
            }
            else
            {
                cloneValue.UserDetails.EmailId = Common.ILResources.ILResources.GetString("PM_PlaceholderUserEmailId");
            }
            cloneValue.UserDetails.Fax = UserDetails.Fax;
            cloneValue.UserDetails.FirstName = UserDetails.FirstName;
            cloneValue.UserDetails.FunctionalArea = UserDetails.FunctionalArea;
            cloneValue.UserDetails.IndustryName = UserDetails.IndustryName;
            cloneValue.UserDetails.JobTitle = UserDetails.JobTitle;
            cloneValue.UserDetails.KeyContact = UserDetails.KeyContact;
            cloneValue.UserDetails.IsPlaceHolderUser = UserDetails.IsPlaceHolderUser;
            cloneValue.UserDetails.LanguagePreference = UserDetails.LanguagePreference;
            cloneValue.UserDetails.LastAccessDate = UserDetails.LastAccessDate;
            cloneValue.UserDetails.LastName = UserDetails.LastName;
            cloneValue.UserDetails.Mobile = UserDetails.Mobile;
            cloneValue.UserDetails.Organization = UserDetails.Organization;
            cloneValue.UserDetails.Phone = UserDetails.Phone;
            cloneValue.UserDetails.QnAAttributes = UserDetails.QnAAttributes;
            cloneValue.UserDetails.Role = UserDetails.Role;
            // RoleTypeForCloning sits on the user itself, not on UserDetails.
            cloneValue.RoleTypeForCloning = RoleTypeForCloning;
            cloneValue.UserDetails.State = UserDetails.State;
            cloneValue.UserDetails.Status = UserDetails.Status;
            cloneValue.UserDetails.TimeZone = UserDetails.TimeZone;
            cloneValue.UserDetails.Zip = UserDetails.Zip;
            cloneValue.UserDetails.UserFields = UserDetails.UserFields;
            cloneValue.Id = Id;
            cloneValue.UserID = UserID;
            cloneValue.AggregateStatus = AggregateStatus;
            cloneValue.setDisplayName(getDisplayName());
            cloneValue.IsSelectedForClone = IsSelectedForClone;
            cloning = false;
            return cloneValue;
        }

        /// <summary>
        /// Prepare properties of a user that are supported in ARC. 
        /// </summary>
        /// <param name="objClone"></param>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Only CurrentId, UserDetails, Id, AggregateStatus and display name come back; UserID,
            // RoleTypeForCloning and IsSelectedForClone are left as they are. Input that is not an
            // ArcWorkspaceUser is ignored.
            ArcWorkspaceUser userClone = objClone as ArcWorkspaceUser;
            if (userClone != null)
            {
                CurrentId = userClone.CurrentId;
                UserDetails = userClone.UserDetails;
                Id = userClone.Id;
                AggregateStatus = userClone.AggregateStatus;
                setDisplayName(userClone.getDisplayName());
            }
        }

        public override IWorkspaceUserGroup[] getMembersOf()
        {
            // Fetches only when nothing is cached, the user is not newly Created, it has a UserID
            // and the session is online; otherwise the cached list, or null, is returned.
            if (membersOf == null && !hasStatus(Common.ChangeStatus.Created) &&
                !String.IsNullOrEmpty(UserID) && Context.currentContext.User.NetWorkStatus == Common.NetWorkStatus.Online)
            {
                // Set to an empty list before the fetch, so even when the server returns null the
                // result is an empty array and the fetch is not repeated.
                membersOf = new System.Collections.Generic.List<WorkspaceUserGroup>();
                Workspace.GetWorkspaceGroups(false);
                WorkspaceUserGroup[] arcWorkspaceGroups =
                    Workspace.getCommunicator().GetWorkspaceGroupsContainingUser(Workspace, this);
                if (arcWorkspaceGroups != null)
                {
                    // The fetched groups are added to the workspace, and the workspace's group
                    // list is then read again so that membersOf holds the workspace's own
                    // instances, matched by name ignoring case.
                    Workspace.AddGroups(arcWorkspaceGroups);
                    IWorkspaceUserGroup[] existingWorkspaceGroups = Workspace.GetWorkspaceGroups(false);
                    if (existingWorkspaceGroups != null)
                    {
                        foreach (ArcWorkspaceUserGroup aWUG in arcWorkspaceGroups)
                        {
                            foreach (ArcWorkspaceUserGroup eWUG in existingWorkspaceGroups)
                            {
                                // Contains keeps one entry per workspace group and break stops at
                                // the first name match; e.g. fetched groups Sales and sales both
                                // map to the one workspace group Sales, which is added once.
                                if (String.Compare(aWUG.Name, eWUG.Name, true) == 0 &&
                                    !membersOf.Contains(eWUG))
                                {
                                    membersOf.Add(eWUG);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (membersOf == null)
            {
                return null;
            }
            return membersOf.ToArray();
        }

        /// <summary>
        /// When Id is null the list is returned as it stands, without being cleared.
        /// </summary>
        public override System.Collections.Generic.List<CompareResult> Compare()
        {
            if (Id != null)
            {
                // Checks run in order and add at most one result. private_new gives an empty list,
                // and so does Created together with Deleted. Created alone gives IsNew, Deleted
                // alone gives IsDeleted, and otherwise Updated gives IsChanged.
                compareResults.Clear();

                //when user is under creation no need to check for changed 
                if (this.hasStatus(Lanvivio.Common.ChangeStatus.private_new))
                {
                    return compareResults; 
                }

                //if user is new and deleted
                else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Created) && this.hasStatus(Lanvivio.Common.ChangeStatus.Deleted))
                {
                    return compareResults;
                }

                // Add Check
                else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Created) && !this.hasStatus(Lanvivio.Common.ChangeStatus.Deleted))
                {
                    CompareResult newEntity = new CompareResult(Id);
                    newEntity.IsNew = true;
                    compareResults.Add(newEntity);
                }
                else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Deleted) && !this.hasStatus(Lanvivio.Common.ChangeStatus.Created))
                {
                    CompareResult deletedEntity = new CompareResult(Id);
                    deletedEntity.IsDeleted = true;
                    compareResults.Add(deletedEntity);
                }


                else if (this.hasStatus(Lanvivio.Common.ChangeStatus.Updated))
                {
                    CompareResult changedEntity = new CompareResult(Id);
                    changedEntity.IsChanged = true;
                    compareResults.Add(changedEntity);
                }
            }
            return compareResults;
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds nothing of its own to the base class data.
            base.GetObjectData(info, context);
        }

        public ArcWorkspaceUser()
            : base()
        { }

        public ArcWorkspaceUser(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }
}
