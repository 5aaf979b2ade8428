namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Compares two items: negative when x sorts before y, zero when equal, positive after.
    /// </summary>
    public delegate int DelegateComparer<T>(T x, T y);

    /// <summary>
    /// Compares an item with a value of any type, such as a key, in the same sign convention.
    /// </summary>
    public delegate int DelegateOpenCompare<T>(T oObject, object valueToCompare);
}
