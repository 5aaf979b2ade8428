/*
 * Adds a context-aware overload of user management to ARCCommunicator. It binds a supplied Context
 * first, then passes the create, update and delete command lists and the removal note unchanged to
 * the four-argument overload.
 */
using HighSpeedFileTransfer;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Shared.Sync.Model;
using Lanvivio.Platform.Shared.Sync.Exceptions;
using Lanvivio.Platform.ManagerModel;
using Lanvivio.Platform.CommonFx;
using Lanvivio.Platform.CommonUtilities;
using ProxyUtility;

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    #region ARCCommunicator

    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Prefixes "IL_CGL_" to the given code, so "42" becomes "IL_CGL_42".
        /// </summary>
        private static string getCGLErrorCode(string errorCode) { return "IL_CGL_" + errorCode; }
        #region User Management

        public void UsersManagement(List<SyncCreateUserCommand> syncCreateUserCmds
                                    , List<SyncUpdateUserCommand> syncUpdateUserCmds
                                    , List<SyncDeleteUserCommand> syncDeleteUserCmds
                                    , string removeUserCustomNote
            , Context context)
        {
            // With a null context, binding is skipped and delegation still happens.
            if (context != null)
            {
                context.bind();
            }

            // Runs only after any binding has completed.
            UsersManagement(syncCreateUserCmds, syncUpdateUserCmds, syncDeleteUserCmds, removeUserCustomNote);
        }
        #endregion User Management
    }
    #endregion ARCCommunicator
}
