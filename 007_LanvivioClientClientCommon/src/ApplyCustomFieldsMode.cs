/*
 * Enum of modes. NewContent is fixed at 0 and each later member takes the next integer in
 * declaration order, so Upload is 1 and NewExchange is 20.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum ApplyCustomFieldsMode
    {
        NewContent = 0,
        Upload,
        Edit,
        NewContentUpdated,
        MultiDocumentCF,
        Create,
        Direct,
        TargetItem,
        PostItemCreation,
        ReviewResult,
        BulkReviewResults,
        MODIFY,
        EditCustom,
        BULK,
        Add,
        Profile,
        ShareFolder,
        NewWorkspace,
        NewFolder,
        NewDocument,
        NewExchange
    }
}
