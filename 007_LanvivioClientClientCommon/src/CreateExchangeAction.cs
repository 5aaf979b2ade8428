/*
 * Two action codes with explicit values 0 and 1, so their numbers do not depend on declaration
 * order.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum CreateExchangeAction
    {
        ValidateExchangeName = 0,
        ValidateHostName = 1
    }
}
