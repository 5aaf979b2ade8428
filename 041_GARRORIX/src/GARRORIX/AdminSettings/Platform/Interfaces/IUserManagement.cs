namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    using System.Collections.Generic;
    using GARRORIX.AdminSettings.Platform.ObjectImplementation;

    /// <summary>
    /// Config option for managing CSAUser records: list all, fetch one by id, add, update and
    /// remove, each change returning a bool, plus per-user ticket lookup and an ErrorCode string.
    /// </summary>
    public interface IUserManagement : IConfigOption
    {
        string ErrorCode { get; set; }

        CSAUser[] GetUserDetails();

        CSAUser GetUserByID(string userId);

        string GetTicket(string userId);

        /// <summary>
        /// Client id and secret come back together as a list of strings rather than as a typed
        /// pair.
        /// </summary>
        List<string> GetClientIdSecret(string userId);

        bool AddUser(CSAUser userDetails);

        bool RemoveUser(string userId);

        bool UpdateUserDetails(CSAUser userDetails);
    }
}
