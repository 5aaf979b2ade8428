using System;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Users and groups brought in by an import.
    /// </summary>
    public interface IImportResult : IImportBaseResult, IBusinessObject
    {
        IWorkspaceUser[] ImportedUsers { get; }
        IWorkspaceUserGroup[] ImportedGroups { get; }

        /// <summary>
        /// Number of groups the import skipped.
        /// </summary>
        int NoOfSkippedGroups { get; }

        /// <summary>
        /// Error codes recorded for one imported user or group.
        /// </summary>
        String[] GetErrorCodes(IWorkspaceUser workspaceUser);
        String[] GetErrorCodes(IWorkspaceUserGroup workspaceUserGroup);

        /// <summary>
        /// Gets collection of emails whose corresponding user is in master workspace,
        /// along with masteruser id
        /// If workspace has no master user, returns empty set.
        /// </summary>        
        /// <returns></returns>
        Tuple<String, String>[] GetEmailsWithMasterUsers();

    }
}
