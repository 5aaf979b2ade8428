/*
 * Config option for output XML: static names for valid and invalid output, the output folder,
 * whether and after how many days old output is removed, and an error-code string for each name,
 * the folder and the day count.
 */
namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    public interface IOutputXMLOptions : IConfigOption
    {
        string ValidOutputStaticName { get; set; }

        OutputOptions ValidOutputStaticOption { get; set; }

        string InvalidOutputStaticName { get; set; }

        string OutputXMLPath { get; set; }

        bool OutputRemoveOld { get; set; }

        int OutputRemoveOldDays { get; set; }

        string ValidOutputStaticNameErrorCd { get; set; }

        string InvalidOutputStaticNameErrorCd { get; set; }

        string OutputXMLPathErrorCd { get; set; }

        /// <summary>
        /// The invalid-output naming choice uses InvalidOutputFileNameOptions, while the valid one
        /// uses OutputOptions; both enums give NotSet the value -1.
        /// </summary>
        InvalidOutputFileNameOptions InValidOutputStaticOption { get; set; }

        string OutputRemoveOldDaysErrorCd { get; set; }
    }
}
