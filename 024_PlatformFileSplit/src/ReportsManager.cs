/*
 * Exports system codes for the current user's workspaces to tab-separated UTF-32 text with an .xls
 * name and returns the file's path. ExportSystemCodes picks the folder, opens streamWriter, writes
 * a header, then adds rows for each workspace. Cabinets rows are written inline; other types go
 * through PrepareReport, which uses GetEachGroupdetails and the recursive GetEachFolderDetails.
 * Those helpers write to streamWriter, so they only work while an export has it open.
 */
using System;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using System.IO;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.BusinessObject;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit
{
    public class ReportsManager
    {
        private static ReportsManager instatce = new ReportsManager();

        public static ReportsManager Instatce
        {
            get { return ReportsManager.instatce; }
        }

        public String ExportSystemCodes(SystemCodesLookupsType sysCodesLookupsType)
        {
            Context context = Context.currentContext;
            string filePath = string.Empty;
            try
            {
                // The preferred report folder is used only when every link in the chain is set and
                // the folder exists; otherwise PersistenceHelper.GetAppDataPath builds the path
                // from the user name and the same file name.
                UserPreferences userPref = context.User.RetrieveUserOption();
                //To Check Whether the UserPref is assigned or not 
                if (userPref != null && userPref.General != null && userPref.General.SynchReportPath != null && LongPaths.Directory.Exists(userPref.General.SynchReportPath))
                {
                    filePath = userPref.General.SynchReportPath;
                    // The name joins the user name, the localized SyncRpt_UpdateLog text and the
                    // local time, with slashes and colons turned into dots so it is a legal file
                    // name; a time of 14:05:09 becomes 14.05.09.
                    filePath = filePath + "\\" + CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Context.currentContext.User.Username) + " " + ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.Now.ToLocalTime().ToString().Replace("/", ".").Replace(":", ".") + ".xls";
                }
                else
                {
                    filePath = PersistenceHelper.GetAppDataPath(context.User.Name, CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(Context.currentContext.User.Username) + " " + ILResources.GetString("SyncRpt_UpdateLog") + " - " + DateTime.Now.ToLocalTime().ToString().Replace("/", ".").Replace(":", ".") + ".xls");
                }
                // Passing false overwrites any file already at that path; every later row goes
                // through streamWriter.
                streamWriter = LongPaths.File.CreateStreamWriter(filePath, false, new System.Text.UTF32Encoding()); //filePath store file path to write data
                // DocumentTypes, Roles and Users get three columns; the rest add exchange ID and
                // name columns. Every line ends with a tab.
                if (sysCodesLookupsType == SystemCodesLookupsType.DocumentTypes || sysCodesLookupsType == SystemCodesLookupsType.Roles || sysCodesLookupsType == SystemCodesLookupsType.Users)
                {
                    streamWriter.WriteLine("ObjectType\tObjectName\tObjectId\t");
                }
                else
                {
                    streamWriter.WriteLine("Exchange_ID\tExchange_Name\tObjectType\tObjectName\tObjectId\t");
                }

                IWorkspace[] workspaceArray = context.User.getWorkspaceList();
                for (int index = 0; index < workspaceArray.Length; index++)
                {
                    string workspaceLocalizedName = workspaceArray[index].DisplayName;
                    workspaceLocalizedName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspaceLocalizedName);

                    // Cabinets needs no server call: each workspace is itself the row, with its ID
                    // and name filling both the exchange and object columns.
                    if (SystemCodesLookupsType.Cabinets == sysCodesLookupsType)
                    {
                        streamWriter.WriteLine(workspaceArray[index].WorkSpaceID + "\t" + workspaceLocalizedName + "\tExchange" + "\t" + workspaceLocalizedName + "\t" + workspaceArray[index].WorkSpaceID + "\t");
                    }
                    else
                    {
                        //Call Report Mtd thats calls WS:GWS, WS:Content Call
                        PrepareReport(workspaceArray[index] as AbstractWorkspace, sysCodesLookupsType);
                    }
                }
                streamWriter.Close();
            }
            catch (Exception ex)
            {
                // The error is logged and handed to ILCException.HandleException, and the path set
                // so far is still returned, or an empty string if the failure came first.
                ILCLogging.HandleLogging("Exception raised in Reports Manager ", LogMessageType.All, LogMessagePriority.High);
                ILCException.HandleException(ex);
            }
            return filePath;
        }
        /// <summary>
        /// Groups and Folders each run one helper, All runs both, and any other type writes
        /// nothing; it always returns true.
        /// </summary>
        private bool PrepareReport(AbstractWorkspace workspace, SystemCodesLookupsType sysCodesLookupsType)
        {
            ICommunicator communicator = workspace.getCommunicator();
            ServerReport report;
            switch (sysCodesLookupsType)
            {
                case SystemCodesLookupsType.Groups: report = communicator.GetGroupsInWorkspace(workspace.WorkSpaceID, true);
                    GetEachGroupdetails(workspace, report); break;
                case SystemCodesLookupsType.Folders:
                    IFolder[] tempIfolder = workspace.getTopLevelFolders();
                    GetEachFolderDetails(workspace, tempIfolder, ""); break;
                case SystemCodesLookupsType.All:
                    report = communicator.GetGroupsInWorkspace(workspace.WorkSpaceID, true);
                    GetEachGroupdetails(workspace, report);
                    IFolder[] tempIfolder1 = workspace.getTopLevelFolders();
                    GetEachFolderDetails(workspace, tempIfolder1, "");
                    break;
            }
            return true;
        }

        private void GetEachGroupdetails(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace, ServerReport report)
        {
            foreach (string str in report.WorkspaceGroups.Values)
            {
                string localizedName = workspace.DisplayName;
                localizedName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(localizedName);
                // Group rows leave the object ID column empty, hence the two tabs at the end.
                streamWriter.WriteLine(workspace.WorkSpaceID + "\t" + localizedName + "\t" + "Group" + "\t" +
                                           str + "\t" + "\t");
            }

        }
        /// <summary>
        /// Walks depth first, writing each folder before its children; folderPath holds
        /// backslash-joined names, so top folder A gives \A and its child B gives \A\B. Items that
        /// are not IFolder are skipped.
        /// </summary>
        private void GetEachFolderDetails(IWorkspace workspace, IContent[] Folders, string folderPath)
        {

            for (int index = 0; index < Folders.Length; index++)
            {
                if (Folders[index] is IFolder)
                {
                    streamWriter.WriteLine(workspace.WorkSpaceID + "\t" + CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspace.DisplayName) + "\t" + "Folder" + "\t" +
                           folderPath + "\\" + Folders[index].getName() + "\t" + Folders[index].Id.Index + "\t");
                    if ((Folders[index] as IFolder).Children != null)
                    {
                        GetEachFolderDetails(workspace, (Folders[index] as IFolder).Children, folderPath + "\\" + Folders[index].getName());
                    }
                }
            }
        }
        private string exportDataIntoExcelFile() { return string.Empty; }

        /// <summary>
        /// Set by ExportSystemCodes and used by the row-writing helpers; valid only between its
        /// creation and Close.
        /// </summary>
        private TextWriter streamWriter;
    }
}
