/*
 * Item kinds numbered from Arc at 0. SIMPLE_WORKSPACE (12) and SIMPLEWORKSPACE (13) are separate
 * members with different values.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum ExchangeItemTypes
    {
        Arc = 0,
        X5,
        ArcSecure,
        WorkingSet,
        ArcTemplate,
        ArcHTMLView,
        ArcHTMLViewSecure,
        X5Template,
        LIGHT_COLLABORATION,
        ACEXCHANGE,
        QUESTIONNAIRE,
        QUESTIONNAIRE_EXCHANGE,
        SIMPLE_WORKSPACE,
        SIMPLEWORKSPACE
    }
}
