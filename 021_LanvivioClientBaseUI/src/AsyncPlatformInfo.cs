/*
 * Carries one platform request and its outcome. The command from PlatformCommand, the business
 * object it acts on and its arguments go in through the constructor. The return value, the
 * Response and any caught Exception are set afterwards through the properties. No logic runs here;
 * the code that runs the command reads Command, PlatformObj and Args and records its result
 * through the setters.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.BaseUI
{
    public class AsyncPlatformInfo
    {
        #region Public Enums
        public enum PlatformCommand
        {
            IndexReport,
            OpenWorkspaceServer,
            TableOfContents,
            UpdateWorkspace,
            RefreshWorkspaceList,
            GetWorkspaceList,
            CopyPasteInto,
            CopyPasteAfter,
            SaveWorkspaceLocally,
            RemoveWorkspaceFromCache,
            TopLevelFolders,
            MoveObjs,
            AddIndexToRootLevelFolder
        }
        #endregion

        #region Fields
        private PlatformCommand m_command;
        private IBusinessObject m_platform;
        private object m_outObj;
        private Response m_response;
        private Exception m_exception;
        /// <summary>
        /// Args has no setter, so only the three-argument constructor sets it. The params form
        /// gives an empty array when no extra arguments are passed.
        /// </summary>
        private object[] m_args;
        #endregion

        #region Public Properties
        public PlatformCommand Command
        {
            get { return m_command; }
            set { m_command = value; }
        }

        public IBusinessObject PlatformObj
        {
            get { return m_platform; }
            set { m_platform = value; }
        }

        public object ReturnVal
        {
            get { return m_outObj; }
            set { m_outObj = value; }
        }

        public Response PlatformResp
        {
            get { return m_response; }
            set { m_response = value; }
        }

        public Exception Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }

        public object[] Args
        {
            get { return m_args; }
        }
        #endregion

        #region .CTor
        /// <summary>
        /// Leaves every field at its default: Command is the first enum value, IndexReport, and
        /// Args stays null.
        /// </summary>
        public AsyncPlatformInfo()
        { }
        public AsyncPlatformInfo(PlatformCommand cmd, IBusinessObject platformObj, params object[] args)
        {
            m_command = cmd;
            m_platform = platformObj;
            m_args = args;
        }

        
        #endregion
    }
}
