using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.WSBClientV2.CustomFields;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Xunit;
using ClientFixture;
using Resources = Lanvivio.Common.ILResources.ILResources;

namespace Permissions.Tests
{
    /// <summary>
    /// The custom field screens host their lists in WPF controls, which Mono does not run; their
    /// presenters are driven here through the screens' interfaces, as the program launches them.
    /// </summary>
    [Collection("Client")]
    public class CustomFieldJobsTests
    {
        private static FieldListScreen fieldList;
        private static FieldPropertiesScreen fieldProperties;
        private static ImportFieldsScreen importFields;

        private readonly SignedInClient client;

        public CustomFieldJobsTests(SignedInClient client)
        {
            this.client = client;
            if (fieldList == null)
            {
                // The main window makes each screen once, and its presenter answers every later
                // launch.
                fieldList = new FieldListScreen();
                new CustomFieldsPresenter(fieldList);
                fieldProperties = new FieldPropertiesScreen();
                new CustomFieldDefinationViewPresenter(fieldProperties);
                importFields = new ImportFieldsScreen();
                new ImportCustomFieldsViewPresenter(importFields);
            }
        }

        /// <summary>
        /// The configure custom fields screen: the list of fields of the kind shown, and what the
        /// user does while it is open.
        /// </summary>
        private sealed class FieldListScreen : ICustomFieldsView
        {
            public Action<FieldListScreen> WhileShown;
            public ICollection<UICustomFieldItem> Items;
            public List<string> Errors = new List<string>();
            public bool SaveEnabled;
            public bool Shown;

            public event EventHandler<EventArgs> NewCustomField;
            public event EventHandler<ChangePropertiesArgs> EditCustomFieldProperties;
            public event EventHandler<SaveChangesArgs> SaveChanges;
            public event EventHandler<EventArgs> CustomFieldViewTypeChanged;
            public event EventHandler<EventArgs> RefreshFocusedItemActions;
            public event EventHandler<EventArgs> CurrentParentCustomFieldChanged;
            public event EventHandler<EventArgs> CurrentParentCustomFieldValueChanged;

            public bool ShowCustomFieldsView()
            {
                Shown = true;
                Saved = false;
                CurrentCustomFieldView = CustomFieldType.Document;
                Errors.Clear();
                if (WhileShown != null)
                {
                    WhileShown(this);
                }
                return Saved;
            }

            public bool Saved { get; private set; }

            public UICustomFieldItem Item(string label)
            {
                return Items.Single(i => i.FieldName == label);
            }

            public void Save()
            {
                SaveChangesArgs save = new SaveChangesArgs(true);
                SaveChanges(this, save);
                Saved = save.IsChangesSaved;
            }

            public void ShowKind(CustomFieldType kind)
            {
                CurrentCustomFieldView = kind;
                CustomFieldViewTypeChanged(this, EventArgs.Empty);
            }

            public void Edit(string label, CustomFieldPropertiesMode mode)
            {
                FocusedCustomField = Item(label);
                EditCustomFieldProperties(this, new ChangePropertiesArgs(mode));
            }

            public void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList) { Items = columnsList; }
            public void ShowErrorMessage(string message) { Errors.Add(message); }
            public void RefreshData() { }
            public CustomFieldType CurrentCustomFieldView { get; private set; }
            public CustomFieldStatus? CollectionStatus { get; set; }
            public bool DisableCollectionStatusEdit { set { } }
            public void SetAvailableActions(ICollection<AvailableActions> availableActions, bool focusedItemActions) { }
            public UICustomFieldItem[] SelectedCustomFields { get { return new UICustomFieldItem[0]; } }
            public UICustomFieldItem CurrentParentCustomField { get { return null; } }
            public string CurrentParentCustomFieldValue { get { return null; } }
            public UICustomFieldItem FocusedCustomField { get; set; }
            public bool ShowListValueTypeSelectons { set { } }
            public bool IsChildCustomFieldContext { set { } }
            public bool EnableSave { set { SaveEnabled = value; } }
            public void ShowFinishImportPopup(bool hasError) { }
            public string ImportErrorFilePath { set { } }
            public bool ViewInvokeRequired { get { return false; } }
            public bool ShowWaitWindow { get; set; }
            public object ViewInvoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
            public string StatusMessage { set { } }
            public string StatusMessageTitle { set { } }
            public int ProgressCompleted { set { } }
        }

        /// <summary>
        /// The custom field properties screen: one field with its options and role permissions.
        /// </summary>
        private sealed class FieldPropertiesScreen : ICustomFieldDefinationView
        {
            public Func<FieldPropertiesScreen, bool> WhileShown;
            public UICustomFieldItem Field;
            public ICollection<UICustomFieldPermission> Permissions;
            public ICollection<UICustomFieldListValueItem> Values;
            public List<string> Errors = new List<string>();
            public bool SaveShown;

            public event EventHandler<CustomFieldOptionArgs> ProcessCustomFieldOptionAction;

            public bool ShowCustomFieldPermissionsView()
            {
                Errors.Clear();
                return WhileShown(this);
            }

            public void Option(CustomFieldOptionActions action)
            {
                ProcessCustomFieldOptionAction(this, new CustomFieldOptionArgs(action, null, null));
            }

            public UICustomFieldItem CurrentCustomField { set { Field = value; } }
            public ICollection<UICustomFieldPermission> CustomFieldPermissions { set { Permissions = value; } }
            public ICollection<UICustomFieldListValueItem> CustomFieldValues { set { Values = value; } }
            public bool ShowErrorMessage(string message, bool confirm) { Errors.Add(message); return false; }
            public void RefreshData() { }
            public bool ShowSaveOptions { set { SaveShown = value; } }
            public bool ShowPermissionsOnly { set { } }
            public bool IsNewCustomField { set { } }
            public InitialViewTypes InitialView { set { } }
        }

        /// <summary>
        /// The import custom field definitions screen: the file chosen and the messages shown.
        /// </summary>
        private sealed class ImportFieldsScreen : IImportCustomFieldsView
        {
            public Func<ImportFieldsScreen, bool> WhileShown;
            public List<string> Errors = new List<string>();
            public bool ImportEnabled;

            public event EventHandler<EventArgs> ProcessAction;

            public bool ShowImportCustomFieldsView()
            {
                Errors.Clear();
                return WhileShown(this);
            }

            public void Import(string path)
            {
                SourceFilePath = path;
                CurrentAction = ImportCustomFieldsAction.ImportFromSourceFile;
                ProcessAction(this, EventArgs.Empty);
            }

            public string SourceFilePath { get; set; }
            public string SampleFileSavePath { get { return null; } }
            public string ErrorFileSavePath { get { return null; } }
            public bool ShowErrors { set { } }
            public bool EnableImport { set { ImportEnabled = value; } }
            public ImportCustomFieldsAction CurrentAction { get; private set; }
            public void ShowErrorMessage(string message, string errorCode) { Errors.Add(errorCode + ": " + message); }
            public void ResetImportFileSelection() { SourceFilePath = null; }
            public bool ViewInvokeRequired { get { return false; } }
            public bool ShowWaitWindow { get; set; }
            public object ViewInvoke(Delegate method, params object[] args) { return method.DynamicInvoke(args); }
            public string StatusMessage { set { } }
            public string StatusMessageTitle { set { } }
            public int ProgressCompleted { set { } }
        }

        private static ICustomField Field(IWorkspace workspace, string label)
        {
            return workspace.GetFieldDefinitions().Single(f => f.Label == label);
        }

        /// <summary>
        /// Configure custom fields: making a document field required and saving sends the field
        /// definition to the server at once.
        /// </summary>
        [Fact]
        public void RequiredFieldIsSavedOnTheServer()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            FieldListScreen screen = fieldList;
            bool requiredBefore = true;
            screen.WhileShown = s =>
            {
                UICustomFieldItem region = s.Item("Region");
                requiredBefore = region.Required;
                region.Required = true;
                Assert.True(s.SaveEnabled);
                s.Save();
            };

            // Action › Configure custom fields, with the workspace chosen in the tree.
            CommonData.Instance().UpdateSelections(new List<IBusinessObject> { workspace }, workspace, UserGesture.Into);
            object menuView = client.Main.GetType().GetField("menuView1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(client.Main);
            System.Windows.Forms.ToolStripMenuItem configure = ((Dictionary<CommandTypes, System.Windows.Forms.ToolStripMenuItem>)menuView.GetType().GetField("menuItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(menuView))[CommandTypes.ConfigureCustomFields];
            Assert.True(configure.Enabled);
            configure.PerformClick();

            Assert.True(screen.Shown);
            Assert.Empty(screen.Errors);
            Assert.False(requiredBefore);
            Assert.True(screen.Saved);
            Assert.Contains("/services/workspaces/fieldDefinitions [PUT] -> 200", client.Server.Output);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.True(Field(workspace, "Region").IsRequired);
        }

        /// <summary>
        /// Edit custom field properties from the configure screen: a new option on a list field,
        /// kept when the properties screen closes with OK, goes to the server with the save.
        /// </summary>
        [Fact]
        public void NewOptionOfAListFieldIsSavedOnTheServer()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            string[] optionsBefore = null;
            fieldProperties.WhileShown = s =>
            {
                optionsBefore = s.Values.Select(v => v.FieldValueName).ToArray();
                s.Option(CustomFieldOptionActions.AddOption);
                s.Values.Single(v => v.FieldValueName != "Public" && v.FieldValueName != "Restricted").FieldValueName = "Internal";
                Assert.Empty(s.Errors);
                return s.SaveShown;
            };
            fieldList.WhileShown = s =>
            {
                s.ShowKind(CustomFieldType.Folder);
                s.Edit("Confidentiality", CustomFieldPropertiesMode.Properties);
                Assert.True(s.SaveEnabled);
                s.Save();
            };

            CommonData.Instance().ShowCustomFieldsView(this, EventArgs.Empty);

            Assert.Equal(new[] { "Public", "Restricted" }, optionsBefore);
            Assert.Empty(fieldList.Errors);
            Assert.True(fieldList.Saved);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Contains("Internal", Field(workspace, "Confidentiality").OptionsList.Select(o => o.CFValue));
        }

        /// <summary>
        /// Edit custom field properties: an option moved up and then cancelled with the properties
        /// screen leaves every option at the position it had.
        /// </summary>
        [Fact]
        public void CancelledOptionMoveKeepsTheOptionOrder()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            int[] orders = null;
            fieldProperties.WhileShown = s =>
            {
                s.Values.Single(v => v.FieldValueName == "Restricted").OrderNumber = 1;
                return false;
            };
            fieldList.WhileShown = s =>
            {
                s.ShowKind(CustomFieldType.Folder);
                s.Edit("Confidentiality", CustomFieldPropertiesMode.Properties);
                ICFValueMapping[] options = Field(workspace, "Confidentiality").OptionsList;
                orders = new[] { "Public", "Restricted" }.Select(name => options.Single(o => o.CFValue == name).DisplayOrder).ToArray();
            };

            CommonData.Instance().ShowCustomFieldsView(this, EventArgs.Empty);

            Assert.Equal(new[] { 1, 2 }, orders);
        }

        /// <summary>
        /// Configure custom fields › Import for folder fields, behind the spreadsheet licence
        /// check: the workbook in the import's shape is read and validated, the imported field
        /// joins the list, and Save sends its definition to the server.
        /// </summary>
        [Fact]
        public void ImportedFieldDefinitionReachesTheServerOnSave()
        {
            IWorkspace workspace = client.Open("Project Atlas");
            string book = System.IO.Path.Combine(client.Folder.Path, "Fields.xlsx");
            string[] headers =
            {
                "BulkImportCFs_ParentCFLabel", "BulkImportCFs_ParentCFDataType", "BulkImportCFs_ParentCFOption", "BulkImportCFs_ParentDefaultValue",
                "BulkImportCFs_ChildCFLabel", "BulkImportCFs_ChildCFDataType", "BulkImportCFs_ChildCFOptions", "BulkImportCFs_Required",
                "BulkImportCFs_ReadOnly", "BulkImportCFs_Enabled", "BulkImportCFs_ChildDefaultValue"
            };
            string[] values =
            {
                "Counterparty", Resources.GetString("BulkImportCFs_DataTypeStrings"), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                Resources.GetString("BulkImportCFs_ToggleValueNo"), Resources.GetString("BulkImportCFs_ToggleValueNo"), Resources.GetString("BulkImportCFs_ToggleValueYes"), string.Empty
            };
            using (NPOI.XSSF.UserModel.XSSFWorkbook workbook = new NPOI.XSSF.UserModel.XSSFWorkbook())
            {
                NPOI.SS.UserModel.ISheet sheet = workbook.CreateSheet("Fields");
                NPOI.SS.UserModel.IRow header = sheet.CreateRow(0);
                NPOI.SS.UserModel.IRow row = sheet.CreateRow(1);
                for (int c = 0; c < headers.Length; c++)
                {
                    header.CreateCell(c).SetCellValue(Resources.GetString(headers[c]));
                    row.CreateCell(c).SetCellValue(values[c]);
                }
                using (System.IO.FileStream stream = System.IO.File.Create(book))
                {
                    workbook.Write(stream);
                }
            }
            bool importEnabled = false;
            List<string> errors = null;
            string[] listed = null;
            importFields.WhileShown = s =>
            {
                s.Import(book);
                importEnabled = s.ImportEnabled;
                errors = s.Errors.ToList();
                return true;
            };
            fieldList.WhileShown = s =>
            {
                s.ShowKind(CustomFieldType.Folder);
                s.Edit("Confidentiality", CustomFieldPropertiesMode.ImportCustomFields);
                listed = s.Items.Select(i => i.FieldName).ToArray();
                s.Save();
            };
            // The workspace node of the tree is selected, and the menu entry is enabled for it.
            object tree = typeof(MainForm).GetField("workspaceTreeView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client.Main);
            DevExpress.XtraTreeList.TreeList nodes = (DevExpress.XtraTreeList.TreeList)tree.GetType().GetField("workspaceTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tree);
            nodes.FocusedNode = null;
            nodes.FocusedNode = nodes.Nodes.First();
            object menu = typeof(MainForm).GetField("menuView1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client.Main);
            ToolStripMenuItem configure = ((Dictionary<CommandTypes, ToolStripMenuItem>)typeof(MenuView).GetField("menuItems", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu))[CommandTypes.ConfigureCustomFields];

            Aspose.LicenseFile.Licensed = true;
            try
            {
                Assert.True(SignedInClient.WaitFor(() => configure.Enabled));
                configure.PerformClick();
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }

            Assert.Empty(errors);
            Assert.True(importEnabled);
            Assert.Contains("Counterparty", listed);
            Assert.Empty(fieldList.Errors);
            Assert.True(fieldList.Saved);
            Assert.Equal(Response.Success, workspace.RetrieveWorkspaceFromServer());
            Assert.Equal(CustomFieldType.Folder, Field(workspace, "Counterparty").FieldType);
            Assert.Equal(DataTypes.STRING, Field(workspace, "Counterparty").DataType);
        }
    }
}
