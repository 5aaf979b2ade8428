/*
 * Serializable action that holds the settings for a report request: a lookup type, a report
 * format, a workspace id and a folder content path. Each has a plain get/set property with no
 * checks.
 */
using System;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class ReportManagerAction : AbstractAction
    {
        private SystemCodesLookupsType sysCodesLookupsType;
        private ReportFormat reportFormatType;
        /// <summary>
        /// Stored exactly as given. An empty or malformed id is not rejected here.
        /// </summary>
        private string workspaceId;
        private string folderContentPath;

        public SystemCodesLookupsType SysCodesLookupsType
        {
            get { return sysCodesLookupsType; }
            set { sysCodesLookupsType = value; }
        }

        public string WorkspaceID
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }

        public string FolderContentPath
        {
            get { return folderContentPath; }
            set { folderContentPath = value; }
        }

        public ReportFormat ReportFormatType
        {
            get { return reportFormatType; }
            set { reportFormatType = value; }
        }

        /// <summary>
        /// Only forwards the id. Until assigned, both enum settings keep their zero values and both
        /// strings stay null.
        /// </summary>
        public ReportManagerAction(ObjectId id)
            : base(id)
        {
        }
    }
}
