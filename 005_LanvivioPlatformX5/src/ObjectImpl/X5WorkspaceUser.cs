/*
 * Represents a workspace user with field-by-field cloning, lazily loaded group memberships, change
 * reporting for synchronization, and serialization that defers to the base class. clone builds a
 * new details object, while SetPropertiesFromClone takes the clone's details object as it is.
 * getMembersOf fetches the user's groups from the workspace communicator once, maps them onto the
 * workspace's local group objects by name, and caches the result in membersOf. Compare turns the
 * user's change status into at most one CompareResult.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5WorkspaceUser : AbstractWorkspaceUser, ISerializable
    {
        public X5WorkspaceUser(AbstractWorkspace workspace)
            : base(workspace)
        {
            // A null membersOf means "not loaded yet", which is what lets the first getMembersOf
            // call fetch memberships.
            this.membersOf = null;
        }

        public override AbstractBusinessObject clone()
        {
            // The cloning flag marks this user as being cloned and is cleared just before the
            // clone is returned.
            this.cloning = true;

            X5WorkspaceUser clone = new X5WorkspaceUser(this.Workspace);

            clone.CurrentId = base.CurrentId;
            // A new WorkspaceUserDetails is created, so the clone does not share its details
            // object with the source.
            clone.UserDetails = new WorkspaceUserDetails();
            clone.UserDetails.Address1 = this.UserDetails.Address1;
            clone.UserDetails.Address2 = this.UserDetails.Address2;
            clone.UserDetails.Address3 = this.UserDetails.Address3;
            clone.UserDetails.AliasEmailId = this.UserDetails.AliasEmailId;
            clone.UserDetails.City = this.UserDetails.City;
            clone.UserDetails.Country = this.UserDetails.Country;
            clone.UserDetails.CreatedDate = this.UserDetails.CreatedDate;
            clone.UserDetails.CustomAlertText = this.UserDetails.CustomAlertText;
            clone.UserDetails.Declaration = this.UserDetails.Declaration;
            clone.UserDetails.DoNotSendAlert = this.UserDetails.DoNotSendAlert;
            clone.UserDetails.EmailId = this.UserDetails.EmailId;
            clone.UserDetails.Fax = this.UserDetails.Fax;
            clone.UserDetails.FirstName = this.UserDetails.FirstName;
            clone.UserDetails.FunctionalArea = this.UserDetails.FunctionalArea;
            clone.UserDetails.IndustryName = this.UserDetails.IndustryName;
            clone.UserDetails.JobTitle = this.UserDetails.JobTitle;
            clone.UserDetails.KeyContact = this.UserDetails.KeyContact;
            clone.UserDetails.IsPlaceHolderUser = this.UserDetails.IsPlaceHolderUser;

            // For placeholder users, the EmailId copied above is replaced with the
            // PM_PlaceholderUserEmailId resource string.
            if (clone.UserDetails.IsPlaceHolderUser)
            {
                clone.UserDetails.EmailId = Lanvivio.Common.ILResources.ILResources.GetString("PM_PlaceholderUserEmailId");
            }

            clone.UserDetails.LanguagePreference = this.UserDetails.LanguagePreference;
            clone.UserDetails.LastAccessDate = this.UserDetails.LastAccessDate;
            clone.UserDetails.LastName = this.UserDetails.LastName;
            clone.UserDetails.Mobile = this.UserDetails.Mobile;
            clone.UserDetails.Organization = this.UserDetails.Organization;
            clone.UserDetails.Phone = this.UserDetails.Phone;
            clone.UserDetails.QnAAttributes = this.UserDetails.QnAAttributes;
            clone.UserDetails.Role = this.UserDetails.Role;
            clone.UserDetails.State = this.UserDetails.State;
            clone.UserDetails.Status = this.UserDetails.Status;
            clone.UserDetails.TimeZone = this.UserDetails.TimeZone;
            clone.UserDetails.Zip = this.UserDetails.Zip;
            clone.UserDetails.UserFields = this.UserDetails.UserFields;
            clone.Id = this.Id;
            clone.UserID = this.UserID;
            clone.AggregateStatus = this.AggregateStatus;
            clone.setDisplayName(this.getDisplayName());
            this.cloning = false;
            return clone;

        }

        /// <summary>
        /// The clone's UserDetails object is assigned as is rather than copied field by field as
        /// clone does. A non-X5WorkspaceUser argument is ignored.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            X5WorkspaceUser userClone = objClone as X5WorkspaceUser;
            if (userClone != null)
            {
                this.CurrentId = userClone.CurrentId;
                this.UserDetails = userClone.UserDetails;
                this.Id = userClone.Id;
                this.AggregateStatus = userClone.AggregateStatus;
                this.setDisplayName(userClone.getDisplayName());
            }
        }

        public override IWorkspaceUserGroup[] getMembersOf()
        {
            // Fetches only when memberships have not been loaded, the user is not newly created,
            // it has a CurrentId, and the current user is online. Otherwise any cached list, or
            // null, is returned.
            if (this.membersOf == null && false == this.hasStatus(ChangeStatus.Created) && !string.IsNullOrEmpty(this.CurrentId) && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // The list is created before the fetch, so even a null reply leaves an empty
                // cached list and later calls will not fetch again.
                this.membersOf = new List<WorkspaceUserGroup>();
                this.Workspace.GetWorkspaceGroups(false);
                WorkspaceUserGroup[] workspaceUserGroups = this.Workspace.getCommunicator().GetWorkspaceGroupsContainingUser(this.Workspace, this);
                if (workspaceUserGroups != null)
                {
                    // Server groups are merged into the workspace first, so the local group list
                    // read next can contain them.
                    this.Workspace.AddGroups(workspaceUserGroups);
                    IWorkspaceUserGroup[] localGroups = this.Workspace.GetWorkspaceGroups(false);
                    if (localGroups != null)
                    {
                        // Every element of both arrays is cast to X5WorkspaceUserGroup by the
                        // foreach loops.
                        foreach (X5WorkspaceUserGroup wsbGroup in workspaceUserGroups)
                        {
                            foreach (X5WorkspaceUserGroup localGroup in localGroups)
                            {
                                // Names are compared case-insensitively. For example, server group
                                // "Editors" matches local "editors". The break keeps one local
                                // group per server group, and Contains stops duplicates.
                                if ((string.Compare(wsbGroup.Name, localGroup.Name, true) == 0) && (false == this.membersOf.Contains(localGroup)))
                                {
                                    this.membersOf.Add(localGroup);
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            if (this.membersOf != null)
            {
                // Callers receive a new array, so changing it does not alter the cached list.
                return this.membersOf.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Maps status to a result as follows. Branched gives none. Created and Deleted together
        /// gives none. Created alone gives IsNew. Deleted alone gives IsDeleted. Otherwise, Updated
        /// gives IsChanged. Errors are logged and then thrown again.
        /// </summary>
        public override List<CompareResult> Compare()
        {
            try
            {
                // With a null Id the list is not cleared, so results from an earlier call are
                // returned unchanged.
                if (this.Id != null)
                {
                    this.compareResults.Clear();
                    if (this.hasStatus(ChangeStatus.BRANCHED))
                    {
                        return this.compareResults;
                    }

                    if (this.hasStatus(ChangeStatus.Created) && this.hasStatus(ChangeStatus.Deleted))
                    {
                        return this.compareResults;
                    }
                    else if (this.hasStatus(ChangeStatus.Created) && !this.hasStatus(ChangeStatus.Deleted))
                    {
                        CompareResult newCompResult = new CompareResult(this.Id);
                        newCompResult.IsNew = true;
                        this.compareResults.Add(newCompResult);
                    }
                    else if (this.hasStatus(ChangeStatus.Deleted) && !this.hasStatus(ChangeStatus.Created))
                    {
                        CompareResult deletedCompResult = new CompareResult(this.Id) { IsDeleted = true };
                        this.compareResults.Add(deletedCompResult);
                    }
                    else
                    {
                        if (this.hasStatus(ChangeStatus.Updated))
                        {
                            CompareResult updatedCompResult = new CompareResult(this.Id) { IsChanged = true };
                            this.compareResults.Add(updatedCompResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.ERROR_LOG);
                throw ex;
            }

            return this.compareResults;
        }

        /// <summary>
        /// Adds nothing of its own to the stream. The base data is written, and any failure is
        /// logged and wrapped in SaveRetrievePersistedDataException.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                base.GetObjectData(info, context);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving X5WorkspaceUser", ex);
            }
        }

        public X5WorkspaceUser() : base() { }

        /// <summary>
        /// Restores everything through the base constructor, matching GetObjectData, which writes
        /// no extra values.
        /// </summary>
        public X5WorkspaceUser(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
