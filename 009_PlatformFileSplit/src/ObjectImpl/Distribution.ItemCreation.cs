/*
 * Builds the posting items of a distribution from the rows of the loaded Excel data set and then
 * validates each one. CreateDistributionItems loads the target workspace and turns each in-range
 * row into a DistributionItem. The item's file name, group, folder and alert text come from the
 * distribution settings' before/after text around a mapped column, and every item's target folder
 * path is derived from the example target folder. GetFilteredFolderIds and IsRowNameMatch find
 * workspace folders whose names appear in the unique Excel column, so documents are retrieved only
 * for those folders. GetMatchingDocument then flags items whose file already exists at their
 * target path, and UpdateTargetFolderPath repeats the folder-based document retrieval for a single
 * item.
 */
namespace PlatformFileSplit.ObjectImpl
{
    using FileSplitResources;
    using Lanvivio.Common;
    using Lanvivio.Common.BAL.Logging;
    using Lanvivio.Common.BAL.Utilities;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.ExtImpl.Query;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.FileSplit;
    using Lanvivio.Common.BusinessObject.Query;
    using Lanvivio.Common.DataObject;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.ProceduralLogic.WebServices;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Log;
    using Lanvivio.Common.Utilities.LongPaths;
    using Lanvivio.Platform;
    using Lanvivio.Platform.Exceptions;
    using Lanvivio.Platform.FileSplit.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.Jobs;
    using PlatformFileSplit.DataObjectImpl;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using LongPath = Lanvivio.Common.Utilities.LongPaths;

    public partial class Distribution : AbstractFileSplitBusinessObject, Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution
    {
        /// <summary>
        /// Creates the Distribution Items based on the Data in Excel and the current Distribution Settings. It also
        /// checks the validity of the particular Distribution Item.
        /// </summary>
        public void CreateDistributionItems()
        {
            // Set once some row's folder column value is found in the example target folder, or
            // once the create-folder template is built; after that no later row changes the path
            // template, and it also decides how each item's TargetFolderPath is formed at the end.
            bool findTargetFolder = false;
            DataSet excelDataSet = dataFileSource.excelDS;
            // The item list is rebuilt on every call, so items from an earlier run are dropped;
            // for a distribution type not handled below, it stays empty.
            distributionItems = new List<DistributionItem>();
            AbstractWorkspace workspace = null;
            string workspaceIDErrorCode = null;
            DocumentAlertSubjectMessage docAlertSubectmesg = null;
            // One-based index of the current row in the first data table; it is advanced for every
            // row, skipped or not, so it can be compared with the import range.
            int creationCounter = 1;
            int validationCounter = 0;
            
            // For the per-row types the template fields are replaced by a single field mapped to
            // the unique Excel column, so the column loop below yields exactly one
            // TemplateFieldValue per item, taken from that column.
            if (this.distributionType == DistributionType.FilePerDataRow || this.distributionType == DistributionType.ExcelFilePerDataRow)
            {
                // Populate Template fields mapping to Excel Column
                TemplateField templateField = new TemplateField { MappedExcelField = dataFileSource.UniqueExcelField, Name = dataFileSource.UniqueExcelField };
                templateFileSource.TemplateFields = new[] { templateField };
            }

            // FilePerDataRow, FilePerWorkspace and ExcelFilePerDataRow are built here from the
            // Excel rows; PDFPerDelimiter is delegated to CreatePDFDelimiterPostingItems, and any
            // other type creates no items.
            if (this.distributionType == DistributionType.FilePerDataRow || this.distributionType == DistributionType.FilePerWorkspace || this.distributionType == DistributionType.ExcelFilePerDataRow)
            {
                // Generate the distribution items for ContentPerDataRow and ContentPerWorkspace
                workspace = (AbstractWorkspace)Context.currentContext.User.GetWorkspaceById(this.DistributionSettings.WorkspaceID);
                Lanvivio.Common.BusinessObject.WorkspaceSettings workspaceSetting = null;
                // A missing workspace does not stop item creation: the error code is copied onto
                // every item, and the workspace-derived flags below all become false.
                if (workspace == null)
                {
                    workspaceIDErrorCode = "FileSplit_WorkspaceNotFoundWithSpecifiedID";
                }
                else
                {
                    // For Arc workspaces only the missing parts are loaded: folders and documents
                    // when nothing is loaded yet, documents alone when only folders were loaded.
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

                        // Records the workspace's Flp restriction setting on this distribution
                        // before the IsFlupEnabled checks below, which skip folder-based document
                        // retrieval, alert subject lookup and the matching-document search.
                        this.isFlupEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;

                        if (!this.IsFlupEnabled)
                        {
                            // Loading Documents based on Example Target Folder
                            List<string> workspaceFolderIds = new List<string>();
                            // Collects the ids of folders whose names appear in the unique Excel
                            // column, following the example target folder; duplicates can occur
                            // because several branches of GetFilteredFolderIds add ids.
                            workspaceFolderIds = this.GetFilteredFolderIds(workspaceFolderIds, workspace, this.DistributionSettings.ExampleTargetFolder);
                            if (workspaceFolderIds != null && workspaceFolderIds.Count() > 0)
                            {
                                // Removing duplicate folder ids before making request
                                workspaceFolderIds = workspaceFolderIds.Distinct().ToList();
                                workspace.RetrieveDocumentsBySmartFilters(workspaceFolderIds);
                            }
                        }

                        if (!workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission)
                        {
                            // Loading Workspace Groups
                            workspace.GetWorkspaceGroups();
                        }
                    }
                    else
                    {
                        // Populate Complete Workspace Information from WSB
                        workspace.RetrieveWorkspaceFromServer();
                    }

                    // The workspace name is copied onto each item later, and the create-document
                    // alert template is later used to build each item's default subject.
                    workspaceSetting = workspace.GetWorkspaceSettings();
                    this.workspaceName = workspace.getDisplayName();
                    if (!this.IsFlupEnabled)
                    {
                        docAlertSubectmesg = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                    }
                }

                string TargetFolderPathErrorCode = null;
                string[] parts = null;

                // The example target folder is split on backslashes into path elements, which are
                // later rewritten into a path template; for example "Clients\North\Reports" gives
                // three parts.
                if (!string.IsNullOrEmpty(this.DistributionSettings.ExampleTargetFolder))
                {
                    parts =
                        this.DistributionSettings.ExampleTargetFolder.Split('\\');
                }
                else
                {
                    // Without an example target folder every item carries this error code, and
                    // item paths are then taken from the folder name alone, unless the
                    // create-folder option builds a template.
                    TargetFolderPathErrorCode = "FileSplit_TargetFolderPath";
                }

                if (excelDataSet.Tables.Count > 0)
                {
                    foreach (DataRow dataRow in excelDataSet.Tables[0].Rows)
                    {
                        // A row becomes an item only when its unique column is not null and its
                        // index lies inside the import range shifted by the header difference;
                        // with FirstRowToImport 3, LastRow 10 and a difference of 1, rows 2
                        // through 9 are used.
                        if (!dataRow.IsNull(dataFileSource.UniqueExcelField) && creationCounter >= (dataFileSource.FirstRowToImport - dataFileSource.dsColumnHeaderDifference)
                            && creationCounter <= (dataFileSource.LastRow - dataFileSource.dsColumnHeaderDifference) && this.DistributionSettings != null)
                        {
                            //Updating status to job for each iteration in Post creation
                            this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingPostingItems").Replace("<CreationCounter>", creationCounter.ToString()).Replace("<TotalCount>", (dataFileSource.LastRow - dataFileSource.dsColumnHeaderDifference).ToString()), creationCounter, ProcessingStatus.Scheduled);
                            var distributionItem = new DistributionItem();
                            // The item is brought online and registered under this distribution's
                            // workspace id before any of its fields are set.
                            distributionItem.online();
                            distributionItem.register(this.Id.WorkspaceId);
                            distributionItem.Parent = this;
                            distributionItem.Status = DistributionItemStatus.New;
                            distributionItem.FolderNameErrorCode = TargetFolderPathErrorCode;
                            distributionItem.TemplateFieldValues = new List<TemplateFieldValue>();
                            distributionItem.WorkspaceId = this.DistributionSettings.WorkspaceID;
                            distributionItem.WorkspaceIDErrorCode = workspaceIDErrorCode;
                            // The distribution's own workspace id is overwritten with the settings
                            // value on each created row.
                            this.workspaceId = distributionItem.WorkspaceId;
                            distributionItem.IsDRMEnabled = (workspace != null ? workspace.IsDRMEnabled : false) ;
                            distributionItem.IsEffectiveDateEnabled = workspace != null && workspace.WorkspaceSettings.EffectiveDateEnabled;
                            distributionItem.IsArcEnabled = workspace != null && workspace.ArcEnabled;
                            distributionItem.IsFlupEnabled = workspace != null && workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;

                            // Effective Date
                            if (workspaceSetting != null && workspaceSetting.EffectiveDateEnabled)
                            {
                                distributionItem.EffectiveDate = this.DistributionSettings.EffectiveDate;
                            }

                            // Permission
                            if (this.distributionSettings != null)
                            {
                                distributionItem.ApplyPermissions = this.DistributionSettings.ApplyPermissions;
                                distributionItem.AssignPermissionsOnExecution = this.DistributionSettings.AssignPermissionsOnExecution;

                                // When folder permissioning is on in the workspace, folder
                                // permissions are applied exactly when document permissions are
                                // not.
                                if (workspace != null && workspace.WorkspaceSettings.FolderPermissioningEnabled)
                                {
                                    distributionItem.ApplyFolderPermissions = !distributionItem.ApplyPermissions;
                                }

                                distributionItem.SendMeAlertCopy = this.DistributionSettings.SendMeAlertCopy;
                            }
                           
                            // Every column is checked against every template field; only the
                            // unique column produces the item's names and folder, and a column
                            // mapped to a field produces one TemplateFieldValue before the field
                            // loop stops.
                            foreach (DataColumn dataColumn in excelDataSet.Tables[0].Columns)
                            {
                                if (templateFileSource.TemplateFields != null && (distributionType == DistributionType.FilePerDataRow || this.distributionType == DistributionType.FilePerWorkspace || this.distributionType == DistributionType.ExcelFilePerDataRow))
                                {
                                    foreach (ITemplateField templatefield in this.templateFileSource.TemplateFields)
                                    {
                                        if (dataFileSource.UniqueExcelField == dataColumn.ColumnName && dataRow[dataColumn] != null)
                                        {
                                            // Populating the Mapping Column Name 
                                            distributionItem.MappingColumnName = dataRow[dataColumn].ToString().Trim();
                                            // Populating the proper file name from the distribution settings
                                            if (!string.IsNullOrEmpty(this.DistributionSettings.FileNameasPDF.UseMapingColumn) && dataRow[this.DistributionSettings.FileNameasPDF.UseMapingColumn] != null)
                                            {
                                                string mappingColumnValue = string.Empty;
                                                // The file name is the before text, the trimmed
                                                // mapped value and the after text; with before text
                                                // "Statement_", value "1001" and after text "_Q1"
                                                // the result is "Statement_1001_Q1".
                                                mappingColumnValue = dataRow[this.DistributionSettings.FileNameasPDF.UseMapingColumn].ToString().Trim();
                                                // If user maps attachment column name as file name then return file name without extension.
                                                if (distributionType == DistributionType.ExcelFilePerDataRow && dataFileSource.UniqueExcelField == this.DistributionSettings.FileNameasPDF.UseMapingColumn)
                                                {
                                                    // When the attachment column itself names the file,
                                                    // its extension is dropped, so "Report.xlsx" becomes
                                                    // "Report"; GetMatchingDocument appends the
                                                    // extension again when searching.
                                                    mappingColumnValue = LongPath.Path.GetFileNameWithoutExtension(mappingColumnValue);
                                                }
                                                distributionItem.FileName = this.DistributionSettings.FileNameasPDF.BeforeMappingColumnText + mappingColumnValue + this.DistributionSettings.FileNameasPDF.AfterMappingColumnText ?? "";
                                            }
                                            else
                                            {
                                                // Without a mapped column every item gets the same
                                                // file name, built only from the fixed before and
                                                // after texts.
                                                distributionItem.FileName = this.DistributionSettings.FileNameasPDF.BeforeMappingColumnText + this.DistributionSettings.FileNameasPDF.AfterMappingColumnText ?? "";
                                            }

                                            distributionItem.FileName = distributionItem.FileName.Trim();

                                            // Publication title is only filled for workspaces that
                                            // are not Arc-enabled; Arc items keep it unset.
                                            if (workspace != null && !workspace.ArcEnabled)
                                            {
                                                // Populating the proper Publication Title from the distribution settings
                                                if (!string.IsNullOrEmpty(this.DistributionSettings.PublicationTitle.UseMapingColumn))
                                                {
                                                    distributionItem.PublicationTitle = this.DistributionSettings.PublicationTitle.BeforeMappingColumnText + dataRow[this.DistributionSettings.PublicationTitle.UseMapingColumn] + this.DistributionSettings.PublicationTitle.AfterMappingColumnText ?? "";
                                                }
                                                else
                                                {
                                                    distributionItem.PublicationTitle = this.DistributionSettings.PublicationTitle.BeforeMappingColumnText + this.DistributionSettings.PublicationTitle.AfterMappingColumnText ?? "";
                                                }

                                                distributionItem.PublicationTitle = distributionItem.PublicationTitle.Trim();
                                            }

                                            // Populating the proper Group Name from the distribution settings
                                            if (!string.IsNullOrEmpty(this.DistributionSettings.GroupLookup.UseMapingColumn))
                                            {
                                                // The group name follows the same before/value/after
                                                // pattern, using the raw cell value without trimming
                                                // it first; only the finished name is trimmed.
                                                distributionItem.GroupName = this.DistributionSettings.GroupLookup.BeforeMappingColumnText + dataRow[this.DistributionSettings.GroupLookup.UseMapingColumn] + this.DistributionSettings.GroupLookup.AfterMappingColumnText ?? "";
                                            }
                                            else
                                            {
                                                distributionItem.GroupName = this.DistributionSettings.GroupLookup.BeforeMappingColumnText + this.DistributionSettings.GroupLookup.AfterMappingColumnText ?? "";
                                            }

                                            distributionItem.GroupName = distributionItem.GroupName.Trim();

                                            // Populating the proper Folder Name from the distribution settings
                                            if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                            {
                                                distributionItem.FolderName = this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText + dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn] + this.DistributionSettings.FolderNameLookup.AfterMappingColumnText ?? "";
                                                // The untrimmed folder column value is stored so the
                                                // "<Variable>" placeholder in the target folder
                                                // template can later be replaced with it for this
                                                // item.
                                                distributionItem.FolderColumnValue = dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString();
                                            }
                                            else
                                            {
                                                distributionItem.FolderName = this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText + this.DistributionSettings.FolderNameLookup.AfterMappingColumnText ?? "";
                                            }

                                            distributionItem.FolderName = distributionItem.FolderName.Trim();

                                            // Checkes whether folder name matches with any of the value in first example folder column
                                            if (!findTargetFolder && parts != null && parts.Length != 0 && this.DistributionSettings.FolderNameLookup.UseMapingColumn != null)
                                            {
                                                for (int arrayCount = 0; arrayCount < parts.Length; arrayCount++)
                                                {
                                                    if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn) && dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn] != null && !string.IsNullOrEmpty(dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString()))
                                                    {
                                                        if (parts[arrayCount].ToUpper() == dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString().ToUpper())
                                                        {
                                                            // The parts array itself is changed here, so the
                                                            // substitution is carried into the final template
                                                            // built after the row loop.
                                                            parts[arrayCount] = "<Variable>";
                                                            findTargetFolder = true;
                                                        }
                                                    }
                                                    else
                                                        if (parts[arrayCount].ToUpper() == (this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText.ToUpper() + this.DistributionSettings.FolderNameLookup.BeforeMappingColumnText.ToUpper()))
                                                        {
                                                            parts[arrayCount] = "<Variable>";
                                                            findTargetFolder = true;
                                                        }
                                                }
                                            }
                                            // If match for Folder is not found in Example Target Folder then check "CreateFolder" option is enabled 
                                            else if (this.DistributionSettings.IsCreateFolder && !findTargetFolder)
                                            {
                                                if (parts == null || parts.Length == 0 )
                                                {
                                                    parts = new string[1];
                                                    if (!string.IsNullOrEmpty(this.DistributionSettings.FolderNameLookup.UseMapingColumn))
                                                    {
                                                        if (!string.IsNullOrEmpty(dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString()))
                                                        {
                                                            // The column value inside the folder name is
                                                            // replaced by a placeholder; with before text
                                                            // "Client-" and value "North" the template is
                                                            // "Client-<Variable>", which a later row with
                                                            // "South" turns into "Client-South".
                                                            parts[0] = distributionItem.FolderName.Replace(dataRow[this.DistributionSettings.FolderNameLookup.UseMapingColumn].ToString(), "<Variable>");
                                                        }
                                                        else
                                                        {
                                                            parts[0] = distributionItem.FolderName;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        parts[0] = distributionItem.FolderName;
                                                    }
                                                    // Setting the flag here keeps later rows from
                                                    // rebuilding the template and makes the final loop
                                                    // use placeholder substitution for every item.
                                                    findTargetFolder = true;
                                                }
                                            }

                                        }

                                        // A field mapped to this column receives the row's trimmed
                                        // cell value; the break stops the field loop once one
                                        // field has taken this column.
                                        if (templatefield.MappedExcelField == dataColumn.ColumnName)
                                        {
                                            // Populating the Template Field Value Object- which maps the Field to the Value as read from the Excel
                                            var templateFieldValue = new TemplateFieldValue { Parent = distributionItem, FieldDetails = templatefield };
                                            if (dataRow[dataColumn] != null)
                                            {
                                                templateFieldValue.FieldValue = dataRow[dataColumn].ToString().Trim();
                                            }

                                            templateFieldValue.IsValid = true;
                                            if (!templateFieldValue.IsValid)
                                            {
                                                distributionItem.IsValid = false;
                                            }

                                            // Each field value is brought online and registered
                                            // under the item's workspace id before it is attached
                                            // to the item.
                                            templateFieldValue.online();
                                            templateFieldValue.register(distributionItem.Id.WorkspaceId);
                                            distributionItem.TemplateFieldValues.Add(templateFieldValue);
                                            break;
                                        }
                                    }
                                }
                            }

                            // Any invalid item marks the whole distribution invalid.
                            if (!distributionItem.IsValid)
                            {
                                this.IsValid = false;
                            }

                            if (this.DistributionSettings != null)
                            {
                                distributionItem.Permission = this.DistributionSettings.Permission;
                                distributionItem.PreventPrinting = this.DistributionSettings.PreventPrinting;
                                distributionItem.OverridePreferenceImmediateAlert = this.DistributionSettings.OverrideUserAlertPreference;
                                distributionItem.PreventSaving = this.DistributionSettings.PreventSaving;
                                distributionItem.SendAlert = this.DistributionSettings.SendAlertOption;
                                // Only the Now and NowIfImmediate alert options allow overriding
                                // the user's immediate alert preference; for any other option the
                                // override is switched off and cleared.
                                if (distributionItem.SendAlert == SendAlertType.NowIfImmediate || distributionItem.SendAlert == SendAlertType.Now)
                                {
                                    distributionItem.OverridePreferenceImmediateAlertEnabled = true;
                                }
                                else
                                {
                                    distributionItem.OverridePreferenceImmediateAlertEnabled = false;
                                    distributionItem.OverridePreferenceImmediateAlert = false;
                                }

                                distributionItem.Status = DistributionItemStatus.New;
                                distributionItem.Upload = this.DistributionSettings.Upload;
                            }

                            distributionItem.WorkspaceName = workspaceName;
                            if (workspace != null)
                            {
                                // The host is read from the workspace for each item and left unset
                                // when no workspace was found.
                                distributionItem.exchangeHost = workspace.getHost();
                            }

                            // hydrating the alert subject if it has a default alert subject option to load the default text
                            if (this.DistributionSettings != null && this.DistributionSettings.IsDefaultSubject && string.IsNullOrEmpty(this.DistributionSettings.Subject))
                            {
                                this.DistributionSettings.UpdateIsDefaultSubject(this.DistributionSettings.IsDefaultSubject);
                            }

                            // hydrating the alert message if it has a default alert message option to load the default text
                            if (this.DistributionSettings != null && this.DistributionSettings.IsDefaultMessage && string.IsNullOrEmpty(this.DistributionSettings.Message))
                            {
                                this.DistributionSettings.UpdateIsDefaultMessage(this.DistributionSettings.IsDefaultMessage);
                            }

                            // With no subject in the settings the item gets the resource's
                            // create-document subject, truncated; the block below can still
                            // replace it when a message is set.
                            if (string.IsNullOrEmpty(this.DistributionSettings.Subject))
                            {
                                distributionItem.Subject = CommonUtilities.TruncateAlertSubject(ILResources.GetString("Alert_ARC_Subject_Create_Doc"));
                            }

                            // for ArcIm alert subject and alert message options which contain Subject or Message even though they are default
                            if (!string.IsNullOrEmpty(this.DistributionSettings.Subject) || !string.IsNullOrEmpty(this.DistributionSettings.Message))
                            {
                                // A default subject is built from the workspace's create-document
                                // alert text, or from the resource text when none was loaded,
                                // together with the item's file name and workspace name.
                                if (this.DistributionSettings.IsDefaultSubject)
                                {
                                    if (docAlertSubectmesg != null)
                                    {
                                        distributionItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(docAlertSubectmesg.DocumentAlertSubjectText, distributionItem.FileName, distributionItem.WorkspaceName);
                                    }
                                    else
                                    {
                                        distributionItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), distributionItem.FileName, distributionItem.WorkspaceName);
                                    }
                                }
                                else
                                {
                                    distributionItem.Subject = CommonUtilities.TruncateAlertSubject(this.DistributionSettings.Subject);
                                }

                                distributionItem.Message = this.DistributionSettings.Message;
                                distributionItem.IsDefaultMessage = this.DistributionSettings.IsDefaultMessage;
                                distributionItem.IsDefaultSubject = this.DistributionSettings.IsDefaultSubject;
                            }

                            // Only rows that pass the range and null checks are added;
                            // creationCounter advances for every row regardless.
                            distributionItems.Add(distributionItem);
                        }

                        creationCounter = creationCounter + 1;
                    }
                }

                // A path template exists either from the example target folder or from the
                // create-folder option.
                if (parts != null && parts.Length != 0)
                {
                    string targetFolderPath = string.Empty;

                    // Only the last element that is exactly "<Variable>" becomes "<FolderName>",
                    // so that element takes the item's full folder name, while any earlier
                    // "<Variable>" element takes the raw column value.
                    for (int Partscount = parts.Length - 1; Partscount >= 0; Partscount--)
                    {
                        if (parts[Partscount] == "<Variable>")
                        {
                            parts[Partscount] = "<FolderName>";
                            break;
                        }
                    }

                    for (int arrayCount = 0; arrayCount < parts.Length; arrayCount++)
                    {
                        // The parts are joined with backslashes and the trailing separator is
                        // trimmed, so "Clients", "<FolderName>", "Reports" gives
                        // "Clients\<FolderName>\Reports".
                        targetFolderPath = targetFolderPath + parts[arrayCount] + "\\";
                    }

                    targetFolderPath = targetFolderPath.TrimEnd('\\');
                    foreach (DistributionItem item in distributionItems)
                    {
                        if (findTargetFolder)
                        {
                            // With the template above and an item whose folder name is "South",
                            // the target path becomes "Clients\South\Reports".
                            item.TargetFolderPath = targetFolderPath.Replace("<Variable>", item.FolderColumnValue).Replace("<FolderName>", item.FolderName);
                        }
                        else if (!string.IsNullOrEmpty(item.FolderName))
                        {
                            // When nothing in the example path matched, the folder name is
                            // appended to it; "Clients\Reports" with folder name "North" gives
                            // "Clients\Reports\North".
                            item.TargetFolderPath = targetFolderPath + "\\" + item.FolderName;
                        }
                        else
                        {
                            item.TargetFolderPath = targetFolderPath;
                        }
                    }
                }
                else
                {
                    foreach (DistributionItem item in distributionItems)
                    {
                        // Without any template the item's folder name alone is its target path.
                        item.TargetFolderPath = item.FolderName;
                    }
                }

                if (distributionItems != null && distributionItems.Count>0 && !this.IsFlupEnabled)
                {
                    // Populate IsMatchingDocumentFound flag for each distribution item if distribution is of Arc Workspace type only
                    foreach (DistributionItem distributionItemObj in distributionItems)
                    {
                        // GetMatchingDocument returns null for non-Arc or missing workspaces and
                        // when the path or file name is empty, so only Arc items whose file
                        // already exists at the target path are flagged.
                        if (GetMatchingDocument(distributionItemObj, workspace) != null)
                        {
                            distributionItemObj.isMatchingDocumentFound = true;
                        }
                    }
                }
            }
            else if (this.distributionType == DistributionType.PDFPerDelimiter)
            {
                CreatePDFDelimiterPostingItems();
            }

            // Validation progress counts items from one, with the number of created items as the
            // total.
            validationCounter=1;

            // Iterating distribution items for Validation 
            foreach(DistributionItem distributionItem in distributionItems)
            {
                //Updating status to job for each iteration in Post validation
                this.CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageValidatingPostingItems").Replace("<ValidationCounter>", validationCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), validationCounter, ProcessingStatus.Scheduled);

                // Validating Distribution items
                distributionItem.ValidateDistributionItem();
                validationCounter = validationCounter + 1;
            }           
            if (distributionItems != null) 
            {
                // The distribution is marked dirty after every run, even when no items were
                // created.
                MarkDirty();            
            }
        }

        /// <summary>
        /// Checks if Target Folder is matched with Column Values in Excel
        /// </summary>
        /// <param name="folderName"></param> Folder Name to be compared
        /// <returns>true if match found</returns>
        public bool IsRowNameMatch(string folderName)
        {
            // Returns true as soon as any row's unique-column value, trimmed, equals the given
            // name exactly and case-sensitively; other columns are ignored.
            bool isRowNameMatch = false;

            //Retrieving distribution data from Excel data
            DataSet excelDataSet = dataFileSource.excelDS;

            //Matching folder name in excel data-table 
            foreach (DataRow dataRow in excelDataSet.Tables[0].Rows)
            {
                // A DBNull cell passes the null check and reads as an empty string, so an empty
                // folder name can match a row whose unique field is empty.
                foreach (DataColumn dataColumn in excelDataSet.Tables[0].Columns)
                {
                    // The first table of the data set is read without checking that one exists, so
                    // the Excel data must be loaded before this is called.
                    if (dataFileSource.UniqueExcelField == dataColumn.ColumnName && dataRow[dataColumn] != null && dataRow[dataColumn].ToString().Trim() == folderName)
                    {
                        isRowNameMatch = true;
                    }
                    if (isRowNameMatch)
                        break;
                }
                if (isRowNameMatch)
                    break;
            }

            return isRowNameMatch;
        }

        /// <summary>
        /// Returns list of folder Ids which can be route matched with exampleTargetFolder
        /// </summary>
        /// <param name="workspaceFolderIds"></param>
        /// <param name="workspace"></param>
        /// <param name="exampleTargetFolder"></param>
        /// <returns>List of folder Ids</returns>
        public List<string> GetFilteredFolderIds(List<string> workspaceFolderIds, AbstractWorkspace workspace, string exampleTargetFolder)
        {
            // The folder ids found are appended to the list passed in, which is also returned, so
            // callers can collect ids across calls and remove duplicates afterwards.
            bool isRowNameMatch = false;
            List<AbstractFolder> recievedFolderList = new List<AbstractFolder>();
            List<AbstractFolder> colFolders = null;
            List<AbstractFolder> colmatchedFolders = new List<AbstractFolder>();

            if (!string.IsNullOrEmpty(exampleTargetFolder))
            {
                // Path elements are scanned from the left; only the first element that equals an
                // Excel unique-column value drives the search, and the loop stops after it.
                string[] folderElements = exampleTargetFolder.Split('\\');
                int FolderPos = 1;
                // Iterating and Comparing Example Target Folder path elements with Excel Column Data
                for (int arrayCount = 0; arrayCount < folderElements.Length; arrayCount++)
                {
                    isRowNameMatch = IsRowNameMatch(folderElements[arrayCount]);

                    if (isRowNameMatch)
                    {
                        // A match at the first element means the folder can sit anywhere, so every
                        // workspace folder whose own name appears in the Excel column is taken.
                        if (arrayCount == 0)
                        {
                            // If first folder in Example Target Folder matches with column value in Excel then searching this value in All folders of Arc Workspace and selecting all the folders having matched name
                            var workspaceFoldersArray = workspace.GetOnlyFolders();

                            if (workspaceFoldersArray != null && workspaceFoldersArray.Length != 0)
                            {
                                colmatchedFolders.Clear();
                                foreach (AbstractFolder folder in workspaceFoldersArray)
                                {
                                    if (IsRowNameMatch(folder.Name))
                                    {
                                        colmatchedFolders.Add(folder);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // If match is found at first element of the Example Target folder, then Folder String is passed to GetFolderByPath() which returns a list of Matched Folders.
                            // Here parameter FolderPos of GetFolderByPath() is passed as 'arrayCount' and Length of the Example Target Folder String is passed as Length (FolderPos) parameter
                            colFolders = WSBHelper.GetFolderByPath(folderElements[arrayCount - 1], this.DistributionSettings.WorkspaceID, exampleTargetFolder, arrayCount, recievedFolderList, true);
                            if (colFolders != null && colFolders.Count > 0)
                            {
                                colmatchedFolders.Clear();
                                foreach (AbstractFolder folder in colFolders)
                                {
                                    if (IsRowNameMatch(folder.Name))
                                    {
                                        colmatchedFolders.Add(folder);
                                    }
                                }
                            }
                        }

                        // Each element after the match narrows the set to child folders with that
                        // name; a step that returns nothing keeps the previous set, so a missing
                        // subfolder does not discard the matches.
                        for (int FolderPathcount = arrayCount + 1; FolderPathcount < folderElements.Length; FolderPathcount++)
                        {
                            // If match is found at first element of the Example Target folder, then Each Array of the Example Target Folder String is passed along with the previous matched list elements in the next iteration to GetChildFolderByPath() which returns a list of Matched Folders.
                            colFolders = WSBHelper.GetChildFolderByPath(colmatchedFolders, folderElements[FolderPathcount], recievedFolderList);
                            if (colFolders != null && colFolders.Count > 0)
                            {
                                colmatchedFolders.Clear();
                                foreach (AbstractFolder folder in colFolders)
                                {
                                    colmatchedFolders.Add(folder);
                                }
                            }
                        }

                        if (colmatchedFolders != null && colmatchedFolders.Count > 0)
                        {
                            foreach (AbstractFolder folder in colmatchedFolders)
                            {
                                // The ids of the final matched folders are added; for
                                // "Clients\<row value>\Reports" these are the Reports folders
                                // under each matched client folder.
                                workspaceFolderIds.Add(folder.CurrentID);
                            }
                        }
                        break;
                    }
                    FolderPos = FolderPos + 1;
                }

                if (!isRowNameMatch)
                {
                    // When no element of the example path matches a row value, folders found by
                    // the last path element are kept if their names appear in the Excel column.
                    colFolders = WSBHelper.GetFolderByPath(folderElements[folderElements.Length - 1], this.DistributionSettings.WorkspaceID, exampleTargetFolder, 0, recievedFolderList, false);
                    foreach (AbstractFolder folder in colFolders)
                    {
                        isRowNameMatch = IsRowNameMatch(folder.Name);
                        if (isRowNameMatch)
                        {
                            workspaceFolderIds.Add(folder.CurrentID);
                        }
                    }
                }
            }
            else
            {
                // With no example path every workspace folder is tested against the Excel column,
                // and each match contributes its id.
                var workspaceFoldersArray = workspace.GetOnlyFolders();
                // If ExampleTargetFolder is empty
                foreach (AbstractFolder folder in workspaceFoldersArray)
                {
                    isRowNameMatch = IsRowNameMatch(folder.Name);
                    if (isRowNameMatch)
                    {
                        workspaceFolderIds.Add(folder.CurrentID);
                    }
                }
            }

            return workspaceFolderIds;
        }

        internal void UpdateTargetFolderPath(DistributionItem distributionItem, AbstractWorkspace workspace, string workspaceId)
        {
            // The Flp restriction setting is recorded from the workspace before the check below;
            // when it is set, nothing is reloaded.
            this.isFlupEnabled = workspace.WorkspaceSettings.Flp_with_Restriction_On_Doc_Permission;
            if (!this.IsFlupEnabled && distributionItem != null && distributionItem.Parent != null && workspace != null && workspace.ArcEnabled && !string.IsNullOrEmpty(distributionItem.TargetFolderPath) && !string.IsNullOrEmpty(distributionItem.FileName))
            {
                string tempTargetFolderPath = string.Empty;
                // When the item's path equals the example target folder, the temporary path stays
                // empty and GetFilteredFolderIds falls back to testing every workspace folder
                // against the Excel column.
                if (!string.IsNullOrEmpty(this.DistributionSettings.ExampleTargetFolder))
                {
                    if (this.DistributionSettings.ExampleTargetFolder != distributionItem.TargetFolderPath)
                    {
                        // Updating Distribution Item's Target Folder Path if Distribution is created after manual changes are made to TargetFolderPath
                        tempTargetFolderPath = distributionItem.TargetFolderPath;
                        // The workspace is looked up again from the user context by id, and its
                        // download-documents flag is cleared before documents are requested for
                        // the changed path.
                        AbstractWorkspace obj = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                        if (obj != null)
                        {
                            obj.ClearDownloadDocumentsFlag();
                        }
                    }
                    // Loading Documents based on Example Target Folder
                    List<string> workspaceFolderIds = new List<string>();
                    // Matching folder ids are collected for the item's path and made distinct
                    // before documents are retrieved for them, as in CreateDistributionItems.
                    workspaceFolderIds = this.GetFilteredFolderIds(workspaceFolderIds, workspace, tempTargetFolderPath);
                    if (workspaceFolderIds != null && workspaceFolderIds.Count() > 0)
                    {
                        // Removing duplicate folder ids before making request
                        workspaceFolderIds = workspaceFolderIds.Distinct().ToList();
                        workspace.RetrieveDocumentsBySmartFilters(workspaceFolderIds);
                    }
                }
            }
        }

        internal IDocument GetMatchingDocument(DistributionItem distributionItem, AbstractWorkspace workspace)
        {
            // Stays null unless a document with the same path, name and extension is found; any
            // exception is handled here and also yields null.
            IDocument latestDocumentVersion = null;
            try
            {
                if (distributionItem != null && distributionItem.Parent != null && workspace != null && workspace.ArcEnabled
                   && !string.IsNullOrEmpty(distributionItem.TargetFolderPath) && !string.IsNullOrEmpty(distributionItem.FileName))
                {
                    // The target path is normalised to have no leading backslash and exactly one
                    // trailing one, so "\Clients\North" becomes "Clients\North\".
                    string targetFolderPath = distributionItem.TargetFolderPath;
                    if (targetFolderPath.StartsWith("\\"))
                    {
                        targetFolderPath = targetFolderPath.Remove(0, 1);
                    }

                    if (!targetFolderPath.EndsWith("\\"))
                    {
                        targetFolderPath = targetFolderPath + "\\";
                    }

                    string fileName = distributionItem.FileName;

                    // Distributions that are not ExcelFilePerDataRow produce PDF files, so ".pdf"
                    // is appended when the name lacks it, ignoring case: "Report" becomes
                    // "Report.pdf".
                    if (this.DistributionType != DistributionType.ExcelFilePerDataRow)
                    {
                        if (!fileName.ToLower().EndsWith(".pdf"))
                        {
                            fileName = fileName + ".pdf";
                        }
                    }
                    else
                    {
                        // For Excel attachments the extension comes from the lowercased mapping
                        // column value with newlines removed, so "Sheet.XLSX" supplies ".xlsx".
                        string mappingColumnName = distributionItem.MappingColumnName.Replace("\n", string.Empty).ToLower() ;
                        
                        if (!fileName.EndsWith(LongPath.Path.GetExtension(mappingColumnName)))
                        {
                            fileName = fileName + LongPath.Path.GetExtension(mappingColumnName);
                        }
                    }

                    char[] chSplits = new char[] { '\\' };
                    string[] folderElements = targetFolderPath.Split(chSplits);

                    if (folderElements != null && folderElements.Length != 0)
                    {
                        IFolder[] workspaceFolders = workspace.GetOnlyFolders();
                        if (workspaceFolders != null && workspaceFolders.Length != 0)
                        {
                            // The search starts at the first workspace folder whose name equals
                            // the first path element ignoring case, and only that folder's
                            // flattened contents are scanned.
                            IFolder folder = Array.Find(workspaceFolders, folderObj => (string.Compare(folderObj.getName(), folderElements[0], true) == 0));

                            if (folder != null)
                            {
                                var flatContentList = workspace.GetFlatContentList(new IBusinessObject[] { folder });
                                if (flatContentList != null && flatContentList.Length != 0)
                                {
                                    foreach (IBusinessObject aDocObj in flatContentList)
                                    {
                                        // A document matches when its workspace path, a backslash,
                                        // its name and extension equal the normalised target path
                                        // plus file name, ignoring case; the first such document
                                        // is returned.
                                        if (aDocObj is AbstractDocument && string.Compare((aDocObj as AbstractDocument).WorkspacePath + "\\" + (aDocObj as AbstractDocument).Name + (aDocObj as AbstractDocument).Extension, targetFolderPath + fileName, true) == 0)
                                        {
                                            latestDocumentVersion = aDocObj as IDocument;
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
                // Failures while searching are passed to the shared exception handler instead of
                // being thrown, so item creation continues and the item stays unflagged.
                ILCException.HandleException(ex);
            }

            return latestDocumentVersion;
        }
    }
}
