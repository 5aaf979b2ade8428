namespace Lanvivio.Client
{
    /// <summary>
    /// Client session related to the login credentials of a login response
    /// </summary>
    public class Session
    {
    }
}
