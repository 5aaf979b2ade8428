namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Two-state flag whose members are named by letter. F is zero, so an unset value reads as F.
    /// </summary>
    public enum HTTPSTATUS
    {
        T = 1,
        F = 0,
    }

    /// <summary>
    /// Status values reuse the standard HTTP numbers so they can be compared directly with a
    /// response code, except Unknown, which is negative so that it can never clash with a real
    /// status.
    /// </summary>
    public enum ILHttpStatusCode
    {
        Ok = 200,
        Created = 201,
        Accepted = 202,
        Not_Modified = 304,
        Expected_Error = 400,
        Unauthorized = 401,
        Forbidden = 403,
        System_Exception = 500,
        Unknown = -100
    }
}
