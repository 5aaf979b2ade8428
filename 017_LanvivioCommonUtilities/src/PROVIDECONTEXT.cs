/*
 * Yes/no-style codes; F is 0 and the default, while T, True and TRUE are three different values.
 */
namespace Lanvivio.Common.Utilities
{
    public enum PROVIDECONTEXT
    {
        T = 1,
        F = 0,
        USERDATA = 2,
        True = 3,
        False = 4,
        Full = 5,
        Default = 6,
        TRUE = 7,
        FALSE = 8,
        Yes = 9,
        No = 10,
        Y = 11,
        N = 12,
        EXCLUDE = 13,
        INCLUDE = 14
    }
}
