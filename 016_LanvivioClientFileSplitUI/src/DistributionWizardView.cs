/*
 * Runs a modal, multi-page posting wizard in which one tab page at a time is enabled and selected
 * to match the distribution's Stage, and the bottom buttons are shown or hidden for that stage and
 * the distribution type. Input from the file views, the match-fields grid, the corrections grid
 * and the buttons becomes a DistributionAction by assigning CurrentAction, whose setter raises
 * ProcessAction synchronously for its subscribers; the DistributionWizardPresenter built in the
 * constructor receives this view. Results arrive through public setters such as
 * CurrentDistribution, DistributionItems, TemplateFields and ActionResponse, which rebind the
 * child views when they are assigned. Next and Back only compute a target stage into
 * newDistributionStage and then dispatch UpdateStage. The static alert fields are shared by every
 * instance and with EditValueSetPresenter, and closing the form may prompt to save a draft first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using pdftron.PDF;
using DevExpress.Utils;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.FileSplit.UI.Common;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Controls;
using Lanvivio.Client.FileSplit.UI.Presenters;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Client.FileSplit.UI.Views;
using Lanvivio.Common;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;

namespace Lanvivio.Client.FileSplit.UI
{
    /// <summary>
    /// Class for DistributionWizardView.
    /// </summary>
    public class DistributionWizardView : BaseProgressNotificationForm,
                                          Lanvivio.Client.FileSplit.UI.Interface.IDistributionWizard
    {
        #region Member variables

        /// <summary>
        /// Static, so every wizard instance sees one value. ReadPDFFilePath overwrites it together
        /// with EditValueSetPresenter.itemForAlertType, and it holds SendAlertTrue until the first
        /// scan.
        /// </summary>
        public static SendAlertType itemForAlertType = SendAlertType.SendAlertTrue;

        /// <summary>
        /// Holds the alert line read from the PDF file.
        /// </summary>
        public static string itemForSendAlert;

        /// <summary>
        ///  Member variable for the preview control.
        /// </summary>
        private Views.PreviewControl previewControlV2;

        /// <summary>
        /// Member variable for the parent form
        /// </summary>
        private Control parentForm;

        /// <summary>
        /// Member variable to store the currentAction.
        /// </summary>
        private DistributionAction currentAction;

        /// <summary>
        /// Member variable for the distribution.
        /// </summary>
        private DistributionUIObject newDistribution;

        /// <summary>
        /// member variable for presenter
        /// </summary>
        private DistributionWizardPresenter mPresenter;

        /// <summary>
        /// Member variable for distribution type
        /// </summary>
        DistributionType newDistributionType;

        /// <summary>
        /// Member variable for new distribution stage
        /// </summary>
        private DistributionStage newDistributionStage;

        /// <summary>
        /// Member variable for  current selected Template Field
        /// </summary>
        private TemplateFieldUIObject currentTemplateField;

        /// <summary>
        /// Member variable to store the action response.
        /// </summary>
        private WSBResponse actionResponse;

        /// <summary>
        /// Member variable for template fields.
        /// </summary>
        private BindingList<TemplateFieldUIObject> templateFields;

        /// <summary>
        ///Excel headers 
        /// </summary>
        private BindingList<string> excelHeaders;

        /// <summary>
        /// Holds reference for DistributionItems. 
        /// </summary>
        private BindingList<DistributionItemUIObject> distributionItems;

        /// <summary>
        /// To hold current selected distribution item row.
        /// </summary>
        private DistributionItemUIObject currentEditItem = null;

        /// <summary>
        /// Member variable for deletable Distribution Items
        /// </summary>
        private List<DistributionItemUIObject> deletePostingItemList;

        /// <summary>
        /// Member variable for distribution setting.
        /// </summary>
        private BindingList<DistributionSettingsUIObject> distributionSetting;

        /// <summary>
        /// Member variable for edit distribution item page.
        /// </summary>
        private EditDistributionItem editDistribution;

        /// <summary>
        /// Flag for Distribution Value Changed
        /// </summary>
        private bool isDistributionContentChanged = false;

        /// <summary>
        /// Member variable to indicate the shared mode.
        /// </summary>
        private bool sharedMode = false;

        /// <summary>
        /// Member variable to indicate the shared location.
        /// </summary>
        private string sharedModeLocation;

        /// <summary>
        /// To indicate replace existing documents option.
        /// </summary>
        private bool replaceExistingDocuments;

        /// <summary>
        /// Rename user control.
        /// </summary>
        private RenameControl renameControl = null;

        /// <summary>
        /// To hold new name.
        /// </summary>
        private string newName;

        /// <summary>
        /// To indicate if start posting is enabled or not.
        /// </summary>
        private bool isStartPostingEnabled = false;

        /// <summary>
        /// To hold the current distribution setting.
        /// </summary>
        private DistributionSettingsUIObject currentDistributionSetting;

        #endregion Member variables

        #region Public events

        /// <summary>
        /// Event to signal that wizard has requested to process action.
        /// </summary>
        public event EventHandler<EventArgs> ProcessAction;

        #endregion Public events

        #region Public Properties

        /// <summary>
        /// Interface definition. Get the current action.
        /// </summary>
        public DistributionAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            // Every assignment calls RequestProcessAction and so raises ProcessAction before the
            // setter returns, even when the value is already held. Treat it as a command, not as
            // stored state. Code that must skip the wait cursor and the IsLoading toggling writes
            // currentAction directly and raises the event itself, as OnValidateNameRequested and
            // ShowMessageCreatedPostingExist do.
            set
            {
                this.currentAction = value;
                this.RequestProcessAction();
            }
        }

        /// <summary>
        /// Interface definition. Get the new Distribution name.
        /// </summary>
        public string NewName
        {
            // Filled from renameControl.NewName just before ValidateName or Rename is dispatched,
            // so the name is in place while those actions are handled.
            get
            {
                return this.newName;
            }
            set
            {
                this.newName = value;
            }
        }

        /// <summary>
        /// Interface definition. Get the new Distribution object.
        /// </summary>
        public IUIObject NewDistribution
        {
            get
            {
                return this.newDistribution;
            }
            // Uses an as-cast, so an object of any other IUIObject type is stored as null. Unlike
            // CurrentDistribution, this setter leaves the child views, page visibility and Next
            // button untouched.
            set
            {
                this.newDistribution = value as DistributionUIObject;
            }
        }

        /// <summary>
        /// Interface definition. Get or set the Distribution content changed flag
        /// </summary>
        public bool IsDistributionContentChanged
        {
            // FormClosing dispatches CheckIsContentChanged and reads this flag right after that
            // synchronous call. The value set while that action is handled decides whether the
            // save-changes prompt appears.
            get
            {
                return this.isDistributionContentChanged;
            }
            set
            {
                this.isDistributionContentChanged = value;
            }
        }

        /// <summary>
        /// Error message.
        /// </summary>
        public string ErrorMessage
        {
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets the new Distribution Type.
        /// </summary>
        public DistributionStage NewDistributionStage
        {
            get
            {
                return this.newDistributionStage;
            }

            // An equal value returns early, and a new value is only stored; nothing is dispatched.
            // UpdateNextStep and UpdatePrevStep write the backing field directly and then request
            // UpdateStage.
            set
            {
                if (this.newDistributionStage == value)
                {
                    return;
                }
                this.newDistributionStage = value;
            }
        }

        /// <summary>
        /// Dispatches ValidateName through the CurrentAction setter, with the same effect as
        /// OnNameChanged.
        /// </summary>
        void OnNameChanging(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateName;
        }

        void OnNameChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateName;
        }

        void OnDistributionTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// To set the valid name
        /// </summary>
        public bool ValidName
        {
            // One validation result drives both the Save as draft button and the rename dialog's
            // NewNameValid flag, so a rejected name blocks saving in the wizard and in the rename
            // dialog at once. It requires renameControl, which the constructor creates.
            set
            {
                this.saveAsDraftButton.Enabled = value;

                renameControl.NewNameValid = value;
            }
        }

        /// <summary>
        /// Next is disabled before the path update is dispatched, so the user cannot advance on the
        /// previous file. It comes back when CurrentDistribution, CurrentTemplateFile or
        /// CurrentDataFile is next assigned and IsValid allows it.
        /// </summary>
        void OnTemplateFileChanged(object sender, EventArgs e)
        {
            this.nextButton.Enabled = false;

            this.CurrentAction = DistributionAction.UpdateTemplateFilePath;
        }

        /// <summary>
        /// Start page changes arriving here are sent as a full template path update.
        /// OnTemplateFilePropertyChanged reports the same property as UpdateTemplateFileFirstPage
        /// instead.
        /// </summary>
        void OnTemplateFileStartPageChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.UpdateTemplateFilePath;
        }

        /// <summary>
        /// Also sent as a path update, while OnTemplateFilePropertyChanged uses
        /// UpdateTemplateFilePagesInDoc for this property.
        /// </summary>
        void OnTemplateFilePagesInEachDocumentChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.UpdateTemplateFilePath;
        }


        /// <summary>
        /// Dispatches UpdateDataFilePath. Unlike the FilePath branch of OnDataFilePropertyChanged,
        /// it leaves the Next button as it is.
        /// </summary>
        void OnDataFileChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.UpdateDataFilePath;
        }

        /// <summary>
        /// Column identifier changes here are routed as a data path update, whereas
        /// OnDataFilePropertyChanged sends UpdateDataFileColumnIdentifier for the same property.
        /// </summary>
        void OnDataFileColumnIdentifierChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.UpdateDataFilePath;
        }

        /// <summary>
        /// Prepares the wizard when it opens: it builds the preview control, dispatches
        /// LoadDistribution (and LoadDistributionItems for drafts), fixes which tab pages exist and
        /// numbers their captions. An exception from any step ends the rest of the setup and is
        /// caught here, so the dialog still opens with whatever state had been reached.
        /// </summary>
        private void DistributionWizardView_Load(object sender, EventArgs e)
        {
            try
            {
                // Created before the load actions. A DistributionItems assignment made while they
                // are handled, with the distribution at Preview, then finds a preview control to
                // bind.
                this.InitializePDFViewControlV2();
                this.CurrentAction = DistributionAction.LoadDistribution;
                // Empties the corrections grid's data from any earlier load before new items
                // arrive.
                this.correctionsView1.Data.Clear();

                // Only a Draft distribution gets this second dispatch to load its items.
                if (this.CurrentDistribution.DistributionStatus == DistributionStatus.Draft)
                {
                    this.CurrentAction = DistributionAction.LoadDistributionItems;
                }

                if (null != this.CurrentDistribution)
                {
                    // Adds or removes tab pages for the distribution type before the captions are
                    // numbered, so the numbers below match the pages actually present.
                    this.UpdateDistributionTypeVisibility();
                }

                this.loadFilesTabPage.Text = Convert.ToString("1.", CultureInfo.CurrentCulture) + Resources.DWV_LoadFiles;
                this.matchFieldsTabPage.Text = Convert.ToString("2.", CultureInfo.CurrentCulture) + Resources.DWV_MatchFields;

                // SpreadSheet keeps the match fields page at position 2 and pushes the rest down:
                // settings 3, corrections 4, confirmation 5. Every other type has no match fields
                // page, so the same pages read 2, 3 and 4. For SendFilesWithProfileInfo the
                // confirmation page is removed, so its caption is not shown.
                if ((null != this.CurrentDistribution) && (this.CurrentDistribution.DistributionType == DistributionType.SpreadSheet))
                {
                    this.settingsTabPage.Text = Convert.ToString("3.", CultureInfo.CurrentCulture) + Resources.DWV_DefaultValues;
                    this.correctionsTabPage.Text = Convert.ToString("4.", CultureInfo.CurrentCulture) + Resources.DWV_Corrections;
                    this.confirmationTabPage.Text = Convert.ToString("5.", CultureInfo.CurrentCulture) + Resources.DWV_Confirmation;
                }
                else
                {
                    this.settingsTabPage.Text = Convert.ToString("2.", CultureInfo.CurrentCulture) + Resources.DWV_DefaultValues;
                    this.correctionsTabPage.Text = Convert.ToString("3.", CultureInfo.CurrentCulture) + Resources.DWV_Corrections;
                    this.confirmationTabPage.Text = Convert.ToString("4.", CultureInfo.CurrentCulture) + Resources.DWV_Confirmation;
                }

                // For SendAlertsWithDocuments the alert value editor replaces the default settings
                // view. Both controls live on the settings page.
                if (this.newDistributionType.Equals(DistributionType.SendAlertsWithDocuments))
                {
                    this.editValueSet1.Visible = true;
                    this.defaultValuesView1.Visible = false;
                }

                // Subscribed here each time the form loads, not in the constructor. The handler
                // copies the chosen column onto CurrentDataFile before dispatching.
                this.matchFieldsView.UniqueIdentifierChanged += new PropertyChangedEventHandler(OnUniqueExcelFieldChanged);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Maps a property name raised by the current template file object to its
        /// DistributionAction and ignores names not listed. The object is subscribed in the
        /// CurrentTemplateFile setter.
        /// </summary>
        void OnTemplateFilePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string propertyName = args.PropertyName;

            switch (propertyName)
            {
                case "FilePath":
                    this.CurrentAction = DistributionAction.UpdateTemplateFilePath;
                    // Evaluated after the dispatch, so it reflects both file objects as they stand
                    // once the path update has been handled. Both views are refreshed because
                    // either view's selections need both files valid.
                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();

                    break;

                case "FirstPage":
                    this.CurrentAction = DistributionAction.UpdateTemplateFileFirstPage;

                    break;

                case "PagesInEachDocument":
                    this.CurrentAction = DistributionAction.UpdateTemplateFilePagesInDoc;

                    break;

                // DownloadFileNamesToExcel, DelimiterString, ValidateDelimiterString and SplitType
                // also arrive as property names. A property change notification on the template
                // file object therefore serves as an action request.
                case "DownloadFileNamesToExcel":
                    this.CurrentAction = DistributionAction.DownloadFileNamesToExcel;
                    break;

                case "DelimiterString":
                    this.CurrentAction = DistributionAction.DelimiterStringChanged;
                    break;

                case "ValidateDelimiterString":
                    this.CurrentAction = DistributionAction.ValidateDelimiterString;
                    break;

                case "SplitType":
                    this.CurrentAction = DistributionAction.SplittingTypeChanged;
                    break;
            }

        }

        /// <summary>
        /// Same dispatch scheme for the data file object, which is subscribed in the
        /// CurrentDataFile setter. Names not listed are ignored.
        /// </summary>
        void OnDataFilePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            string propertyName = args.PropertyName;

            switch (propertyName)
            {
                case "FilePath":
                    // Next is disabled before the new data file is processed, the same way
                    // OnTemplateFileChanged does for the template.
                    this.nextButton.Enabled = false;
                    this.CurrentAction = DistributionAction.UpdateDataFilePath;
                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    break;

                case "FirstLinetoImport":
                    this.CurrentAction = DistributionAction.UpdateDataFileFirstLinetoImport;

                    break;
                case "LastLinetoImport":
                    this.CurrentAction = DistributionAction.UpdateDataFileLastLinetoImport;
                    break;

                case "WorkSheetNumber":
                    this.CurrentAction = DistributionAction.UpdateDataFileWorkSheetNumber;
                    break;

                case "ColumnIdentifier":
                    this.CurrentAction = DistributionAction.UpdateDataFileColumnIdentifier;

                    break;
                case "HeadersLineNo":
                    this.CurrentAction = DistributionAction.UpdateDataFileHeaderLineNo;

                    break;
            }
        }

        /// <summary>
        /// Reacts only to UniqueExcelHeader from the match fields view. The chosen column is stored
        /// on CurrentDataFile before UpdateDataFileUniqueExcelField is dispatched. With no data
        /// file, the action is still dispatched but nothing is stored.
        /// </summary>
        void OnUniqueExcelFieldChanged(object sender, PropertyChangedEventArgs args)
        {
            string propertyName = args.PropertyName;

            switch (propertyName)
            {
                case "UniqueExcelHeader":
                    if (null != this.CurrentDataFile)
                        this.CurrentDataFile.UniqueExcelHeader = matchFieldsView.UniqueIdentifier;
                    this.CurrentAction = DistributionAction.UpdateDataFileUniqueExcelField;

                    break;
            }
        }

        /// <summary>
        /// Listens to the TemplateFields list. Only an ItemChanged with a non-negative index, whose
        /// changed property belongs to TemplateFieldUIObject, has an effect: the edited row becomes
        /// currentTemplateField, exposed by CurrentTemplateField, and UpdateTemplateField is
        /// dispatched. Additions, removals, resets and changes on the other three object types do
        /// nothing.
        /// </summary>
        void OnPropertiesChanged(object sender, ListChangedEventArgs listChangedArgs)
        {
            switch (listChangedArgs.ListChangedType)
            {
                case ListChangedType.ItemChanged:
                    {
                        int index = listChangedArgs.NewIndex;

                        if (index < 0)
                        {
                            break;
                        }
                        if (listChangedArgs.PropertyDescriptor.ComponentType == typeof(TemplateFileUIObject))
                        {
                        }
                        else if (listChangedArgs.PropertyDescriptor.ComponentType == typeof(DataFileUIObject))
                        {
                        }
                        else if (listChangedArgs.PropertyDescriptor.ComponentType == typeof(HeaderUIObject))
                        {
                        }
                        else if (listChangedArgs.PropertyDescriptor.ComponentType == typeof(TemplateFieldUIObject))
                        {
                            string name = listChangedArgs.PropertyDescriptor.DisplayName;

                            // The index comes from templateFields. The TemplateFields setter hands
                            // that same list to matchFieldsView.Data, so the index addresses the
                            // same row there.
                            this.currentTemplateField = this.matchFieldsView.Data[index];
                            if (null != this.currentTemplateField)
                            {
                                this.CurrentAction = DistributionAction.UpdateTemplateField;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        void OnCorrectionViewEditRequested(object sender, EventArgs e)
        {
            // Goes through the Fecilitator singleton with the grid's current item, not through the
            // ProcessAction path that OnEditDistributionItem uses.
            Fecilitator.Instance.RequestEditDistributionItem(this.correctionsView1.CurrentItem, this.newDistribution);
        }

        void OnCorrectionViewDeleteRequested(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Get New Distribution
        /// </summary>
        public DistributionUIObject CurrentDistribution
        {
            get { return this.newDistribution; }
            // Assigning pushes the distribution type into both file views. It hides the data file
            // view for SendAlertsWithDocuments (whose settings page shows the alert editor) and
            // shows it otherwise. It then reselects the page and buttons through
            // UpdateItemsVisibility and sets Next from IsValid. A null value is stored but leaves
            // every view as it was.
            set
            {
                this.newDistribution = value;

                if (null != this.newDistribution)
                {
                    this.templateFileView.DistributionType = this.newDistribution.DistributionType;
                    this.dataFileView.DistributionType = this.newDistribution.DistributionType;

                    if (DistributionType.SendAlertsWithDocuments == this.newDistribution.DistributionType)
                    {
                        this.dataFileView.Visible = false;
                        this.editValueSet1.Visible = true;
                        this.defaultValuesView1.Visible = false;
                    }
                    else
                    {
                        this.dataFileView.Visible = true;
                    }

                    UpdateItemsVisibility();
                    this.nextButton.Enabled = this.newDistribution.IsValid;
                }
            }
        }

        /// <summary>
        /// Get/Set Template file
        /// </summary>
        public TemplateFileUIObject CurrentTemplateFile
        {
            // Reads through to the template view, so this property and the view always return the
            // same instance.
            get
            {
                return this.templateFileView.CurrentFile;
            }
            // The object read back from the view is the one subscribed to
            // OnTemplateFilePropertyChanged, so its property changes become actions. Next follows
            // IsValid and stays disabled while there is no distribution.
            set
            {
                this.templateFileView.CurrentFile = value;

                if (null != this.templateFileView.CurrentFile)
                {
                    this.templateFileView.CurrentFile.PropertyChanged += new PropertyChangedEventHandler(OnTemplateFilePropertyChanged);
                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                }

                this.nextButton.Enabled = this.newDistribution != null ? this.newDistribution.IsValid : false;
            }
        }

        /// <summary>
        /// Get/Set Data file
        /// </summary>
        public DataFileUIObject CurrentDataFile
        {
            get
            {
                return this.dataFileView.CurrentFile;
            }
            // When the new data file already names a unique column that differs from the one
            // shown, the match fields view is moved to that column. A file with no column leaves
            // the current choice alone. The file object is then subscribed to
            // OnDataFilePropertyChanged and the selections are re-evaluated.
            set
            {
                this.dataFileView.CurrentFile = value;

                if (null != this.dataFileView.CurrentFile)
                {
                    if (this.dataFileView.CurrentFile.UniqueExcelHeader != null && this.matchFieldsView.UniqueIdentifier != this.dataFileView.CurrentFile.UniqueExcelHeader)
                        this.matchFieldsView.UniqueIdentifier = this.dataFileView.CurrentFile.UniqueExcelHeader;

                    this.dataFileView.CurrentFile.PropertyChanged += new PropertyChangedEventHandler(OnDataFilePropertyChanged);
                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                }

                this.nextButton.Enabled = this.newDistribution != null ? this.newDistribution.IsValid : false;
            }
        }

        /// <summary>
        /// Get/Set Template Fields
        /// </summary>
        public BindingList<TemplateFieldUIObject> TemplateFields
        {
            get
            {
                return this.templateFields;
            }
            // Subscribes OnPropertiesChanged to a non-null list and binds the same list to the
            // match fields grid. Sharing the list is what lets OnPropertiesChanged index
            // matchFieldsView.Data with indexes from this list. A null value clears the grid
            // binding.
            set
            {
                this.templateFields = value;

                if (null != this.templateFields)
                {
                    this.templateFields.ListChanged += new ListChangedEventHandler(OnPropertiesChanged);
                }

                this.matchFieldsView.Data = value;
            }
        }

        /// <summary>
        /// Get/Set Distrubutions Items.
        /// </summary>
        public BindingList<DistributionItemUIObject> DistributionItems
        {
            get { return this.distributionItems; }
            // Assigning the same reference returns at once. Otherwise the corrections grid and the
            // preview are both unbound, and the list is bound only to the view for the current
            // stage: the corrections grid at Document, the preview at Preview. At other stages
            // neither view shows it. CurrentDistribution must be set. At Preview the unique
            // identifier column is shown only for SendAlerts and SpreadSheet.
            set
            {
                if (this.distributionItems == value)
                {
                    return;
                }

                this.distributionItems = value;

                this.correctionsView1.Data = null;

                if (null != this.previewControlV2)
                {
                    this.previewControlV2.Data = null;
                }


                if (this.CurrentDistribution.Stage == DistributionStage.Document)
                {
                    this.correctionsView1.Data = this.distributionItems;
                }
                else if (this.CurrentDistribution.Stage == DistributionStage.Preview)
                {
                    if (null != this.previewControlV2)
                    {
                        this.previewControlV2.Data = this.distributionItems;
                        this.previewControlV2.DistributionType = this.CurrentDistribution.DistributionType;
                        this.previewControlV2.ShowUniqueIdentifier = (null != this.CurrentDistribution) && (this.CurrentDistribution.DistributionType == DistributionType.SendAlerts || this.CurrentDistribution.DistributionType == DistributionType.SpreadSheet);
                    }
                }
            }
        }

        /// <summary>
        /// Get/Set distribution setting.
        /// </summary>
        public BindingList<DistributionSettingsUIObject> DistributionSetting
        {
            get { return this.distributionSetting; }
            // A same-reference assignment returns early. The list's first setting becomes the
            // settings view's selection, so a non-null list needs at least one element; null
            // clears the selection.
            set
            {
                if (this.distributionSetting == value)
                {
                    return;
                }

                this.distributionSetting = value;

                this.defaultValuesView1.SelectedDistributionSetting = (null != this.distributionSetting) ? this.distributionSetting[0] : null;

            }
        }

        /// <summary>
        /// Property to get current selected Template Field for edit option
        /// </summary>
        public TemplateFieldUIObject CurrentTemplateField
        {
            get
            {
                return this.currentTemplateField;
            }
        }

        /// <summary>
        /// Property to selet worksheet headers
        /// </summary>
        public BindingList<string> ExcelHeaders
        {
            // Write-only. The headers only feed the column choices in the match fields view.
            set
            {
                this.excelHeaders = value;
                this.matchFieldsView.HeaderData = value;
            }
        }

        /// <summary>
        /// To get current selected distribution item to edit
        /// </summary>
        public DistributionItemUIObject CurrentEditItem
        {
            // Filled by OnEditDistributionItem just before EditCurrentDistributionItem is
            // dispatched. It is null until a row has been chosen for editing.
            get { return this.currentEditItem; }
        }

        /// <summary>
        /// To get the selected delete Distribution Items
        /// </summary>
        public List<DistributionItemUIObject> DeletePostingItemsList
        {
            // The grid's own delete list, captured by OnDeleteDistributionItem just before
            // DeleteCurrentDistributionItem is dispatched.
            get { return this.deletePostingItemList; }
        }

        /// <summary>
        /// To get/set current distribution setting.
        /// </summary>
        public DistributionSettingsUIObject CurrentDistributionSetting
        {
            get { return this.currentDistributionSetting; }
            // An equal value returns early, and a new one becomes the settings view's selection
            // directly. DistributionSetting, by contrast, selects its list's first element.
            set
            {
                if (this.currentDistributionSetting == value)
                    return;

                this.currentDistributionSetting = value;
                this.defaultValuesView1.SelectedDistributionSetting = value;
            }
        }

        /// <summary>
        /// Gets or sets the shared mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            get { return this.sharedMode; }
            // Hidden from designer serialization, so only runtime code assigns it. The value is
            // propagated to both file views so they agree with the wizard.
            set
            {
                this.sharedMode = value;
                if (null != this.templateFileView)
                    this.templateFileView.SharedMode = value;
                if (null != this.dataFileView)
                    this.dataFileView.SharedMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the shared mode location.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SharedModeLocation
        {
            get { return this.sharedModeLocation; }
            // Propagated to both file views the same way as SharedMode.
            set
            {
                this.sharedModeLocation = value;
                if (null != this.templateFileView)
                    this.templateFileView.SharedModeLocation = value;
                if (null != this.dataFileView)
                    this.dataFileView.SharedModeLocation = value;
            }
        }

        /// <summary>
        /// Get/set replace existing documents option.
        /// </summary>
        public bool ReplaceExistingDocuments
        {
            get
            {
                return this.replaceExistingDocuments;
            }
            // Pushes the option into the corrections grid. The reverse path,
            // OnReplaceDocumentsOptionChanged, writes the backing field instead of this setter, so
            // a change made in the grid is not pushed back into it.
            set
            {
                this.replaceExistingDocuments = value;

                if (this.correctionsView1 != null)
                {
                    this.correctionsView1.ReplaceExistingDocuments = value;
                }
            }
        }

        /// <summary>
        /// To show/hide group column.
        /// </summary>
        public bool ShowGroupColumn
        {
            // Write-only pass-through to the corrections grid, like ShowUploadColumn and
            // ShowReplaceDocuments below.
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowGroupColumn = value;
            }
        }

        /// <summary>
        /// To show/hide upload column.
        /// </summary>
        public bool ShowUploadColumn
        {
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowUploadColumn = value;
            }
        }

        /// <summary>
        /// To show/hide show replace documents option.
        /// </summary>
        public bool ShowReplaceDocuments
        {
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowReplaceExistingDocuments = value;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructor for DistributionWizardView.
        /// </summary>
        /// <param name="parentForm">parent form.</param>
        public DistributionWizardView(Control parentForm)
        {
            // InitializeComponent runs first, so every child control exists before the presenter
            // receives this view. The presenter is created before the event wiring and captions
            // below.
            this.InitializeComponent();
            this.mPresenter = new DistributionWizardPresenter(this);

            this.InitializeUserControls();

            this.parentForm = parentForm;

            // Stretches the tab headers across the control and turns off the layout controls'
            // customization menus.
            this.newDistribTabControl.HeaderAutoFill = DefaultBoolean.True;

            this.distribWizardLayout.AllowCustomizationMenu = false;
            this.matchFieldsLayout.AllowCustomizationMenu = false;


            this.editValueSet1.InWizard = true;

            // The corrections grid's edit, delete and replace-option events are each turned into
            // an action by the handlers further down.
            this.correctionsView1.EditItem += new EventHandler<EventArgs>(OnEditDistributionItem);
            this.correctionsView1.DeleteItem += new EventHandler<EventArgs>(OnDeleteDistributionItem);
            this.correctionsView1.ReplaceDocumentsOptionChanged += new EventHandler<EventArgs>(OnReplaceDocumentsOptionChanged);

            this.defaultValuesView1.SettingsContext = ShowDistributionSettings.Wizard;

            this.Text = Resources.DWV_Title;

            // Get resources for Buttons
            this.backButton.Text = Resources.DWV_Back;
            this.saveAsDraftButton.Text = Resources.DWV_SaveAsDraft;
            this.cancelButton.Text = Resources.DWV_Cancel;
            this.saveDocumentsButton.Text = Resources.DWV_SaveDocuments;
            this.nextButton.Text = Resources.DWV_Next;

            // The rename dialog is created once and reused by ShowMessageCreatedPostingExist. Its
            // ValidateName event lets it request name validation while it is open.
            this.renameControl = new RenameControl();
            if (this.renameControl != null)
            {
                this.renameControl.ValidateName += new EventHandler<EventArgs>(this.OnValidateNameRequested);
                this.renameControl.RenameButtonEvent = true;
            }
        }



        /// <summary>
        /// Writes the backing field and raises ProcessAction itself with this form as sender,
        /// skipping RequestProcessAction. There is no wait cursor or IsLoading toggling while the
        /// rename dialog is up. RequestProcessAction passes Owner as sender instead.
        /// </summary>
        private void OnValidateNameRequested(object sender, EventArgs args)
        {
            this.newName = renameControl.NewName;
            this.currentAction = DistributionAction.ValidateName;

            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }
        }



        #endregion

        #region Public Methods

        /// <summary>
        /// Initialize the PDFViewCtrlV2
        /// </summary>
        private void InitializePDFViewControlV2()
        {
            // Replaces any previous preview with a fresh one that fills the confirmation page.
            // That page gets no other controls, so the preview is its only child;
            // RemovePDFViewControlV2 relies on this when it removes index 0.
            this.RemovePDFViewControlV2();
            this.previewControlV2 = new PreviewControl();
            this.previewControlV2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewControlV2.Location = new System.Drawing.Point(0, 0);
            this.previewControlV2.Name = "previewControl";
            this.previewControlV2.PDFDocument = null;
            this.previewControlV2.Size = new System.Drawing.Size(774, 433);
            this.previewControlV2.TabIndex = 0;
            this.confirmationTabPage.Controls.Add(this.previewControlV2);
        }

        /// <summary>
        /// Remove PDFViewControlV2 from UI.
        /// </summary>
        private void RemovePDFViewControlV2()
        {
            // Removes and disposes the preview. Any exception is swallowed, and one thrown before
            // the last step leaves the field pointing at the old control. Called from Load before
            // rebuilding and from several FormClosing paths.
            if (this.previewControlV2 != null)
            {
                try
                {
                    if (this.confirmationTabPage.Controls != null && this.confirmationTabPage.Controls.Count > 0)
                    {
                        this.confirmationTabPage.Controls.RemoveAt(0);
                    }
                    this.previewControlV2.Dispose();
                    this.previewControlV2 = null;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Method used to show this form.
        /// </summary>
        /// <returns>true if Next is clicked</returns>
        public bool ShowWizard()
        {
            // Shown modally and owned by the parent control given to the constructor. Returns true
            // only when the dialog ends with OK, which a successful Save as draft, Start Posting
            // or either answer of the save-changes prompt sets.
            return (this.ShowDialog(this.parentForm) == DialogResult.OK);
        }

        private void InitializeUserControls()
        {
        }

        /// <summary>
        /// Clears the static invalid-row list that the Back button fills, then advances.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            if (CorrectionsControl.InValidDataList != null)
            {
                CorrectionsControl.InValidDataList = null;
            }

            this.UpdateNextStep();
        }

        private void MoveNext()
        {
            this.newDistribTabControl.SelectedTabPageIndex++;
        }

        /// <summary>
        /// Computes the next stage from CurrentDistribution.Stage and the type, stores it in
        /// newDistributionStage and dispatches UpdateStage; the distribution's own stage is not
        /// changed here. Returns false without dispatching when there is no distribution or the
        /// alert editor rejects its values. A stage with no case, such as Uploaded, keeps the
        /// previous target and still dispatches.
        /// </summary>
        private bool UpdateNextStep()
        {
            if (null == this.CurrentDistribution)
            {
                return false;
            }

            switch (this.CurrentDistribution.Stage)
            {
                case DistributionStage.CREATED: //1
                    this.newDistributionStage = DistributionStage.Data;//2
                    break;

                case DistributionStage.Data://2
                    // Only SpreadSheet has a separate Settings step after Data. For other types
                    // the Data stage already shows the settings page (see UpdateItemsVisibility),
                    // so they go straight to Document. SendAlertsWithDocuments must first pass
                    // ValidateAlerts.
                    if (this.CurrentDistribution.DistributionType == DistributionType.SpreadSheet)
                    {
                        this.newDistributionStage = DistributionStage.Settings; //3
                    }
                    else if (this.CurrentDistribution.DistributionType == DistributionType.SendAlertsWithDocuments)
                    {
                        if (this.editValueSet1.ValidateAlerts())
                        {
                            this.newDistributionStage = DistributionStage.Document;//4
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.newDistributionStage = DistributionStage.Document;//4
                    }
                    break;

                case DistributionStage.Settings://3
                    this.newDistributionStage = DistributionStage.Document;//4
                    break;

                case DistributionStage.Document://4
                    this.newDistributionStage = DistributionStage.Preview;//5
                    break;

                case DistributionStage.Preview://5
                    this.newDistributionStage = DistributionStage.Final;//6
                    break;

                case DistributionStage.Final://6
                    this.newDistributionStage = DistributionStage.Uploaded;//7
                    break;
            }

            this.CurrentAction = DistributionAction.UpdateStage;

            return true;
        }

        /// <summary>
        /// Mirror of UpdateNextStep. Document goes back to Settings only for SpreadSheet, and
        /// Uploaded jumps back to Preview past Final. CREATED has no case, so the previous target
        /// is kept and UpdateStage is still dispatched.
        /// </summary>
        private bool UpdatePrevStep()
        {
            if (null == this.CurrentDistribution)
            {
                return false;
            }

            switch (this.CurrentDistribution.Stage)
            {
                case DistributionStage.Data: //2
                    this.newDistributionStage = DistributionStage.CREATED; //1
                    break;

                case DistributionStage.Settings://3
                    this.newDistributionStage = DistributionStage.Data;
                    break;

                case DistributionStage.Document://4
                    if (this.CurrentDistribution.DistributionType == DistributionType.SpreadSheet)
                    {
                        this.newDistributionStage = DistributionStage.Settings;
                    }
                    else
                    {
                        this.newDistributionStage = DistributionStage.Data;
                    }
                    break;

                case DistributionStage.Preview://5
                    this.newDistributionStage = DistributionStage.Document;
                    break;

                case DistributionStage.Final://6
                    this.newDistributionStage = DistributionStage.Preview;
                    break;

                case DistributionStage.Uploaded://7
                    this.newDistributionStage = DistributionStage.Preview;
                    break;
            }

            this.CurrentAction = DistributionAction.UpdateStage;

            return true;
        }

        /// <summary>
        /// Before stepping back, every item without a FileName is flagged invalid and collected
        /// into a new static CorrectionsControl.InValidDataList, which replaces the previous list.
        /// Items that have a file are cleared. Next empties that list again.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            if (this.DistributionItems != null)
            {
                CorrectionsControl.InValidDataList = new List<DistributionItemUIObject>();
                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    if (string.IsNullOrEmpty(item.FileName))
                    {
                        CorrectionsControl.InValidDataList.Add(item);
                        item.IsRowDataInValid = true;
                    }
                    else
                    {
                        item.IsRowDataInValid = false;
                    }
                }
            }
            this.UpdatePrevStep();
        }

        /// <summary>
        /// Chooses the single enabled, selected page and the visible buttons from Stage and type.
        /// Branch order matters: Data with SpreadSheet is tested before the general
        /// Data-or-Settings branch. Example: a SpreadSheet distribution shows load files at
        /// CREATED, match fields at Data, settings at Settings, corrections at Document and
        /// confirmation at Preview. Any other type shows settings at Data.
        /// </summary>
        private void UpdateItemsVisibility()
        {
            if (null == this.CurrentDistribution)
            {
                return;
            }

            // Reset on every call because the SendFilesWithProfileInfo branch relabels the same
            // button as Post files.
            this.startDistributionButton.Text = Resources.DWV_StartDistribution;

            if (this.CurrentDistribution.Stage == DistributionStage.CREATED)
            {
                this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
                this.loadFilesTabPage.PageEnabled = true;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                UpdateLayoutVisibility(this.backLayout, false);
                UpdateLayoutVisibility(this.saveDocumentsLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.nextLayout, true);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if ((this.CurrentDistribution.Stage == DistributionStage.Data) &&
                     (this.CurrentDistribution.DistributionType == DistributionType.SpreadSheet))
            {
                this.newDistribTabControl.SelectedTabPage = this.matchFieldsTabPage;
                this.matchFieldsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                UpdateLayoutVisibility(this.backLayout, true);
                UpdateLayoutVisibility(this.saveDocumentsLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.nextLayout, true);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if ((this.CurrentDistribution.Stage == DistributionStage.Data) ||
                     (this.CurrentDistribution.Stage == DistributionStage.Settings))
            {
                this.newDistribTabControl.SelectedTabPage = this.settingsTabPage;
                this.settingsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Scans the template PDF when this page is shown, so the static alert type
                // reflects the template while the alert editor is displayed.
                if (this.CurrentDistribution.DistributionType == DistributionType.SendAlertsWithDocuments)
                {
                    this.editValueSet1.Visible = true;
                    this.defaultValuesView1.Visible = false;
                    ReadPDFFilePath();
                }
                else
                {
                    this.editValueSet1.Visible = false;
                    this.defaultValuesView1.Visible = true;
                }

                UpdateLayoutVisibility(this.backLayout, true);
                UpdateLayoutVisibility(this.saveDocumentsLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.nextLayout, true);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if (this.CurrentDistribution.Stage == DistributionStage.Document)
            {
                this.newDistribTabControl.SelectedTabPage = this.correctionsTabPage;
                this.correctionsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                UpdateLayoutVisibility(this.backLayout, true);
                UpdateLayoutVisibility(this.saveDocumentsLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // SendFilesWithProfileInfo has no confirmation page
                // (UpdateDistributionTypeVisibility removes it), so posting starts from this page.
                // Post files replaces Next and is enabled from IsValid, and the not-found and
                // conflict counts are shown here.
                if (this.CurrentDistribution.DistributionType == DistributionType.SendFilesWithProfileInfo)
                {
                    UpdateLayoutVisibility(this.startDistributionLayout, true);
                    this.startDistributionButton.Text = Resources.DWV_PostFiles;
                    this.startDistributionButton.Enabled = this.CurrentDistribution.IsValid;

                    UpdateLayoutVisibility(this.nextLayout, false);

                    int notFoundIdentifierCount = this.mPresenter.GetNotFoundIdentifierCount();
                    // A count above zero shows the badge, with the count as its text and in its
                    // tooltip; zero hides it. Clicking the badge opens the list through
                    // identifiersNotFoundButton_OpenLink.
                    if (notFoundIdentifierCount > 0)
                    {
                        this.identifiersNotFoundButton.ToolTip = "'" + notFoundIdentifierCount.ToString() + "' were not found in PDF";
                        this.identifiersNotFoundButton.Properties.Image = Resources.errors_16;
                        this.identifiersNotFoundButton.EditValue = notFoundIdentifierCount.ToString();
                        UpdateLayoutVisibility(this.identifiersNotFoundLayout, true);
                    }
                    else
                    {
                        UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                    }

                    int mismatchCount = this.mPresenter.GetConflictCount();
                    if (mismatchCount > 0)
                    {
                        this.conflictedIdentifiersButton.ToolTip = "'" + mismatchCount.ToString() + "' conflicts detected during identifier matching";
                        this.conflictedIdentifiersButton.Properties.Image = Resources.warning;
                        this.conflictedIdentifiersButton.EditValue = mismatchCount.ToString();
                        UpdateLayoutVisibility(this.conflictedIdentifiersLayout, true);
                    }
                    else
                    {
                        UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
                    }
                }
                else
                {
                    // Other types keep Next on this page and hide the start button, after
                    // re-enabling it and restoring its caption.
                    this.startDistributionButton.Enabled = true;
                    this.startDistributionButton.Text = Resources.DWV_StartDistribution;
                    UpdateLayoutVisibility(this.startDistributionLayout, false);
                    UpdateLayoutVisibility(this.nextLayout, true);
                }
            }
            else if ((this.CurrentDistribution.Stage == DistributionStage.Preview) ||
                     (this.CurrentDistribution.Stage == DistributionStage.Final) ||
                     (this.CurrentDistribution.Stage == DistributionStage.Uploaded))
            {
                // Preview, Final and Uploaded all share the confirmation page. The start button
                // appears only when the distribution HasAnyUpload, and Next is hidden because no
                // page follows.
                this.newDistribTabControl.SelectedTabPage = this.confirmationTabPage;
                this.confirmationTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;

                UpdateLayoutVisibility(this.backLayout, true);
                UpdateLayoutVisibility(this.saveDocumentsLayout, true);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                if (null != this.previewControlV2)
                {
                    this.previewControlV2.ShowHidePDFView(true);
                }

                UpdateLayoutVisibility(this.nextLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, this.CurrentDistribution.HasAnyUpload);
                int notFoundIdentifierCount = this.mPresenter.GetNotFoundIdentifierCount();
                if (notFoundIdentifierCount > 0)
                {
                    this.identifiersNotFoundButton.ToolTip = "'" + notFoundIdentifierCount.ToString() + "' were not found in PDF";
                    this.identifiersNotFoundButton.Properties.Image = Resources.errors_16;
                    this.identifiersNotFoundButton.EditValue = notFoundIdentifierCount.ToString();
                    UpdateLayoutVisibility(this.identifiersNotFoundLayout, true);
                }
                else
                {
                    UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                }

                int mismatchCount = this.mPresenter.GetConflictCount();
                if (mismatchCount > 0)
                {
                    this.conflictedIdentifiersButton.ToolTip = "'" + mismatchCount.ToString() + "' conflicts detected during identifier matching";
                    this.conflictedIdentifiersButton.Properties.Image = Resources.warning;
                    this.conflictedIdentifiersButton.EditValue = mismatchCount.ToString();
                    UpdateLayoutVisibility(this.conflictedIdentifiersLayout, true);
                }
                else
                {
                    UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
                }

                // Assigning through the property rather than the field also rebinds the view for
                // the current stage, so at Preview the preview is bound to the empty list.
                if (this.DistributionItems == null)
                {
                    this.DistributionItems = new BindingList<DistributionItemUIObject>();
                }

                // Rows without a FileName are marked invalid, the same rule the Back and Start
                // buttons apply.
                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    if (string.IsNullOrEmpty(item.FileName))
                    {
                        item.IsRowDataInValid = true;

                    }
                    else
                    {

                        item.IsRowDataInValid = false;
                    }
                }
            }
            else
            {
                // Any stage not covered above falls back to the load files layout used for
                // CREATED.
                this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
                this.loadFilesTabPage.PageEnabled = true;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                UpdateLayoutVisibility(this.backLayout, false);
                UpdateLayoutVisibility(this.saveDocumentsLayout, false);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.nextLayout, true);
                UpdateLayoutVisibility(this.saveAsDraftLayout, true);
                UpdateLayoutVisibility(this.startDistributionLayout, false);
                UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }

        }

        /// <summary>
        /// Parse a PDF file's content to know if it belongs to "AlertKeyword" or "Alert" document
        /// </summary>
        public void ReadPDFFilePath()
        {
            // Uses the static TemplateFileControl.selectedPDFFilePath, not CurrentTemplateFile.
            // The PDF is opened with PDFDoc (copied to a temporary file first when the path counts
            // as long), and each page's text is extracted. The scan stops at the first page whose
            // delimiter line marks an alert, and the result is written into both static alert type
            // fields.
            bool isSendAlertDocument = false;
            string pdfFilePath = TemplateFileControl.selectedPDFFilePath;
            bool isTempPDFFilePath = false;
            string tempPDFFilePath = pdfFilePath;
            // A long path is copied to a temp file with the same extension, and isTempPDFFilePath
            // records that the copy must be deleted afterwards.
            if (CommonUtilities.IsLongPathPDF(pdfFilePath))
            {
                tempPDFFilePath = CommonUtilities.GetTempFileName(Path.GetExtension(pdfFilePath));
                CommonUtilities.CopyLongFile(pdfFilePath, tempPDFFilePath);
                isTempPDFFilePath = true;
            }
            PDFDoc PDF_Doc = new PDFDoc(tempPDFFilePath);
            TextExtractor txt = new TextExtractor();
            int numPg = PDF_Doc.GetPageCount();

            // PDFDoc pages are numbered from 1, so the loop runs from 1 to the page count
            // inclusive.
            for (int i = 1; i <= numPg; ++i)
            {
                Page page = PDF_Doc.GetPage(i);
                txt.Begin(page);
                string txt_string = txt.GetAsText();
                int intStrCheck = txt_string.IndexOf(FileSplitConstants.Delimiter);
                if (intStrCheck >= 0)
                {
                    // Takes the text from the delimiter up to the next newline, or to the end of
                    // the page when none follows. The static field keeps the delimiter line of the
                    // last page scanned.
                    int lineEnd = txt_string.IndexOf("\n", intStrCheck);
                    itemForSendAlert = txt_string.Substring(intStrCheck, (lineEnd >= 0 ? lineEnd : txt_string.Length) - intStrCheck);
                    // The delimiter line is split on '?' and its third part on ','. The eighth
                    // field (index 7) is trimmed, uppercased and tested by substring. Example: a
                    // third part "a,b,c,d,e,f,g, sat " yields "SAT", so the document counts as an
                    // alert. "a,b,c" has too few fields, so the page is passed over.
                    string[] lines = itemForSendAlert.Split('?');
                    if (lines.Length > 2)
                    {
                        string[] item = lines[2].Split(',');
                        if (item.Length > 7)
                        {
                            if (item[7].Trim().ToUpper().IndexOf("SENDALERTTRUE") >= 0 || item[7].Trim().ToUpper().IndexOf("SAT") >= 0)
                            {
                                // Either the SENDALERTTRUE/SAT group or the SENDALERTDELAY/SAD
                                // group gives the same result here, and both end the scan early.
                                isSendAlertDocument = true;
                                break;
                            }
                            else if (item[7].Trim().ToUpper().IndexOf("SENDALERTDELAY") >= 0 || item[7].Trim().ToUpper().IndexOf("SAD") >= 0)
                            {
                                isSendAlertDocument = true;
                                break;
                            }
                        }
                    }
                }
            }
            PDF_Doc.Close();
            // The view's static field and EditValueSetPresenter's receive the same value, so the
            // two agree after every scan.
            if (isSendAlertDocument)
            {
                itemForAlertType = SendAlertType.SendAlertTrue;
                EditValueSetPresenter.itemForAlertType = SendAlertType.SendAlertTrue;
            }
            else
            {
                itemForAlertType = SendAlertType.SendAlertFalse;
                EditValueSetPresenter.itemForAlertType = SendAlertType.SendAlertFalse;
            }

            // Deletes only the temp copy, compared case-insensitively with the source path so the
            // source itself is not removed. A failed delete is ignored.
            if (isTempPDFFilePath && string.Compare(tempPDFFilePath, pdfFilePath, true) != 0)
            {
                try
                {
                    File.Delete(tempPDFFilePath);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// To show workspace frozen warning message.
        /// </summary>
        /// <returns>if returns true, means proceeds to execute.</returns>
        public bool ShowWorkspaceFrozenMessage()
        {
            // The first button maps to OK and returns true. Otherwise DialogResult is reset to
            // None, which stops a close already requested, for example after Start Posting has set
            // OK before dispatching.
            if (DialogResult.OK == ILMessageBox.Show(Resources.DWV_FrozenExecute + Environment.NewLine +
                                                    Environment.NewLine + Environment.NewLine +
                                                    Resources.DWV_FrozenExecuteMessage + Environment.NewLine,
                                                    Resources.ILFileSplit,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Warning,
                                                    new string[] { Resources.DWV_UnfreezeExecute, Resources.DWV_CancelExecute }))
            {
                return true;
            }
            this.DialogResult = DialogResult.None;
            return false;
        }

        #endregion Public Methods

        #region privtes

        /// <summary>
        /// Maps the flag to Always or Never; a null item is ignored.
        /// </summary>
        private void UpdateLayoutVisibility(DevExpress.XtraLayout.LayoutControlItem item, bool visible)
        {
            if (null != item)
            {
                item.Visibility = visible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Each time the settings page is selected, its view is scrolled back to the top.
        /// </summary>
        private void newDistribTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page == this.settingsTabPage)
            {
                this.defaultValuesView1.ScrollToTop();
            }
        }

        /// <summary>
        /// Process actions requested from the wizard
        /// </summary>
        private void RequestProcessAction()
        {
            // Shows the wait cursor and sets IsLoading on the settings view only for the duration
            // of the synchronous ProcessAction call, so any change the handlers make to that view
            // happens while IsLoading is true. The event is raised with Owner as sender, not this
            // form.
            this.Cursor = Cursors.WaitCursor;
            if (null != this.defaultValuesView1)
                this.defaultValuesView1.IsLoading = true;
            if (null != this.ProcessAction) this.ProcessAction(this.Owner, EventArgs.Empty);
            if (null != this.defaultValuesView1)
                this.defaultValuesView1.IsLoading = false;
            this.Cursor = Cursors.Default;
        }

        #endregion //privates

        #region Internal Events

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. FormClosing then sees Cancel and may ask
            // about unsaved changes.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the generated documents to a folder the user picks, then records a Save Document
        /// analytics event with the user's file split mode and, when Fecilitator has a current
        /// distribution, its workspace id. Cancelling the folder dialog does nothing.
        /// </summary>
        private void saveDocumentsButton_Click(object sender, EventArgs e)
        {
            this.saveFolderBrowserDialog.Description = Resources.DWV_SaveFolderTitle;
            this.saveFolderBrowserDialog.ShowNewFolderButton = true;
            this.saveFolderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;

            if (this.saveFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                string destinationFolder = CommonUtilities.GetFullPathIO(this.saveFolderBrowserDialog.SelectedPath);

                this.CopyFilesToDestination(destinationFolder);

                Dictionary<string, object> additionalInfo = new Dictionary<string, object>();
                additionalInfo.Add("Feature", "Save Document");
                additionalInfo.Add("Action", "FileSplit Posting Wizard");
                additionalInfo.Add("Mode", AbstractController.m_instance.User.FileSplitMode.ToString());
                if (Fecilitator.Instance.CurrentDistribution != null)
                {
                    additionalInfo.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);
                }
                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplitMode, additionalInfo);
                additionalInfo.Clear();
            }
        }

        private void CopyFilesToDestination(string destinationFolder)
        {
            // Returns without effect on a null folder or when there are no items.
            if (destinationFolder == null || this.distributionItems == null || this.distributionItems.Count < 1)
            {
                return;
            }

            string errorList = string.Empty;

            foreach (DistributionItemUIObject item in this.distributionItems)
            {
                // Items without a source file are skipped without being reported.
                if ((item == null) || (item.FileName == null))
                {
                    continue;
                }

                try
                {
                    // The target name is ModifiedFileName, cleaned and possibly truncated for the
                    // destination folder, with the source file's own extension appended. Example:
                    // for a source x.pdf, if the helper returns "Invoice 1", the copy is written
                    // as "Invoice 1.pdf" in the chosen folder. An empty result is recorded as an
                    // error and nothing is copied.
                    string outputFileName = CommonUtilities.ReplaceNTruncateInvalidChars(item.ModifiedFileName, destinationFolder, ".pdf");

                    if (!string.IsNullOrEmpty(outputFileName))
                    {
                        File.Copy(item.FileName, destinationFolder + "\\" + outputFileName + Path.GetExtension(item.FileName));
                    }
                    else
                    {
                        errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo +
                            Resources.DWV_TruncatedReplacedFileInvalid :
                            errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo +
                            Resources.DWV_TruncatedReplacedFileInvalid;
                    }
                }
                catch (UnauthorizedAccessException uaex)
                {
                    // Each failure appends one line naming the source file and the reason, so
                    // every item is attempted and all failures are reported together. The derived
                    // exception types come before their bases (ArgumentNullException before
                    // ArgumentException, the path and not-found types before IOException), as C#
                    // requires.
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + uaex.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + uaex.Message;
                }
                catch (ArgumentNullException ane)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + ane.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + ane.Message;
                }
                catch (ArgumentException ae)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + ae.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + ae.Message;
                }
                catch (PathTooLongException ptle)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + ptle.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + ptle.Message;
                }
                catch (DirectoryNotFoundException dnfe)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + dnfe.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + dnfe.Message;
                }
                catch (FileNotFoundException fnfe)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + fnfe.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + fnfe.Message;
                }
                catch (IOException ioe)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + ioe.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + ioe.Message;
                }
                catch (NotSupportedException nse)
                {
                    errorList = string.IsNullOrEmpty(errorList) ? Resources.DWV_SaveFail + Path.GetFileName(item.FileName) + Resources.DWV_DueTo + nse.Message :
                                                                    errorList + Environment.NewLine + Resources.DWV_SaveFail + Path.GetFileName(item.FileName) +
                                                                     Resources.DWV_DueTo + nse.Message;
                }
            }

            // One error box lists every failure after the loop ends; successful copies are not
            // reported.
            if (!string.IsNullOrEmpty(errorList))
            {
                ILMessageBox.Show(errorList, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void saveAsDraftButton_Click(object sender, EventArgs e)
        {
            // CurrentAction dispatches synchronously, so ActionResponse is read only after
            // SaveAsDraft has been handled. On anything but Success the wizard stays open.
            this.CurrentAction = DistributionAction.SaveAsDraft;

            // Close this form if action is processed successfully.
            if (this.ActionResponse.MainResponse == Response.Success)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// One EditDistributionItem is created on first use and reused after that. A maximized
        /// window is restored to normal before it is shown modally over this form.
        /// </summary>
        public void LaunchEditDistributionItem()
        {
            if (null == this.editDistribution)
            {
                this.editDistribution = new EditDistributionItem(this);
            }

            if (this.editDistribution.WindowState == FormWindowState.Maximized)
            {
                this.editDistribution.WindowState = FormWindowState.Normal;
            }

            this.editDistribution.ShowDialog(this);
        }

        /// <summary>
        /// Does nothing without a selected row. Otherwise it records the row as CurrentEditItem, so
        /// the property holds it during the dispatch.
        /// </summary>
        private void OnEditDistributionItem(object sender, EventArgs e)
        {
            if (null == this.correctionsView1.CurrentItem)
            {
                return;
            }

            this.currentEditItem = this.correctionsView1.CurrentItem;

            this.CurrentAction = DistributionAction.EditCurrentDistributionItem;
        }

        /// <summary>
        /// Does nothing when the grid has no delete list. Otherwise the grid's own list object
        /// becomes DeletePostingItemsList for the DeleteCurrentDistributionItem dispatch.
        /// </summary>
        private void OnDeleteDistributionItem(object sender, EventArgs e)
        {
            if ((null == this.correctionsView1.DeleteDistributionItemList))
            {
                return;
            }

            this.deletePostingItemList = new List<DistributionItemUIObject>();

            this.deletePostingItemList = this.correctionsView1.DeleteDistributionItemList;

            this.CurrentAction = DistributionAction.DeleteCurrentDistributionItem;
        }

        /// <summary>
        /// Copies the grid's option into the backing field, skipping the property setter that would
        /// push it back into the grid, then dispatches.
        /// </summary>
        private void OnReplaceDocumentsOptionChanged(object sender, EventArgs e)
        {
            if (this.correctionsView1 == null)
            {
                return;
            }

            this.replaceExistingDocuments = this.correctionsView1.ReplaceExistingDocuments;

            this.CurrentAction = DistributionAction.ReplaceDocumentsOptionChanged;
        }

        /// <summary>
        /// Makes the tab set match the type. The confirmation page is restored first, appended at
        /// the end, because SendFilesWithProfileInfo removes it and CurrentDistribution may later
        /// hold another type. SpreadSheet reinserts match fields at index 1, right after load
        /// files. SendAlerts and SendAlertsWithDocuments drop match fields.
        /// SendFilesWithProfileInfo drops both, leaving load files, settings and corrections. Other
        /// types leave the set as it is.
        /// </summary>
        private void UpdateDistributionTypeVisibility()
        {
            if (null == this.CurrentDistribution)
            {
                return;
            }

            if (!this.newDistribTabControl.TabPages.Contains(this.confirmationTabPage))
                this.newDistribTabControl.TabPages.Add(this.confirmationTabPage);

            switch (this.CurrentDistribution.DistributionType)
            {
                case DistributionType.SpreadSheet:
                    if (!this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                        this.newDistribTabControl.TabPages.Insert(1, this.matchFieldsTabPage);
                    break;

                case DistributionType.SendAlerts:
                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    break;

                case DistributionType.SendAlertsWithDocuments:
                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    break;

                case DistributionType.SendFilesWithProfileInfo:
                    if (this.newDistribTabControl.TabPages.Contains(this.confirmationTabPage))
                        this.newDistribTabControl.TabPages.Remove(this.confirmationTabPage);

                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// DialogResult is set to OK first, so the form closes after this click unless a path
        /// below, or a message shown while CreateDistribution is handled, resets it to None. Rows
        /// without a FileName are counted and flagged, and conflicts come from the presenter. If
        /// either count is non-zero the user must confirm: Yes goes on to CreateDistribution, and
        /// No marks the distribution invalid with errors and keeps the wizard open.
        /// isStartPostingEnabled is then true, which makes FormClosing skip its save prompt.
        /// </summary>
        private void startDistributionButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.isStartPostingEnabled = false;
            bool isValidated = false;

            if (this.CurrentDistribution == null)
            {
                return;
            }

            if (this.DistributionItems != null)
            {
                int inValidCount = 0;
                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    if ((string.IsNullOrEmpty(item.FileName)) && (!this.isStartPostingEnabled))
                    {
                        inValidCount += 1;

                        isValidated = true;
                        this.isStartPostingEnabled = false;
                        // Each row without a file is set to IsValid true, IsRowDataInValid true
                        // and UniqueDocumentFound false.
                        item.IsValid = true;
                        item.IsRowDataInValid = true;
                        item.UniqueDocumentFound = false;
                    }
                    else
                    {
                        item.IsRowDataInValid = false;
                    }
                }
                var mismatchCount = mPresenter.GetConflictCount();
                if (mismatchCount > 0) isValidated = true;

                if (isValidated == true)
                {
                    string msgbody = ILResources.GetString("FileSplit_WithError");
                    // The message depends on which counts are non-zero. Example: 2 rows without
                    // files and no conflicts give Part1 formatted with 2, then ". " and Part4.
                    // With 2 such rows and 3 conflicts, all four parts are joined, with Part3
                    // formatted with 3. With both counts at zero, the generic FileSplit_WithError
                    // text stays.
                    if (inValidCount > 0 || mismatchCount > 0)
                    {
                        if (inValidCount > 0 && mismatchCount > 0)
                        {
                            msgbody = string.Format(ILResources.GetString("FileSplit_WithError_Part1"), inValidCount);
                            msgbody = msgbody + " " + ILResources.GetString("FileSplit_WithError_Part2");
                            msgbody = msgbody + " " + string.Format(ILResources.GetString("FileSplit_WithError_Part3"), mismatchCount);
                            msgbody = msgbody + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }
                        else if (inValidCount > 0 && mismatchCount == 0)
                        {
                            msgbody = string.Format(ILResources.GetString("FileSplit_WithError_Part1"), inValidCount);
                            msgbody = msgbody + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }
                        else if (inValidCount == 0 && mismatchCount > 0)
                        {
                            msgbody = string.Format(ILResources.GetString("FileSplit_WithError_Part3"), mismatchCount);
                            msgbody = msgbody + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }
                    }
                    if (ILMessageBox.Show(msgbody,
                                                        Resources.ILFileSplit,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        this.isStartPostingEnabled = false;
                    }
                    else
                    {
                        this.isStartPostingEnabled = true;
                        this.CurrentDistribution.IsValid = false;
                        this.CurrentDistribution.HasErrors = true;
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // Reached after a Yes, or when nothing needed confirming. The flag is false in both
            // cases, so CreateDistribution is dispatched.
            if (!this.isStartPostingEnabled)
            {
                this.CurrentAction = DistributionAction.CreateDistribution;
            }
        }



        /// <summary>
        /// Completed and PartiallyCompleted get their own text, and every other status is shown as
        /// failed. Returns true when the user picks the first button, DWV_ViewLog, which maps to
        /// OK.
        /// </summary>
        public bool ShowMessageForUpdateLog(SyncJobStatus syncJobStatus)
        {
            string messageText     = string.Empty;
                    

            if (syncJobStatus == SyncJobStatus.Completed)
            {
                messageText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DMV_PostingCompleted;
            }
            else if (syncJobStatus == SyncJobStatus.PartiallyCompleted)
            {
                messageText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DMV_PostingPartiallyCompleted;
            }
            else
            {
                messageText = Lanvivio.Client.FileSplit.UI.Properties.Resources.DMV_PostingFailed;
            }

            return (DialogResult.OK == ILMessageBox.Show(Lanvivio.Client.FileSplit.UI.Properties.Resources.DWV_ShowUpdateLog,
                                                        Resources.ILFileSplit, 
                                                        messageText,                                                                                                               
                                                        MessageBoxButtons.OKCancel,
                                                        MessageBoxIcon.Question,
                                                        new string[] { Resources.DWV_ViewLog, Resources.HV_Close }));
        }

        /// <summary>
        /// Unless a start was declined, decides whether closing needs the save prompt. Closes for
        /// other reasons, such as Windows shutdown or the task manager, pass straight through.
        /// Otherwise the prompt is reached only when DialogResult is Cancel, or when it is None
        /// with ApplicationExitCall. Closing a modal form with the title bar box sets Cancel in
        /// WinForms, so that behaves like the Cancel button. Any other DialogResult, such as OK
        /// after saving, closes without asking.
        /// </summary>
        public void DistributionWizardView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.isStartPostingEnabled)
            {
                if (this.templateFileControl1 != null)
                    {this.templateFileControl1.HideToolTipHint(); }

                if ((e.CloseReason != CloseReason.UserClosing) &&
                    (e.CloseReason != CloseReason.None) &&
                    (e.CloseReason != CloseReason.ApplicationExitCall))
                {
                    this.RemovePDFViewControlV2();
                    return;
                }
                if (DialogResult != DialogResult.Cancel)
                {
                    if ((DialogResult != DialogResult.None) || (e.CloseReason != CloseReason.ApplicationExitCall))
                    {
                        this.RemovePDFViewControlV2();
                        return;
                    }
                }

                // The flag is read right after this synchronous dispatch; false closes the form
                // without a prompt.
                this.CurrentAction = DistributionAction.CheckIsContentChanged;

                if (!this.isDistributionContentChanged)
                {
                    return;
                }

                switch (ILMessageBox.Show(Resources.DWV_SaveChanges,
                                         Resources.ILFileSplit,
                                         MessageBoxButtons.YesNoCancel,
                                         MessageBoxIcon.Question))
                {
                    // Yes saves a draft and No discards through CancelChanges; both end the dialog
                    // with OK. Cancel sets e.Cancel, so the wizard stays open.
                    case DialogResult.Yes:
                        this.CurrentAction = DistributionAction.SaveAsDraft;
                        this.RemovePDFViewControlV2();
                        this.DialogResult = DialogResult.OK;
                        break;

                    case DialogResult.No:
                        this.CurrentAction = DistributionAction.CancelChanges;
                        this.RemovePDFViewControlV2();
                        this.DialogResult = DialogResult.OK;
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                // After a declined start the form closes without prompting, and only the preview
                // is disposed.
                this.RemovePDFViewControlV2();
            }
        }

        private void DistributionWizardView_EnabledChanged(object sender, EventArgs e)
        {
            // The title bar buttons are hidden while the form is disabled, so the form cannot be
            // closed from there during that time.
            this.ControlBox = this.Enabled;
        }

        #endregion

        #region Private Methods

        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowWarningMessage(string errorMessage)
        {
            return (DialogResult.OK == ILMessageBox.Show(errorMessage, Resources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning));
        }
        /// <summary>
        /// Only an OK button is offered, so the result reports whether the box ended with OK.
        /// </summary>
        public bool ShowILServiceOfflineWarningMessage(string warningMessage)
        {
            return (DialogResult.OK == ILMessageBox.Show(warningMessage, Resources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning));
        }

        /// <summary>
        /// Shows the delimiter error inside the template view rather than in a message box.
        /// </summary>
        public void ShowDelimiterErrorMessage(string errorMessage)
        {
            if (this.templateFileView != null)
                this.templateFileView.ShowErrorMessage(errorMessage);
        }

        /// <summary>
        /// On Recreate both step methods run, each computing its target from
        /// CurrentDistribution.Stage and dispatching UpdateStage. If the first dispatch moves the
        /// distribution back one stage, the second brings it forward again, so the current stage is
        /// rebuilt (from Preview: Document, then Preview). DialogResult is reset to None either
        /// way, so the wizard stays open.
        /// </summary>
        public bool ShowRecreateMessage(string errorMessage)
        {
            bool status = (DialogResult.OK == ILMessageBox.Show(errorMessage,
                                                    Resources.ILFileSplit,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question,
                                                    new string[] { Resources.DWV_Recreate, Resources.TV_Cancel }));
            if (status)
            {
                this.UpdatePrevStep();
                this.UpdateNextStep();
            }
            this.DialogResult = DialogResult.None;
            return status;
        }

        /// <summary>
        /// On Rename the rename dialog opens prefilled with the current name. Accepting it stores
        /// NewName and dispatches Rename directly, as OnValidateNameRequested does. Either answer
        /// resets DialogResult to None, so the wizard stays open.
        /// </summary>
        public bool ShowMessageCreatedPostingExist(string errorMessage)
        {
            bool status = (DialogResult.OK == ILMessageBox.Show(errorMessage,
                                                    Resources.ILFileSplit,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question,
                                                    new string[] { Resources.WDV_Rename, Resources.TV_Cancel }));
            if (status && this.renameControl != null)
            {
                this.renameControl.NewName = this.CurrentDistribution.Name;

                if (this.renameControl.ShowDialog(this) == DialogResult.OK)
                {
                    this.newName = renameControl.NewName;
                    this.currentAction = DistributionAction.Rename;

                    if (this.ProcessAction != null)
                    {
                        this.ProcessAction(this, EventArgs.Empty);
                    }
                }
            }
            this.DialogResult = DialogResult.None;
            return status;
        }

        /// <summary>
        /// The WDV_Replace button maps to OK, so true means the user chose it.
        /// </summary>
        public bool ShowMessagePostingModified(string errorMessage)
        {
            return (DialogResult.OK == ILMessageBox.Show(errorMessage,
                                                    Resources.ILFileSplit,
                                                    MessageBoxButtons.OKCancel,
                                                    MessageBoxIcon.Question,
                                                    new string[] { Resources.WDV_Replace, Resources.TV_Cancel }));
        }

        public void ShowDownloadExcelFileMessage(string filePath)
        {

            // Open, Save and Cancel map to Yes, No and Cancel. Open hands the path to the shell.
            // Save copies the file under its own name into a chosen folder and shows each failure
            // as a warning. A folder that does not exist, or Cancel, does nothing.
            DialogResult result = ILMessageBox.Show(Resources.TV_OpenSaveMessage, Resources.TV_DownloadTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, new string[] { Resources.TV_Open, Resources.TV_Save, Resources.TV_Cancel });
            if (result == DialogResult.Yes)
            {
                //Open the file
                System.Diagnostics.Process.Start(filePath);
            }
            else if (result == DialogResult.No)
            {
                //Give the option to save the file.
                FolderBrowserDialog saveFileBrowserDialog = new FolderBrowserDialog();
                saveFileBrowserDialog.Description = Resources.TV_ChooseDestination;
                saveFileBrowserDialog.ShowNewFolderButton = true;
                saveFileBrowserDialog.RootFolder = System.Environment.SpecialFolder.Desktop;
                if (saveFileBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    string destinationFolder = CommonUtilities.GetFullPathIO(saveFileBrowserDialog.SelectedPath);
                    if (Directory.Exists(destinationFolder))
                    {
                        try
                        {
                            File.Copy(filePath, Path.Combine(destinationFolder, Path.GetFileName(filePath)));
                        }
                        catch (UnauthorizedAccessException eUA)
                        {
                            ILMessageBox.Show(eUA.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (ArgumentNullException eA1)
                        {
                            ILMessageBox.Show(eA1.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (ArgumentException eA2)
                        {
                            ILMessageBox.Show(eA2.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (PathTooLongException ePath)
                        {
                            ILMessageBox.Show(ePath.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (DirectoryNotFoundException eD)
                        {
                            ILMessageBox.Show(eD.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (FileNotFoundException eF)
                        {
                            ILMessageBox.Show(eF.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (IOException eIO)
                        {
                            ILMessageBox.Show(eIO.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        catch (NotSupportedException eNotSupport)
                        {
                            ILMessageBox.Show(eNotSupport.Message, Resources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
        }

        #endregion Private Methods

        #region IView Members

        /// <summary>
        /// Interface definition. 
        /// </summary>
        public WSBResponse ActionResponse
        {
            // Read by saveAsDraftButton_Click right after its dispatch; holds whatever response
            // was assigned last.
            get
            {
                return this.actionResponse;
            }
            set
            {
                this.actionResponse = value;
            }
        }

        #endregion IView Members

        #region private members for getting the counts of not found identifers and miss matches.


        /// <summary>
        /// True only when both file objects exist, both have paths and neither has an error
        /// message. Neither view's selections are enabled until both files meet this.
        /// </summary>
        private bool ValidateTemplateAndDataFile()
        {
            if ((null == this.CurrentTemplateFile) ||
                (null == this.CurrentDataFile) ||
                string.IsNullOrEmpty(this.CurrentTemplateFile.FilePath) ||
                string.IsNullOrEmpty(this.CurrentDataFile.FilePath) ||
                !string.IsNullOrEmpty(this.CurrentTemplateFile.ErrorMessage) ||
                !string.IsNullOrEmpty(this.CurrentDataFile.ErrorMessage))
            {
                return false;
            }

            return true;
        }

        private void identifiersNotFoundButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Opens a modal list of the presenter's not-found identifiers.
            NotFoundIdentifiersList list = new NotFoundIdentifiersList(this.mPresenter.GetNotFoundIdentifierList());
            list.ShowDialog();
        }

        private void conflictedIdentifiersButton_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The conflict list also receives whether exact matching is enabled.
            ConflictedIdentifiersList list = new ConflictedIdentifiersList(this.mPresenter.GetConflictedIdentifers(), this.mPresenter.IsExactMatchEnabled());
            list.ShowDialog();
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Root layout holding the tab control and the bottom button row. Each button sits in its
        /// own LayoutControlItem, whose Visibility UpdateLayoutVisibility switches per stage.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl distribWizardLayout;
        private DevExpress.XtraLayout.LayoutControlGroup distribWizardLayoutGroup;
        private DevExpress.XtraTab.XtraTabControl newDistribTabControl;
        private DevExpress.XtraTab.XtraTabPage loadFilesTabPage;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton nextButton;
        /// <summary>
        /// Hyperlink editors used as count badges: UpdateItemsVisibility writes the count into
        /// EditValue and the tooltip, and OpenLink opens the matching list.
        /// </summary>
        private DevExpress.XtraEditors.HyperLinkEdit identifiersNotFoundButton;
        private DevExpress.XtraEditors.HyperLinkEdit conflictedIdentifiersButton;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayout;
        private DevExpress.XtraLayout.LayoutControlItem identifiersNotFoundLayout;
        private DevExpress.XtraLayout.LayoutControlItem conflictedIdentifiersLayout;
        private DevExpress.XtraLayout.LayoutControlItem wizardLayout;
        private DevExpress.XtraLayout.LayoutControlItem nextLayout;
        private DevExpress.XtraLayout.EmptySpaceItem wizardMiddleEmptySpace;
        private DevExpress.XtraTab.XtraTabPage matchFieldsTabPage;
        private DevExpress.XtraTab.XtraTabPage settingsTabPage;
        private DevExpress.XtraTab.XtraTabPage correctionsTabPage;
        private DevExpress.XtraTab.XtraTabPage confirmationTabPage;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.SimpleButton saveAsDraftButton;
        private DevExpress.XtraLayout.LayoutControlItem saveAsDraftLayout;
        private DevExpress.XtraLayout.LayoutControlItem backLayout;
        /// <summary>
        /// Splits the load files page, with the template view on the left and the data file view on
        /// the right.
        /// </summary>
        private System.Windows.Forms.SplitContainer loadFilesSplitContainer;
        private Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl templateFileView;
        private Lanvivio.Client.FileSplit.UI.Views.DataFileControl dataFileView;
        private Lanvivio.Client.FileSplit.UI.Views.DistributionSettingsView defaultValuesView1;
        private Lanvivio.Client.FileSplit.UI.Controls.CorrectionsControl correctionsView1;
        private DevExpress.XtraEditors.SimpleButton startDistributionButton;
        private DevExpress.XtraEditors.SimpleButton saveDocumentsButton;
        private DevExpress.XtraLayout.LayoutControlItem saveDocumentsLayout;
        private DevExpress.XtraLayout.LayoutControlItem startDistributionLayout;
        private Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl templateFileControl1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deletToolStripMenuItem;
        private DevExpress.XtraLayout.LayoutControl matchFieldsLayout;
        private DevExpress.XtraLayout.LayoutControlGroup matchFieldsLayoutGroup;
        private Lanvivio.Client.FileSplit.UI.Views.MatchFieldsControl matchFieldsView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        /// <summary>
        /// Shares the settings page with defaultValuesView1; the distribution type decides which of
        /// the two is visible.
        /// </summary>
        private Lanvivio.Client.FileSplit.UI.Views.EditValueSet editValueSet1;
        /// <summary>
        /// Reused by every Save Documents click; ShowDownloadExcelFileMessage creates its own
        /// folder dialog instead.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog saveFolderBrowserDialog;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the pieces registered with that container, such as the context
            // menu. The child controls are disposed by the base Form.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.distribWizardLayout = new DevExpress.XtraLayout.LayoutControl();
            this.startDistributionButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveDocumentsButton = new DevExpress.XtraEditors.SimpleButton();
            this.backButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveAsDraftButton = new DevExpress.XtraEditors.SimpleButton();
            this.nextButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.identifiersNotFoundButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.conflictedIdentifiersButton = new DevExpress.XtraEditors.HyperLinkEdit();
            this.newDistribTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.loadFilesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.loadFilesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.templateFileView = new Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl();
            this.dataFileView = new Lanvivio.Client.FileSplit.UI.Views.DataFileControl();
            this.matchFieldsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.matchFieldsLayout = new DevExpress.XtraLayout.LayoutControl();
            this.matchFieldsView = new Lanvivio.Client.FileSplit.UI.Views.MatchFieldsControl();
            this.matchFieldsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.editValueSet1 = new Lanvivio.Client.FileSplit.UI.Views.EditValueSet();
            this.defaultValuesView1 = new Lanvivio.Client.FileSplit.UI.Views.DistributionSettingsView();
            this.correctionsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.correctionsView1 = new Lanvivio.Client.FileSplit.UI.Controls.CorrectionsControl();
            this.confirmationTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.distribWizardLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.wizardLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.wizardMiddleEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            this.saveAsDraftLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.backLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.nextLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveDocumentsLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.startDistributionLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.identifiersNotFoundLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.conflictedIdentifiersLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.templateFileControl1 = new Lanvivio.Client.FileSplit.UI.Views.TemplateFileControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayout)).BeginInit();
            this.distribWizardLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribTabControl)).BeginInit();
            this.newDistribTabControl.SuspendLayout();
            this.loadFilesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loadFilesSplitContainer)).BeginInit();
            this.loadFilesSplitContainer.Panel1.SuspendLayout();
            this.loadFilesSplitContainer.Panel2.SuspendLayout();
            this.loadFilesSplitContainer.SuspendLayout();
            this.matchFieldsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayout)).BeginInit();
            this.matchFieldsLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.settingsTabPage.SuspendLayout();
            this.correctionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardMiddleEmptySpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveAsDraftLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDocumentsLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDistributionLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersLayout)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // distribWizardLayout
            // 
            this.distribWizardLayout.Controls.Add(this.startDistributionButton);
            this.distribWizardLayout.Controls.Add(this.saveDocumentsButton);
            this.distribWizardLayout.Controls.Add(this.backButton);
            this.distribWizardLayout.Controls.Add(this.saveAsDraftButton);
            this.distribWizardLayout.Controls.Add(this.nextButton);
            this.distribWizardLayout.Controls.Add(this.cancelButton);
            this.distribWizardLayout.Controls.Add(this.identifiersNotFoundButton);
            this.distribWizardLayout.Controls.Add(this.conflictedIdentifiersButton);
            this.distribWizardLayout.Controls.Add(this.newDistribTabControl);
            this.distribWizardLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.distribWizardLayout.Location = new System.Drawing.Point(0, 0);
            this.distribWizardLayout.Name = "distribWizardLayout";
            this.distribWizardLayout.Root = this.distribWizardLayoutGroup;
            this.distribWizardLayout.Size = new System.Drawing.Size(825, 510);
            this.distribWizardLayout.TabIndex = 0;
            this.distribWizardLayout.Text = "layoutControl1";
            // 
            // startDistributionButton
            // 
            this.startDistributionButton.Location = new System.Drawing.Point(730, 476);
            this.startDistributionButton.Name = "startDistributionButton";
            this.startDistributionButton.Size = new System.Drawing.Size(83, 22);
            this.startDistributionButton.StyleController = this.distribWizardLayout;
            this.startDistributionButton.TabIndex = 10;
            this.startDistributionButton.Text = "Start Posting";
            this.startDistributionButton.Click += new System.EventHandler(this.startDistributionButton_Click);
            // 
            // saveDocumentsButton
            // 
            this.saveDocumentsButton.Location = new System.Drawing.Point(628, 476);
            this.saveDocumentsButton.Name = "saveDocumentsButton";
            this.saveDocumentsButton.Size = new System.Drawing.Size(98, 22);
            this.saveDocumentsButton.StyleController = this.distribWizardLayout;
            this.saveDocumentsButton.TabIndex = 9;
            this.saveDocumentsButton.Text = "Save Documents";
            this.saveDocumentsButton.Click += new System.EventHandler(this.saveDocumentsButton_Click);
            // 
            // backButton
            // 
            this.backButton.Location = new System.Drawing.Point(12, 476);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(69, 22);
            this.backButton.StyleController = this.distribWizardLayout;
            this.backButton.TabIndex = 8;
            this.backButton.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // saveAsDraftButton
            // 
            this.saveAsDraftButton.Location = new System.Drawing.Point(451, 476);
            this.saveAsDraftButton.Name = "saveAsDraftButton";
            this.saveAsDraftButton.Size = new System.Drawing.Size(100, 22);
            this.saveAsDraftButton.StyleController = this.distribWizardLayout;
            this.saveAsDraftButton.TabIndex = 7;
            this.saveAsDraftButton.Text = "Save as draft";
            this.saveAsDraftButton.Click += new System.EventHandler(this.saveAsDraftButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(555, 476);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(69, 22);
            this.nextButton.StyleController = this.distribWizardLayout;
            this.nextButton.TabIndex = 4;
            this.nextButton.Text = "Next";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(85, 476);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(69, 22);
            this.cancelButton.StyleController = this.distribWizardLayout;
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // identifiersNotFoundButton
            // 
            this.identifiersNotFoundButton.EditValue = "X";
            this.identifiersNotFoundButton.Location = new System.Drawing.Point(397, 476);
            this.identifiersNotFoundButton.Margin = new System.Windows.Forms.Padding(2);
            this.identifiersNotFoundButton.Name = "identifiersNotFoundButton";
            this.identifiersNotFoundButton.Properties.AllowFocused = false;
            this.identifiersNotFoundButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.identifiersNotFoundButton.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.identifiersNotFoundButton.Properties.Appearance.Options.UseBackColor = true;
            this.identifiersNotFoundButton.Properties.Appearance.Options.UseForeColor = true;
            this.identifiersNotFoundButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.identifiersNotFoundButton.Size = new System.Drawing.Size(50, 18);
            this.identifiersNotFoundButton.StyleController = this.distribWizardLayout;
            this.identifiersNotFoundButton.TabIndex = 11;
            this.identifiersNotFoundButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.identifiersNotFoundButton_OpenLink);
            // 
            // conflictedIdentifiersButton
            // 
            this.conflictedIdentifiersButton.EditValue = "X";
            this.conflictedIdentifiersButton.Location = new System.Drawing.Point(343, 476);
            this.conflictedIdentifiersButton.Margin = new System.Windows.Forms.Padding(2);
            this.conflictedIdentifiersButton.Name = "conflictedIdentifiersButton";
            this.conflictedIdentifiersButton.Properties.AllowFocused = false;
            this.conflictedIdentifiersButton.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.conflictedIdentifiersButton.Properties.Appearance.ForeColor = System.Drawing.Color.Red;
            this.conflictedIdentifiersButton.Properties.Appearance.Options.UseBackColor = true;
            this.conflictedIdentifiersButton.Properties.Appearance.Options.UseForeColor = true;
            this.conflictedIdentifiersButton.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.conflictedIdentifiersButton.Size = new System.Drawing.Size(50, 18);
            this.conflictedIdentifiersButton.StyleController = this.distribWizardLayout;
            this.conflictedIdentifiersButton.TabIndex = 12;
            this.conflictedIdentifiersButton.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.conflictedIdentifiersButton_OpenLink);
            // 
            // newDistribTabControl
            // 
            this.newDistribTabControl.Location = new System.Drawing.Point(12, 12);
            this.newDistribTabControl.Name = "newDistribTabControl";
            this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
            this.newDistribTabControl.ShowHeaderFocus = DevExpress.Utils.DefaultBoolean.False;
            this.newDistribTabControl.Size = new System.Drawing.Size(801, 460);
            this.newDistribTabControl.TabIndex = 6;
            this.newDistribTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.loadFilesTabPage,
            this.matchFieldsTabPage,
            this.settingsTabPage,
            this.correctionsTabPage,
            this.confirmationTabPage});
            this.newDistribTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.newDistribTabControl_SelectedPageChanged);
            // 
            // loadFilesTabPage
            // 
            this.loadFilesTabPage.Controls.Add(this.loadFilesSplitContainer);
            this.loadFilesTabPage.Name = "loadFilesTabPage";
            this.loadFilesTabPage.Size = new System.Drawing.Size(799, 435);
            this.loadFilesTabPage.Text = "Load files";
            // 
            // loadFilesSplitContainer
            // 
            this.loadFilesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadFilesSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.loadFilesSplitContainer.Name = "loadFilesSplitContainer";
            // 
            // loadFilesSplitContainer.Panel1
            // 
            this.loadFilesSplitContainer.Panel1.Controls.Add(this.templateFileView);
            // 
            // loadFilesSplitContainer.Panel2
            // 
            this.loadFilesSplitContainer.Panel2.Controls.Add(this.dataFileView);
            this.loadFilesSplitContainer.Size = new System.Drawing.Size(799, 435);
            this.loadFilesSplitContainer.SplitterDistance = 380;
            this.loadFilesSplitContainer.SplitterWidth = 3;
            this.loadFilesSplitContainer.TabIndex = 0;
            // 
            // templateFileView
            // 
            this.templateFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.templateFileView.FilePath = null;
            this.templateFileView.Location = new System.Drawing.Point(0, 0);
            this.templateFileView.Name = "templateFileView";
            this.templateFileView.Size = new System.Drawing.Size(380, 435);
            this.templateFileView.TabIndex = 0;
            // 
            // dataFileView
            // 
            this.dataFileView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataFileView.Location = new System.Drawing.Point(0, 0);
            this.dataFileView.Name = "dataFileView";
            this.dataFileView.Size = new System.Drawing.Size(416, 435);
            this.dataFileView.TabIndex = 0;
            // 
            // matchFieldsTabPage
            // 
            this.matchFieldsTabPage.Controls.Add(this.matchFieldsLayout);
            this.matchFieldsTabPage.Name = "matchFieldsTabPage";
            this.matchFieldsTabPage.Size = new System.Drawing.Size(799, 435);
            this.matchFieldsTabPage.Text = "Match fields";
            // 
            // matchFieldsLayout
            // 
            this.matchFieldsLayout.Controls.Add(this.matchFieldsView);
            this.matchFieldsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.matchFieldsLayout.Location = new System.Drawing.Point(0, 0);
            this.matchFieldsLayout.Name = "matchFieldsLayout";
            this.matchFieldsLayout.Root = this.matchFieldsLayoutGroup;
            this.matchFieldsLayout.Size = new System.Drawing.Size(799, 435);
            this.matchFieldsLayout.TabIndex = 0;
            this.matchFieldsLayout.Text = "layoutControl1";
            // 
            // matchFieldsView
            // 
            this.matchFieldsView.Location = new System.Drawing.Point(12, 12);
            this.matchFieldsView.Margin = new System.Windows.Forms.Padding(4);
            this.matchFieldsView.Name = "matchFieldsView";
            this.matchFieldsView.Size = new System.Drawing.Size(775, 411);
            this.matchFieldsView.TabIndex = 4;
            // 
            // matchFieldsLayoutGroup
            // 
            this.matchFieldsLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.matchFieldsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.matchFieldsLayoutGroup.Name = "matchFieldsLayoutGroup";
            this.matchFieldsLayoutGroup.Size = new System.Drawing.Size(799, 435);
            this.matchFieldsLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.matchFieldsView;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(779, 415);
            this.layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Controls.Add(this.editValueSet1);
            this.settingsTabPage.Controls.Add(this.defaultValuesView1);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Size = new System.Drawing.Size(799, 435);
            this.settingsTabPage.Text = "Define settings";
            // 
            // editValueSet1
            // 
            this.editValueSet1.CurrentAction = DistributionSettingsAction.None;
            this.editValueSet1.Location = new System.Drawing.Point(0, 0);
            this.editValueSet1.Margin = new System.Windows.Forms.Padding(4);
            this.editValueSet1.Name = "editValueSet1";
            this.editValueSet1.Size = new System.Drawing.Size(550, 394);
            this.editValueSet1.TabIndex = 1;
            this.editValueSet1.Visible = false;
            // 
            // defaultValuesView1
            // 
            this.defaultValuesView1.DataSourceColumns = new string[0];
            this.defaultValuesView1.DistributionSettingsUI = null;
            this.defaultValuesView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultValuesView1.HasError = false;
            this.defaultValuesView1.Location = new System.Drawing.Point(0, 0);
            this.defaultValuesView1.Margin = new System.Windows.Forms.Padding(4);
            this.defaultValuesView1.Name = "defaultValuesView1";
            this.defaultValuesView1.Size = new System.Drawing.Size(799, 435);
            this.defaultValuesView1.TabIndex = 0;
            this.defaultValuesView1.WorkspaceList = null;
            // 
            // correctionsTabPage
            // 
            this.correctionsTabPage.Controls.Add(this.correctionsView1);
            this.correctionsTabPage.Name = "correctionsTabPage";
            this.correctionsTabPage.Size = new System.Drawing.Size(799, 435);
            this.correctionsTabPage.Text = "Review results";
            // 
            // correctionsView1
            // 
            this.correctionsView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.correctionsView1.Location = new System.Drawing.Point(0, 0);
            this.correctionsView1.Margin = new System.Windows.Forms.Padding(4);
            this.correctionsView1.Name = "correctionsView1";
            this.correctionsView1.ReplaceExistingDocuments = true;
            this.correctionsView1.Size = new System.Drawing.Size(799, 435);
            this.correctionsView1.TabIndex = 0;
            // 
            // confirmationTabPage
            // 
            this.confirmationTabPage.Name = "confirmationTabPage";
            this.confirmationTabPage.Size = new System.Drawing.Size(799, 435);
            this.confirmationTabPage.Text = "Confirm results";
            // 
            // distribWizardLayoutGroup
            // 
            this.distribWizardLayoutGroup.CustomizationFormText = "layoutControlGroup1";
            this.distribWizardLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.wizardLayout,
            this.wizardMiddleEmptySpace,
            this.saveAsDraftLayout,
            this.backLayout,
            this.cancelLayout,
            this.nextLayout,
            this.saveDocumentsLayout,
            this.startDistributionLayout,
            this.identifiersNotFoundLayout,
            this.conflictedIdentifiersLayout});
            this.distribWizardLayoutGroup.Name = "distribWizardLayoutGroup";
            this.distribWizardLayoutGroup.Size = new System.Drawing.Size(825, 510);
            this.distribWizardLayoutGroup.TextVisible = false;
            // 
            // wizardLayout
            // 
            this.wizardLayout.Control = this.newDistribTabControl;
            this.wizardLayout.CustomizationFormText = "layoutControlItem3";
            this.wizardLayout.Location = new System.Drawing.Point(0, 0);
            this.wizardLayout.Name = "wizardLayout";
            this.wizardLayout.Size = new System.Drawing.Size(805, 464);
            this.wizardLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.wizardLayout.TextSize = new System.Drawing.Size(0, 0);
            this.wizardLayout.TextVisible = false;
            // 
            // wizardMiddleEmptySpace
            // 
            this.wizardMiddleEmptySpace.AllowHotTrack = false;
            this.wizardMiddleEmptySpace.CustomizationFormText = "emptySpaceItem2";
            this.wizardMiddleEmptySpace.Location = new System.Drawing.Point(146, 464);
            this.wizardMiddleEmptySpace.Name = "wizardMiddleEmptySpace";
            this.wizardMiddleEmptySpace.Size = new System.Drawing.Size(185, 26);
            this.wizardMiddleEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // saveAsDraftLayout
            // 
            this.saveAsDraftLayout.Control = this.saveAsDraftButton;
            this.saveAsDraftLayout.CustomizationFormText = "layoutControlItem4";
            this.saveAsDraftLayout.Location = new System.Drawing.Point(439, 464);
            this.saveAsDraftLayout.MaxSize = new System.Drawing.Size(104, 26);
            this.saveAsDraftLayout.MinSize = new System.Drawing.Size(104, 26);
            this.saveAsDraftLayout.Name = "saveAsDraftLayout";
            this.saveAsDraftLayout.Size = new System.Drawing.Size(104, 26);
            this.saveAsDraftLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveAsDraftLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveAsDraftLayout.TextSize = new System.Drawing.Size(0, 0);
            this.saveAsDraftLayout.TextVisible = false;
            // 
            // backLayout
            // 
            this.backLayout.Control = this.backButton;
            this.backLayout.CustomizationFormText = "layoutControlItem5";
            this.backLayout.Location = new System.Drawing.Point(0, 464);
            this.backLayout.MaxSize = new System.Drawing.Size(73, 26);
            this.backLayout.MinSize = new System.Drawing.Size(73, 26);
            this.backLayout.Name = "backLayout";
            this.backLayout.Size = new System.Drawing.Size(73, 26);
            this.backLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.backLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.backLayout.TextSize = new System.Drawing.Size(0, 0);
            this.backLayout.TextVisible = false;
            // 
            // cancelLayout
            // 
            this.cancelLayout.Control = this.cancelButton;
            this.cancelLayout.CustomizationFormText = "layoutControlItem2";
            this.cancelLayout.Location = new System.Drawing.Point(73, 464);
            this.cancelLayout.MaxSize = new System.Drawing.Size(73, 26);
            this.cancelLayout.MinSize = new System.Drawing.Size(73, 26);
            this.cancelLayout.Name = "cancelLayout";
            this.cancelLayout.Size = new System.Drawing.Size(73, 26);
            this.cancelLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.cancelLayout.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayout.TextVisible = false;
            // 
            // nextLayout
            // 
            this.nextLayout.Control = this.nextButton;
            this.nextLayout.CustomizationFormText = "layoutControlItem1";
            this.nextLayout.Location = new System.Drawing.Point(543, 464);
            this.nextLayout.MaxSize = new System.Drawing.Size(73, 26);
            this.nextLayout.MinSize = new System.Drawing.Size(73, 26);
            this.nextLayout.Name = "nextLayout";
            this.nextLayout.Size = new System.Drawing.Size(73, 26);
            this.nextLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.nextLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.nextLayout.TextSize = new System.Drawing.Size(0, 0);
            this.nextLayout.TextVisible = false;
            // 
            // saveDocumentsLayout
            // 
            this.saveDocumentsLayout.Control = this.saveDocumentsButton;
            this.saveDocumentsLayout.CustomizationFormText = "saveDocumentsLayout";
            this.saveDocumentsLayout.Location = new System.Drawing.Point(616, 464);
            this.saveDocumentsLayout.MaxSize = new System.Drawing.Size(102, 26);
            this.saveDocumentsLayout.MinSize = new System.Drawing.Size(102, 26);
            this.saveDocumentsLayout.Name = "saveDocumentsLayout";
            this.saveDocumentsLayout.Size = new System.Drawing.Size(102, 26);
            this.saveDocumentsLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveDocumentsLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.saveDocumentsLayout.TextSize = new System.Drawing.Size(0, 0);
            this.saveDocumentsLayout.TextVisible = false;
            // 
            // startDistributionLayout
            // 
            this.startDistributionLayout.Control = this.startDistributionButton;
            this.startDistributionLayout.CustomizationFormText = "startDistributionLayout";
            this.startDistributionLayout.Location = new System.Drawing.Point(718, 464);
            this.startDistributionLayout.MaxSize = new System.Drawing.Size(87, 26);
            this.startDistributionLayout.MinSize = new System.Drawing.Size(87, 26);
            this.startDistributionLayout.Name = "startDistributionLayout";
            this.startDistributionLayout.Size = new System.Drawing.Size(87, 26);
            this.startDistributionLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.startDistributionLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.startDistributionLayout.TextSize = new System.Drawing.Size(0, 0);
            this.startDistributionLayout.TextVisible = false;
            // 
            // identifiersNotFoundLayout
            // 
            this.identifiersNotFoundLayout.Control = this.identifiersNotFoundButton;
            this.identifiersNotFoundLayout.CustomizationFormText = "layoutControlItem6";
            this.identifiersNotFoundLayout.Location = new System.Drawing.Point(385, 464);
            this.identifiersNotFoundLayout.Name = "identifiersNotFoundLayout";
            this.identifiersNotFoundLayout.Size = new System.Drawing.Size(54, 26);
            this.identifiersNotFoundLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.identifiersNotFoundLayout.TextSize = new System.Drawing.Size(0, 0);
            this.identifiersNotFoundLayout.TextVisible = false;
            // 
            // conflictedIdentifiersLayout
            // 
            this.conflictedIdentifiersLayout.Control = this.conflictedIdentifiersButton;
            this.conflictedIdentifiersLayout.CustomizationFormText = "layoutControlItem7";
            this.conflictedIdentifiersLayout.Location = new System.Drawing.Point(331, 464);
            this.conflictedIdentifiersLayout.Name = "conflictedIdentifiersLayout";
            this.conflictedIdentifiersLayout.Size = new System.Drawing.Size(54, 26);
            this.conflictedIdentifiersLayout.TextLocation = DevExpress.Utils.Locations.Left;
            this.conflictedIdentifiersLayout.TextSize = new System.Drawing.Size(0, 0);
            this.conflictedIdentifiersLayout.TextVisible = false;
            // 
            // templateFileControl1
            // 
            this.templateFileControl1.FilePath = null;
            this.templateFileControl1.Location = new System.Drawing.Point(0, 0);
            this.templateFileControl1.Margin = new System.Windows.Forms.Padding(4);
            this.templateFileControl1.Name = "templateFileControl1";
            this.templateFileControl1.Size = new System.Drawing.Size(427, 416);
            this.templateFileControl1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deletToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(108, 48);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.editToolStripMenuItem.Text = Resources.DWV_Edit;
            // 
            // deletToolStripMenuItem
            // 
            this.deletToolStripMenuItem.Name = "deletToolStripMenuItem";
            this.deletToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.deletToolStripMenuItem.Text = Resources.DWV_Delete;
            // 
            // DistributionWizardView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 510);
            this.Controls.Add(this.distribWizardLayout);
            this.IconOptions.Icon = Resources.wsb32;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "DistributionWizardView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Posting Wizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DistributionWizardView_FormClosing);
            this.Load += new System.EventHandler(this.DistributionWizardView_Load);
            this.EnabledChanged += new System.EventHandler(this.DistributionWizardView_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayout)).EndInit();
            this.distribWizardLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newDistribTabControl)).EndInit();
            this.newDistribTabControl.ResumeLayout(false);
            this.loadFilesTabPage.ResumeLayout(false);
            this.loadFilesSplitContainer.Panel1.ResumeLayout(false);
            this.loadFilesSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loadFilesSplitContainer)).EndInit();
            this.loadFilesSplitContainer.ResumeLayout(false);
            this.matchFieldsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayout)).EndInit();
            this.matchFieldsLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.matchFieldsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.settingsTabPage.ResumeLayout(false);
            this.correctionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distribWizardLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardMiddleEmptySpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveAsDraftLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDocumentsLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDistributionLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.identifiersNotFoundLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conflictedIdentifiersLayout)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
