using System.Collections.Generic;
using System.Data;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Platform.ObjectImpl;
using System;
using Lanvivio.Common.Utilities.Logging;
using System.Runtime.InteropServices.ComTypes;
using Lanvivio.Common.ILResources;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Aspose.Words.MailMerging;
using Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit.ObjectImpl
{
    /// <summary>
    /// WordHelper holds common methods that are used to mail merge MS Word templates and to
    /// split the merged document into PDF files per Distribution Item
    /// </summary>
    public class WordHelper
    {
        #region Declarations
        #endregion

        #region Constructors

        static WordHelper()
        {
        }
        #endregion

        #region Methods

        #region CreateTempDistributionItemDocs Method
        /// <summary>
        /// This Method is used to Create Temp source files as per the Distribution Items
        /// </summary>
        /// <param name="mailMergeTempFilePath">Mail merged source file path</param>
        /// <param name="currentProceesedPostingsCount">Number of postings held in the merged file</param>
        /// <param name="isFirstTime">Whether the first batch of Distribution Items is processed</param>
        /// <param name="take">Number of Distribution Items to process</param>
        /// <param name="skip">Number of Distribution Items to skip</param>
        /// <param name="name">Name of the converted PDF file</param>
        /// <param name="DistributionItems">Distribution Items</param>
        /// <param name="currentJob">current Job instance</param>
        /// <param name="distributionItems">Distribution Items as list type</param>
        public static void CreateTempDistributionItemDocs(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip, string name, IDistributionItem[] DistributionItems, AbstractJob currentJob, List<DistributionItem> distributionItems)
        {
            WordAsposeHelper.CreateTempDistributionItemDocsAspose(mailMergeTempFilePath, currentProceesedPostingsCount, isFirstTime, take, skip, name, DistributionItems, currentJob, distributionItems);
        }
        #endregion

        #region ProcessMailMerge Method
        /// <summary>
        /// This function executes the Mail Merge on the Template file
        /// </summary>
        /// <param name="templateFilePath">Source file path</param>
        /// <param name="destinationFilePath">Destination file path</param>
        /// <param name="dataSource">Data Source for the Content</param>
        public static void ProcessMailMerge(string templateFilePath, string destinationFilePath, DataTable dataSource)
        {
            WordAsposeHelper.ProcessMailMergeAspose(templateFilePath, destinationFilePath, dataSource);
        }

        #endregion

        #region SetTemplateFields Method
        /// <summary>
        /// This method Sets the Templatefields for the WordTemplatefile
        /// </summary>
        /// <param name="FilePath">Template file path</param>
        /// <param name="thisTemplateFile">Template file the fields belong to</param>
        /// <param name="Id">Object identifier holding the workspace</param>
        /// <param name="templateFields">Template fields</param>
        /// <param name="totalPages">Total pages</param>
        public static ITemplateField[] SetWordTemplateFields(string FilePath, TemplateFile thisTemplateFile, ObjectId Id, ITemplateField[] templateFields, int totalPages)
        {
            return WordAsposeHelper.SetWordTemplateFieldsAspose(FilePath, thisTemplateFile, Id, templateFields, totalPages);
        }
        #endregion

        /// <summary>
        /// Creates a uniquely named subfolder under sourcePath, so concurrent runs do not share
        /// output.
        /// </summary>
        internal static string GetTempDirectory(string sourcePath)
        {
            string directoryPath = Path.Combine(Path.GetFullPath(sourcePath), Path.GetRandomFileName());
            
            Directory.CreateDirectory(directoryPath);
            return directoryPath;
        }

        /// <summary>
        /// Gets next available sub folder across the target PDF folder P1..P9999
        /// </summary>
        /// <param name="targetPdfFolderPath">Root folder of the sub folders</param>
        /// <returns>The free sub-directory it could find</returns>
        internal static string GetNextAvailableTempFolder(string targetPdfFolderPath)
        {
            var dirInfo = new DirectoryInfo(targetPdfFolderPath);

            // Returns the first P-number folder that does not exist and creates it. If P1 to P9999
            // all exist, it returns null and the caller's paths start with null.
            for (int i = 1; i < 10000; i++)
            {
                var newDir = new DirectoryInfo(dirInfo.FullName + "\\P" + i);

                if (!newDir.Exists)
                {
                    newDir.Create();
                    return newDir.FullName;
                }
            }
            return null;
        }
        #endregion
    }
}
