/*
 * Freeze state codes; Unfreeze (0) is the default value.
 */
namespace Lanvivio.Common.Utilities
{
    public enum FREEZEUNFREEZEINDEX
    {
        Unfreeze = 0,
        Freeze = 1,
        UNFREEZE = 2,
        FREEZE = 3,
        FREEZINDEX = 4
    }
}
