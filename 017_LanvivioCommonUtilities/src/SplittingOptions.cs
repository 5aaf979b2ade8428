namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Page splitting mode. EqualPages is zero and is therefore the default.
    /// </summary>
    public enum SplittingOptions
    {
        EqualPages = 0, 
        VariablePages = 1
    }
}
