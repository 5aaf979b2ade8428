using DevExpress.XtraTab;

namespace Lanvivio.Client.FileSplit.UI.Views {
    partial class DistributionSettingsView {
  		private void InitializeComponentPart4() {
            this.layoutControlItem22.Text = "layoutControlItem22";
            this.layoutControlItem22.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem22.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem22.TextSize = new System.Drawing.Size(0, 20);
            this.layoutControlItem22.TextToControlDistance = 0;
            // 
            // ItemforGroupSuffix
            // 
           
           
            this.ItemforGroupSuffix.Control = this.txtAfterGroupLookup;
            this.ItemforGroupSuffix.CustomizationFormText = "layoutControlItem15";
            this.ItemforGroupSuffix.Location = new System.Drawing.Point(592, 0);
            this.ItemforGroupSuffix.Name = "ItemforGroupSuffix";
            this.ItemforGroupSuffix.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemforGroupSuffix.Size = new System.Drawing.Size(306, 31);
            this.ItemforGroupSuffix.Text = "ItemforGroupSuffix";
            this.ItemforGroupSuffix.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemforGroupSuffix.TextSize = new System.Drawing.Size(0, 0);
            this.ItemforGroupSuffix.TextToControlDistance = 0;
            this.ItemforGroupSuffix.TextVisible = false;
            // 
            // PublicationNameGroup
            // 
            this.PublicationNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.PublicationNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.PublicationNameGroup.CustomizationFormText = "PublicationNameGroup";
            this.PublicationNameGroup.GroupBordersVisible = false;
            this.PublicationNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForPublicationLabel,
            this.ItemForPublicationPrefix,
            this.ItemForPublicationExcelColumn,
            this.ItemForPublicationSuffix});
            this.PublicationNameGroup.Location = new System.Drawing.Point(0, 166);
            this.PublicationNameGroup.Name = "PublicationNameGroup";
            this.PublicationNameGroup.Size = new System.Drawing.Size(898, 31);
            this.PublicationNameGroup.Text = "PublicationNameGroup";
            this.PublicationNameGroup.TextVisible = false;
            // 
            // ItemForPublicationLabel
            // 
            this.ItemForPublicationLabel.CustomizationFormText = "Publication:";
            this.ItemForPublicationLabel.Location = new System.Drawing.Point(0, 0);
            this.ItemForPublicationLabel.MaxSize = new System.Drawing.Size(112, 27);
            this.ItemForPublicationLabel.MinSize = new System.Drawing.Size(112, 27);
            this.ItemForPublicationLabel.Name = "ItemForPublicationLabel";
            this.ItemForPublicationLabel.Size = new System.Drawing.Size(112, 31);
            this.ItemForPublicationLabel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForPublicationLabel.Text = "Publication:";
            this.ItemForPublicationLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPublicationLabel.TextVisible = true;
            // 
            // ItemForPublicationPrefix
            // 
            this.ItemForPublicationPrefix.Control = this.txtBeforePublicationTitle;
            this.ItemForPublicationPrefix.CustomizationFormText = "Publication Title";
            this.ItemForPublicationPrefix.Location = new System.Drawing.Point(112, 0);
            this.ItemForPublicationPrefix.Name = "ItemForPublicationPrefix";
            this.ItemForPublicationPrefix.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForPublicationPrefix.Size = new System.Drawing.Size(257, 31);
            this.ItemForPublicationPrefix.Text = "Publication:";
            this.ItemForPublicationPrefix.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForPublicationPrefix.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPublicationPrefix.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPublicationPrefix.TextToControlDistance = 0;
            this.ItemForPublicationPrefix.TextVisible = false;
            // 
            // ItemForPublicationExcelColumn
            // 
            this.ItemForPublicationExcelColumn.Control = this.cmbPublicationColumn;
            this.ItemForPublicationExcelColumn.CustomizationFormText = "layoutControlItem23";
            this.ItemForPublicationExcelColumn.Location = new System.Drawing.Point(369, 0);
            this.ItemForPublicationExcelColumn.Name = "ItemForPublicationExcelColumn";
            this.ItemForPublicationExcelColumn.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForPublicationExcelColumn.Size = new System.Drawing.Size(223, 31);
            this.ItemForPublicationExcelColumn.Text = "ItemForPublicationExcelColumn";
            this.ItemForPublicationExcelColumn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForPublicationExcelColumn.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPublicationExcelColumn.TextSize = new System.Drawing.Size(0, 20);
            this.ItemForPublicationExcelColumn.TextToControlDistance = 0;
            // 
            // ItemForPublicationSuffix
            // 
            this.ItemForPublicationSuffix.Control = this.txtAfterPublicationTitle;
            this.ItemForPublicationSuffix.CustomizationFormText = "layoutControlItem16";
            this.ItemForPublicationSuffix.Location = new System.Drawing.Point(592, 0);
            this.ItemForPublicationSuffix.Name = "ItemForPublicationSuffix";
            this.ItemForPublicationSuffix.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForPublicationSuffix.Size = new System.Drawing.Size(306, 31);
            this.ItemForPublicationSuffix.Text = "ItemForPublicationSuffix";
            this.ItemForPublicationSuffix.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForPublicationSuffix.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForPublicationSuffix.TextToControlDistance = 0;
            this.ItemForPublicationSuffix.TextVisible = false;
            // 
            // NamingHeaderControlsGroup
            // 
            this.NamingHeaderControlsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.NamingHeaderControlsGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.NamingHeaderControlsGroup.CustomizationFormText = "NamingHeaderControlsGroup";
            this.NamingHeaderControlsGroup.GroupBordersVisible = false;
            this.NamingHeaderControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem18,
            this.PrefixLabel,
            this.ExcelColumnLabel,
            this.SuffixLabel});
            this.NamingHeaderControlsGroup.Location = new System.Drawing.Point(0, 0);
            this.NamingHeaderControlsGroup.Name = "NamingHeaderControlsGroup";
            this.NamingHeaderControlsGroup.Size = new System.Drawing.Size(898, 104);
            this.NamingHeaderControlsGroup.Text = "NamingHeaderControlsGroup";
            this.NamingHeaderControlsGroup.TextVisible = false;
            // 
            // emptySpaceItem18
            // 
            this.emptySpaceItem18.CustomizationFormText = "emptySpaceItem18";
            this.emptySpaceItem18.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem18.MaxSize = new System.Drawing.Size(112, 0);
            this.emptySpaceItem18.MinSize = new System.Drawing.Size(112, 10);
            this.emptySpaceItem18.Name = "emptySpaceItem18";
            this.emptySpaceItem18.Size = new System.Drawing.Size(112, 104);
            this.emptySpaceItem18.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem18.Text = "emptySpaceItem18";
            this.emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PrefixLabel
            // 
            this.PrefixLabel.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.PrefixLabel.AppearanceGroup.Options.UseBorderColor = true;
            this.PrefixLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            this.PrefixLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            this.PrefixLabel.CustomizationFormText = "PrefixLabel";
            this.PrefixLabel.Location = new System.Drawing.Point(112, 0);
            this.PrefixLabel.Name = "PrefixLabel";
            this.PrefixLabel.Size = new System.Drawing.Size(257, 104);
            this.PrefixLabel.Text = "PrefixLabel";
            this.PrefixLabel.TextLocation = DevExpress.Utils.Locations.Right;
            // 
            // ExcelColumnLabel
            // 
            this.ExcelColumnLabel.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.ExcelColumnLabel.AppearanceGroup.Options.UseBorderColor = true;
            this.ExcelColumnLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            this.ExcelColumnLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            this.ExcelColumnLabel.CustomizationFormText = "ExcelColumnLabel";
            this.ExcelColumnLabel.Location = new System.Drawing.Point(369, 0);
            this.ExcelColumnLabel.Name = "ExcelColumnLabel";
            this.ExcelColumnLabel.Size = new System.Drawing.Size(223, 104);
            this.ExcelColumnLabel.Text = "ExcelColumnLabel";
            this.ExcelColumnLabel.TextLocation = DevExpress.Utils.Locations.Right;
            // 
            // SuffixLabel
            // 
            this.SuffixLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            this.SuffixLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            this.SuffixLabel.CustomizationFormText = "SuffixLabel";
            this.SuffixLabel.Location = new System.Drawing.Point(592, 0);
            this.SuffixLabel.Name = "SuffixLabel";
            this.SuffixLabel.Size = new System.Drawing.Size(306, 104);
            this.SuffixLabel.Text = "SuffixLabel";
            this.SuffixLabel.TextLocation = DevExpress.Utils.Locations.Right;
            // 
            // OutputPDFNameGroup
            // 
            this.OutputPDFNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.OutputPDFNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.OutputPDFNameGroup.CustomizationFormText = "OutputPDFNameGroup";
            this.OutputPDFNameGroup.GroupBordersVisible = false;
            this.OutputPDFNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForOutputPdfSuffix,
            this.ItemForOutputPdfColumn,
            this.ItemForOutputPdfName,
            this.ItemForOutputPDF});
            this.OutputPDFNameGroup.Location = new System.Drawing.Point(0, 104);
            this.OutputPDFNameGroup.Name = "OutputPDFNameGroup";
            this.OutputPDFNameGroup.Size = new System.Drawing.Size(898, 31);
            this.OutputPDFNameGroup.Text = "OutputPDFNameGroup";
            this.OutputPDFNameGroup.TextVisible = false;
            // 
            // ItemForOutputPdfSuffix
            // 
            this.ItemForOutputPdfSuffix.Control = this.txtAfterFileNameasPdf;
            this.ItemForOutputPdfSuffix.CustomizationFormText = "layoutControlItem13";
            this.ItemForOutputPdfSuffix.Location = new System.Drawing.Point(592, 0);
            this.ItemForOutputPdfSuffix.Name = "ItemForOutputPdfSuffix";
            this.ItemForOutputPdfSuffix.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForOutputPdfSuffix.Size = new System.Drawing.Size(306, 31);
            this.ItemForOutputPdfSuffix.Text = "ItemForOutputPdfSuffix";
            this.ItemForOutputPdfSuffix.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForOutputPdfSuffix.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOutputPdfSuffix.TextToControlDistance = 0;
            this.ItemForOutputPdfSuffix.TextVisible = false;
            // 
            // ItemForOutputPdfColumn
            // 
            this.ItemForOutputPdfColumn.Control = this.cmbFileColumn;
            this.ItemForOutputPdfColumn.CustomizationFormText = "layoutControlItem19";
            this.ItemForOutputPdfColumn.Location = new System.Drawing.Point(369, 0);
            this.ItemForOutputPdfColumn.Name = "ItemForOutputPdfColumn";
            this.ItemForOutputPdfColumn.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForOutputPdfColumn.Size = new System.Drawing.Size(223, 31);
            this.ItemForOutputPdfColumn.Text = "ItemForOutputPdfColumn";
            this.ItemForOutputPdfColumn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForOutputPdfColumn.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForOutputPdfColumn.TextSize = new System.Drawing.Size(0, 20);
            this.ItemForOutputPdfColumn.TextToControlDistance = 0;
            // 
            // ItemForOutputPdfName
            // 
            this.ItemForOutputPdfName.Control = this.txtBeforeFileNameasPdf;
            this.ItemForOutputPdfName.CustomizationFormText = "Name of output PDF:";
            this.ItemForOutputPdfName.Location = new System.Drawing.Point(112, 0);
            this.ItemForOutputPdfName.Name = "ItemForOutputPdfName";
            this.ItemForOutputPdfName.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForOutputPdfName.Size = new System.Drawing.Size(257, 31);
            this.ItemForOutputPdfName.Text = "Name of output PDF:";
            this.ItemForOutputPdfName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.ItemForOutputPdfName.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForOutputPdfName.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOutputPdfName.TextToControlDistance = 0;
            this.ItemForOutputPdfName.TextVisible = false;
            // 
            // ItemForOutputPDF
            // 
            this.ItemForOutputPDF.CustomizationFormText = "Name of output PDF:";
            this.ItemForOutputPDF.Location = new System.Drawing.Point(0, 0);
            this.ItemForOutputPDF.MaxSize = new System.Drawing.Size(112, 24);
            this.ItemForOutputPDF.MinSize = new System.Drawing.Size(112, 24);
            this.ItemForOutputPDF.Name = "ItemForOutputPDF";
            this.ItemForOutputPDF.Size = new System.Drawing.Size(112, 31);
            this.ItemForOutputPDF.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForOutputPDF.Text = "Name of output PDF:";
            this.ItemForOutputPDF.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOutputPDF.TextVisible = true;
            // 
            // CreateFolderControlsGroup
            // 
            this.CreateFolderControlsGroup.CustomizationFormText = "CreateFolderControlsGroup";
            this.CreateFolderControlsGroup.GroupBordersVisible = false;
            this.CreateFolderControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCreateFolder});
            this.CreateFolderControlsGroup.Location = new System.Drawing.Point(0, 197);
            this.CreateFolderControlsGroup.Name = "CreateFolderControlsGroup";
            this.CreateFolderControlsGroup.Size = new System.Drawing.Size(365, 25);
            this.CreateFolderControlsGroup.Text = "CreateFolderControlsGroup";
            this.CreateFolderControlsGroup.TextVisible = false;
            // 
            // ItemForCreateFolder
            // 
            this.ItemForCreateFolder.Control = this.chkCreateFolder;
            this.ItemForCreateFolder.CustomizationFormText = "Create folders that do not already exist";
            this.ItemForCreateFolder.Location = new System.Drawing.Point(0, 0);
            this.ItemForCreateFolder.Name = "ItemForCreateFolder";
            this.ItemForCreateFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForCreateFolder.Size = new System.Drawing.Size(365, 25);
            this.ItemForCreateFolder.Text = "Create folders that do not already exist";
            this.ItemForCreateFolder.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCreateFolder.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCreateFolder.TextToControlDistance = 0;
            this.ItemForCreateFolder.TextVisible = false;
            // 
            // CreateGroupsContolGroup
            // 
            this.CreateGroupsContolGroup.CustomizationFormText = "CreateGroupsContolGroup";
            this.CreateGroupsContolGroup.GroupBordersVisible = false;
            this.CreateGroupsContolGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForCreateGroup,
            this.emptySpaceItem19});
            this.CreateGroupsContolGroup.Location = new System.Drawing.Point(365, 197);
            this.CreateGroupsContolGroup.Name = "CreateGroupsContolGroup";
            this.CreateGroupsContolGroup.Size = new System.Drawing.Size(533, 25);
            this.CreateGroupsContolGroup.Text = "CreateGroupsContolGroup";
            this.CreateGroupsContolGroup.TextVisible = false;
            // 
            // ItemForCreateGroup
            // 
            this.ItemForCreateGroup.Control = this.chkCreateGroup;
            this.ItemForCreateGroup.CustomizationFormText = "Create Group, if specified Group not found";
            this.ItemForCreateGroup.Location = new System.Drawing.Point(0, 0);
            this.ItemForCreateGroup.Name = "ItemForCreateGroup";
            this.ItemForCreateGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForCreateGroup.Size = new System.Drawing.Size(518, 25);
            this.ItemForCreateGroup.Text = "Create groups that do not already exist";
            this.ItemForCreateGroup.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCreateGroup.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCreateGroup.TextToControlDistance = 0;
            this.ItemForCreateGroup.TextVisible = false;
            // 
            // emptySpaceItem19
            // 
            this.emptySpaceItem19.CustomizationFormText = "emptySpaceItem19";
            this.emptySpaceItem19.Location = new System.Drawing.Point(518, 0);
            this.emptySpaceItem19.Name = "emptySpaceItem19";
            this.emptySpaceItem19.Size = new System.Drawing.Size(15, 25);
            this.emptySpaceItem19.Text = "emptySpaceItem19";
            this.emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemGroupForAttributes
            // 
            this.ItemGroupForAttributes.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ItemGroupForAttributes.AppearanceGroup.Options.UseFont = true;
            this.ItemGroupForAttributes.CustomizationFormText = "Attributes";
            this.ItemGroupForAttributes.GroupBordersVisible = false;
            this.ItemGroupForAttributes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForSave,
            this.layoutControlItem1,
            this.EmptyItemBeforeSave,
            this.AlertControlsGroup,
            this.layoutControlItem30,
            this.ItemforCFLine,
            this.layoutControlItem9,
            this.ItemForAlertsLabel,
            this.ItemForCFGrid,
            this.ItemForCFLabel,
            this.EffectiveDateItemsGroup,
            this.layoutControlGroup2});
            this.ItemGroupForAttributes.Location = new System.Drawing.Point(0, 527);
            this.ItemGroupForAttributes.Name = "ItemGroupForAttributes";
            this.ItemGroupForAttributes.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.ItemGroupForAttributes.Size = new System.Drawing.Size(898, 933);
            this.ItemGroupForAttributes.Text = "File Attributes";
            this.ItemGroupForAttributes.TextVisible = false;
            // 
            // ItemForSave
            // 
            this.ItemForSave.Control = this.btnSave;
            this.ItemForSave.CustomizationFormText = "layoutControlItem36";
            this.ItemForSave.Location = new System.Drawing.Point(810, 906);
            this.ItemForSave.MaxSize = new System.Drawing.Size(88, 27);
            this.ItemForSave.MinSize = new System.Drawing.Size(88, 27);
            this.ItemForSave.Name = "ItemForSave";
            this.ItemForSave.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.ItemForSave.Size = new System.Drawing.Size(88, 27);
            this.ItemForSave.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSave.Text = "ItemForSave";
            this.ItemForSave.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForSave.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSave.TextToControlDistance = 0;
            this.ItemForSave.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.RequiredLabel;
            this.layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 906);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(63, 24);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(98, 27);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // EmptyItemBeforeSave
            // 
            this.EmptyItemBeforeSave.CustomizationFormText = "emptySpaceItem16";
            this.EmptyItemBeforeSave.Location = new System.Drawing.Point(98, 906);
            this.EmptyItemBeforeSave.Name = "EmptyItemBeforeSave";
            this.EmptyItemBeforeSave.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.EmptyItemBeforeSave.Size = new System.Drawing.Size(712, 27);
            this.EmptyItemBeforeSave.Text = "EmptyItemBeforeSave";
            this.EmptyItemBeforeSave.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AlertControlsGroup
            // 
            this.AlertControlsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.AlertControlsGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.AlertControlsGroup.CustomizationFormText = "layoutControlGroup3";
            this.AlertControlsGroup.GroupBordersVisible = false;
            this.AlertControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForAlertSubjectCheck,
            this.ItemForCustomAlertSubjectText,
            this.ItemForCustomAlertNoteText,
            this.ItemForAlertNoteCheckEdit,
            this.ItemForAlertSubjectLabel,
            this.ItemForAlertNoteLabel,
            this.ItemForSendAlert,
            this.layoutControlItem4,
            this.emptySpaceItem16,
            this.ItemForOverrideAlert,
            this.ItemForImmdAlert,
            this.emptySpaceItem12});
            this.AlertControlsGroup.Location = new System.Drawing.Point(0, 750);
            this.AlertControlsGroup.Name = "AlertControlsGroup";
            this.AlertControlsGroup.Size = new System.Drawing.Size(898, 156);
            this.AlertControlsGroup.Text = "AlertControlsGroup";
            this.AlertControlsGroup.TextVisible = false;
            // 
            // ItemForAlertSubjectCheck
            // 
            this.ItemForAlertSubjectCheck.Control = this.AlertSubjectCheckEdit;
            this.ItemForAlertSubjectCheck.CustomizationFormText = "layoutControlItem9";
            this.ItemForAlertSubjectCheck.Location = new System.Drawing.Point(0, 31);
            this.ItemForAlertSubjectCheck.MaxSize = new System.Drawing.Size(59, 31);
            this.ItemForAlertSubjectCheck.MinSize = new System.Drawing.Size(51, 30);
            this.ItemForAlertSubjectCheck.Name = "ItemForAlertSubjectCheck";
            this.ItemForAlertSubjectCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 5, 5);
            this.ItemForAlertSubjectCheck.Size = new System.Drawing.Size(59, 37);
            this.ItemForAlertSubjectCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForAlertSubjectCheck.Text = "ItemForAlertSubjectCheck";
            this.ItemForAlertSubjectCheck.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForAlertSubjectCheck.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertSubjectCheck.TextToControlDistance = 0;
            this.ItemForAlertSubjectCheck.TextVisible = false;
            // 
            // ItemForCustomAlertSubjectText
            // 
            this.ItemForCustomAlertSubjectText.Control = this.CustomAlertSubjectTextEdit;
            this.ItemForCustomAlertSubjectText.CustomizationFormText = "layoutControlItem13";
            this.ItemForCustomAlertSubjectText.Location = new System.Drawing.Point(237, 31);
            this.ItemForCustomAlertSubjectText.Name = "ItemForCustomAlertSubjectText";
            this.ItemForCustomAlertSubjectText.Size = new System.Drawing.Size(661, 37);
            this.ItemForCustomAlertSubjectText.Text = "ItemForCustomAlertSubjectText";
            this.ItemForCustomAlertSubjectText.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCustomAlertSubjectText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCustomAlertSubjectText.TextToControlDistance = 0;
            this.ItemForCustomAlertSubjectText.TextVisible = false;
            // 
            // ItemForCustomAlertNoteText
            // 
            this.ItemForCustomAlertNoteText.Control = this.CustomAlertMessageMemoEdit;
            this.ItemForCustomAlertNoteText.CustomizationFormText = "layoutControlItem16";
            this.ItemForCustomAlertNoteText.Location = new System.Drawing.Point(237, 68);
            this.ItemForCustomAlertNoteText.MaxSize = new System.Drawing.Size(0, 88);
            this.ItemForCustomAlertNoteText.MinSize = new System.Drawing.Size(21, 88);
            this.ItemForCustomAlertNoteText.Name = "ItemForCustomAlertNoteText";
            this.ItemForCustomAlertNoteText.Size = new System.Drawing.Size(661, 88);
            this.ItemForCustomAlertNoteText.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCustomAlertNoteText.Text = "ItemForCustomAlertNoteText";
            this.ItemForCustomAlertNoteText.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCustomAlertNoteText.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCustomAlertNoteText.TextToControlDistance = 0;
            this.ItemForCustomAlertNoteText.TextVisible = false;
            // 
            // ItemForAlertNoteCheckEdit
            // 
            this.ItemForAlertNoteCheckEdit.Control = this.AlertNoteCheckEdit;
            this.ItemForAlertNoteCheckEdit.CustomizationFormText = "layoutControlItem12";
            this.ItemForAlertNoteCheckEdit.Location = new System.Drawing.Point(0, 68);
            this.ItemForAlertNoteCheckEdit.MaxSize = new System.Drawing.Size(59, 88);
            this.ItemForAlertNoteCheckEdit.MinSize = new System.Drawing.Size(56, 30);
            this.ItemForAlertNoteCheckEdit.Name = "ItemForAlertNoteCheckEdit";
            this.ItemForAlertNoteCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            this.ItemForAlertNoteCheckEdit.Size = new System.Drawing.Size(59, 88);
            this.ItemForAlertNoteCheckEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForAlertNoteCheckEdit.Text = "ItemForAlertNoteCheckEdit";
            this.ItemForAlertNoteCheckEdit.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForAlertNoteCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteCheckEdit.TextToControlDistance = 0;
            this.ItemForAlertNoteCheckEdit.TextVisible = false;
            // 
            // ItemForAlertSubjectLabel
            // 
            this.ItemForAlertSubjectLabel.Control = this.AlertSubjectLabel;
            this.ItemForAlertSubjectLabel.CustomizationFormText = "layoutControlItem2";
            this.ItemForAlertSubjectLabel.Location = new System.Drawing.Point(59, 31);
            this.ItemForAlertSubjectLabel.Name = "ItemForAlertSubjectLabel";
            this.ItemForAlertSubjectLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 5, 8, 2);
            this.ItemForAlertSubjectLabel.Size = new System.Drawing.Size(178, 37);
            this.ItemForAlertSubjectLabel.Text = "ItemForAlertSubjectLabel";
            this.ItemForAlertSubjectLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForAlertSubjectLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertSubjectLabel.TextToControlDistance = 0;
            this.ItemForAlertSubjectLabel.TextVisible = false;
            // 
            // ItemForAlertNoteLabel
            // 
            this.ItemForAlertNoteLabel.Control = this.AlertNoteLabel;
            this.ItemForAlertNoteLabel.CustomizationFormText = "layoutControlItem4";
            this.ItemForAlertNoteLabel.Location = new System.Drawing.Point(59, 68);
            this.ItemForAlertNoteLabel.Name = "ItemForAlertNoteLabel";
            this.ItemForAlertNoteLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 5, 3, 5);
            this.ItemForAlertNoteLabel.Size = new System.Drawing.Size(178, 88);
            this.ItemForAlertNoteLabel.Text = "ItemForAlertNoteLabel";
            this.ItemForAlertNoteLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForAlertNoteLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertNoteLabel.TextToControlDistance = 0;
            this.ItemForAlertNoteLabel.TextVisible = false;
            // 
            // ItemForSendAlert
            // 
            this.ItemForSendAlert.Control = this.cmbSendAlert;
            this.ItemForSendAlert.CustomizationFormText = "Send Alert";
            this.ItemForSendAlert.Location = new System.Drawing.Point(0, 0);
            this.ItemForSendAlert.MaxSize = new System.Drawing.Size(103, 31);
            this.ItemForSendAlert.MinSize = new System.Drawing.Size(103, 31);
            this.ItemForSendAlert.Name = "ItemForSendAlert";
            this.ItemForSendAlert.Size = new System.Drawing.Size(103, 31);
            this.ItemForSendAlert.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForSendAlert.Text = "alerts when postings are completed.";
            this.ItemForSendAlert.TextLocation = DevExpress.Utils.Locations.Left;
            this.ItemForSendAlert.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForSendAlert.TextToControlDistance = 0;
            this.ItemForSendAlert.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.SendAlertInfoLabel;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(103, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 8, 2);
            this.layoutControlItem4.Size = new System.Drawing.Size(337, 31);
            this.layoutControlItem4.Text = "layoutControlItem4";
            this.layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextToControlDistance = 0;
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem16
            // 
            this.emptySpaceItem16.CustomizationFormText = "emptySpaceItem16";
            this.emptySpaceItem16.Location = new System.Drawing.Point(440, 0);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(24, 31);
            this.emptySpaceItem16.Text = "emptySpaceItem16";
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForOverrideAlert
            // 
            this.ItemForOverrideAlert.Control = this.OverrideAlertPreferenceCheckEdit;
            this.ItemForOverrideAlert.CustomizationFormText = "layoutControlItem2";
            this.ItemForOverrideAlert.Location = new System.Drawing.Point(464, 0);
            this.ItemForOverrideAlert.MaxSize = new System.Drawing.Size(29, 30);
            this.ItemForOverrideAlert.MinSize = new System.Drawing.Size(29, 30);
            this.ItemForOverrideAlert.Name = "ItemForOverrideAlert";
            this.ItemForOverrideAlert.Size = new System.Drawing.Size(29, 31);
            this.ItemForOverrideAlert.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForOverrideAlert.Text = "ItemForOverrideAlert";
            this.ItemForOverrideAlert.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForOverrideAlert.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForOverrideAlert.TextToControlDistance = 0;
            this.ItemForOverrideAlert.TextVisible = false;
            // 
            // ItemForImmdAlert
            // 
            this.ItemForImmdAlert.Control = this.SendImdAlertLabel;
            this.ItemForImmdAlert.CustomizationFormText = "layoutControlItem9";
            this.ItemForImmdAlert.Location = new System.Drawing.Point(493, 0);
            this.ItemForImmdAlert.Name = "ItemForImmdAlert";
            this.ItemForImmdAlert.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 8, 2);
            this.ItemForImmdAlert.Size = new System.Drawing.Size(351, 31);
            this.ItemForImmdAlert.Text = "ItemForImmdAlert";
            this.ItemForImmdAlert.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForImmdAlert.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForImmdAlert.TextToControlDistance = 0;
            this.ItemForImmdAlert.TextVisible = false;
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.CustomizationFormText = "emptySpaceItem12";
            this.emptySpaceItem12.Location = new System.Drawing.Point(844, 0);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(54, 31);
            this.emptySpaceItem12.Text = "emptySpaceItem12";
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            this.layoutControlItem30.Control = this.LinePictureBox3;
            this.layoutControlItem30.CustomizationFormText = "layoutControlItem30";
            this.layoutControlItem30.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem30.MaxSize = new System.Drawing.Size(0, 21);
            this.layoutControlItem30.MinSize = new System.Drawing.Size(101, 21);
            this.layoutControlItem30.Name = "layoutControlItem30";
            this.layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem30.Size = new System.Drawing.Size(898, 21);
            this.layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem30.Text = "layoutControlItem30";
            this.layoutControlItem30.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem30.TextToControlDistance = 0;
            this.layoutControlItem30.TextVisible = false;
            // 
            // ItemforCFLine
            // 
            this.ItemforCFLine.Control = this.CFLinePictureBox;
            this.ItemforCFLine.CustomizationFormText = "layoutControlItem31";
            this.ItemforCFLine.Location = new System.Drawing.Point(0, 203);
            this.ItemforCFLine.MaxSize = new System.Drawing.Size(0, 21);
            this.ItemforCFLine.MinSize = new System.Drawing.Size(101, 21);
            this.ItemforCFLine.Name = "ItemforCFLine";
            this.ItemforCFLine.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemforCFLine.Size = new System.Drawing.Size(898, 21);
            this.ItemforCFLine.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemforCFLine.Text = "ItemforCFLine";
            this.ItemforCFLine.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemforCFLine.TextSize = new System.Drawing.Size(0, 0);
            this.ItemforCFLine.TextToControlDistance = 0;
            this.ItemforCFLine.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.pictureBox1;
            this.layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 535);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem9.Size = new System.Drawing.Size(898, 191);
            this.layoutControlItem9.Text = "layoutControlItem9";
            this.layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextToControlDistance = 0;
            this.layoutControlItem9.TextVisible = false;
            // 
            // ItemForAlertsLabel
            // 
            this.ItemForAlertsLabel.Control = this.AlertsLabel;
            this.ItemForAlertsLabel.CustomizationFormText = "ItemForAlertsLabel";
            this.ItemForAlertsLabel.Location = new System.Drawing.Point(0, 726);
            this.ItemForAlertsLabel.Name = "ItemForAlertsLabel";
            this.ItemForAlertsLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 2);
            this.ItemForAlertsLabel.Size = new System.Drawing.Size(898, 24);
            this.ItemForAlertsLabel.Text = "ItemForAlertsLabel";
            this.ItemForAlertsLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForAlertsLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForAlertsLabel.TextToControlDistance = 0;
            this.ItemForAlertsLabel.TextVisible = false;
            // 
            // ItemForCFGrid
            // 
            this.ItemForCFGrid.Control = this.CustomFieldsTree;
            this.ItemForCFGrid.CustomizationFormText = "layoutControlItem12";
            this.ItemForCFGrid.Location = new System.Drawing.Point(0, 256);
            this.ItemForCFGrid.MinSize = new System.Drawing.Size(400, 151);
            this.ItemForCFGrid.Name = "ItemForCFGrid";
            this.ItemForCFGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ItemForCFGrid.Size = new System.Drawing.Size(898, 279);
            this.ItemForCFGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.ItemForCFGrid.Text = "ItemForCFGrid";
            this.ItemForCFGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCFGrid.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCFGrid.TextToControlDistance = 0;
            this.ItemForCFGrid.TextVisible = false;
            // 
            // ItemForCFLabel
            // 
            this.ItemForCFLabel.Control = this.CustomFieldsLabel;
            this.ItemForCFLabel.CustomizationFormText = "layoutControlItem13";
            this.ItemForCFLabel.Location = new System.Drawing.Point(0, 224);
            this.ItemForCFLabel.Name = "ItemForCFLabel";
            this.ItemForCFLabel.Size = new System.Drawing.Size(898, 32);
            this.ItemForCFLabel.Text = "ItemForCFLabel";
            this.ItemForCFLabel.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForCFLabel.TextSize = new System.Drawing.Size(0, 0);
            this.ItemForCFLabel.TextToControlDistance = 0;
            this.ItemForCFLabel.TextVisible = false;
            // 
            // EffectiveDateItemsGroup
            // 
            this.EffectiveDateItemsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.EffectiveDateItemsGroup.AppearanceGroup.Options.UseBorderColor = true;
            this.EffectiveDateItemsGroup.CustomizationFormText = "EffectiveDateItemsGroup";
            this.EffectiveDateItemsGroup.GroupBordersVisible = false;
            this.EffectiveDateItemsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ItemForEffectiveDate,
            this.emptySpaceItem3});
            this.EffectiveDateItemsGroup.Location = new System.Drawing.Point(0, 166);
            this.EffectiveDateItemsGroup.Name = "EffectiveDateItemsGroup";
            this.EffectiveDateItemsGroup.Size = new System.Drawing.Size(898, 37);
            this.EffectiveDateItemsGroup.Text = "EffectiveDateItemsGroup";
            this.EffectiveDateItemsGroup.TextVisible = false;
            // 
            // ItemForEffectiveDate
            // 
            this.ItemForEffectiveDate.Control = this.deditEffectiveDate;
            this.ItemForEffectiveDate.CustomizationFormText = "Effective Date:";
            this.ItemForEffectiveDate.Location = new System.Drawing.Point(0, 0);
            this.ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            this.ItemForEffectiveDate.Size = new System.Drawing.Size(245, 37);
            this.ItemForEffectiveDate.Text = "Effective date:";
            this.ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Top;
            this.ItemForEffectiveDate.TextSize = new System.Drawing.Size(100, 19);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            this.emptySpaceItem3.Location = new System.Drawing.Point(245, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 0);
            this.emptySpaceItem3.Size = new System.Drawing.Size(653, 37);
            this.emptySpaceItem3.Text = "emptySpaceItem3";
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            this.layoutControlGroup2.AppearanceGroup.Options.UseBorderColor = true;
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.PermissionItemsGroup,
            this.ProtectedItemsGroup,
            this.ItemForAttributes});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 21);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(898, 145);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
        }

    }
}
