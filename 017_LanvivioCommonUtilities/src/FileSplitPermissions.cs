/*
 * Permission codes numbered from 1, so the default 0 names no member; SEE and See, CONTROL and
 * Control hold different values.
 */
namespace Lanvivio.Common.Utilities
{
    public enum FileSplitPermissions
    {
        SEE = 1,
        CONTROL = 2,
        ReadAndPrintAccess = 3,
        ReadOnly = 4,
        View = 5,
        Print = 6,
        AccessControlSetToInherit = 7,
        See = 8,
        Control = 9,
        EntireDocument = 10
    }
}
