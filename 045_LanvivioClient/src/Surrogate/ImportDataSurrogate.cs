/*
 * Extends ImportBaseResultSurrogate with the user and group details of an import, forwarding each
 * IImportResult member to the wrapped core. Error codes are fetched per imported user or group
 * through two GetErrorCodes overloads.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.Surrogate
{
    public class ImportDataSurrogate : ImportBaseResultSurrogate, IImportResult
    {
        public ImportDataSurrogate()
        {
            
        }

        public ImportDataSurrogate(IImportResult core)
            : base(core)
        {       
        }

        /// <summary>
        /// This has its own private cast, because any base helper typed to the base interface would
        /// not reach these members.
        /// </summary>
        private IImportResult getCore()
        {
            return core as IImportResult;
        }

        public IWorkspaceUser[] ImportedUsers
        {
            get { return getCore().ImportedUsers; }
        }
        
        public string[] GetErrorCodes(IWorkspaceUser workspaceUser)
        {
            // The overload is chosen at compile time by the argument's static type, so a bare null
            // literal would be ambiguous between the two.
            return getCore().GetErrorCodes(workspaceUser);
        }

        public IWorkspaceUserGroup[] ImportedGroups
        {
            get { return getCore().ImportedGroups; }
        }
        
        public string[] GetErrorCodes(IWorkspaceUserGroup workspaceUserGroup)
        {
            return getCore().GetErrorCodes(workspaceUserGroup);
        }

        public int NoOfSkippedGroups
        {
            get
            {
                // The count is supplied by the core and read on each access.
                return getCore().NoOfSkippedGroups;
            }
        }

        public Tuple<string, string>[] GetEmailsWithMasterUsers()
        {
            // The core's array of string pairs is returned as it is.
            return getCore().GetEmailsWithMasterUsers();
        }
    }
}
