using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    public partial class DistributionSettingsView : DevExpress.XtraEditors.XtraUserControl, Interface.IDistributionSettingsView, Interface.IValueSetBase, IView
    {
        private void InitializeComponentPart4()
        {
            PublicationNameGroup.Location = new System.Drawing.Point(0, 93);
            PublicationNameGroup.Name = "PublicationNameGroup";
            PublicationNameGroup.Size = new System.Drawing.Size(730, 24);
            PublicationNameGroup.TextVisible = false;
            PublicationNameGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ItemForPublicationLabel
            // 
            ItemForPublicationLabel.AllowHotTrack = false;
            ItemForPublicationLabel.CustomizationFormText = "Publication:";
            ItemForPublicationLabel.Location = new System.Drawing.Point(0, 0);
            ItemForPublicationLabel.Name = "ItemForPublicationLabel";
            ItemForPublicationLabel.Size = new System.Drawing.Size(138, 24);
            ItemForPublicationLabel.Text = "Publication:";
            ItemForPublicationLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForPublicationLabel.TextVisible = true;
            // 
            // ItemForPublicationPrefix
            // 
            ItemForPublicationPrefix.Control = txtBeforePublicationTitle;
            ItemForPublicationPrefix.CustomizationFormText = "Publication Title";
            ItemForPublicationPrefix.Location = new System.Drawing.Point(138, 0);
            ItemForPublicationPrefix.Name = "ItemForPublicationPrefix";
            ItemForPublicationPrefix.Size = new System.Drawing.Size(195, 24);
            ItemForPublicationPrefix.Text = "Publication:";
            ItemForPublicationPrefix.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ItemForPublicationPrefix.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationPrefix.TextSize = new System.Drawing.Size(0, 0);
            ItemForPublicationPrefix.TextToControlDistance = 0;
            ItemForPublicationPrefix.TextVisible = false;
            // 
            // ItemForPublicationExcelColumn
            // 
            ItemForPublicationExcelColumn.Control = cmbPublicationColumn;
            ItemForPublicationExcelColumn.CustomizationFormText = "layoutControlItem23";
            ItemForPublicationExcelColumn.Location = new System.Drawing.Point(333, 0);
            ItemForPublicationExcelColumn.Name = "ItemForPublicationExcelColumn";
            ItemForPublicationExcelColumn.Size = new System.Drawing.Size(214, 24);
            ItemForPublicationExcelColumn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ItemForPublicationExcelColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationExcelColumn.TextSize = new System.Drawing.Size(0, 14);
            ItemForPublicationExcelColumn.TextToControlDistance = 0;
            // 
            // ItemForPublicationSuffix
            // 
            ItemForPublicationSuffix.Control = txtAfterPublicationTitle;
            ItemForPublicationSuffix.CustomizationFormText = "layoutControlItem16";
            ItemForPublicationSuffix.Location = new System.Drawing.Point(547, 0);
            ItemForPublicationSuffix.Name = "ItemForPublicationSuffix";
            ItemForPublicationSuffix.Size = new System.Drawing.Size(183, 24);
            ItemForPublicationSuffix.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPublicationSuffix.TextSize = new System.Drawing.Size(0, 0);
            ItemForPublicationSuffix.TextVisible = false;
            // 
            // NamingHeaderControlsGroup
            // 
            NamingHeaderControlsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            NamingHeaderControlsGroup.AppearanceGroup.Options.UseBorderColor = true;
            NamingHeaderControlsGroup.CustomizationFormText = "NamingHeaderControlsGroup";
            NamingHeaderControlsGroup.GroupBordersVisible = false;
            NamingHeaderControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            emptySpaceItem18,
            PrefixLabel,
            ExcelColumnLabel,
            SuffixLabel});
            NamingHeaderControlsGroup.Location = new System.Drawing.Point(0, 0);
            NamingHeaderControlsGroup.Name = "NamingHeaderControlsGroup";
            NamingHeaderControlsGroup.Size = new System.Drawing.Size(730, 45);
            NamingHeaderControlsGroup.TextVisible = false;
            // 
            // emptySpaceItem18
            // 
            emptySpaceItem18.AllowHotTrack = false;
            emptySpaceItem18.CustomizationFormText = "emptySpaceItem18";
            emptySpaceItem18.Location = new System.Drawing.Point(0, 0);
            emptySpaceItem18.Name = "emptySpaceItem18";
            emptySpaceItem18.Size = new System.Drawing.Size(139, 45);
            emptySpaceItem18.TextSize = new System.Drawing.Size(0, 0);
            // 
            // PrefixLabel
            // 
            PrefixLabel.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            PrefixLabel.AppearanceGroup.Options.UseBorderColor = true;
            PrefixLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            PrefixLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            PrefixLabel.CustomizationFormText = "PrefixLabel";
            PrefixLabel.Location = new System.Drawing.Point(139, 0);
            PrefixLabel.Name = "PrefixLabel";
            PrefixLabel.Size = new System.Drawing.Size(194, 45);
            PrefixLabel.TextLocation = DevExpress.Utils.Locations.Bottom;
            // 
            // ExcelColumnLabel
            // 
            ExcelColumnLabel.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            ExcelColumnLabel.AppearanceGroup.Options.UseBorderColor = true;
            ExcelColumnLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            ExcelColumnLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            ExcelColumnLabel.CustomizationFormText = "ExcelColumnLabel";
            ExcelColumnLabel.Location = new System.Drawing.Point(333, 0);
            ExcelColumnLabel.Name = "ExcelColumnLabel";
            ExcelColumnLabel.Size = new System.Drawing.Size(214, 45);
            ExcelColumnLabel.TextLocation = DevExpress.Utils.Locations.Bottom;
            // 
            // SuffixLabel
            // 
            SuffixLabel.AppearanceTabPage.Header.BorderColor = System.Drawing.Color.Transparent;
            SuffixLabel.AppearanceTabPage.Header.Options.UseBorderColor = true;
            SuffixLabel.CustomizationFormText = "SuffixLabel";
            SuffixLabel.Location = new System.Drawing.Point(547, 0);
            SuffixLabel.Name = "SuffixLabel";
            SuffixLabel.Size = new System.Drawing.Size(183, 45);
            SuffixLabel.TextLocation = DevExpress.Utils.Locations.Bottom;
            // 
            // OutputPDFNameGroup
            // 
            OutputPDFNameGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            OutputPDFNameGroup.AppearanceGroup.Options.UseBorderColor = true;
            OutputPDFNameGroup.CustomizationFormText = "OutputPDFNameGroup";
            OutputPDFNameGroup.GroupBordersVisible = false;
            OutputPDFNameGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForOutputPdfSuffix,
            ItemForOutputPdfColumn,
            ItemForOutputPdfName,
            ItemForOutputPDF});
            OutputPDFNameGroup.Location = new System.Drawing.Point(0, 45);
            OutputPDFNameGroup.Name = "OutputPDFNameGroup";
            OutputPDFNameGroup.Size = new System.Drawing.Size(730, 24);
            OutputPDFNameGroup.TextVisible = false;
            // 
            // ItemForOutputPdfSuffix
            // 
            ItemForOutputPdfSuffix.Control = txtAfterFileNameasPdf;
            ItemForOutputPdfSuffix.CustomizationFormText = "layoutControlItem13";
            ItemForOutputPdfSuffix.Location = new System.Drawing.Point(547, 0);
            ItemForOutputPdfSuffix.Name = "ItemForOutputPdfSuffix";
            ItemForOutputPdfSuffix.Size = new System.Drawing.Size(183, 24);
            ItemForOutputPdfSuffix.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForOutputPdfSuffix.TextSize = new System.Drawing.Size(0, 0);
            ItemForOutputPdfSuffix.TextVisible = false;
            // 
            // ItemForOutputPdfColumn
            // 
            ItemForOutputPdfColumn.Control = cmbFileColumn;
            ItemForOutputPdfColumn.CustomizationFormText = "layoutControlItem19";
            ItemForOutputPdfColumn.Location = new System.Drawing.Point(333, 0);
            ItemForOutputPdfColumn.Name = "ItemForOutputPdfColumn";
            ItemForOutputPdfColumn.Size = new System.Drawing.Size(214, 24);
            ItemForOutputPdfColumn.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ItemForOutputPdfColumn.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForOutputPdfColumn.TextSize = new System.Drawing.Size(0, 14);
            ItemForOutputPdfColumn.TextToControlDistance = 0;
            // 
            // ItemForOutputPdfName
            // 
            ItemForOutputPdfName.Control = txtBeforeFileNameasPdf;
            ItemForOutputPdfName.CustomizationFormText = "Name of output PDF:";
            ItemForOutputPdfName.Location = new System.Drawing.Point(138, 0);
            ItemForOutputPdfName.Name = "ItemForOutputPdfName";
            ItemForOutputPdfName.Size = new System.Drawing.Size(195, 24);
            ItemForOutputPdfName.Text = "Name of output PDF:";
            ItemForOutputPdfName.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            ItemForOutputPdfName.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForOutputPdfName.TextSize = new System.Drawing.Size(0, 0);
            ItemForOutputPdfName.TextToControlDistance = 0;
            ItemForOutputPdfName.TextVisible = false;
            // 
            // ItemForOutputPDF
            // 
            ItemForOutputPDF.AllowHotTrack = false;
            ItemForOutputPDF.CustomizationFormText = "Name of output PDF:";
            ItemForOutputPDF.Location = new System.Drawing.Point(0, 0);
            ItemForOutputPDF.Name = "ItemForOutputPDF";
            ItemForOutputPDF.Size = new System.Drawing.Size(138, 24);
            ItemForOutputPDF.Text = "Name of output PDF:";
            ItemForOutputPDF.TextSize = new System.Drawing.Size(0, 0);
            ItemForOutputPDF.TextVisible = true;
            // 
            // CreateFolderControlsGroup
            // 
            CreateFolderControlsGroup.CustomizationFormText = "CreateFolderControlsGroup";
            CreateFolderControlsGroup.GroupBordersVisible = false;
            CreateFolderControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForCreateFolder});
            CreateFolderControlsGroup.Location = new System.Drawing.Point(0, 117);
            CreateFolderControlsGroup.Name = "CreateFolderControlsGroup";
            CreateFolderControlsGroup.Size = new System.Drawing.Size(243, 20);
            CreateFolderControlsGroup.TextVisible = false;
            // 
            // ItemForCreateFolder
            // 
            ItemForCreateFolder.Control = chkCreateFolder;
            ItemForCreateFolder.CustomizationFormText = "Create folders that do not already exist";
            ItemForCreateFolder.Location = new System.Drawing.Point(0, 0);
            ItemForCreateFolder.Name = "ItemForCreateFolder";
            ItemForCreateFolder.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            ItemForCreateFolder.Size = new System.Drawing.Size(243, 20);
            ItemForCreateFolder.Text = "Create folders that do not already exist";
            ItemForCreateFolder.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCreateFolder.TextSize = new System.Drawing.Size(0, 0);
            ItemForCreateFolder.TextVisible = false;
            // 
            // CreateGroupsContolGroup
            // 
            CreateGroupsContolGroup.CustomizationFormText = "CreateGroupsContolGroup";
            CreateGroupsContolGroup.GroupBordersVisible = false;
            CreateGroupsContolGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForCreateGroup,
            emptySpaceItem19});
            CreateGroupsContolGroup.Location = new System.Drawing.Point(243, 117);
            CreateGroupsContolGroup.Name = "CreateGroupsContolGroup";
            CreateGroupsContolGroup.Size = new System.Drawing.Size(487, 20);
            CreateGroupsContolGroup.TextVisible = false;
            // 
            // ItemForCreateGroup
            // 
            ItemForCreateGroup.Control = chkCreateGroup;
            ItemForCreateGroup.CustomizationFormText = "Create Group, if specified Group not found";
            ItemForCreateGroup.Location = new System.Drawing.Point(0, 0);
            ItemForCreateGroup.Name = "ItemForCreateGroup";
            ItemForCreateGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            ItemForCreateGroup.Size = new System.Drawing.Size(243, 20);
            ItemForCreateGroup.Text = "Create groups that do not already exist";
            ItemForCreateGroup.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCreateGroup.TextSize = new System.Drawing.Size(0, 0);
            ItemForCreateGroup.TextVisible = false;
            // 
            // emptySpaceItem19
            // 
            emptySpaceItem19.AllowHotTrack = false;
            emptySpaceItem19.CustomizationFormText = "emptySpaceItem19";
            emptySpaceItem19.Location = new System.Drawing.Point(243, 0);
            emptySpaceItem19.Name = "emptySpaceItem19";
            emptySpaceItem19.Size = new System.Drawing.Size(244, 20);
            emptySpaceItem19.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemGroupForAttributes
            // 
            ItemGroupForAttributes.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            ItemGroupForAttributes.AppearanceGroup.Options.UseFont = true;
            ItemGroupForAttributes.CustomizationFormText = "Attributes";
            ItemGroupForAttributes.GroupBordersVisible = false;
            ItemGroupForAttributes.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForSave,
            layoutControlItem1,
            EmptyItemBeforeSave,
            AlertControlsGroup,
            layoutControlItem30,
            ItemforCFLine,
            layoutControlItem9,
            ItemForAlertsLabel,
            ItemForCFGrid,
            ItemForCFLabel,
            EffectiveDateItemsGroup,
            layoutControlGroup2,
            layoutSendMeCopy,
            layoutSendMeCopyLbl,
            emptySpaceSendMeCopy,
            emptySpaceItem27,
            emptySpaceItem25
            });
            ItemGroupForAttributes.Location = new System.Drawing.Point(0, 394);
            ItemGroupForAttributes.Name = "ItemGroupForAttributes";
            ItemGroupForAttributes.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            ItemGroupForAttributes.Size = new System.Drawing.Size(730, 586);
            ItemGroupForAttributes.Text = "File Attributes";
            ItemGroupForAttributes.TextVisible = false;
            // 
            // ItemForSave
            // 
            ItemForSave.Control = btnSave;
            ItemForSave.CustomizationFormText = "layoutControlItem36";
            ItemForSave.Location = new System.Drawing.Point(655, 560);
            ItemForSave.Name = "ItemForSave";
            ItemForSave.Size = new System.Drawing.Size(75, 26);
            ItemForSave.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForSave.TextSize = new System.Drawing.Size(0, 0);
            ItemForSave.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = RequiredLabel;
            layoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 560);
            layoutControlItem1.MinSize = new System.Drawing.Size(42, 16);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(70, 26);
            layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // EmptyItemBeforeSave
            // 
            EmptyItemBeforeSave.AllowHotTrack = false;
            EmptyItemBeforeSave.CustomizationFormText = "emptySpaceItem16";
            EmptyItemBeforeSave.Location = new System.Drawing.Point(70, 560);
            EmptyItemBeforeSave.Name = "EmptyItemBeforeSave";
            EmptyItemBeforeSave.Size = new System.Drawing.Size(585, 26);
            EmptyItemBeforeSave.TextSize = new System.Drawing.Size(0, 0);
            // 
            // AlertControlsGroup
            // 
            AlertControlsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            AlertControlsGroup.AppearanceGroup.Options.UseBorderColor = true;
            AlertControlsGroup.CustomizationFormText = "layoutControlGroup3";
            AlertControlsGroup.GroupBordersVisible = false;
            AlertControlsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForAlertSubjectCheck,
            ItemForCustomAlertSubjectText,
            ItemForCustomAlertNoteText,
            ItemForAlertNoteCheckEdit,
            ItemForAlertSubjectLabel,
            ItemForAlertNoteLabel,
            ItemForSendAlert,
            layoutControlItem4,
            emptySpaceItem16,
            ItemForOverrideAlert,
            ItemForImmdAlert,
            emptySpaceItem12
            });
            AlertControlsGroup.Location = new System.Drawing.Point(0, 417);
            AlertControlsGroup.Name = "AlertControlsGroup";
            AlertControlsGroup.Size = new System.Drawing.Size(730, 110);
            AlertControlsGroup.TextVisible = false;
            // 
            // ItemForAlertSubjectCheck
            // 
            ItemForAlertSubjectCheck.Control = AlertSubjectCheckEdit;
            ItemForAlertSubjectCheck.CustomizationFormText = "layoutControlItem9";
            ItemForAlertSubjectCheck.Location = new System.Drawing.Point(0, 24);
            ItemForAlertSubjectCheck.Name = "ItemForAlertSubjectCheck";
            ItemForAlertSubjectCheck.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 3);
            ItemForAlertSubjectCheck.Size = new System.Drawing.Size(35, 26);
            ItemForAlertSubjectCheck.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForAlertSubjectCheck.TextSize = new System.Drawing.Size(0, 0);
            ItemForAlertSubjectCheck.TextVisible = false;
            // 
            // ItemForCustomAlertSubjectText
            // 
            ItemForCustomAlertSubjectText.Control = CustomAlertSubjectTextEdit;
            ItemForCustomAlertSubjectText.CustomizationFormText = "layoutControlItem13";
            ItemForCustomAlertSubjectText.Location = new System.Drawing.Point(160, 24);
            ItemForCustomAlertSubjectText.Name = "ItemForCustomAlertSubjectText";
            ItemForCustomAlertSubjectText.Size = new System.Drawing.Size(570, 26);
            ItemForCustomAlertSubjectText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCustomAlertSubjectText.TextSize = new System.Drawing.Size(0, 0);
            ItemForCustomAlertSubjectText.TextVisible = false;
            // 
            // ItemForCustomAlertNoteText
            // 
            ItemForCustomAlertNoteText.Control = CustomAlertMessageMemoEdit;
            ItemForCustomAlertNoteText.CustomizationFormText = "layoutControlItem16";
            ItemForCustomAlertNoteText.Location = new System.Drawing.Point(160, 50);
            ItemForCustomAlertNoteText.MaxSize = new System.Drawing.Size(0, 60);
            ItemForCustomAlertNoteText.MinSize = new System.Drawing.Size(14, 60);
            ItemForCustomAlertNoteText.Name = "ItemForCustomAlertNoteText";
            ItemForCustomAlertNoteText.Size = new System.Drawing.Size(570, 60);
            ItemForCustomAlertNoteText.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForCustomAlertNoteText.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCustomAlertNoteText.TextSize = new System.Drawing.Size(0, 0);
            ItemForCustomAlertNoteText.TextVisible = false;
            // 
            // ItemForAlertNoteCheckEdit
            // 
            ItemForAlertNoteCheckEdit.Control = AlertNoteCheckEdit;
            ItemForAlertNoteCheckEdit.CustomizationFormText = "layoutControlItem12";
            ItemForAlertNoteCheckEdit.Location = new System.Drawing.Point(0, 50);
            ItemForAlertNoteCheckEdit.Name = "ItemForAlertNoteCheckEdit";
            ItemForAlertNoteCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 3);
            ItemForAlertNoteCheckEdit.Size = new System.Drawing.Size(35, 60);
            ItemForAlertNoteCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForAlertNoteCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            ItemForAlertNoteCheckEdit.TextVisible = false;
            // 
            // ItemForAlertSubjectLabel
            // 
            ItemForAlertSubjectLabel.Control = AlertSubjectLabel;
            ItemForAlertSubjectLabel.CustomizationFormText = "layoutControlItem2";
            ItemForAlertSubjectLabel.Location = new System.Drawing.Point(35, 24);
            ItemForAlertSubjectLabel.Name = "ItemForAlertSubjectLabel";
            ItemForAlertSubjectLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 3, 5, 1);
            ItemForAlertSubjectLabel.Size = new System.Drawing.Size(125, 26);
            ItemForAlertSubjectLabel.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForAlertSubjectLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForAlertSubjectLabel.TextVisible = false;
            // 
            // ItemForAlertNoteLabel
            // 
            ItemForAlertNoteLabel.Control = AlertNoteLabel;
            ItemForAlertNoteLabel.CustomizationFormText = "layoutControlItem4";
            ItemForAlertNoteLabel.Location = new System.Drawing.Point(35, 50);
            ItemForAlertNoteLabel.Name = "ItemForAlertNoteLabel";
            ItemForAlertNoteLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 3, 2, 3);
            ItemForAlertNoteLabel.Size = new System.Drawing.Size(125, 60);
            ItemForAlertNoteLabel.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForAlertNoteLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForAlertNoteLabel.TextVisible = false;
            // 
            // ItemForSendAlert
            // 
            ItemForSendAlert.Control = cmbSendAlert;
            ItemForSendAlert.CustomizationFormText = "Send Alert";
            ItemForSendAlert.Location = new System.Drawing.Point(0, 0);
            ItemForSendAlert.Name = "ItemForSendAlert";
            ItemForSendAlert.Size = new System.Drawing.Size(122, 24);
            ItemForSendAlert.Text = "alerts when postings are completed.";
            ItemForSendAlert.TextLocation = DevExpress.Utils.Locations.Right;
            ItemForSendAlert.TextSize = new System.Drawing.Size(0, 0);
            ItemForSendAlert.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            layoutControlItem4.Control = SendAlertInfoLabel;
            layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            layoutControlItem4.Location = new System.Drawing.Point(122, 0);
            layoutControlItem4.Name = "layoutControlItem4";
            layoutControlItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 5, 1);
            layoutControlItem4.Size = new System.Drawing.Size(139, 24);
            layoutControlItem4.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem16
            // 
            emptySpaceItem16.AllowHotTrack = false;
            emptySpaceItem16.CustomizationFormText = "emptySpaceItem16";
            emptySpaceItem16.Location = new System.Drawing.Point(261, 0);
            emptySpaceItem16.Name = "emptySpaceItem16";
            emptySpaceItem16.Size = new System.Drawing.Size(104, 24);
            emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForOverrideAlert
            // 
            ItemForOverrideAlert.Control = OverrideAlertPreferenceCheckEdit;
            ItemForOverrideAlert.CustomizationFormText = "layoutControlItem2";
            ItemForOverrideAlert.Location = new System.Drawing.Point(365, 0);
            ItemForOverrideAlert.MaxSize = new System.Drawing.Size(19, 21);
            ItemForOverrideAlert.MinSize = new System.Drawing.Size(19, 21);
            ItemForOverrideAlert.Name = "ItemForOverrideAlert";
            ItemForOverrideAlert.Size = new System.Drawing.Size(19, 24);
            ItemForOverrideAlert.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForOverrideAlert.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForOverrideAlert.TextSize = new System.Drawing.Size(0, 0);
            ItemForOverrideAlert.TextVisible = false;
            // 
            // ItemForImmdAlert
            // 
            ItemForImmdAlert.Control = SendImdAlertLabel;
            ItemForImmdAlert.CustomizationFormText = "layoutControlItem9";
            ItemForImmdAlert.Location = new System.Drawing.Point(384, 0);
            ItemForImmdAlert.Name = "ItemForImmdAlert";
            ItemForImmdAlert.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 1, 5, 1);
            ItemForImmdAlert.Size = new System.Drawing.Size(272, 24);
            ItemForImmdAlert.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForImmdAlert.TextSize = new System.Drawing.Size(0, 0);
            ItemForImmdAlert.TextVisible = false;
            // 
            // emptySpaceItem12
            // 
            emptySpaceItem12.AllowHotTrack = false;
            emptySpaceItem12.CustomizationFormText = "emptySpaceItem12";
            emptySpaceItem12.Location = new System.Drawing.Point(656, 0);
            emptySpaceItem12.Name = "emptySpaceItem12";
            emptySpaceItem12.Size = new System.Drawing.Size(74, 24);
            emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem30
            // 
            layoutControlItem30.Control = LinePictureBox3;
            layoutControlItem30.CustomizationFormText = "layoutControlItem30";
            layoutControlItem30.Location = new System.Drawing.Point(0, 0);
            layoutControlItem30.MaxSize = new System.Drawing.Size(0, 14);
            layoutControlItem30.MinSize = new System.Drawing.Size(67, 14);
            layoutControlItem30.Name = "layoutControlItem30";
            layoutControlItem30.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem30.Size = new System.Drawing.Size(730, 14);
            layoutControlItem30.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            layoutControlItem30.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem30.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem30.TextVisible = false;
            // 
            // ItemforCFLine
            // 
            ItemforCFLine.Control = CFLinePictureBox;
            ItemforCFLine.CustomizationFormText = "layoutControlItem31";
            ItemforCFLine.Location = new System.Drawing.Point(0, 170);
            ItemforCFLine.MaxSize = new System.Drawing.Size(0, 14);
            ItemforCFLine.MinSize = new System.Drawing.Size(67, 14);
            ItemforCFLine.Name = "ItemforCFLine";
            ItemforCFLine.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            ItemforCFLine.Size = new System.Drawing.Size(730, 14);
            ItemforCFLine.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemforCFLine.TextLocation = DevExpress.Utils.Locations.Left;
            ItemforCFLine.TextSize = new System.Drawing.Size(0, 0);
            ItemforCFLine.TextVisible = false;
            // 
            // layoutControlItem9
            // 
            layoutControlItem9.Control = pictureBox1;
            layoutControlItem9.CustomizationFormText = "layoutControlItem9";
            layoutControlItem9.Location = new System.Drawing.Point(0, 383);
            layoutControlItem9.Name = "layoutControlItem9";
            layoutControlItem9.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem9.Size = new System.Drawing.Size(730, 20);
            layoutControlItem9.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem9.TextVisible = false;
            // 
            // ItemForAlertsLabel
            // 
            ItemForAlertsLabel.Control = AlertsLabel;
            ItemForAlertsLabel.CustomizationFormText = "ItemForAlertsLabel";
            ItemForAlertsLabel.Location = new System.Drawing.Point(0, 403);
            ItemForAlertsLabel.Name = "ItemForAlertsLabel";
            ItemForAlertsLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 0, 1);
            ItemForAlertsLabel.Size = new System.Drawing.Size(730, 14);
            ItemForAlertsLabel.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForAlertsLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForAlertsLabel.TextVisible = false;
            // 
            // ItemForCFGrid
            // 
            ItemForCFGrid.Control = CustomFieldsTree;
            ItemForCFGrid.CustomizationFormText = "layoutControlItem12";
            ItemForCFGrid.Location = new System.Drawing.Point(0, 201);
            ItemForCFGrid.MaxSize = new System.Drawing.Size(0, 182);
            ItemForCFGrid.MinSize = new System.Drawing.Size(100, 182);
            ItemForCFGrid.Name = "ItemForCFGrid";
            ItemForCFGrid.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            ItemForCFGrid.Size = new System.Drawing.Size(730, 182);
            ItemForCFGrid.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForCFGrid.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCFGrid.TextSize = new System.Drawing.Size(0, 0);
            ItemForCFGrid.TextVisible = false;
            // 
            // ItemForCFLabel
            // 
            ItemForCFLabel.Control = CustomFieldsLabel;
            ItemForCFLabel.CustomizationFormText = "layoutControlItem13";
            ItemForCFLabel.Location = new System.Drawing.Point(0, 184);
            ItemForCFLabel.Name = "ItemForCFLabel";
            ItemForCFLabel.Size = new System.Drawing.Size(730, 17);
            ItemForCFLabel.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForCFLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForCFLabel.TextVisible = false;
            // 
            // EffectiveDateItemsGroup
            // 
            EffectiveDateItemsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            EffectiveDateItemsGroup.AppearanceGroup.Options.UseBorderColor = true;
            EffectiveDateItemsGroup.CustomizationFormText = "EffectiveDateItemsGroup";
            EffectiveDateItemsGroup.GroupBordersVisible = false;
            EffectiveDateItemsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForEffectiveDate,
            emptySpaceItem3});
            EffectiveDateItemsGroup.Location = new System.Drawing.Point(0, 146);
            EffectiveDateItemsGroup.Name = "EffectiveDateItemsGroup";
            EffectiveDateItemsGroup.Size = new System.Drawing.Size(730, 24);
            EffectiveDateItemsGroup.TextVisible = false;
            // 
            // ItemForEffectiveDate
            // 
            ItemForEffectiveDate.Control = deditEffectiveDate;
            ItemForEffectiveDate.CustomizationFormText = "Effective Date:";
            ItemForEffectiveDate.Location = new System.Drawing.Point(0, 0);
            ItemForEffectiveDate.Name = "ItemForEffectiveDate";
            ItemForEffectiveDate.Size = new System.Drawing.Size(217, 24);
            ItemForEffectiveDate.Text = "Effective date:";
            ItemForEffectiveDate.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForEffectiveDate.TextSize = new System.Drawing.Size(72, 13);
            // 
            // emptySpaceItem3
            // 
            emptySpaceItem3.AllowHotTrack = false;
            emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
            emptySpaceItem3.Location = new System.Drawing.Point(217, 0);
            emptySpaceItem3.Name = "emptySpaceItem3";
            emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            emptySpaceItem3.Size = new System.Drawing.Size(513, 24);
            emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            layoutControlGroup2.AppearanceGroup.Options.UseBorderColor = true;
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            PermissionItemsGroup,
            ProtectedItemsGroup,
            ItemForAttributes});
            layoutControlGroup2.Location = new System.Drawing.Point(0, 14);
            layoutControlGroup2.Name = "layoutControlGroup2";
            layoutControlGroup2.Size = new System.Drawing.Size(730, 122);
            layoutControlGroup2.TextVisible = false;
            // 
            // PermissionItemsGroup
            // 
            PermissionItemsGroup.AppearanceGroup.BorderColor = System.Drawing.Color.Transparent;
            PermissionItemsGroup.AppearanceGroup.Options.UseBorderColor = true;
            PermissionItemsGroup.CustomizationFormText = "PermissionItemsGroup";
            PermissionItemsGroup.GroupBordersVisible = false;
            PermissionItemsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            ItemForPermissionLabel,
            emptySpaceItem8,
            ItemForDelayPermissionsHint,
            ItemForPermissionCheckEdit,
            layoutControlItem2,
            ItemForPermissionsComboEdit,
            ItemForGroupMembersCheckEdit,
            layoutControlItem3,
            emptySpaceItem10,
            emptySpaceItem6,
            ItemForPermissionHint,
            emptySpaceItem11,
            emptySpaceItem13
            ,emptySpaceItem28});
            PermissionItemsGroup.Location = new System.Drawing.Point(0, 17);
            PermissionItemsGroup.Name = "PermissionItemsGroup";
            PermissionItemsGroup.Size = new System.Drawing.Size(730, 71);
            PermissionItemsGroup.TextVisible = false;
            // 
            // ItemForPermissionLabel
            // 
            ItemForPermissionLabel.Control = PermissionLabel;
            ItemForPermissionLabel.CustomizationFormText = "layoutControlItem19";
            ItemForPermissionLabel.Location = new System.Drawing.Point(0, 0);
            ItemForPermissionLabel.Name = "ItemForPermissionLabel";
            ItemForPermissionLabel.Size = new System.Drawing.Size(58, 22);
            ItemForPermissionLabel.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPermissionLabel.TextSize = new System.Drawing.Size(0, 0);
            ItemForPermissionLabel.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            emptySpaceItem8.AllowHotTrack = false;
            emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            emptySpaceItem8.Location = new System.Drawing.Point(0, 58);
            emptySpaceItem8.MaxSize = new System.Drawing.Size(7, 10);
            emptySpaceItem8.MinSize = new System.Drawing.Size(7, 10);
            emptySpaceItem8.Name = "emptySpaceItem8";
            emptySpaceItem8.Size = new System.Drawing.Size(7, 13);
            emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForDelayPermissionsHint
            // 
            ItemForDelayPermissionsHint.Control = DelayPermissionsLabel;
            ItemForDelayPermissionsHint.CustomizationFormText = "layoutControlItem28";
            ItemForDelayPermissionsHint.Location = new System.Drawing.Point(7, 58);
            ItemForDelayPermissionsHint.Name = "ItemForDelayPermissionsHint";
            ItemForDelayPermissionsHint.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 0, 0);
            ItemForDelayPermissionsHint.Size = new System.Drawing.Size(411, 13);
            ItemForDelayPermissionsHint.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForDelayPermissionsHint.TextSize = new System.Drawing.Size(0, 0);
            ItemForDelayPermissionsHint.TextVisible = false;
            // 
            // ItemForPermissionCheckEdit
            // 
            ItemForPermissionCheckEdit.Control = PermissionCheckEdit;
            ItemForPermissionCheckEdit.CustomizationFormText = "layoutControlItem25";
            ItemForPermissionCheckEdit.Location = new System.Drawing.Point(0, 35);
            ItemForPermissionCheckEdit.Name = "ItemForPermissionCheckEdit";
            ItemForPermissionCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(8, 3, 3, 0);
            ItemForPermissionCheckEdit.Size = new System.Drawing.Size(263, 23);
            ItemForPermissionCheckEdit.TextLocation = DevExpress.Utils.Locations.Left;
            ItemForPermissionCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            ItemForPermissionCheckEdit.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = GroupMemberLabel;
            layoutControlItem2.CustomizationFormText = "layoutControlItem2";
            layoutControlItem2.Location = new System.Drawing.Point(79, 0);
            layoutControlItem2.Name = "layoutControlItem2";
            layoutControlItem2.Size = new System.Drawing.Size(118, 22);
            layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextVisible = false;
            // 
            // ItemForPermissionsComboEdit
            // 
            ItemForPermissionsComboEdit.Control = cmbPermissions;
            ItemForPermissionsComboEdit.CustomizationFormText = "Permissions";
            ItemForPermissionsComboEdit.Location = new System.Drawing.Point(197, 0);
            ItemForPermissionsComboEdit.Name = "ItemForPermissionsComboEdit";
            ItemForPermissionsComboEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 1, 1);
            ItemForPermissionsComboEdit.Size = new System.Drawing.Size(78, 22);
            ItemForPermissionsComboEdit.Text = "file.";
            ItemForPermissionsComboEdit.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            ItemForPermissionsComboEdit.TextLocation = DevExpress.Utils.Locations.Right;
            ItemForPermissionsComboEdit.TextSize = new System.Drawing.Size(0, 0);
            ItemForPermissionsComboEdit.TextToControlDistance = 0;
            ItemForPermissionsComboEdit.TextVisible = false;
            // 
            // ItemForGroupMembersCheckEdit
            // 
            ItemForGroupMembersCheckEdit.Control = GroupMembersCheckEdit;
            ItemForGroupMembersCheckEdit.CustomizationFormText = "ItemForGroupMembersCheckEdit";
            ItemForGroupMembersCheckEdit.Location = new System.Drawing.Point(58, 0);
            ItemForGroupMembersCheckEdit.MaxSize = new System.Drawing.Size(21, 16);
            ItemForGroupMembersCheckEdit.MinSize = new System.Drawing.Size(21, 16);
            ItemForGroupMembersCheckEdit.Name = "ItemForGroupMembersCheckEdit";
            ItemForGroupMembersCheckEdit.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 1, 0);
            ItemForGroupMembersCheckEdit.Size = new System.Drawing.Size(21, 22);
            ItemForGroupMembersCheckEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            ItemForGroupMembersCheckEdit.TextLocation = DevExpress.Utils.Locations.Right;
            ItemForGroupMembersCheckEdit.TextSize = new System.Drawing.Size(0, 0);
            ItemForGroupMembersCheckEdit.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = PermissionsSuffixLabel;
            layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            layoutControlItem3.Location = new System.Drawing.Point(275, 0);
            layoutControlItem3.Name = "layoutControlItem3";
            layoutControlItem3.Size = new System.Drawing.Size(18, 22);
            layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Left;
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem10
            // 
            emptySpaceItem10.AllowHotTrack = false;
            emptySpaceItem10.CustomizationFormText = "emptySpaceItem10";
            emptySpaceItem10.Location = new System.Drawing.Point(293, 0);
            emptySpaceItem10.Name = "emptySpaceItem10";
            emptySpaceItem10.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 0);
            emptySpaceItem10.Size = new System.Drawing.Size(437, 22);
            emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            emptySpaceItem6.AllowHotTrack = false;
            emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            emptySpaceItem6.Location = new System.Drawing.Point(263, 35);
            emptySpaceItem6.Name = "emptySpaceItem6";
            emptySpaceItem6.Size = new System.Drawing.Size(467, 23);
            emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ItemForPermissionHint
            // 
            ItemForPermissionHint.Control = PermissionHintLabel;
            ItemForPermissionHint.CustomizationFormText = "layoutControlItem23";
        }
    }
}
