namespace Lanvivio.Common
{
    /// <summary>
    /// Key strings that mark which kind of credentials an error refers to.
    /// </summary>
    public static class Creds
    {
        //Constant string used for any kind of credentials in resource 
        //like usually use for value of ILCException ExArgs
        public static string Networkcreds = "NETWORKCREDS";
        public static string Proxycreds = "PROXYCREDS";
    }
}
