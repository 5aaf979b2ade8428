/*
 * Seven filter choices numbered in order from AllItems at 0 to Disabled at 6.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum FilterTypes
    {
        AllItems = 0,
        Exchanges,
        Workingsets,
        Templates,
        Created,
        Subscribed,
        Disabled
    }
}
