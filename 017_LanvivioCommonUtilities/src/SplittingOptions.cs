/*
 * Ways to split a file; EqualPages (0) is the default value.
 */
namespace Lanvivio.Common.Utilities
{
    public enum SplittingOptions
    {
        EqualPages = 0, 
        VariablePages = 1,
        EqualPagesDoc = 2,
        VariablePageLength = 3,
        Separator = 4,
        Static = 5,
        ManualSplit = 6
    }
}
