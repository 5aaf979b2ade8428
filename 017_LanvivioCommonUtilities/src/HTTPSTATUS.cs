/*
 * HTTPSTATUS holds flag-like codes; ILHttpStatusCode holds HTTP status numbers, plus Unknown as
 * -100.
 */
namespace Lanvivio.Common.Utilities
{
    public enum HTTPSTATUS
    {
        T = 1,
        /// <summary>
        /// F is 0, the value of an unset HTTPSTATUS.
        /// </summary>
        F = 0,
        Recoverable = 2,
        READ = 3,
        Success_With_Error = 4,
        Success_Without_Error = 5,
        Full = 6,
        Default = 7,
        TRUE = 8,
        FALSE = 9,
        No = 10,
        Yes = 11,
        Y = 12,
        N = 13,
        INCLUDE = 14,
        EXCLUDE = 15
    }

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
        Unknown = -100,
        /// <summary>
        /// Shares 400 with Expected_Error, so the two names compare equal.
        /// </summary>
        BadRequest = 400
    }
}
