/*
 * Exposes a business process through the IBusinessProcess interface by forwarding every property
 * read to the wrapped core object held by AbstractSurrogate. Nothing is cached here, so each read
 * returns the core's current value.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.BusinessProcess;

namespace Lanvivio.Client.Surrogate.BusinessProcesses
{
    public class BusinessProcessSurrogate : AbstractSurrogate, IBusinessProcess
    {
        #region Constructors
        public BusinessProcessSurrogate()
        {
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Re-casts the inherited core with as on every call. If core is null or is not an
        /// IBusinessProcess, the result is null and each property below then throws
        /// NullReferenceException.
        /// </summary>
        IBusinessProcess getCore()
        {
            return core as IBusinessProcess;
        }
        #endregion

        #region IBusinessProcess members
        public string ProcessId
        {
            get { return getCore().ProcessId; }
        }

        public string ProcessName
        {
            get { return getCore().ProcessName; }
        }

        public string Description
        {
            get { return getCore().Description; }
        }

        public BusinessProcessStatusType Status
        {
            get { return getCore().Status; }
        }

        public string WorkspaceId
        {
            get { return getCore().WorkspaceId; }
        }

        public string WorkspaceName
        {
            get { return getCore().WorkspaceName; }
        }

        public string ReleaseVersion
        {
            get { return getCore().ReleaseVersion; }
        }

        /// <summary>
        /// Returns whatever array the core returns; this getter makes no copy of its own.
        /// </summary>
        public string[] Actions
        {
            get { return getCore().Actions; }
        }

        public ProcessNode[] ProcessNodes
        {
            get { return getCore().ProcessNodes; }
        }

        #endregion
    }
}
