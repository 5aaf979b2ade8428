/*
 * Names the web services a communicator works with, plus ALL as the last member. With no explicit
 * values, members number from 0 in declaration order, so ALL is 13, and reordering members changes
 * those numbers.
 */
namespace Lanvivio.Platform.X5.CommunicationManager
{
    public enum objectActionType
    {
        SessionService,
        WorkspaceService,
        PublicationService,
        UserService,
        FolderService,
        AttachmentService,
        AttachmentServiceMIME,
        ModifiedPublicationService,
        OrganizerService,
        GroupService,
        AlertService,
        PermissionService,
        CommentService,
        ALL
    }
}
