/*
 * Builds the distribution's list of items from the first table of the imported spreadsheet data
 * set, then validates every item. For the ReplaceDocument, SpreadSheet and
 * UpdatePreferenceOverRide types, it first loads the bound workspace by ID. Each in-range row then
 * becomes an item whose file name, title, group and folder are built from configured before-text,
 * mapped column value and after-text. One folder-path template is derived from the example target
 * folder and filled in per item. The Custom type hands item creation to
 * CreatePDFDelimiterPostingItems instead. IsRowNameMatch and GetFilteredFolderIds narrow the
 * workspace folders to those named after unique-column values, so only their documents are
 * fetched, and GetMatchingDocument then looks for an existing document at each item's target path
 * and file name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.ObjectImpl.Jobs;
using System.Data;
using System.Linq;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution
    {
        #region IDistribution Members

        /// <summary>
        /// Creates the distribution items.
        /// </summary>
        public void CreateDistributionItems()
        {
            // Shared across all rows: the first row that marks a segment of the example path sets
            // it, later rows then skip template detection, and afterwards it decides how every
            // item's TargetFolderPath is filled.
            bool isFolderPathWithVariable = false;
            // Only the first table of this data set is read; if it has no tables, no spreadsheet
            // items are created.
            DataSet ds = this.dataFileSource.excelDS;
            // The list is replaced, so each call rebuilds the items from scratch rather than
            // adding to earlier ones.
            distributionItems = new List<DistributionItem>();
            AbstractWorkspace workspace = null;
            string workspaceIdMessage = null;
            DocumentAlertSubjectMessage documentAlertSubjectMessage = null;
            // A 1-based position in the table, compared with FirstRowToImport and LastRow after
            // both are shifted by dsColumnHeaderDifference. For example, with FirstRowToImport 3,
            // LastRow 10 and a difference of 1, only rows at positions 2 to 9 become items.
            int index = 1;
            // For these two types the template field list is replaced by a single field mapped to
            // the unique column. The per-column loop below then stores only that column's value as
            // the item's template value.
            if (this.distributionType == Lanvivio.Common.Utilities.DistributionType.ReplaceDocument
                ||this.distributionType == DistributionType.UpdatePreferenceOverRide)
            {
                TemplateField tf = new TemplateField();
                tf.MappedExcelField = this.dataFileSource.UniqueExcelField;
                tf.Name = this.dataFileSource.UniqueExcelField;
                this.templateFileSource.TemplateFields = new TemplateField[] { tf };
            }          
            if (this.distributionType == Lanvivio.Common.Utilities.DistributionType.ReplaceDocument
               || this.distributionType == Lanvivio.Common.Utilities.DistributionType.SpreadSheet||
               this.distributionType == Lanvivio.Common.Utilities.DistributionType.UpdatePreferenceOverRide)

            {
                // A workspace that is not found does not stop processing: its error code is stored
                // on every item, and later steps check workspace for null before using it.
                workspace = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.GetWorkspaceById(this.DistributionSettings.WorkspaceID);
                WorkspaceSettings wsSettings = null;
                if (workspace == null)
                    workspaceIdMessage = "FileSplit_WorkspaceNotFoundWithSpecifiedID";
                else
                {
                    #region Get the Workspace Settings
                    // ARC workspaces load folders and documents only when nothing is loaded yet,
                    // or only documents when just the folders were loaded, so a fully loaded cache
                    // is reused.
                    if (workspace.ArcEnabled)
                    {
                        if (!workspace.isLoaded())
                        {
                            workspace.GetOnlyFolders(true);
                            workspace.GetOnlyDocuments();
                        }
                        else if (workspace.isLoaded() && workspace.OnlyFoldersLoaded)
                        {
                            workspace.GetOnlyDocuments();
                        }
                        //While creating Distribution,We should know FLUP is enabled or not
                        isFlupEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
                        if (!IsFlupEnabled)
                        {
                            List<string> folderIds = new List<string>();
                            // GetFilteredFolderIds appends to the list it is given and returns
                            // that same list, so only folders whose names appear in the unique
                            // column are considered.
                            folderIds = GetFilteredFolderIds(folderIds, workspace, DistributionSettings.ExampleTargetFolder);
                            //retrieve the docs in the specificed folders
                            if (folderIds != null && folderIds.Count() > 0)
                            {
                                // Duplicate IDs are removed before the documents of those folders
                                // are requested in a single call.
                                folderIds = folderIds.Distinct().ToList();
                                workspace.RetrieveDocumentsBySmartFilters(folderIds, false);
                            }
                        }
                        //To validate folderpermission(Ability to add existing group) for FLUP enabled workspaces,
                        //We are fetching Groups of each  workspace in Validation.
                        if (!workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission)
                        {
                            // Workspace groups are fetched only when the restriction setting is
                            // off.
                            workspace.GetWorkspaceGroups(false);
                        }
                    }
                    else
                    {
                        // Non-ARC workspaces are refreshed from the server as a whole instead of
                        // folder by folder.
                        workspace.RetrieveWorkspaceFromServer();
                    }
                    wsSettings = workspace.GetWorkspaceSettings();
                    this.workspaceName = workspace.getDisplayName();
                    
                    if (!IsFlupEnabled)
                    {
                        // Loaded only when the restriction is off; otherwise it stays null and
                        // default subjects fall back to the resource text.
                        documentAlertSubjectMessage = workspace.GetDocumentAlertSubjectMessage(Lanvivio.Common.DocumentAlertType.Create);
                    }
                    #endregion
                }
                #region Validate the Target Folder Path
                string targetFolderMessage = null;
                string[] folders = null;
                // The example target folder is split on backslashes into path segments. If it is
                // empty, folders stays null and every item carries the FileSplit_TargetFolderPath
                // error code.
                if (!string.IsNullOrEmpty(this.DistributionSettings.ExampleTargetFolder))
                    folders = this.DistributionSettings.ExampleTargetFolder.Split(new char[] { '\\' });
                else
                     targetFolderMessage = "FileSplit_TargetFolderPath";
                #endregion
                #region Iterate Excel and Set the distribution item values
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A row becomes an item only if its unique-column cell is not null and its
                        // position lies inside the import range.
                        if ((!row.IsNull(this.dataFileSource.UniqueExcelField))
                                && (index >= (this.dataFileSource.FirstRowToImport - this.dataFileSource.dsColumnHeaderDifference)
                                && (index <= (this.dataFileSource.LastRow - this.dataFileSource.dsColumnHeaderDifference)))
                                && (this.DistributionSettings != null ))
                        {
                           
                            // The total shown in the progress text is the shifted LastRow, not the
                            // number of rows in the table.
                            CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString(
                                "FS_ProgressMessageCreatingPostingItems").Replace(
                                "<CreationCounter>", index.ToString()).Replace(
                                "<TotalCount>", (this.dataFileSource.LastRow - this.dataFileSource.dsColumnHeaderDifference).ToString()),
                                index,
                                Lanvivio.Common.ProcessingStatus.InProgress
                                );
                            // Each item is brought online, registered under this distribution's
                            // workspace ID and parented to it before any of its fields are set.
                            DistributionItem di = new DistributionItem();
                            di.online();
                            di.register(this.Id.WorkspaceId);
                            di.Parent = this;
                            di.Status = DistributionItemStatus.Created;
                            di.FolderNameErrorCode = targetFolderMessage;
                            di.TemplateFieldValues = new List<TemplateFieldValue>();
                            di.WorkspaceId = this.DistributionSettings.WorkspaceID;
                            di.WorkspaceIDErrorCode = workspaceIdMessage;
                            // Every row assigns the same settings value, so the distribution ends
                            // up with the configured workspace ID.
                            this.workspaceId = di.WorkspaceId;
                            // Workspace flags are copied only when the workspace was found.
                            if (workspace != null)
                            {
                                di.IsDRMEnabled = workspace.IsDRMEnabled;
                                di.IsEffectiveDateEnabled = workspace.WorkspaceSettings.EffectiveDateEnabled;
                                di.IsArcEnabled = workspace.ArcEnabled;
                                di.IsFlupEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
                            }
                            if (wsSettings != null)
                            {
                                if (wsSettings.EffectiveDateEnabled)
                                {
                                    di.EffectiveDate = this.DistributionSettings.EffectiveDate;
                                }
                            }
                            if (distributionSettings != null)
                            {
                                di.ApplyPermissions = this.DistributionSettings.ApplyPermissions;
                                di.AssignPermissionsOnExecution = this.DistributionSettings.AssignPermissionsOnExecution;
                                // When folder permissioning is enabled, folder permissions apply
                                // exactly when document permissions do not.
                                if (workspace != null && workspace.WorkspaceSettings.FolderPermissioningEnabled)                                
                                    di.ApplyFolderPermissions = !di.ApplyPermissions;
                                
                            }
                            // Every column is checked against every template field, so the cost
                            // per row is columns times fields.
                            foreach (DataColumn col in ds.Tables[0].Columns)
                            {
                                if (this.templateFileSource.TemplateFields != null)
                                {
                                    if (distributionType == DistributionType.SpreadSheet ||
                                        distributionType == DistributionType.ReplaceDocument ||
                                        distributionType == Lanvivio.Common.Utilities.DistributionType.UpdatePreferenceOverRide)
                                    {
                                        foreach (ITemplateField tf in this.templateFileSource.TemplateFields)
                                        {
                                            #region Unique Excel Field for Excel base Posting
                                            // The naming block runs once per row, when the loop
                                            // reaches the unique column, whichever template field
                                            // is current.
                                            if (this.dataFileSource.UniqueExcelField == col.ColumnName && row[col] != null)
                                            {
                                                    // The trimmed unique value is kept because
                                                    // GetMatchingDocument reads the document extension
                                                    // from it in override mode.
                                                    di.MappingColumnName = row[col].ToString().Trim();
                                                    // The file name is before-text, then the mapped
                                                    // column value, then after-text, trimmed. For
                                                    // example, "Stmt_" + "1001" + "_Q1" gives
                                                    // "Stmt_1001_Q1".
                                                    if (!string.IsNullOrEmpty(this.DistributionSettings.FileNameasPDF.UseMapingColumn) && row[this.DistributionSettings.FileNameasPDF.UseMapingColumn] != null)
                                                    {
                                                        string filename = string.Empty;
                                                        filename = row[this.DistributionSettings.FileNameasPDF.UseMapingColumn].ToString().Trim();
                                                        if (distributionType == DistributionType.UpdatePreferenceOverRide)
                                                        {
                                                            // When the file-name column is the unique column
                                                            // itself in override mode, its extension is dropped:
                                                            // "report.pdf" becomes "report". GetMatchingDocument
                                                            // adds the extension back from MappingColumnName.
                                                            if (this.dataFileSource.UniqueExcelField == this.DistributionSettings.FileNameasPDF.UseMapingColumn)
                                                            {
                                                                filename = Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(filename);
                                                            }
                                                        }
                                                        di.FileName = this.DistributionSettings.FileNameasPDF.BeforeMappingColumnText + filename +
                                                            this.DistributionSettings.FileNameasPDF.AfterMappingColumnText ?? "";
                                                    }
                                                    else
                                                    {
                                                        di.FileName = this.DistributionSettings.FileNameasPDF.BeforeMappingColumnText +
                                                            this.DistributionSettings.FileNameasPDF.AfterMappingColumnText ?? "";
                                                    }
                                                    di.FileName = di.FileName.Trim();
                                                // A publication title is built only for a workspace
                                                // that was found and is not ARC-enabled.
                                                if (workspace != null && !workspace.ArcEnabled)
                                                {
                                                    if (!string.IsNullOrEmpty(this.DistributionSettings.PublicationTitle.UseMapingColumn))
                                                    {
                                                        // The title uses the same before, column and after
                                                        // pattern as the file name.
                                                        di.PublicationTitle = this.DistributionSettings.PublicationTitle.BeforeMappingColumnText + row[this.DistributionSettings.PublicationTitle.UseMapingColumn] +
                                                            this.DistributionSettings.PublicationTitle.AfterMappingColumnText ?? "";
                                                    }
                                                    else
                                                    {
                                                        di.PublicationTitle = this.DistributionSettings.PublicationTitle.BeforeMappingColumnText + this.DistributionSettings.PublicationTitle.AfterMappingColumnText ?? "";
                                                    }
                                                    di.PublicationTitle = di.PublicationTitle.Trim();
                                                }
                                                if (!string.IsNullOrEmpty(this.DistributionSettings.GroupLookup.UseMapingColumn))
                                                {
                                                    // The group name follows the same pattern and is
                                                    // trimmed below.
                                                    di.GroupName = this.DistributionSettings.GroupLookup.BeforeMappingColumnText + row[this.DistributionSettings.GroupLookup.UseMapingColumn] +
                                                        this.DistributionSettings.GroupLookup.AfterMappingColumnText ?? "";
                                                }
                                                else
                                                {
                                                    di.GroupName = this.DistributionSettings.GroupLookup.BeforeMappingColumnText + this.DistributionSettings.GroupLookup.AfterMappingColumnText ?? "";
                                                }
                                                di.GroupName = di.GroupName.Trim();
                               
                                                if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                                {
                                                    // FolderName keeps the before and after text, while
                                                    // FolderColumnValue keeps the raw cell value. The
                                                    // raw value later replaces "<Variable>" in the path
                                                    // template, and FolderName replaces "<FolderName>".
                                                    di.FolderName = this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText + row[this.DistributionSettings.FolderNameLookup.UseMapingColumn] +
                                                        this.DistributionSettings.FolderNameLookup.AfterMappingColumnText ?? "";
                                                    di.FolderColumnValue = row[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString();
                                                }
                                                else
                                                {
                                                    di.FolderName = this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText + this.DistributionSettings.FolderNameLookup.AfterMappingColumnText ?? "";
                                                }
                                                di.FolderName = di.FolderName.Trim();

                                                // Each example path segment is compared, ignoring
                                                // case, with this row's folder value, or with the
                                                // before plus after text when there is no value. Any
                                                // matching segment becomes "<Variable>". For
                                                // example, "Clients\ACME\Reports" and the value
                                                // "acme" give "Clients\<Variable>\Reports".
                                                if (!isFolderPathWithVariable && folders != null && folders.Length > 0 && this.DistributionSettings.FolderNameLookup.UseMapingColumn != null)
                                                {
                                                    for (int i = 0; i < folders.Length; i++)
                                                    {
                                                        if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn) &&
                                                            row[this.DistributionSettings.FolderNameLookup.UseMapingColumn] != null &&
                                                            !string.IsNullOrEmpty(row[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString()))
                                                        {
                                                            if (folders[i].ToUpper() == row[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString().ToUpper())
                                                            {
                                                                folders[i] = "<Variable>";
                                                                isFolderPathWithVariable = true;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (folders[i].ToUpper() == this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText.ToUpper() +
                                                                (this.DistributionSettings.FolderNameLookup.AfterMappingColumnText ?? "").ToUpper())
                                                            {
                                                                folders[i] = "<Variable>";
                                                                isFolderPathWithVariable = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (this.DistributionSettings.IsCreateFolder && !isFolderPathWithVariable)
                                                {
                                                    // With no example path but folder creation on, a
                                                    // one-segment template is made from the folder name,
                                                    // with the column value swapped for "<Variable>".
                                                    // For example, "Acct-1001" with the value "1001"
                                                    // gives "Acct-<Variable>".
                                                    if (folders == null || folders.Length == 0)
                                                    {
                                                        folders = new string[1];
                                                        if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                                        {
                                                            if (!string.IsNullOrEmpty(row[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString()))
                                                            {
                                                                folders[0] = di.FolderName.Replace(row[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString(), "<Variable>");
                                                            }
                                                            else
                                                            {
                                                                folders[0] = di.FolderName;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            folders[0] = di.FolderName;
                                                        }
                                                        isFolderPathWithVariable = true;
                                                    }
                                                }
                                            }
                                            #endregion

                                            // A template value is added for the first template
                                            // field mapped to this column only; the break leaves
                                            // the field loop, so other fields mapped to the same
                                            // column get no value.
                                            if (tf.MappedExcelField == col.ColumnName)
                                            {
                                               
                                                TemplateFieldValue tfv = new TemplateFieldValue();
                                                tfv.Parent = di;
                                                tfv.FieldDetails = tf;
                                                if (row[col] != null)
                                                {
                                                    // The stored value is trimmed, matching how the
                                                    // unique value was read.
                                                    tfv.FieldValue = row[col].ToString().Trim();
                                                }
                                                tfv.IsValid = true;

                                                if (!tfv.IsValid)
                                                {
                                                    di.IsValid = false;
                                                }
                                                // Each value is brought online and registered under
                                                // its item's workspace ID, like the item itself.
                                                tfv.online();
                                                tfv.register(di.Id.WorkspaceId);
                                                di.TemplateFieldValues.Add(tfv);
                                                break;
                                            }
                                        }
                                        
                                    }
                                }
                            }
                            // A single invalid item marks the whole distribution invalid.
                            if (!di.IsValid)
                            {
                                this.IsValid = false;
                            }
                            // These settings are copied to every item unchanged, after the
                            // per-column work.
                            di.Permission = this.DistributionSettings.Permission;
                            di.PreventPrinting = this.DistributionSettings.PreventPrinting;
                            di.OverridePreferenceImmediateAlert = this.DistributionSettings.OverrideUserAlertPreference;
                            di.PreventSaving = this.DistributionSettings.PreventSaving;
                            di.SendAlert = this.DistributionSettings.SendAlertOption;
                            // The alert preference override stays available only for the SendAlert
                            // and DowloadEmail options. For any other option, both the enabled
                            // flag and the override are cleared.
                            if (di.SendAlert == SendAlertType.SendAlert || di.SendAlert == SendAlertType.DowloadEmail)
                            {
                                di.OverridePreferenceImmediateAlertEnabled = true;
                            }
                            else
                            {
                                di.OverridePreferenceImmediateAlertEnabled = false;
                                di.OverridePreferenceImmediateAlert = false;
                            }
                            di.Status = DistributionItemStatus.Created;
                            di.Upload = this.DistributionSettings.Upload;
                            di.WorkspaceName = this.workspaceName;
                            if (workspace != null)
                                di.exchangeHost = workspace.getHost();
                            // This runs inside the row loop, so it is repeated for every item that
                            // is created.
                            if (this.DistributionSettings != null && this.DistributionSettings.IsDefaultSubject && string.IsNullOrEmpty(this.DistributionSettings.Subject))
                            {
                                this.DistributionSettings.UpdateIsDefaultSubject(this.DistributionSettings.IsDefaultSubject);
                            }
                            if (this.DistributionSettings != null && this.DistributionSettings.IsDefaultMessage && string.IsNullOrEmpty(this.DistributionSettings.Message))
                            {
                                this.DistributionSettings.UpdateIsDefaultMessage(this.DistributionSettings.IsDefaultMessage);
                            }

                            // An empty subject gets the resource subject text. When a message
                            // exists, the block below overwrites it.
                            if (string.IsNullOrEmpty(this.DistributionSettings.Subject) )
                            {
                                di.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Doc"));
                            }
                            // Subject and message are copied only when at least one is set. A
                            // default subject is built from the workspace's alert text, or the
                            // resource text when none was loaded, together with the item's file
                            // and workspace names.
                            if (!string.IsNullOrEmpty(this.DistributionSettings.Subject) || !string.IsNullOrEmpty(this.DistributionSettings.Message))
                            {

                                if (this.DistributionSettings.IsDefaultSubject)
                                {
                                    if (documentAlertSubjectMessage != null)
                                    {
                                        di.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(documentAlertSubjectMessage.DocumentAlertSubjectText,di.FileName,di.WorkspaceName);
                                    }
                                    else
                                    {
                                        di.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), di.FileName, di.WorkspaceName);
                                    }
                                }
                                else
                                {
                                    di.Subject = CommonUtilities.TruncateAlertSubject(this.DistributionSettings.Subject);
                                }
                                di.Message = this.DistributionSettings.Message;
                                di.IsDefaultMessage = this.DistributionSettings.IsDefaultMessage;
                                di.IsDefaultSubject = this.DistributionSettings.IsDefaultSubject;
                            }
                            distributionItems.Add(di);
                        }
                        // The counter advances for every row, including skipped ones, so the range
                        // test follows the row's position in the table.
                        index++;
                    }
                }
                #region Updating the TargetFolderPath of DistributionItem based on Variable and ExampleFolder in PostingSettings
                // The path template is assembled once, after all rows are done, and applied to
                // every item.
                if (folders != null && folders.Length > 0)
                {

                    string filteredfoldername = string.Empty;
                    // Only the last "<Variable>" is renamed "<FolderName>"; any earlier ones stay
                    // as they are. For example, "Clients\<Variable>\<Variable>" becomes
                    // "Clients\<Variable>\<FolderName>".
                    for (int i = folders.Length - 1; i >= 0; i--)
                    {
                        if (folders[i] == "<Variable>")
                        {
                            folders[i] = "<FolderName>";
                            break;
                        }
                    }

                    // Segments are joined with backslashes and the trailing separator is trimmed.
                    for (int i = 0; i < folders.Length; i++)
                    {
                        filteredfoldername = filteredfoldername + folders[i] + "\\";
                    }
                    filteredfoldername = filteredfoldername.TrimEnd(new char[] { '\\' });

                    foreach (DistributionItem di in this.distributionItems)
                    {
                        if (isFolderPathWithVariable)
                        {
                            // For example, the template "Clients\<FolderName>" with the folder
                            // name "Acct-1001" gives "Clients\Acct-1001".
                            di.TargetFolderPath = filteredfoldername.Replace("<Variable>", di.FolderColumnValue).Replace("<FolderName>", di.FolderName);
                        }
                        else if (!string.IsNullOrEmpty(di.FolderName))
                        {
                            // With no variable segment, a non-empty folder name is added as a
                            // subfolder of the example path.
                            di.TargetFolderPath = filteredfoldername + "\\" + di.FolderName;
                        }
                        else
                        {
                            di.TargetFolderPath = filteredfoldername;
                        }
                    }
                }
                else
                {
                    foreach (DistributionItem di in this.distributionItems)
                    {
                        // With no example path and no created template, the target is just the
                        // item's folder name.
                        di.TargetFolderPath = di.FolderName;
                    }
                }

                // Matching documents are looked up only after every TargetFolderPath is set,
                // because GetMatchingDocument needs it. The lookup is skipped under the
                // restriction setting.
                if (distributionItems != null && distributionItems.Count > 0 && !IsFlupEnabled)
                {
                    foreach (DistributionItem distributionItem in distributionItems)
                    {
                        if (GetMatchingDocument(distributionItem, workspace) != null)
                        {
                            distributionItem.isMatchingDocumentFound = true;
                        }
                    }
                }
                #endregion
                #endregion
            }
            
            else if (this.distributionType == Lanvivio.Common.Utilities.DistributionType.Custom)
            {
                CreatePDFDelimiterPostingItems();
            }
            
            #region Validation of the Distribution Item based on the distribution
            // Validation runs for every distribution type, including items built for Custom, with
            // its own 1-based progress counter.
            int count = 1;
            foreach (DistributionItem di in this.distributionItems)
            {
                CurrentJob.UpdateStatus(Lanvivio.Common.ILResources.ILResources.GetString(
                                "FS_ProgressMessageValidatingPostingItems").Replace(
                                "<ValidationCounter>", count.ToString()).Replace(
                                "<TotalCount>", (this.distributionItems.Count).ToString()),
                                count,
                                Lanvivio.Common.ProcessingStatus.InProgress
                                );
                di.ValidateDistributionItem();
                count++;
            }
            if (distributionItems != null)
            {
                // Marks the distribution as modified once its items have been rebuilt.
                MarkDirty();
            }
            #endregion
        }

        /// <summary>
        /// Check whether the column Name is matching with folder name
        /// </summary>
        /// <param name="folderName">string</param>
        /// <returns>bool</returns>
        public bool IsRowNameMatch(string folderName)
        {           
            // Scans every row of the first table, ignoring the import range. It returns true at
            // the first row whose trimmed unique-column value equals folderName exactly, with case
            // counted. Each call is linear in rows times columns.
            bool isMatch = false;
            DataSet ds = this.dataFileSource.excelDS;
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    if ((dataFileSource.UniqueExcelField == col.ColumnName) && (row[col] != null) && (row[col].ToString().Trim() == folderName))
                        isMatch = true;
                    if (isMatch)
                        break;
                }
                if (isMatch)
                    break;
            }
            return isMatch;

        }

        /// <summary>
        /// get the filtered folder id by checking with excel column name in target folder path
        /// Usage:Retrieving ArcDocuments
        /// </summary>
        /// <param name="workspaceFolderIds"></param>
        /// <param name="workspace"></param>
        /// <param name="exampleTargetFolder"></param>
        /// <returns></returns>
        public List<string> GetFilteredFolderIds(List<string> workspaceFolderIds, AbstractWorkspace workspace, string exampleTargetFolder)
        {
            // Finds the first example path segment that equals some unique-column value and treats
            // it as the variable level. It collects folders named after row values at that level,
            // then follows the remaining segments down to their child folders. Finally it appends
            // the folder IDs to workspaceFolderIds.
            bool isMatch = false;
            List<AbstractFolder> workspaceFolders = new List<AbstractFolder>();
            List<AbstractFolder> searchableFolders = null;
            List<AbstractFolder> folders = new List<AbstractFolder>();

            if (!string.IsNullOrEmpty(exampleTargetFolder))
            {
                string[] targetFolderElements = exampleTargetFolder.Split(new char[] { '\\' });
                for (int i = 0; i < targetFolderElements.Length; i++)
                {
                    //Get only relevent folders
                    isMatch = IsRowNameMatch(targetFolderElements[i]);
                    // Only the first matching segment is handled, because the break at the end of
                    // this block leaves the segment loop.
                    if (isMatch)
                    {
                        //TO retrieve the relevent folders when we have multiple levels in example folder path.
                        //In main folder level,get all the folders to search for sub folder
                        if (i == 0)
                        {
                            // When the variable is the top segment, the candidates are the
                            // workspace's top-level folders named after any row value.
                            IFolder[] ifolders = workspace.GetOnlyFolders(false);
                            if (ifolders != null && ifolders.Length > 0)
                            {
                                folders.Clear();
                                foreach (AbstractFolder var in ifolders)
                                {
                                    if (IsRowNameMatch(var.Name))
                                        folders.Add(var);
                                }
                            }
                        }
                        else
                        {
                            // At deeper levels, the candidates are the folders found under the
                            // previous segment, again kept only when their names match a row
                            // value.
                            searchableFolders = WSBHelper.GetFolderByPath(targetFolderElements[i - 1],
                                this.DistributionSettings.WorkspaceID, exampleTargetFolder, i, workspaceFolders, true);
                            if (searchableFolders != null && searchableFolders.Count > 0)
                            {
                                folders.Clear();
                                foreach (AbstractFolder var in searchableFolders)
                                {
                                    if (IsRowNameMatch(var.Name))
                                        folders.Add(var);
                                }
                            }
                        }
                        // The remaining segments are followed one level at a time. The folder set
                        // is replaced only when children are found, so a missing level leaves the
                        // previous set in place.
                        for (int j = i + 1; j < targetFolderElements.Length; j++)
                        {
                            searchableFolders = WSBHelper.GetChildFolderByPath(folders, targetFolderElements[j], workspaceFolders);
                            if (searchableFolders != null && searchableFolders.Count > 0)
                            {
                                folders.Clear();
                                foreach (AbstractFolder var in searchableFolders)
                                    folders.Add(var);
                            }
                        }
                        if(folders!= null && folders.Count >0)
                        {
                            foreach (AbstractFolder var in folders)
                                workspaceFolderIds.Add(var.CurrentID);
                        }
                        break;
                    }                    
                }

                if (!isMatch)
                {
                    // When no segment matches a row value, the folders found for the last segment
                    // are filtered by name against the row values instead.
                    searchableFolders = WSBHelper.GetFolderByPath(targetFolderElements[targetFolderElements.Length - 1],
                                this.DistributionSettings.WorkspaceID, exampleTargetFolder, 0, workspaceFolders, false);
                    foreach (AbstractFolder var in searchableFolders)
                    {
                        isMatch = IsRowNameMatch(var.Name);
                        if (isMatch)
                        {
                            workspaceFolderIds.Add(var.CurrentID);
                        }                        
                    }
                }                
            }
            else
            {
                // With no example path, only top-level folders named after a row value are
                // returned.
                foreach (AbstractFolder var in workspace.GetOnlyFolders(false))
                {
                    // Get only relevent folders
                    isMatch =IsRowNameMatch(var.Name);
                    if (isMatch)
                    {
                        workspaceFolderIds.Add(var.CurrentID);
                    }
                }
            }
            return workspaceFolderIds;
        }

        /// <summary>
        /// To update the Target Folder path based on the target path in configured settings
        /// This method is to check whether target path is in target path in configured settings
        /// which will avoid the retrieving of Docs
        /// </summary>
        /// <param name="distributionItem"></param>
        /// <param name="workspace"></param>
        /// <param name="workspaceId"></param>
        internal void UpdateTargetFolderPath(DistributionItem distributionItem, AbstractWorkspace workspace, string workspaceId)
        {
            // The restriction setting is refreshed from the workspace on every call, before the
            // conditions below read it.
            isFlupEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
           
            if (!IsFlupEnabled && distributionItem != null && distributionItem.Parent != null
                            && workspace != null
                            && !string.IsNullOrEmpty(distributionItem.TargetFolderPath)
                            && workspace.ArcEnabled
                            && !string.IsNullOrEmpty(distributionItem.FileName)
                )
            {
                string targetFolderPath = string.Empty;
                if (!string.IsNullOrEmpty(this.DistributionSettings.ExampleTargetFolder))
                {
                    if (this.DistributionSettings.ExampleTargetFolder != distributionItem.TargetFolderPath)
                    {
                        // The item's own path is used only when it differs from the example.
                        // Otherwise targetFolderPath stays empty, and GetFilteredFolderIds
                        // searches the top-level folders.
                        targetFolderPath = distributionItem.TargetFolderPath;
                        //User imports an automated workspace and binds it with a distribution and immediately clicks on 
                        //update target path and retrieves the folders and updates it in config. 
                        //At this time the automated workspace is enabled for folder only and not doc level.
                        //The user then goes to arc and enables the doc level for the workspace and then goes back to distribution
                        //and checks for the matching doc and the system would not show any document as there would be no doc in the
                        //loaded cache since DownloadDocuments flag is already set to true when the user retrieved the folders for update
                        //config saved in the binded WS.
                        //So, we have to clear the DownloadDocuments flag in cache workspace to fetch the latest document information (IntegrationID).

                        //Clear the DownloadDocument flag.
                        AbstractWorkspace wl = (AbstractWorkspace)Lanvivio.Platform.Context.currentContext.User.getWorkspace(workspaceId);
                        // The flag is cleared on the workspace object returned by getWorkspace for
                        // this ID, so the next document retrieval fetches current document
                        // information.
                        if (wl != null)
                        {
                            wl.ClearDownloadDocumentsFlag();
                        }
                    }
                    
                    List<string> folderIds = new List<string>();
                    // Documents are fetched only for the filtered folders, once duplicates have
                    // been removed.
                    folderIds = GetFilteredFolderIds(folderIds, workspace, targetFolderPath);
                    if (folderIds != null && folderIds.Count() > 0)
                    {
                        folderIds = folderIds.Distinct().ToList();
                        workspace.RetrieveDocumentsBySmartFilters(folderIds, false);
                    }
                }                
            }
        }
/// <summary>
   /// To Get Matching document based on URL and Document Name in arc workspace
   /// </summary>
        /// <param name="distributionItem"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        internal IDocument GetMatchingDocument(DistributionItem distributionItem, AbstractWorkspace workspace)
        {
            // Returns the first ARC document whose full path equals the item's target path plus
            // file name, ignoring case. It returns null if the preconditions fail or nothing
            // matches.
            IDocument document = null;
            try
            {
                if (distributionItem != null && distributionItem.Parent != null
                    && workspace != null
                    && !string.IsNullOrEmpty(distributionItem.TargetFolderPath) && workspace.ArcEnabled 
                    && !string.IsNullOrEmpty(distributionItem.FileName))
                {
                    // Get Target Url without \ as prefix and with \ as postfix
                    string url = distributionItem.TargetFolderPath;
                    // Only one leading backslash is removed, and a trailing one is added. For
                    // example, "\Clients\Acct-1001" becomes "Clients\Acct-1001\".
                    if (url.StartsWith("\\"))
                        url = url.Remove(0, 1);
                    if (!url.EndsWith("\\"))
                        url += "\\";

                    //Get Document Name with .pdf as postfix
                    string documentName = distributionItem.FileName;
                    // Outside override mode ".pdf" is appended unless the name already ends with
                    // it, with case ignored. So "Stmt_1001" becomes "Stmt_1001.pdf", while "x.PDF"
                    // is left as it is.
                    if (this.DistributionType != DistributionType.UpdatePreferenceOverRide)
                    {
                        if (!documentName.ToLower().EndsWith(".pdf"))
                            documentName += ".pdf";
                    }
                    else
                    {
                        // In override mode the extension comes from the lowercased unique value
                        // with newlines removed. For example, "Report.XLSX" gives ".xlsx", and
                        // "Report" becomes "Report.xlsx". This EndsWith check counts case.
                        string mappingColumnName = distributionItem.MappingColumnName.Replace("\n", string.Empty).ToLower();
                        if (!documentName.EndsWith(Path.GetExtension(mappingColumnName)))
                            documentName += Path.GetExtension(mappingColumnName);
                    }

                    //split the url and get first folder details
                    char[] delimiters = new char[] { '\\' };
                    // Only the first segment is used to pick the top-level folder; the deeper
                    // levels are covered by the flat content list.
                    string[] folderElements = url.Split(delimiters);

                    //get all the folders in a workspace and perform search based on the url. 
                   //This method is called after retrieving docs and folders. 
                    //so, we not getting the filtered folders by hitting the server.
                    if (folderElements != null && folderElements.Length > 0)
                    {
                        // Uses the folders already loaded, so it relies on folders and documents
                        // having been retrieved first.
                        IFolder[] wsFolders = workspace.GetOnlyFolders(false);
                        if (wsFolders != null && wsFolders.Length > 0)
                        {
                            //Perform search based on first folder
                            IFolder firstFolder = Array.Find(wsFolders, folderObj => (string.Compare(folderObj.getName(), folderElements[0], true) == 0));
                            // The top-level folder is matched by name with case ignored; without
                            // one, the method returns null.
                            if (firstFolder != null)
                            {
                                //Get all contents of folder
                                IBusinessObject[] contentList = workspace.GetFlatContentList(new IBusinessObject[] { firstFolder });
                                // The flat content list of that folder is searched in order, and
                                // the first document that matches is returned.
                                if (contentList != null && contentList.Length > 0)
                                {
                                    //Loop content list, get the document content and perform search.
                                    foreach (IBusinessObject content in contentList)
                                    {


                                        // The candidate path is WorkspacePath, a backslash, Name
                                        // and Extension, compared with the URL plus document name,
                                        // ignoring case.
                                        if (content is AbstractDocument &&
                                            string.Compare((((content as
                                            AbstractDocument).WorkspacePath +
                                            "\\" + (content as
                                            AbstractDocument).Name) +
                                            (content as
                                            AbstractDocument).Extension), url + documentName, true) == 0)
                                        {
                                            document = content as IDocument;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {

                // Exceptions go to the shared handler instead of propagating, and the method then
                // returns whatever document was found so far, usually null.
                ILCException.HandleException(ex);
            }
            return document;
        }
        #endregion
    }
}
