using System;
using System.Collections.Generic;
using System.Net;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;

namespace Lanvivio.Platform
{
    /// <summary>
    /// Communicator calls made by the newer sync job and synchronization manager (the 037 copies)
    /// that ICommunicator does not declare. The newer Arc communicator (014) has them; a
    /// communicator that offers them declares this interface.
    /// </summary>
    public interface IExtendedCommunicator
    {
        void SetConcurrentUploadSettings();
        void ReplaceDocuments(List<SyncUpdateDocumentCommand> syncDocumentCmds, AbstractWorkspace workspace, bool forceImmediateAlert);
        void CreateDocumentsBulk(List<SyncCreateDocumentCommand> syncCreateDocuments, AbstractWorkspace workspace);
        bool DownloadDocumentByteRange(IBulkJobDocumentEntry documentEntry, Context context);
        bool DownloadSingleDocumentByteRange(IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context);
        bool IAMExternalAppLogout(string accessToken, string connectSid);
        Tuple<string, string> IAMExternalAppAuthentication(string clientId, string clientSecret);
        void SetConnectionLimit(int limit);
    }

    /// <summary>
    /// Hands each call to the communicator when it implements IExtendedCommunicator; otherwise
    /// does what the older sync job did with the plain ICommunicator calls.
    /// </summary>
    public static class CommunicatorExtensions
    {
        /// <summary>
        /// Without concurrent-upload support there is nothing to configure.
        /// </summary>
        public static void SetConcurrentUploadSettings(this ICommunicator communicator)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                extended.SetConcurrentUploadSettings();
            }
        }

        /// <summary>
        /// Otherwise the documents with a new file go through the combined update call, as
        /// document updates did before replacement had its own call.
        /// </summary>
        public static void ReplaceDocuments(this ICommunicator communicator, List<SyncUpdateDocumentCommand> syncDocumentCmds, AbstractWorkspace workspace, bool forceImmediateAlert)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                extended.ReplaceDocuments(syncDocumentCmds, workspace, forceImmediateAlert);
                return;
            }
            if (syncDocumentCmds != null && syncDocumentCmds.Count > 0 && workspace != null)
            {
                communicator.update(new List<SyncUpdateFolderCommand>(), syncDocumentCmds,
                    new List<SyncUpdateFolderPermissionCommand>(), new List<SyncUpdateDocumentPermissionCommand>(),
                    forceImmediateAlert);
            }
        }

        /// <summary>
        /// Otherwise the documents are created through createDocument.
        /// </summary>
        public static void CreateDocumentsBulk(this ICommunicator communicator, List<SyncCreateDocumentCommand> syncCreateDocuments, AbstractWorkspace workspace)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                extended.CreateDocumentsBulk(syncCreateDocuments, workspace);
                return;
            }
            if (syncCreateDocuments != null && syncCreateDocuments.Count > 0)
            {
                communicator.createDocument(syncCreateDocuments);
            }
        }

        /// <summary>
        /// Otherwise the document is downloaded whole.
        /// </summary>
        public static bool DownloadDocumentByteRange(this ICommunicator communicator, IBulkJobDocumentEntry documentEntry, Context context)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                return extended.DownloadDocumentByteRange(documentEntry, context);
            }
            return communicator.DownloadDocument(documentEntry);
        }

        /// <summary>
        /// Otherwise the document is downloaded whole.
        /// </summary>
        public static bool DownloadSingleDocumentByteRange(this ICommunicator communicator, IDownloadDocumentResponse downloadDocumentResponse, string folderPath, Context context)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                return extended.DownloadSingleDocumentByteRange(downloadDocumentResponse, folderPath, context);
            }
            return communicator.DownloadSingleDocument(downloadDocumentResponse, folderPath, context);
        }

        /// <summary>
        /// Otherwise there is no external-app session to end: reports failure.
        /// </summary>
        public static bool IAMExternalAppLogout(this ICommunicator communicator, string accessToken, string connectSid)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                return extended.IAMExternalAppLogout(accessToken, connectSid);
            }
            return false;
        }

        /// <summary>
        /// Otherwise no tokens are issued: returns null, as the manager does without a
        /// communicator.
        /// </summary>
        public static Tuple<string, string> IAMExternalAppAuthentication(this ICommunicator communicator, string clientId, string clientSecret)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                return extended.IAMExternalAppAuthentication(clientId, clientSecret);
            }
            return null;
        }

        /// <summary>
        /// Otherwise sets the process-wide connection limit directly (a limit of 0 or less is
        /// ignored).
        /// </summary>
        public static void SetConnectionLimit(this ICommunicator communicator, int limit)
        {
            IExtendedCommunicator extended = communicator as IExtendedCommunicator;
            if (extended != null)
            {
                extended.SetConnectionLimit(limit);
                return;
            }
            if (limit > 0)
            {
                ServicePointManager.DefaultConnectionLimit = limit;
            }
        }

        /// <summary>
        /// Binds the caller's session context to this thread (when given) and sends the group
        /// batch, as the newer Arc communicator's overload does.
        /// </summary>
        public static void GroupsManagement(this ICommunicator communicator, List<SyncCreateGroupCommand> syncCreateGroupCmds, List<SyncUpdateGroupCommand> syncUpdateGroupCmds, List<SyncDeleteGroupCommand> syncDeleteGroupCmds, Context context)
        {
            if (context != null)
            {
                context.bind();
            }
            communicator.GroupsManagement(syncCreateGroupCmds, syncUpdateGroupCmds, syncDeleteGroupCmds);
        }

        /// <summary>
        /// Binds the caller's session context to this thread (when given) and sends the user
        /// batch with the removal note.
        /// </summary>
        public static void UsersManagement(this ICommunicator communicator, List<SyncCreateUserCommand> syncCreateUserCmds, List<SyncUpdateUserCommand> syncUpdateUserCmds, List<SyncDeleteUserCommand> syncDeleteUserCmds, string removeUserCustomNote, Context context)
        {
            if (context != null)
            {
                context.bind();
            }
            communicator.UsersManagement(syncCreateUserCmds, syncUpdateUserCmds, syncDeleteUserCmds, removeUserCustomNote);
        }
    }
}
