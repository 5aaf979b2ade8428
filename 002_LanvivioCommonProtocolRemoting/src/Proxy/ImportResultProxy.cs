/*
 * Exposes an import result. Its users, groups, per-item error codes and email pairs are each
 * fetched by building an action keyed by this object's Id, passing it to the inherited send and
 * casting the returned object. Only NoOfSkippedGroups is held on the proxy itself. Every other
 * member issues a new send on each call or property read, so nothing is cached.
 */
using System;

using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class ImportResultProxy : ImportBaseResultProxy, Lanvivio.Common.BusinessObject.Interface.IImportResult
    {
        public ImportResultProxy(ObjectId id) : base(id) { }

        private int noOfSkippedGroups;
        public int NoOfSkippedGroups { get => noOfSkippedGroups; set => noOfSkippedGroups = value; }
        /// <summary>
        /// The explicit cast throws InvalidCastException if send returns another type, while a null
        /// result passes through as null.
        /// </summary>
        public IWorkspaceUser[] ImportedUsers
        {
            get {
                ImportedUsersAction action = new ImportedUsersAction(this.Id);
                return (IWorkspaceUser[])send(action);
            }
        }

        /// <summary>
        /// This overload or the group one is picked by the argument's compile-time type.
        /// </summary>
        public string[] GetErrorCodes(IWorkspaceUser workspaceUser)
        {
            GetImportedWorkspaceUserDataErrorsAction action = new GetImportedWorkspaceUserDataErrorsAction(this.Id);
            // The user is set after construction so that the action carries both the import's Id
            // and the user whose errors are requested.
            action.WorkspaceUser = workspaceUser;
            return (string[])send(action);
        }

        public IWorkspaceUserGroup[] ImportedGroups
        {
            get
            {
                ImportedGroupsAction action = new ImportedGroupsAction(this.Id);
                return (IWorkspaceUserGroup[])send(action);
            }
        }

        public string[] GetErrorCodes(IWorkspaceUserGroup workspaceUserGroup)
        {
            GetImportedWorkspaceGroupDataErrorsAction action = new GetImportedWorkspaceGroupDataErrorsAction(this.Id);
            action.WorkspaceUserGroup = workspaceUserGroup;
            return (string[])send(action);
        }

        public Tuple<string,string>[] GetEmailsWithMasterUsers()
        {
            GetImportMasterUserListAction action = new GetImportMasterUserListAction(this.Id);
            return (Tuple<string, string>[])send(action);
        }
    }
}
