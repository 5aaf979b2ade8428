using Lanvivio.Common.Utilities;
using System.Data.SqlClient;
using System;
using Lanvivio.Common.BusinessObject.FileSplit;

namespace Lanvivio.Common.BusinessObject.Interface.FileSplit
{
    /// <summary>
    /// Interface of the file split business object that provides all the neccesary methods 
    /// and properties to be used by the consumers
    /// </summary>
    public interface IFileSplitCommunicator
    {
        /// <summary>
        /// Tells whether the distribution name is valid
        /// </summary>
        /// <param name="distributionName">the distribution name to validate</param>
        /// <returns>Success or failure with error codes</returns>
        WSBResponse IsValidDistributionName(string oldDistributionName, string distributionName);

        /// <summary>
        /// Names are looked up within a single setting type.
        /// </summary>
        bool IsDistributionSettingExist(string distributionSettingName, DistributionSettingType settingType);

        /// <summary>
        /// Creates the distribution with specified name and the distribution type
        /// </summary>
        /// <param name="name">name of the distribution</param>
        /// <param name="distributionType">type of the distribution</param>
        /// <returns>instance of the distribution</returns>
        IDistribution CreateDistribution(string name, DistributionType distributionType);

        /// <summary>
        /// Deletes the specified distribution
        /// </summary>
        /// <param name="distribution">an instance of the distribution to be deleted</param>
        /// <returns>an instance of the response indicating whether deletion is successful</returns>
        Response DeleteDistribution(IDistribution distribution);

        /// <summary>
        /// Deletes a stored distribution setting.
        /// </summary>
        Response DeleteDistributionSetting();
        /// <summary>
        /// Gets the all settings that are stored in the DB for the user and an additional setting called "None".
        /// </summary>
        /// <returns>list of the distribution settings</returns>
        IDistributionSetting[] GetDistributionsSettingList(DistributionSettingType distSettingType);

        /// <summary>
        /// Returns the setting with the given name for that type.
        /// </summary>
        IDistributionSetting GetDistributionsSettingByName(DistributionSettingType distSettingType, string distributionName);

        /// <summary>
        /// Gets the list of items in the Distribution
        /// </summary>
        /// <returns>Array of Distribution Items</returns>
        IDistribution[] GetDistributionList(SearchFilterCriteria searchCriteria, bool refresh);

        /// <summary>
        /// Loads the lighter partial records; refresh forces a reload.
        /// </summary>
        IDistribution[] GetDistributionListPartial(bool refresh);


        /// <summary>
        /// This method will export the system code xml
        /// </summary>
        /// <param name="sysCodesLookupsType">SysCodesLookupsType enum</param>
        /// <param name="reportFormatType">ReportFormat enum</param>
        /// <param name="workspaceId">Workspace Id</param>
        /// <param name="folderContentPath">FolderContentPath</param>
        /// <returns></returns>
        string ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType, ReportFormat reportFormatType, String workspaceId, String folderContentPath);

        /// <summary>
        /// Returns the distribution setting 
        /// </summary>
        /// <param name="name">name to assign to the setting</param>
        /// <returns>a instance of the IDistributionSetting</returns>
        IDistributionSetting CreateDistributionSetting(string name, DistributionSettingType distSettingType);

        /// <summary>
        /// validates the distribution setting name
        /// </summary>
        /// <param name="newSettingName">corresponds to modified name</param>
        /// <param name="oldSettingName"> corresponds to setting exist in the database</param>
        /// <returns></returns>
        WSBResponse ValidateDistributionSettingName(string newSettingName, string oldSettingName, DistributionSettingType distSettingType);

        /// <summary>
        /// Set doNotRefreshCollection to skip refreshing the cached list.
        /// </summary>
        void SaveDistributionPartial(DistributionPartial distributionPartial, bool doNotRefreshCollection = false);

        /// <summary>
        /// Clears the cached partial records and reports the outcome.
        /// </summary>
        bool RemoveDistributionPartialCache();

        /// <summary>
        /// Removes one partial record.
        /// </summary>
        void RemoveDistributionPartial(DistributionPartial removeDistPartial);

        /// <summary>
        /// Builds the default setting for the given type.
        /// </summary>
        IDistributionSetting CreateDefaultDistributionSetting(DistributionSettingType settingType);

        /// <summary>
        /// Marks the named setting as the default for its type.
        /// </summary>
        bool SetDefaultDistributionSetting(string defaultSettingName, DistributionSettingType distributionSettingType);

        /// <summary>
        /// Creates the local store used for distributions.
        /// </summary>
        void CreateDistributionsDB();
        
    }
}
