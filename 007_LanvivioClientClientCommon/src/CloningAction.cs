/*
 * Action codes numbered from 0 in declaration order, from ExchangeSelected at 0 to
 * ShowExchangeSettingsCopyStatus at 8.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum CloningAction
    {
        ExchangeSelected = 0,
        ExchangeNameChange,
        CloneExchange,
        ValidateExchangeName,
        ValidateExchangeDescription,
        EditSelections,
        AssignTemplate,
        ValidateHostName,
        ShowExchangeSettingsCopyStatus
    }
}
