/*
 * Config option giving day counts for the add and remove protection periods, each with its own
 * error-code string.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IProtectionPeriodOption : IConfigOption
    {
        int AddDaysProtected { get; set; }

        int RemoveDaysProtected { get; set; }

        string AddProtectPeriodErrorCd { get; set; }

        string RemoveProtectPeriodErrorCd { get; set; }
    }
}
