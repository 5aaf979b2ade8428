/*
 * Extends an import result with the imported users and groups and the count of skipped groups. It
 * also offers per-user and per-group error code lookups and GetEmailsWithMasterUsers, returned as
 * string tuples.
 */
using System;
using System.Web;
using Lanvivio.DAL;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IImportResult : IImportBaseResult
    {
        #region Properties

        IWorkspaceUser[] ImportedUsers { get; }
        IWorkspaceUserGroup[] ImportedGroups { get; }
        Int32 NoOfSkippedGroups { get; }

        #endregion Properties

        #region Methods

        string[] GetErrorCodes(IWorkspaceUser workspaceUser);

        string[] GetErrorCodes(IWorkspaceUserGroup workspaceUserGroup);

        Tuple<string, string>[] GetEmailsWithMasterUsers();
        #endregion Methods
    }
}
