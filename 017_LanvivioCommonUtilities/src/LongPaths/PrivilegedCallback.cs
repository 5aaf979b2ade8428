namespace Lanvivio.Common.Utilities.LongPaths
{
    /// <summary>
    /// Callback invoked to run code that needs elevated privileges.
    /// </summary>
    /// <param name="state">An object containing information to be used by the callback method.
    /// This is equivalent to the "startInfo" parameter of ParameterizedThreadStart.</param>
    public delegate void PrivilegedCallback(object state);
}
