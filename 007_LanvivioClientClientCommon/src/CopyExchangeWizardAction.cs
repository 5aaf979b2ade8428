/*
 * Wizard action codes numbered 0 to 17 in order. The first five names and values match
 * CloningAction's, but the two enums are distinct types, so converting between them needs a cast.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum CopyExchangeWizardAction
    {
        ExchangeSelected = 0,
        ExchangeNameChange,
        CopyExchange,
        ValidateExchangeName,
        ValidateExchangeDescription,
        UpdateFolders,
        UpdateDocuments,
        UpdateGroups,
        UpdateBusinessProcess,
        UpdateUsers,
        SelectAllUsers,
        SelectAllGroups,
        AssignBulkUserRole,
        AssignBulkGroupType,
        ValidateUsersSelection,
        ValidateGroupsSelection,
        FilterChanged,
        UpdateExchangeSettingsCopyStatus
    }
}
