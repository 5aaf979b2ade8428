/*
 * Config option naming the input XML file and its normal and high-priority folders, with a
 * separate error-code string for each of the three.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IInputXMLOptions : IConfigOption
    {
        string InputXMLName { get; set; }

        string InputXMLPath { get; set; }

        string HiPriorityXMLPath { get; set; }

        string InputXMLNameErrorCd { get; set; }

        string InputXMLPathErrorCd { get; set; }

        string HiPriorityXMLPathErrorCd { get; set; }
    }
}
