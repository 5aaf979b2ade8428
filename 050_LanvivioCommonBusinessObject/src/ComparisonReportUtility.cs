using System;
using System.Text;
using System.IO;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Comparison Report utility
    /// </summary>
    public sealed class ComparisonReportUtility
    {
        /// <summary>
        ///  instance of ComparisonReportUtility
        /// </summary>
        static ComparisonReportUtility instance = null;

        /// <summary>
        /// Lock object to syncronized Singleton class
        /// </summary>
        private static readonly object padLock = new object();

        
        /// <summary>
        /// constructor for ComparisonReportUtility class
        /// </summary>
        ComparisonReportUtility() { }

        /// <summary>
        /// Public property to return instance of ComparisonReportUtility
        /// </summary>
        public static ComparisonReportUtility Instance
        {
            // Creation is under the lock, so concurrent first access yields one instance; every
            // access takes the lock.
            get
            {
                lock (padLock)
                {
                    if (instance == null)
                    {
                        instance = new ComparisonReportUtility();
                    }
                    return instance;
                }
            }
        }
       

        /// <summary>
        /// Method to generate comparison report entry
        /// </summary>
        /// <param name="localEntityType">entity type of local data</param>
        /// <param name="localEntityPath">full path of local entity</param>
        /// <param name="ilEntityType">entity type of workspace data</param>
        /// <param name="ilEntityPath">full path of workspace entity</param>
        public ComparisonReportEntry GenerateComaprisonReportEntry(ComparisonReportEntityType localEntityType, string localEntityPath, ComparisonReportEntityType ilEntityType, string ilEntityPath)
        {
            return new ComparisonReportEntry
            {
                LocalEntityType = localEntityType,
                LocalEntityPath = localEntityPath,
                ILEntityType = ilEntityType,
                ILEntityPath = ilEntityPath
            };
        }

        /// <summary>
        /// Write Comparison Report entry to stream
        /// </summary>
        /// <param name="streamWriter">StreamWriter object</param>
        /// <param name="reportEntry">report entry to be written</param>       
        public void WriteComparisonEntriesToStream(StreamWriter streamWriter, ComparisonReportEntry reportEntry)
        {

            // A null writer is silently skipped; a null reportEntry still throws.
            if (streamWriter == null)
                return;
            // One tab-separated line: local type, local path, workspace type, workspace path,
            // remarks. Paths are escaped so embedded tabs or quotes do not break columns.
            streamWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetEnumString(reportEntry.LocalEntityType) + "\t" +
                CommonUtilities.EscapeCellValue(reportEntry.LocalEntityPath) + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetEnumString(reportEntry.ILEntityType) + "\t" +
                CommonUtilities.EscapeCellValue(reportEntry.ILEntityPath)
                + "\t" + GetComparisonRemarks(reportEntry)
                );
        }

        /// <summary>
        /// Method to compare local entity name and il entity
        /// </summary>
        /// <param name="ilName">il entity name</param>
        /// <param name="localName">local entity name</param>
        /// <param name="isFolder">flag for folder comparison</param>       
        
        public bool CompareLocalAndILName(string ilName, string localName, bool isFolder)
        {
            bool returnValue = false;

            try
            {
                // Files only: '%' becomes '_' on the local side, and both base names are cut to
                // 150 characters with the extension kept, so a 200-character name matches its
                // truncated workspace copy.
                if (!isFolder)
                {
                    char defaultChar = '%';
                    localName = localName.Replace(defaultChar, '_');

                    if (Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(localName).Length > 150)
                        localName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(localName).Substring(0, 150) + Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(localName);
                    if (Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(ilName).Length > 150)
                        ilName = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(ilName).Substring(0, 150) + Lanvivio.Common.Utilities.LongPaths.Path.GetExtension(ilName);
                }
                // The comparison ignores case; any exception is handled and reported as no match.
                returnValue = (string.Compare(ilName, localName, true) == 0);                
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Method to get comparison remarks
        /// </summary>
        /// <param name="reportEntry">report entry to be used</param>
        /// <returns>remarks</returns>
        private string GetComparisonRemarks(ComparisonReportEntry reportEntry)
        {
            string remarks = string.Empty;

            // A blank path means that side is missing; if both are blank the local-side remark
            // overwrites the workspace one.
            if(string.IsNullOrEmpty(reportEntry.ILEntityPath) || reportEntry.ILEntityPath.Trim().Length == 0)
                {
                    if (reportEntry.ILEntityType == ComparisonReportEntityType.Document)
                    {
                    remarks = Lanvivio.Common.ILResources.ILResources.GetString("UCR_Exchange_File_Not_Found");
                    }
                    else if (reportEntry.ILEntityType == ComparisonReportEntityType.Folder)
                    {
                        remarks = Lanvivio.Common.ILResources.ILResources.GetString("UCR_Exchange_Folder_Not_Found");

                    }
                    
                }
            if (string.IsNullOrEmpty(reportEntry.LocalEntityPath) || reportEntry.LocalEntityPath.Trim().Length == 0)
                {
                    if (reportEntry.LocalEntityType == ComparisonReportEntityType.Document)
                    {
                    remarks = Lanvivio.Common.ILResources.ILResources.GetString("UCR_Local_File_Not_Found");
                }
                    else if(reportEntry.LocalEntityType == ComparisonReportEntityType.Folder)
                    {
                        remarks = Lanvivio.Common.ILResources.ILResources.GetString("UCR_Local_Folder_Not_Found");

                    }
                    
                }
            return remarks;
        }

    }
}
