/*
 * Sorts a job's mixed sync commands into create, update and delete lists and passes each non-empty
 * set to the communicator in a single call: group commands through GroupsManagement and user
 * commands through UsersManagement. The two sorting methods follow the same pattern and share only
 * the context field and the communicator passed in. A separate helper splits a copy-document
 * command list into consecutive fixed-size chunks.
 */
namespace Lanvivio.Platform
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Defines the <see cref="SyncJob" />
    /// </summary>
    public partial class SyncJob : ObjectImpl.AbstractSyncJob
    {
        /// <summary>
        /// Does nothing unless the list has entries and both the context field and the communicator
        /// are non-null. Null entries, and any command that is not one of the three group command
        /// types, are dropped without notice.
        /// </summary>
        private void ProcessGroupCommands(List<SyncManager.SyncCommand> groupCommands, Context currentContext, ICommunicator communicator)
        {
            if (groupCommands.Count > 0 && context != null && communicator != null)
            {
                List<SyncManager.SyncCreateGroupCommand> list_audiences_create = new List<SyncManager.SyncCreateGroupCommand>();
                List<SyncManager.SyncUpdateGroupCommand> list_audiences_update = new List<SyncManager.SyncUpdateGroupCommand>();
                List<SyncManager.SyncDeleteGroupCommand> list_audiences_delete = new List<SyncManager.SyncDeleteGroupCommand>();
                // The type checks run in else-if order, so each command goes into at most one of
                // the three lists, and commands keep their relative order within each list.
                foreach (SyncManager.SyncCommand groupCommand in groupCommands)
                {
                    if (groupCommand != null)
                    {
                        if (groupCommand is SyncManager.SyncCreateGroupCommand)
                        {
                            list_audiences_create.Add(groupCommand as SyncManager.SyncCreateGroupCommand);
                        }
                        else if (groupCommand is SyncManager.SyncUpdateGroupCommand)
                        {
                            list_audiences_update.Add(groupCommand as SyncManager.SyncUpdateGroupCommand);
                        }
                        else if (groupCommand is SyncManager.SyncDeleteGroupCommand)
                        {
                            list_audiences_delete.Add(groupCommand as SyncManager.SyncDeleteGroupCommand);
                        }
                    }
                }
                // Skips the communicator when sorting left all three lists empty, for example when
                // every entry was null. Otherwise all three lists go in one call, even those that
                // are empty.
                if (list_audiences_create.Count > 0 || list_audiences_update.Count > 0 || list_audiences_delete.Count > 0)
                {
                    communicator.GroupsManagement(list_audiences_create, list_audiences_update, list_audiences_delete, currentContext);
                }
            }
        }

        /// <summary>
        /// Mirrors ProcessGroupCommands for user commands, with the same guard, null filtering and
        /// single combined call.
        /// </summary>
        private void ProcessUserCommands(List<SyncManager.SyncCommand> userCommands, Context currentContext, ICommunicator communicator)
        {
            if (userCommands.Count > 0 && context != null && communicator != null)
            {
                List<SyncManager.SyncCreateUserCommand> list_users_create = new List<SyncManager.SyncCreateUserCommand>();
                List<SyncManager.SyncUpdateUserCommand> list_users_update = new List<SyncManager.SyncUpdateUserCommand>();
                List<SyncManager.SyncDeleteUserCommand> list_users_delete = new List<SyncManager.SyncDeleteUserCommand>();
                foreach (SyncManager.SyncCommand userCommand in userCommands)
                {
                    if (userCommand != null)
                    {
                        if (userCommand is SyncManager.SyncCreateUserCommand)
                        {
                            list_users_create.Add(userCommand as SyncManager.SyncCreateUserCommand);
                        }
                        else if (userCommand is SyncManager.SyncUpdateUserCommand)
                        {
                            list_users_update.Add(userCommand as SyncManager.SyncUpdateUserCommand);
                        }
                        else if (userCommand is SyncManager.SyncDeleteUserCommand)
                        {
                            list_users_delete.Add(userCommand as SyncManager.SyncDeleteUserCommand);
                        }
                    }
                }
                if (list_users_create.Count > 0 || list_users_update.Count > 0 || list_users_delete.Count > 0)
                {
                    // Unlike the group call, this one also passes
                    // Workspace.RemoveUserCustomAlertNote to UsersManagement along with the three
                    // lists and the context.
                    communicator.UsersManagement(list_users_create, list_users_update, list_users_delete, Workspace.RemoveUserCustomAlertNote, currentContext);
                }
            }
        }

        /// <summary>
        /// Returns consecutive chunks of at most nSize commands in their original order. An empty
        /// input gives an empty outer list.
        /// </summary>
        private List<List<SyncManager.SyncCopyDocumentCommand>> SplitCopyDocumentList(List<SyncManager.SyncCopyDocumentCommand> commandList, int nSize = 50)
        {
            List<List<SyncManager.SyncCopyDocumentCommand>> copyDocumentList = new List<List<SyncManager.SyncCopyDocumentCommand>>();

            for (int i = 0; i < commandList.Count; i += nSize)
            {
                // Math.Min trims the last chunk. With 120 commands and nSize 50, i takes 0, 50 and
                // 100, giving chunks of 50, 50 and 20.
                copyDocumentList.Add(commandList.GetRange(i, Math.Min(nSize, commandList.Count - i)));
            }

            return copyDocumentList;
        }
    }
}
