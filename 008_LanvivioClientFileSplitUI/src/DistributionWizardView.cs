/*
 * Windows Forms dialog that takes a file-split posting through its stages, one tab page each: load
 * the template PDF and data file, match fields, define settings, review results and confirm. The
 * view keeps little logic of its own. User input becomes a DistributionAction assigned to
 * CurrentAction, and that setter synchronously raises ProcessAction for its handler (the presenter
 * is constructed with this view). The handler then pushes results back through public properties
 * such as CurrentDistribution, DistributionItems, TemplateFields and ActionResponse. Next and Back
 * only compute NewDistributionStage from the distribution's current Stage and request
 * ValidateAndModifyDistribution; the visible page changes when CurrentDistribution is assigned and
 * UpdateItemsVisibility runs. Closing, saving as draft and starting a posting all work through
 * DialogResult, which FormClosing reads to decide whether to ask about unsaved changes.
 */
namespace Lanvivio.Client.FileSplit.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraTab;
    using DevExpress.XtraTreeList;

    using Lanvivio.Client.BaseUI;
    using Lanvivio.Client.BaseUI.Messaging;
    using Lanvivio.Client.FileSplit.UI.Common;
    using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
    using Lanvivio.Client.FileSplit.UI.Common.Extension;
    using Lanvivio.Client.FileSplit.UI.Controls;
    using Lanvivio.Client.FileSplit.UI.Interface;
    using Lanvivio.Client.FileSplit.UI.Presenters;
    using Lanvivio.Client.FileSplit.UI.Views;

    using Lanvivio.Common;
    using Lanvivio.Common.Dialogs;
    using Lanvivio.Common.FileSplit;
    using Lanvivio.Common.Protocol.Enums;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.RemoteServices.Objects.FileSplit;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.RemoteServices.Objects;

    using pdftron.PDF;

    using fileSplitResources = FileSplit.UI.Properties.Resources;

    public partial class DistributionWizardView : BaseProgressNotificationForm, IDistributionWizard
    {
        #region members

        /// <summary>
        /// Confirmation-tab preview, created in code rather than by the designer;
        /// InitializePDFViewControlV2 creates it and RemovePDFViewControlV2 disposes it and sets it
        /// to null, so every use checks for null first.
        /// </summary>
        private PreviewControl previewControlV2;

        // Parent Form
        private readonly Control parentForm;

        // distribution items
        // menu item selected from the control
        private DistributionAction currentAction;

        // distribution being added
        private DistributionUIObject newDistribution;

        // presenter for this control
        private DistributionWizardPresenter mPresenter;

        // type of posting for this distribution/posting
        private DistributionType newDistributionType;

        // stage of distribution
        private DistributionStage newDistributionStage;

        // currently selected template field
        private TemplateFieldUIObject currentTemplateField;

        // Action response
        private WSBResponse actionResponse;

        // fields to match based on template field
        private BindingList<TemplateFieldUIObject> templateFields;

        // header list read from the excel file
        private BindingList<string> excelHeaders;

        // list of distribution entries (i.e.) Correction grid items list
        private BindingList<DistributionItemUIObject> distributionItems;

        // distribution item selected from the item
        private DistributionItemUIObject currentEditItem;

        // List of items selected for delete
        private List<DistributionItemUIObject> deletePostingItemList;

        // distribution setting for the distribution
        private BindingList<DistributionSettingsUIObject> distributionSetting;

        // edit distribution item
        private EditDistributionItem editDistribution;

        // true if the posting is changed compared to one in database
        private bool isDistributionContentChanged;

        /// <summary>
        /// Mirrors the value last assigned through SharedMode; the setter also forwards it to both
        /// file views, so assign through the property rather than the field.
        /// </summary>
        private bool sharedMode;

        /// <summary>
        /// Folder used in shared mode; like sharedMode, it reaches the file views only when
        /// assigned through SharedModeLocation.
        /// </summary>
        private string sharedModeLocation;

        /// <summary>
        /// Kept in step with the corrections grid in both directions: the ReplaceExistingDocuments
        /// setter pushes the value to the grid, and OnReplaceDocumentsOptionChanged copies the
        /// grid's value back here without pushing it again.
        /// </summary>
        private bool replaceExistingDocuments;

        /// <summary>
        /// Rename control to reuse validation
        /// </summary>
        private RenameControl renameControl;

        /// <summary>
        /// Name that user typed in on this posting page
        /// </summary>
        private string newName;

        /// <summary>
        /// Set true only when the user declines to continue at the warning in
        /// startDistributionButton_Click. While true, FormClosing skips the save/discard prompt and
        /// only removes the preview, and startDistributionButton_Click does not request
        /// StartDistribution.
        /// </summary>
        private bool isStartPostingEnabled;

        /// <summary>
        /// Alert marker line read from the template PDF
        /// </summary>
        public static string itemForSendAlert;

        /// <summary>
        /// distribution settings
        /// </summary>
        private DistributionSettingsUIObject currentDistributionSetting;

        #endregion, members

        #region Constructor, Initializers
        /// <summary>
        /// 
        /// </summary>
        /// <param name="parentForm"></param>
        public DistributionWizardView(Control parentForm)
        {
            // Initialize control
            this.InitializeComponent();

            // Presenter
            this.mPresenter = new DistributionWizardPresenter(this);

            // Initialize user controls (i.e) Event handlers, defaults
            this.InitializeUserControls();

            // Parent form
            this.parentForm = parentForm;

            // Tab headers stretch across the full width of the tab control.
            this.newDistribTabControl.HeaderAutoFill = DefaultBoolean.True;

            // Disallow customization
            this.distribWizardLayout.AllowCustomizationMenu = false;
            // The customization menu is switched off on both layout controls so the user cannot
            // rearrange the wizard's buttons or pages at run time.
            this.matchFieldsLayout.AllowCustomizationMenu = false;
            // Tells the alert-settings editor that it is hosted inside this wizard.
            this.editValueSet1.InWizard = true;

            // Hook up correction grid events
            this.correctionsView1.EditItem += this.OnEditDistributionItem;
            // Grid edit and delete requests become ValidateDistributionItem and
            // DeleteDistibutionItem actions (see OnEditDistributionItem and
            // OnDeleteDistributionItem).
            this.correctionsView1.DeleteItem += this.OnDeleteDistributionItem;

            // Hook up replace documents
            this.correctionsView1.ReplaceDocumentsOptionChanged += this.OnReplaceDocumentsOptionChanged;

            // The settings view is opened in its default context; the Alerts type swaps it for
            // editValueSet1 instead.
            this.defaultValuesView1.SettingsContext = ShowDistributionSettings.Default;

            // Localized resource texts replace the captions the designer assigned, so change the
            // resources rather than the designer to change what the user sees.
            this.Text = fileSplitResources.DWV_Title;

            this.backButton.Text          = fileSplitResources.DWV_Back;
            this.saveAsDraftButton.Text   = fileSplitResources.DWV_SaveAsDraft;
            this.cancelButton.Text        = fileSplitResources.DWV_Cancel;
            this.saveDocumentsButton.Text = fileSplitResources.DWV_SaveDocuments;
            this.nextButton.Text          = fileSplitResources.DWV_Next;

            // One rename dialog is kept for the form's lifetime and reused by
            // ShowMessageCreatedPostingExist, so its validation handler is attached only once
            // here.
            this.renameControl = new RenameControl();
            if ( this.renameControl != null )
            {
                // Name validation while the rename dialog is open goes through
                // OnValidateNameRequested, which raises the ValidateDistributionName action;
                // ValidName then reports the result back to the dialog.
                this.renameControl.ValidateName += this.OnValidateNameRequested;
    	        this.renameControl.RenameButtonEvent = true;
            }
        }

        /// <summary>
        /// Copies the name typed in the rename dialog into newName, where the action handler can
        /// read it through NewName, and then raises ProcessAction.
        /// </summary>
        private void OnValidateNameRequested(object sender, EventArgs args)
        {
            this.newName = this.renameControl.NewName;

            // The field is set directly instead of through CurrentAction. This avoids
            // RequestProcessAction, so there is no wait cursor or IsLoading toggle, and the event
            // is raised once, below, with this form as sender.
            this.currentAction = DistributionAction.ValidateDistributionName;

            if (this.ProcessAction != null)
            {
                this.ProcessAction(this, EventArgs.Empty);
            }   
        }

        /// <summary>
        /// Builds a fresh preview on the confirmation tab. Any earlier preview is removed first, so
        /// loading the form again does not stack two previews on the page.
        /// </summary>
        private void InitializePDFViewControlV2()
        {
            this.RemovePDFViewControlV2();

            this.previewControlV2 = new PreviewControl();
            this.previewControlV2.Dock = DockStyle.Fill;
            this.previewControlV2.Location = new Point(0, 0);
            this.previewControlV2.Name = "previewControl";
            this.previewControlV2.PDFDocument = null;
            this.previewControlV2.Size = new Size(774, 433);
            this.previewControlV2.TabIndex = 0;

            // The confirmation page has no designer-placed children, so this preview becomes
            // control index 0, which RemovePDFViewControlV2 relies on when it removes it.
            this.confirmationTabPage.Controls.Add(this.previewControlV2);
        }

        /// <summary>
        /// Detaches and disposes the preview, then nulls the field so later checks treat it as
        /// gone. Calling it when no preview exists does nothing, so each close path in FormClosing
        /// can call it freely.
        /// </summary>
        private void RemovePDFViewControlV2()
        {
            if (this.previewControlV2 != null)
			{			
                try
                {
                    // Removes the first child of the confirmation page, which is the preview added
                    // by InitializePDFViewControlV2.
                    if (this.confirmationTabPage.Controls != null && this.confirmationTabPage.Controls.Count > 0)
                        this.confirmationTabPage.Controls.RemoveAt(0);
                    this.previewControlV2.Dispose();
                    this.previewControlV2 = null;
                }
                catch
                {
                }
			}			
        }

        /// <summary>
        /// Shows the wizard
        /// </summary>
        /// <returns></returns>
        public bool ShowWizard()
        {
            // The dialog is owned by the form given to the constructor. The result is true only
            // when DialogResult ends as OK, which saving a draft, starting a posting, or answering
            // Yes or No at the close prompt sets.
            if (this.ShowDialog(this.parentForm) == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Initialize User controls
        /// UI Init
        /// </summary>
        private void InitializeUserControls()
        {
        }
        #endregion

        #region Click Event Handlers

        /// <summary>
        /// The shared invalid-row list on CorrectionsControl is cleared before moving forward;
        /// backButton_Click rebuilds it when going back.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            if (CorrectionsControl.InValidDataList != null)
            {
                CorrectionsControl.InValidDataList = null;
            }

            this.UpdateNextStep();
        }

        /// <summary>
        /// Moves the tab control one page forward by index without touching the distribution's
        /// stage.
        /// </summary>
        private void MoveNext()
        {
            this.newDistribTabControl.SelectedTabPageIndex++;
        }

        /// <summary>
        /// Updates distribution's stage from LoadFiles to next step
        /// </summary>
        /// <returns></returns>
        private bool UpdateNextStep()
        {
            // With no distribution loaded there is no stage to advance from, so no action is
            // raised and false is returned.
            if (this.CurrentDistribution == null)
            {
                return false;
            }

            // Maps the current stage to the next one into newDistributionStage; the page does not
            // change until the action handler assigns CurrentDistribution again. Posted has no
            // case, so newDistributionStage keeps its earlier value, yet the action below is still
            // raised.
            switch (this.CurrentDistribution.Stage)
            {
                case DistributionStage.Import:
                    // Import goes to Settings for every type. For Update this Settings stage is
                    // shown with the match-fields page, see UpdateItemsVisibility.
                    this.newDistributionStage = DistributionStage.Settings;
                    break;

                case DistributionStage.Settings:

                    // Update gets the extra MatchFields stage. Alerts must pass alert validation
                    // first. Every other type skips straight to Corrections.
                    if (this.CurrentDistribution.DistributionType == DistributionType.Update)
                    {
                        this.newDistributionStage = DistributionStage.MatchFields;
                    }
                    else if (this.CurrentDistribution.DistributionType == DistributionType.Alerts)
                    {
                        // When the alert settings do not validate, the method stops here, so
                        // neither the stage nor the action changes and the wizard stays on the
                        // settings page.
                        if (this.editValueSet1.ValidateAlerts())
                        {
                            this.newDistributionStage = DistributionStage.Corrections;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.newDistributionStage = DistributionStage.Corrections;
                    }

                    break;

                case DistributionStage.MatchFields:

                    this.newDistributionStage = DistributionStage.Corrections;
                    break;

                case DistributionStage.Corrections:

                    // From Corrections the sequence continues Confirmed, then Corrected, then
                    // Posted, one step per call.
                    this.newDistributionStage = DistributionStage.Confirmed;


                    break;
                
                case DistributionStage.Confirmed:

                    this.newDistributionStage = DistributionStage.Corrected;
                    break;

                case DistributionStage.Corrected:

                    this.newDistributionStage = DistributionStage.Posted;
                    break;
            }

            // Assigning CurrentAction raises ProcessAction synchronously. The handler reads
            // NewDistributionStage to perform the move, so the stage must be set before this line.
            this.CurrentAction       = DistributionAction.ValidateAndModifyDistribution;
            return true;
        }

        /// <summary>
        /// Updates distribution's stage to the previous step
        /// </summary>
        /// <returns></returns>
        private bool UpdatePrevStep()
        {
            // Mirrors UpdateNextStep: no distribution means no action and a false result.
            if (this.CurrentDistribution == null)
            {
                return false;
            }

            // Import has no case, so Back from Import leaves newDistributionStage unchanged but
            // still raises the validate-and-modify action.
            switch (this.CurrentDistribution.Stage)
            {
                case DistributionStage.Settings:
                    this.newDistributionStage = DistributionStage.Import;
                    break;

                case DistributionStage.MatchFields:
                    this.newDistributionStage = DistributionStage.Settings;
                    break;

                case DistributionStage.Corrections:

                    // Back from Corrections must undo the type-specific forward path: Update
                    // returns to MatchFields, and all other types return to Settings, which they
                    // came from directly.
                    if (this.CurrentDistribution.DistributionType == DistributionType.Update)
                    {
                        this.newDistributionStage = DistributionStage.MatchFields;
                    }
                    else
                    {
                        this.newDistributionStage = DistributionStage.Settings;
                    }

                    break;

                case DistributionStage.Confirmed:

                    this.newDistributionStage = DistributionStage.Corrections;

                    break;

                case DistributionStage.Corrected:

                    this.newDistributionStage = DistributionStage.Confirmed;

                    break;

                case DistributionStage.Posted:
                    // Posted and Corrected both step back to Confirmed, so Back never goes to
                    // Corrected.
                    this.newDistributionStage = DistributionStage.Confirmed;
                    break;
            }

            // Same action as going forward; the handler tells the two directions apart only
            // through NewDistributionStage.
            this.CurrentAction = DistributionAction.ValidateAndModifyDistribution;
            return true;
        }

        /// <summary>
        /// Previous step
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backButton_Click(object sender, EventArgs e)
        {
            // Before going back, the static invalid-row list on CorrectionsControl is rebuilt from
            // scratch and every row's invalid flag is reset. An item with an empty FileName is
            // flagged and listed; for example, 5 items of which 2 have no file name give a list of
            // 2 flagged rows.
            if (this.DistributionItems != null)
            {
                // The static list is shared with the corrections grid, and nextButton_Click sets
                // it to null again.
                CorrectionsControl.InValidDataList      = new List<DistributionItemUIObject>();

                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    // Empty file name mean link or original is missing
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

            // Row flags are set before the stage request so that the handler and the grid see the
            // refreshed flags when the earlier page is shown again.
            this.UpdatePrevStep();
        }

        /// <summary>
        /// Updates the various pages based on stage of distribution
        /// </summary>
        private void UpdateItemsVisibility()
        {
            // Called from the CurrentDistribution setter; with no distribution the buttons and
            // pages keep their current state.
            if (this.CurrentDistribution == null)
            {
                return;
            }

            // The caption is reset on every call so that the Load type's post-files caption, set
            // further down, does not carry over to other stages.
            this.startDistributionButton.Text = fileSplitResources.DWV_StartDistribution;

            // Each branch enables only the page for the current stage and disables the others, so
            // the user cannot click ahead or back through the tab headers; moving between pages
            // happens only through Next and Back.
            if (this.CurrentDistribution.Stage == DistributionStage.Import)
            {
                this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
                this.loadFilesTabPage.PageEnabled = true;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Back button is invisible
                this.UpdateLayoutVisibility(this.backLayout, false);

                // SaveDocuments is invisible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, false);

                // StartDistribution is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Next is visible
                this.UpdateLayoutVisibility(this.nextLayout, true);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // Start Distribution button is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Identifiers Not Found button 
                this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                // Conflicts button 
                this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if (this.CurrentDistribution.Stage == DistributionStage.Settings && this.CurrentDistribution.DistributionType == DistributionType.Update)
            {
                // For Update, the Settings stage shows the match-fields page. This fits the tab
                // numbering set in the Load handler, where Match fields is step 2 and Default
                // values step 3 for Update.
                this.newDistribTabControl.SelectedTabPage = this.matchFieldsTabPage;
                this.matchFieldsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Back button is visible
                this.UpdateLayoutVisibility(this.backLayout, true);

                // SaveDocuments is invisible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, false);

                // StartDistribution is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Next is visible
                this.UpdateLayoutVisibility(this.nextLayout, true);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // Start Distribution button is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Identifiers Not Found button 
                this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                // Conflicts button 
                this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if (this.CurrentDistribution.Stage == DistributionStage.Settings || this.CurrentDistribution.Stage == DistributionStage.MatchFields)
            {
                // Covers the Settings stage for non-Update types and the MatchFields stage for
                // Update; both show the settings page.
                this.newDistribTabControl.SelectedTabPage = this.settingsTabPage;
                this.settingsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Alerts swaps the default-values view for the alert editor. The template PDF is
                // scanned again every time this page is shown, so the alert type follows the
                // currently selected template.
                if (this.CurrentDistribution.DistributionType == DistributionType.Alerts)
                {
                    // Alert settings are shown instead of default values
                    this.editValueSet1.Visible = true;
                    this.defaultValuesView1.Visible = false;
                    // Sets the static itemForAlertType and itemForSendAlert from the PDF path held
                    // statically by TemplateFileControl.
                    this.ReadPDFFilePath();
                }
                else
                {
                    // Default values are shown instead of alert settings
                    this.editValueSet1.Visible = false;
                    this.defaultValuesView1.Visible = true;
                }

                // Back button is visible
                this.UpdateLayoutVisibility(this.backLayout, true);

                // SaveDocuments is invisible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, false);

                // StartDistribution is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Next is visible
                this.UpdateLayoutVisibility(this.nextLayout, true);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // Start Distribution button is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Identifiers Not Found button 
                this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                // Conflicts button 
                this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
            else if (this.CurrentDistribution.Stage == DistributionStage.Corrections)
            {
                // Load has no confirmation page, so for Load the corrections page is the last step
                // and posting starts from here; other types continue with Next.
                this.newDistribTabControl.SelectedTabPage = this.correctionsTabPage;
                this.correctionsTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Back button is visible
                this.UpdateLayoutVisibility(this.backLayout, true);

                // SaveDocuments is invisible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, false);

                // StartDistribution is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Identifiers Not Found button 
                this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                // Conflicts button 
                this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // StartDistribution is visible only for LOAD
                if (this.CurrentDistribution.DistributionType == DistributionType.Load)
                {
                    // StartDistribution is visible
                    this.UpdateLayoutVisibility(this.startDistributionLayout, true);
                    this.startDistributionButton.Text = fileSplitResources.DWV_PostFiles;
                    // Post files can be pressed only while the distribution reports itself valid.
                    this.startDistributionButton.Enabled = this.CurrentDistribution.IsValid;

                    // Next is invisible
                    this.UpdateLayoutVisibility(this.nextLayout, false);

                    // Show Identifiers Not Found and Conflicts button
                    int notFoundIdentifierCount = this.mPresenter.GetNotFoundIdentifierCount();

                    // A count of zero or less hides the link entirely, so no red link with a count
                    // of 0 is ever shown.
                    if (notFoundIdentifierCount <= 0)
                    {
                        this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);
                    }
                    else
                    {
                        // For example, a count of 3 produces the tooltip '3' were not found in PDF
                        // and a link whose text is 3.
                        this.identifiersNotFoundButton.ToolTip = "'" + notFoundIdentifierCount.ToString() + "' were not found in PDF";
                        this.identifiersNotFoundButton.Properties.Image = Properties.Resources.errors_16;
                        this.identifiersNotFoundButton.EditValue = notFoundIdentifierCount.ToString();

                        this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, true);
                    }

                    // Conflict counts follow the same pattern: hidden when zero or less, otherwise
                    // shown with a warning icon and the count as the link text.
                    int conflictCount = this.mPresenter.GetConflictCount();

                    if (conflictCount <= 0)
                    {
                        this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
                    }
                    else
                    {
                        this.conflictedIdentifiersButton.ToolTip = "'" + conflictCount.ToString() + "' conflicts detected during identifier matching";
                        this.conflictedIdentifiersButton.Properties.Image = Properties.Resources.warning;
                        this.conflictedIdentifiersButton.EditValue = conflictCount.ToString();

                        this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, true);
                    }
                }
                else
                {
                    // Non-Load types at Corrections continue with Next, so the start button is
                    // re-enabled and its caption restored while it stays hidden.
                    this.startDistributionButton.Enabled = true;
                    this.startDistributionButton.Text = fileSplitResources.DWV_StartDistribution;

                    // StartDistribution is invisible
                    this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                    // Next is visible
                    this.UpdateLayoutVisibility(this.nextLayout, true);
                }

            }
            else if (this.CurrentDistribution.Stage == DistributionStage.Confirmed ||
                     this.CurrentDistribution.Stage == DistributionStage.Corrected ||
                     this.CurrentDistribution.Stage == DistributionStage.Posted )
            {
                // Confirmed, Corrected and Posted all share the confirmation page, where documents
                // can be saved and, when there are uploads, posting can start.
                this.newDistribTabControl.SelectedTabPage = this.confirmationTabPage;
                this.confirmationTabPage.PageEnabled = true;
                this.loadFilesTabPage.PageEnabled = false;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;

                // Back button is visible
                this.UpdateLayoutVisibility(this.backLayout, true);

                // SaveDocuments is visible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, true);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // Show PreviewControlV2
                if (this.previewControlV2 != null)
                {
                    // The preview's PDF view is made visible whenever the confirmation page is
                    // shown.
                    this.previewControlV2.ShowHidePDFView(true);
                }

                // Next is invisible
                this.UpdateLayoutVisibility(this.nextLayout, false);

                // StartDistribution is visible only when there is something to upload
                this.UpdateLayoutVisibility(this.startDistributionLayout, this.CurrentDistribution.HasAnyUpload);

                // Show Identifiers Not Found and Conflicts button
                int notFoundIdentifierCount = this.mPresenter.GetNotFoundIdentifierCount();

                // Same not-found and conflict link handling as the Load branch of the Corrections
                // stage.
                if (notFoundIdentifierCount <= 0)
                {
                    this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                }
                else
                {
                    this.identifiersNotFoundButton.ToolTip = "'" + notFoundIdentifierCount.ToString() + "' were not found in PDF";
                    this.identifiersNotFoundButton.Properties.Image = Properties.Resources.errors_16;
                    this.identifiersNotFoundButton.EditValue = notFoundIdentifierCount.ToString();

                    this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, true);
                }

                // The conflict count comes from the presenter on every refresh, so the link
                // reflects the latest matching result.
                int conflictCount = this.mPresenter.GetConflictCount();

                if (conflictCount <= 0)
                {
                    this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
                }
                else
                {
                    this.conflictedIdentifiersButton.ToolTip = "'" + conflictCount.ToString() + "' conflicts detected during identifier matching";
                    this.conflictedIdentifiersButton.Properties.Image = Properties.Resources.warning;
                    this.conflictedIdentifiersButton.EditValue = conflictCount.ToString();

                    this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, true);
                }

                // The distribution items can be null at this point
                if (this.DistributionItems == null)
                    this.DistributionItems = new BindingList<DistributionItemUIObject>();

                // A null item list is first replaced through the setter with an empty one, so this
                // loop runs over zero items instead of failing. Each row is then flagged invalid
                // when its FileName is empty, using the same rule as backButton_Click, so the
                // preview marks rows that have no file.
                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    // Empty file name mean link or original is missing
                    if (String.IsNullOrEmpty(item.FileName))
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
                // Any stage not handled above falls back to the load-files layout, the same as
                // Import.
                this.newDistribTabControl.SelectedTabPage = this.loadFilesTabPage;
                this.loadFilesTabPage.PageEnabled = true;
                this.matchFieldsTabPage.PageEnabled = false;
                this.settingsTabPage.PageEnabled = false;
                this.correctionsTabPage.PageEnabled = false;
                this.confirmationTabPage.PageEnabled = false;

                // Back button is invisible
                this.UpdateLayoutVisibility(this.backLayout, false);

                // SaveDocuments is invisible
                this.UpdateLayoutVisibility(this.saveDocumentsLayout, false);

                // StartDistribution is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Next is visible
                this.UpdateLayoutVisibility(this.nextLayout, true);

                // Draft is visible
                this.UpdateLayoutVisibility(this.saveAsDraftLayout, true);

                // Start Distribution button is invisible
                this.UpdateLayoutVisibility(this.startDistributionLayout, false);

                // Identifiers Not Found button 
                this.UpdateLayoutVisibility(this.identifiersNotFoundLayout, false);

                // Conflicts button 
                this.UpdateLayoutVisibility(this.conflictedIdentifiersLayout, false);
            }
        }

        /// <summary>
        /// Read PDF information to check if Alerts exist
        /// </summary>
        public void ReadPDFFilePath()
        {
            // Scans the template PDF page by page for the delimiter marker line and decides from
            // it whether the posting carries alerts. The result is stored in two static fields,
            // here and on EditValueSetPresenter, for other classes to read.
            bool alertExists = false;
            // The path comes from a static field on TemplateFileControl, so it is whichever PDF
            // that control last selected, not a value tied to this form instance.
            string convertedFile = TemplateFileControl.selectedPDFFilePath;

            bool convertedFileHasLongPath = false;
            string clientFilePath = convertedFile;

            // Long paths are copied to a temporary file with the same extension, and that copy is
            // what gets opened; clientFilePath always points at the file that is actually read.
            if (CommonUtilities.IsLongPathPDF(convertedFile))
            {
                clientFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(convertedFile));

                CommonUtilities.CopyLongFile(convertedFile, clientFilePath);

                convertedFileHasLongPath = true;
            }

            // The PDF library opens the document and extracts its text one page at a time.
            PDFDoc doc = new PDFDoc(clientFilePath);

            TextExtractor txt = new TextExtractor();

            // Pages are numbered from 1, so the loop runs from 1 through GetPageCount inclusive.
            for (int i = 1; i <= doc.GetPageCount(); i++)
            {
                Page page = doc.GetPage(i);

                txt.Begin(page);

                string pageInText = txt.GetAsText();

                // Only the first occurrence of the delimiter on each page is examined; pages
                // without it are skipped.
                int index = pageInText.IndexOf(FileSplitConstants.Delimiter);

                if (index >= 0)
                {
                    // The marker line runs from the delimiter to the next newline or to the end of
                    // the page. For example, with the delimiter at 10 and a newline at 40, the 30
                    // characters 10 to 39 are kept.
                    int lineEnd = pageInText.IndexOf("\n", index);
                    // itemForSendAlert is overwritten on every page that has the delimiter, so
                    // after the loop it holds the line that caused the break, or else the last
                    // marker line found. If no page has one, it keeps its earlier value.
                    itemForSendAlert = pageInText.Substring(index, (lineEnd >= 0 ? lineEnd : pageInText.Length) - index);

                    // The line must split on '?' into at least three parts, and the third part
                    // into at least eight comma-separated fields; shorter lines never count as
                    // having an alert.
                    string[] arrayItems = itemForSendAlert.Split('?');

                    if (arrayItems.Length > 2)
                    {
                        string[] array = arrayItems[2].Split(',');

                        if (array.Length > 7)
                        {
                            // The eighth field (index 7) is trimmed and upper-cased, then tested
                            // with IndexOf, so the marker may appear anywhere inside the field.
                            // For example, a third part of c0,c1,c2,c3,c4,c5,c6, SendAlertTrue
                            // gives SENDALERTTRUE and counts as an alert.
                            if (array[7].Trim().ToUpper().IndexOf("SENDALERTTRUE") >= 0 ||
                                array[7].Trim().ToUpper().IndexOf("SAT") >= 0)
                            {
                                alertExists = true;
                                break;
                            }
                            else if (array[7].Trim().ToUpper().IndexOf("SENDALERTDELAY") >= 0 ||
                                     array[7].Trim().ToUpper().IndexOf("SAD") >= 0)
                            {
                                // The delay markers also count as having an alert; either match
                                // stops the scan at that page.
                                alertExists = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The extractor and document are released before any temporary copy is deleted, since
            // the file is still open until Close.
            txt.Dispose();
            doc.Close();

            // Both static fields get the same value, WithAlert or WithoutAlert, so the alert
            // editor's presenter and this view agree.
            if (alertExists)
            {
                itemForAlertType = SendAlertType.WithAlert;
                EditValueSetPresenter.itemForAlertType = SendAlertType.WithAlert;
            }
            else
            {
                itemForAlertType = SendAlertType.WithoutAlert;
                EditValueSetPresenter.itemForAlertType = SendAlertType.WithoutAlert;
            }

            // The temporary copy is deleted only when one was made and its path differs from the
            // source; a failure to delete is ignored and does not affect the result.
            if (convertedFileHasLongPath && string.Compare(clientFilePath, convertedFile, true) != 0)
            {
                try
                {
                    LongPaths.File.Delete(clientFilePath);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Asks whether to unfreeze the workspace; true means the user chose the unfreeze button.
        /// </summary>
        public bool ShowWorkspaceFrozenMessage()
        {
            // The custom captions replace the OK and Cancel texts, so OK stands for unfreeze and
            // Cancel for cancel.
            DialogResult unfreezeWorkspaceResult = ILMessageBox.Show(fileSplitResources.DWV_FrozenExecute
                                                                     + Environment.NewLine + Environment.NewLine
                                                                     + Environment.NewLine
                                                                     + fileSplitResources.DWV_FrozenExecuteMessage
                                                                     + Environment.NewLine,
                                                                     fileSplitResources.ILFileSplit,
                                                                     MessageBoxButtons.OKCancel,
                                                                     MessageBoxIcon.Warning,
                                         new[] { fileSplitResources.DWV_UnfreezeExecute, fileSplitResources.DWV_CancelExecute });

            if (unfreezeWorkspaceResult == DialogResult.OK)
            {
                return true;
            }
            else
            {
                // Resetting DialogResult to None keeps the modal wizard open if a button that
                // triggered this prompt had already set a closing result.
                DialogResult = DialogResult.None;
                return false;
            }
        }

        /// <summary>
        /// Shows or hides a layout item together with the control it hosts; a null item is ignored.
        /// </summary>
        private void UpdateLayoutVisibility(LayoutControlItem item, bool visible)
        {
            if (item == null)
            {
                return;
            }

            // Never hides the item in the layout, and Always shows it.
            item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        /// <summary>
        /// Every time the settings tab becomes the selected page, the settings view is scrolled
        /// back to the top.
        /// </summary>
        private void newDistribTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if ((e.Page == this.settingsTabPage) == true)
            {
                this.defaultValuesView1.ScrollToTop();
            }
        }

        /// <summary>
        /// Request action to the presenter to updates current view
        /// </summary>
        private void RequestProcessAction()
        {
            // Wraps one synchronous round of action processing. A wait cursor and the settings
            // view's IsLoading flag are set around the event, then both are restored once the
            // handler returns.
            Cursor = Cursors.WaitCursor;

            if (this.defaultValuesView1 != null)
            {
                this.defaultValuesView1.IsLoading = true;
            }

            if (this.ProcessAction != null)
            {
                // The owning window is passed as sender, unlike the direct raises in
                // OnValidateNameRequested and ShowMessageCreatedPostingExist, which pass this
                // form.
                this.ProcessAction(this.Owner, EventArgs.Empty);
            }

            if (this.defaultValuesView1 != null)
            {
                this.defaultValuesView1.IsLoading = false;
            }

            Cursor = Cursors.Default;
        }

        public event EventHandler<EventArgs> ProcessAction;

        /// <summary>
        /// The action the view is asking its handler to perform. Handlers read it back from this
        /// getter while ProcessAction is running.
        /// </summary>
        public DistributionAction CurrentAction
        {
            get
            {
                return this.currentAction;
            }
            
            set
            {
                this.currentAction = value;

                // Every assignment raises processing, even when the value repeats. Because the
                // event runs synchronously, code after the assignment, such as
                // saveAsDraftButton_Click reading ActionResponse, sees the handler's results.
                this.RequestProcessAction();
            }
        }

        public string NewName
        {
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
        /// Unlike CurrentDistribution, this setter only stores the object without refreshing any
        /// controls. An object that is not a DistributionUIObject is stored as null because of the
        /// as cast.
        /// </summary>
        public IUIObject NewDistribution
        {
            get
            {
                return this.newDistribution;
            }
            
            set
            {
                this.newDistribution = value as DistributionUIObject;
            }
        }
        
        public bool IsDistributionContentChanged
        {
            get
            {
                return this.isDistributionContentChanged;
            }
            
            set
            {
                this.isDistributionContentChanged = value;
            }
        }
        
        public string ErrorMessage
        {
            set {}
        }
       
        public DistributionStage NewDistributionStage
        {
            get
            {
                return this.newDistributionStage;
            }
            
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
        /// Both name events simply ask the handler to validate the current name; the outcome comes
        /// back through ValidName.
        /// </summary>
        private void OnNameChanging(object sender, EventArgs e)
        {            
            this.CurrentAction = DistributionAction.ValidateDistributionName;
        }
        
        private void OnNameChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateDistributionName;
        }
        
        private void OnDistributionTypeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Set by the handler after name validation. An invalid name disables Save as draft and is
        /// also reported to the rename dialog.
        /// </summary>
        public bool ValidName
        {
            set
            {
                this.saveAsDraftButton.Enabled = value;
                this.renameControl.NewNameValid = value;
            }
        }

        /// <summary>
        /// Next is disabled before validation, so the user cannot advance on a template that has
        /// not been checked yet.
        /// </summary>
        private void OnTemplateFileChanged(object sender, EventArgs e)
        {
            this.nextButton.Enabled = false;
            this.CurrentAction = DistributionAction.ValidateTemplateFile;            
        }
        
        private void OnTemplateFileStartPageChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateTemplateFile;
        }
        
        private void OnTemplateFilePagesInEachDocumentChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateTemplateFile;
        }
        
        private void OnDataFileChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateDataFile;
        }
        
        private void OnDataFileColumnIdentifierChanged(object sender, EventArgs e)
        {
            this.CurrentAction = DistributionAction.ValidateDataFile;
        }
        
        /// <summary>
        /// Prepares the form when it is first shown: the preview is created, the handler is asked
        /// for template fields (and for results when the posting is already posted), the tab set is
        /// adjusted to the type, and the tab titles are numbered.
        /// </summary>
        private void DistributionWizardView_Load(object sender, EventArgs e)
        {
            try
            {
                // The preview must exist before any action that may assign DistributionItems at
                // the Confirmed stage, because the setter binds the items to the preview only when
                // it is present.
                InitializePDFViewControlV2();

                this.CurrentAction = DistributionAction.UpdateTemplateFieldsList;
                if (this.correctionsView1.Data != null)
                    this.correctionsView1.Data.Clear();

                if (this.CurrentDistribution.DistributionStatus == DistributionStatus.Posted)
                {
                    // A posting that is already posted also needs its results loaded, as a second
                    // action after the template fields.
                    this.CurrentAction = DistributionAction.LoadResults;
                }

                if (this.CurrentDistribution != null)
                {
                    // Adds or removes the match-fields and confirmation pages for this
                    // distribution's type before the titles below are numbered.
                    this.UpdateDistributionTypeVisibility();
                }

                // Steps are numbered in front of the localized titles. Update uses five steps; for
                // example, Match fields is 2 and Default values 3.
                this.loadFilesTabPage.Text = Convert.ToString("1.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_LoadFiles;
                this.matchFieldsTabPage.Text = Convert.ToString("2.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_MatchFields;

                if (this.CurrentDistribution != null && this.CurrentDistribution.DistributionType == DistributionType.Update)
                {
                    this.settingsTabPage.Text = Convert.ToString("3.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_DefaultValues;
                    this.correctionsTabPage.Text = Convert.ToString("4.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_Corrections;
                    this.confirmationTabPage.Text = Convert.ToString("5.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_Confirmation;
                }
                else
                {
                    // Other types have no match-fields page, so settings become step 2. Load also
                    // loses its confirmation page, so only steps 1 to 3 appear for it.
                    this.settingsTabPage.Text = Convert.ToString("2.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_DefaultValues;
                    this.correctionsTabPage.Text = Convert.ToString("3.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_Corrections;
                    this.confirmationTabPage.Text = Convert.ToString("4.", CultureInfo.CurrentCulture) + fileSplitResources.DWV_Confirmation;
                }

                // For the Alerts type the alert editor takes the place of the default-values view
                // on the settings page.
                if (this.newDistributionType.Equals(DistributionType.Alerts))
                {//Logic for Settings in alerts
                    this.editValueSet1.Visible = true;
                    this.defaultValuesView1.Visible = false;
                }

               // Changes to the unique identifier chosen on the match-fields page are copied to
               // the data file and validated by OnUniqueExcelFieldChanged.
               matchFieldsView.UniqueIdentifierChanged += this.OnUniqueExcelFieldChanged;
            }
            catch ( Exception )
            {

            }
        }

        /// <summary>
        /// Turns a template-file property change into the matching validation action. Property
        /// names not listed are ignored and raise nothing.
        /// </summary>
        private void OnTemplateFilePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "FilePath":
                    this.CurrentAction = DistributionAction.ValidateTemplateFile;
                    // The check runs after the validation action has completed, so any
                    // ErrorMessage the handler left on either file object already counts.
                    // Selections on both views stay enabled only while both files have a path and
                    // no error.
                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    break;

                case "FirstPage":
                    this.CurrentAction = DistributionAction.ValidateStartPage;
                    break;

                case "PagesInEachDocument":
                    this.CurrentAction = DistributionAction.ValidatePagesInEachDocument;
                    break;

                case "DownloadFileNamesToExcel":
                    this.CurrentAction = DistributionAction.UserDownloadedExcelFile;
                    break;

                case "DelimiterString":
                    this.CurrentAction = DistributionAction.ValidateDelimiterString;
                    break;

                case "ValidateDelimiterString":
                    this.CurrentAction = DistributionAction.EnableValidateDelimiterString;
                    break;

                case "SplitType":
                    this.CurrentAction = DistributionAction.SplitTypeChanged;
                    break;

                default:
                    return;
            }
        }

        /// <summary>
        /// Same mapping for data-file properties. A new data file path also disables Next until a
        /// later assignment of CurrentDistribution, CurrentTemplateFile or CurrentDataFile sets it
        /// from IsValid.
        /// </summary>
        private void OnDataFilePropertyChanged(object sender, PropertyChangedEventArgs args)
        {                        
            switch ( args.PropertyName )
            {
                case "FilePath":
                    this.nextButton.Enabled = false;

                    this.CurrentAction = DistributionAction.ValidateDataFile;
                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                    break;

                case "FirstLinetoImport":
                    this.CurrentAction = DistributionAction.ValidateStartRow;
                    break;

                case "LastLinetoImport":
                    this.CurrentAction = DistributionAction.ValidateEndRow;
                    break;

                case "WorkSheetNumber":
                    this.CurrentAction = DistributionAction.ValidateWorksheetIndex;
                    break;

                case "ColumnIdentifier":
                    this.CurrentAction = DistributionAction.ValidateColumnIdentifier;
                    break;

                case "HeadersLineNo":
                    this.CurrentAction = DistributionAction.ValidateHeaderRow;
                    break;

                default:
                    return;
            }
        }
        
        /// <summary>
        /// Copies the header chosen on the match-fields page into the data file object before the
        /// validation action, so the handler validates the new choice.
        /// </summary>
        private void OnUniqueExcelFieldChanged(object sender, PropertyChangedEventArgs args)
        {
            switch (args.PropertyName)
            {
                case "UniqueExcelHeader":

                    if(this.CurrentDataFile != null)
                        this.CurrentDataFile.UniqueExcelHeader = this.matchFieldsView.UniqueIdentifier;

                    this.CurrentAction = DistributionAction.ValidateUniqueField;
                    break;
            }
        }
                
        /// <summary>
        /// Reacts only to item edits in the template-field list. Adds, removes, resets and negative
        /// indexes are ignored, as are changes to properties of any type other than
        /// TemplateFieldUIObject.
        /// </summary>
        private void OnPropertiesChanged(object sender, ListChangedEventArgs listChangedArgs)
        {
            switch ( listChangedArgs.ListChangedType )
            {
                case ListChangedType.ItemChanged:
                    break;

                default:
                    return;
            }

            if ( listChangedArgs.NewIndex < 0 )
            {
                return;
            }
            
			if ( listChangedArgs.PropertyDescriptor.ComponentType == typeof ( TemplateFieldUIObject ) ) 
			{
                // The edited item is taken from the match-fields view's data, which the
                // TemplateFields setter binds to the same list that raised the event, so the index
                // refers to the same item.
                this.currentTemplateField = this.matchFieldsView.Data[listChangedArgs.NewIndex];
                  
				if ( this.currentTemplateField != null )
				{
                    this.CurrentAction = DistributionAction.UpdateTemplateField;
				}
			}
		}
        
        /// <summary>
        /// Passes the grid's current item and this wizard's distribution to the shared Fecilitator
        /// instance.
        /// </summary>
        private void OnCorrectionViewEditRequested(object sender, EventArgs e)
        {            
            Fecilitator.Instance.RequestEditDistributionItem(this.correctionsView1.CurrentItem, this.newDistribution);
        }

        private void OnCorrectionViewDeleteRequested(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The distribution the wizard is showing. Assigning it is what refreshes the tabs, buttons
        /// and Next state, so the handler reassigns it after each stage change.
        /// </summary>
        public DistributionUIObject CurrentDistribution
        {
            get { return newDistribution; }
           
            set 
            { 
                this.newDistribution = value;

                if (this.newDistribution != null)
                {
                    // Both file views are told the type; Alerts hides the data file view, so those
                    // postings work from the template alone.
                    this.templateFileView.DistributionType = this.newDistribution.DistributionType;
                    this.dataFileView.DistributionType = this.newDistribution.DistributionType;

                    if (this.newDistribution.DistributionType == DistributionType.Alerts)
                    {//Logic for Set value in alerts
                        this.dataFileView.Visible = false;
                        this.editValueSet1.Visible = true;
                        this.defaultValuesView1.Visible = false;
                    }
                    else
                    {
                        this.dataFileView.Visible = true;
                    }

                    // Runs after the type-specific visibility above, so UpdateItemsVisibility can
                    // still override which settings view is shown.
                    this.UpdateItemsVisibility();

                    // Next follows the distribution's own validity each time a distribution is
                    // assigned.
                    this.nextButton.Enabled = this.newDistribution.IsValid;
                }
            }
        }

        /// <summary>
        /// The template file lives in the template view. Assigning one subscribes to its property
        /// changes, so every later edit on the file object raises a validation action.
        /// </summary>
        public TemplateFileUIObject CurrentTemplateFile
        {
            get
            {
                return this.templateFileView.CurrentFile;
            }
            
            set 
            {
                this.templateFileView.CurrentFile = value; 
                
                if(this.templateFileView.CurrentFile != null)
                {                    
                    this.templateFileView.CurrentFile.PropertyChanged += this.OnTemplateFilePropertyChanged;

                    this.templateFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                }

                // Without a distribution Next stays disabled; otherwise it follows IsValid.
                this.nextButton.Enabled = this.newDistribution != null ? this.newDistribution.IsValid : false;
            }
        }

        /// <summary>
        /// The data file lives in the data view. Assigning one syncs the match-fields identifier
        /// and subscribes to property changes, the same way as for the template file.
        /// </summary>
        public DataFileUIObject CurrentDataFile
        {
            get
            {
                return this.dataFileView.CurrentFile;
            }
            
            set 
            { 
                this.dataFileView.CurrentFile = value;

                if(this.dataFileView.CurrentFile != null)
                {
                    // default MatchFields's unique identifier to that in db
                    if (this.dataFileView.CurrentFile.UniqueExcelHeader != null && 
                        this.matchFieldsView.UniqueIdentifier != this.dataFileView.CurrentFile.UniqueExcelHeader)
                    {
                        // The identifier stored with the data file becomes the match-fields
                        // selection only when it is non-null and differs from the current one; a
                        // null stored value leaves the selection as it is.
                        this.matchFieldsView.UniqueIdentifier = this.dataFileView.CurrentFile.UniqueExcelHeader;                        
                    }

                    this.dataFileView.CurrentFile.PropertyChanged += this.OnDataFilePropertyChanged;

                    this.dataFileView.EnableSelections = this.ValidateTemplateAndDataFile();
                }
                
                this.nextButton.Enabled = this.newDistribution != null ? this.newDistribution.IsValid : false;
            }
        }

        /// <summary>
        /// Template fields shown on the match-fields page. The list's ListChanged event drives
        /// OnPropertiesChanged, which sends each edited field to the handler.
        /// </summary>
        public BindingList<TemplateFieldUIObject> TemplateFields
        {
            get
            {
                return this.templateFields;
            }
            
            set
            {
                this.templateFields = value;

                if ( this.templateFields != null )
                {
                    this.templateFields.ListChanged += this.OnPropertiesChanged;
                }

                // The same list object is given to the view, which OnPropertiesChanged relies on
                // when it looks items up by index.
                this.matchFieldsView.Data = value;
            }
        }
        
        /// <summary>
        /// Items produced for the posting. Assigning the same list again does nothing. A new list
        /// clears both grids and then binds to the grid of the current stage only: Corrections
        /// binds the corrections grid and Confirmed binds the preview, while any other stage leaves
        /// both empty.
        /// </summary>
        public BindingList<DistributionItemUIObject> DistributionItems
        {
            get
            {
                return this.distributionItems;
            }
            
            set
            {
                // A reference check only: changes inside the same list do not pass through this
                // setter.
                if (this.distributionItems == value)
                {
                    return;
                }
                
                this.distributionItems = value;
                
                // Create a empty data for correction grid view on distribution stage
                this.correctionsView1.Data = null;

                // for refreshing
                if (this.previewControlV2 != null)
                {
                    this.previewControlV2.Data = null;
                }

                // Update Correction grid View
                if (this.CurrentDistribution.Stage == DistributionStage.Corrections)
                {
                    // At Corrections the items go to the editable corrections grid.
                    correctionsView1.Data = this.distributionItems;
                }

                // Update PreviewControl grid View
                else if (this.CurrentDistribution.Stage == DistributionStage.Confirmed)
                {
                    if (this.previewControlV2 != null)
                    {
                        // At Confirmed the items, type and unique-identifier column go to the
                        // preview. The column is shown only for DataModel and Update
                        // distributions.
                        this.previewControlV2.Data = this.distributionItems;
                        previewControlV2.DistributionType = CurrentDistribution.DistributionType;
                        //show unique identifier only for data model and update distributions
                        this.previewControlV2.ShowUniqueIdentifier = ((CurrentDistribution != null) && ( this.CurrentDistribution.DistributionType == DistributionType.DataModel || this.CurrentDistribution.DistributionType == DistributionType.Update)) ? true : false;
                    }
                }
            }
        }

        /// <summary>
        /// Settings list from the handler; only its first element is shown in the settings view,
        /// and null clears the view.
        /// </summary>
        public BindingList<DistributionSettingsUIObject> DistributionSetting
        {
            get { return this.distributionSetting; }

            set
            {
                if (this.distributionSetting == value)
                {
                    return;
                }

                this.distributionSetting = value;

                this.defaultValuesView1.SelectedDistributionSetting = this.distributionSetting != null ? this.distributionSetting[0] : null;
            }
        }

        public TemplateFieldUIObject CurrentTemplateField
        {
            get { return currentTemplateField; }
        }

        public BindingList<string> ExcelHeaders
        {
            set
            {
                this.excelHeaders = value;

                matchFieldsView.HeaderData = value;
            }
        }

        public DistributionItemUIObject CurrentEditItem
        {
            get
            {
                return this.currentEditItem;
            }
        }

        public List<DistributionItemUIObject> DeletePostingItemsList
        {
            get
            {
                return this.deletePostingItemList;
            }
        }

        /// <summary>
        /// Pushes a single setting to the settings view; assigning the value already held does
        /// nothing.
        /// </summary>
        public DistributionSettingsUIObject CurrentDistributionSetting
        {
            get { return this.currentDistributionSetting; }
            set
            {
                if (this.currentDistributionSetting == value)
                {
                    return;
                }

                this.currentDistributionSetting = value;

                this.defaultValuesView1.SelectedDistributionSetting = value;
            }
        } 
		
		/// <summary>
        /// Gets or sets a value indicating whether or not to shared mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SharedMode
        {
            // Shared mode and its location are forwarded to both file views, which use them when
            // picking files.
            get
            {
                return this.sharedMode;
            }

            set
            {
                this.sharedMode = value;

                if (this.templateFileView != null)
                {
                    this.templateFileView.SharedMode = value;
                }

                if (this.dataFileView != null)
                {
                    this.dataFileView.SharedMode = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the path for SharedMode
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SharedModeLocation
        {
            get
            {
                return this.sharedModeLocation;
            }

            set
            {
                this.sharedModeLocation = value;

                if (this.templateFileView != null)
                {
                    this.templateFileView.SharedModeLocation = value;
                }

                if (this.dataFileView != null)
                {
                    this.dataFileView.SharedModeLocation = value;
                }
            }
        }

        /// <summary>
        /// Setting this from code also updates the grid's checkbox; grid changes come back through
        /// OnReplaceDocumentsOptionChanged.
        /// </summary>
        public bool ReplaceExistingDocuments
        {
            get
            {
                return this.replaceExistingDocuments;
            }
            set
            {
                this.replaceExistingDocuments = value;
                if(this.correctionsView1 != null)  
                    this.correctionsView1.ReplaceExistingDocuments = value;
            }
        }

        /// <summary>
        /// The three write-only flags below only control which columns and options the corrections
        /// grid shows.
        /// </summary>
        public bool ShowGroupColumn
        {
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowGroupColumn = value;
            }
        }

        public bool ShowUploadColumn
        {
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowUploadColumn = value;
            }
        }

        public bool ShowReplaceDocuments
        {
            set
            {
                if (this.correctionsView1 != null)
                    this.correctionsView1.ShowReplaceExistingDocuments = value;
            }
        }

        /// <summary>
        /// Static, so every wizard instance shares it. It stays WithAlert until ReadPDFFilePath
        /// sets it from a template.
        /// </summary>
        public static SendAlertType itemForAlertType = SendAlertType.WithAlert;

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form. FormClosing then sees Cancel and may ask
            // whether to save the changes.
            DialogResult = DialogResult.Cancel ;
        }

        /// <summary>
        /// Saves the compound files in the Distribution as converted pdf files to users computer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveDocumentsButton_Click(object sender, EventArgs e)
        {
            // Lets the user choose a folder, starting from the Desktop, and copies every item's
            // file there; a usage event is recorded only when the dialog ends with OK.
            this.saveFolderBrowserDialog.Description = fileSplitResources.DWV_SaveFolderTitle;			
            this.saveFolderBrowserDialog.ShowNewFolderButton = true;
            this.saveFolderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
            
            if (this.saveFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The selected path is turned into a full path before use as the copy destination.
                this.CopyFilesToDestination(CommonUtilities.GetFullPathIO(this.saveFolderBrowserDialog.SelectedPath));

                // Track save document usage
                Dictionary<string, object> eventData = new Dictionary<string, object>();
                eventData.Add("Feature", "Save Document");
                eventData.Add("Action", "FileSplit Posting Wizard");
                eventData.Add("Mode", AbstractController.m_instance.User.FileSplitMode.ToString());
               
                // The workspace id is added only when the shared Fecilitator has a current
                // distribution.
                if (Fecilitator.Instance.CurrentDistribution != null)
                    eventData.Add("Exchange ID", Fecilitator.Instance.CurrentDistribution.WorkspaceId);

                AbstractController.m_instance.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.DownloadPDF, eventData);

                eventData.Clear();
            }
        }

        /// <summary>
        /// Copies each item's file into the folder under its sanitized ModifiedFileName, keeping
        /// the source extension. Failures are collected into one message, with one line per failed
        /// file, and shown once after the loop, so one failed file does not stop the others. A null
        /// folder or an empty item list returns without doing anything.
        /// </summary>
        private void CopyFilesToDestination(string destinationFolder)
        {
            if (destinationFolder == null || this.distributionItems == null || !(this.distributionItems.Count >0))
                return;

            string message = string.Empty;

            // Null items and items without a FileName are skipped silently and produce no message
            // line.
            foreach(DistributionItemUIObject item in this.distributionItems)
            {
                if(item != null && item.FileName != null )
                {                   
                    try
                    {
                        // The name is cleaned and shortened for the destination folder. If it
                        // comes back as Report_1 and the source ends in .pdf, the copy goes to
                        // folder\Report_1.pdf.
                        string newFileName = CommonUtilities.ReplaceNTruncateInvalidChars(item.ModifiedFileName, destinationFolder, ".pdf");

                        // An empty sanitized name is recorded as a failure with the
                        // truncated-or-invalid reason instead of being copied.
                        if(!string.IsNullOrEmpty(newFileName))
                            LongPaths.File.Copy(item.FileName, destinationFolder + @"\" + newFileName + LongPaths.Path.GetExtension(item.FileName));
                        else
                        {
                            // Each failure line is DWV_SaveFail, the source file name, DWV_DueTo,
                            // then the reason; later lines are separated by new lines.
                            if (string.IsNullOrEmpty(message))
                                message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + fileSplitResources.DWV_TruncatedReplacedFileInvalid;
                            else
                                message += Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + fileSplitResources.DWV_TruncatedReplacedFileInvalid;
                        }
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        // Each catch adds the exception's message as the reason. Derived types
                        // (ArgumentNullException, PathTooLongException,
                        // DirectoryNotFoundException, FileNotFoundException) must stay before
                        // their base types ArgumentException and IOException, or the code will not
                        // compile.
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (ArgumentNullException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (ArgumentException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (PathTooLongException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (DirectoryNotFoundException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (FileNotFoundException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (IOException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                    catch (NotSupportedException e)
                    {
                        if (string.IsNullOrEmpty(message))
                            message = fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                        else
                            message = message + Environment.NewLine + fileSplitResources.DWV_SaveFail + LongPaths.Path.GetFileName(item.FileName) + fileSplitResources.DWV_DueTo + e.Message;
                    }
                }
            }
            // The error box appears only when at least one file failed.
            if (!string.IsNullOrEmpty(message))
                ILMessageBox.Show(message, fileSplitResources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void saveAsDraftButton_Click(object sender, EventArgs e)
        {
            // The draft save runs synchronously inside this assignment, so ActionResponse already
            // holds its result on the next line.
            this.CurrentAction = DistributionAction.SaveAsDraft;
            // The wizard closes with OK only when the save succeeded; otherwise it stays open.
            if (this.ActionResponse.MainResponse == Response.SUCCESS)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// One edit dialog is created when first needed and reused afterward. A maximized window is
        /// restored to normal before it is shown modally over the wizard.
        /// </summary>
        public void LaunchEditDistributionItem()
        {
            if (this.editDistribution == null)
            {
                this.editDistribution = new EditDistributionItem(this);
            }

            if (editDistribution.WindowState == FormWindowState.Maximized)
            {
                editDistribution.WindowState = FormWindowState.Normal;
            }

            editDistribution.ShowDialog(this);
        }

        private void OnEditDistributionItem(object sender, EventArgs e)
        {
            if (this.correctionsView1.CurrentItem == null)
            {
                return;
            }

            // The handler reads the item to validate through CurrentEditItem, so it is stored
            // before the action is raised.
            this.currentEditItem = this.correctionsView1.CurrentItem;
            this.CurrentAction = DistributionAction.ValidateDistributionItem;
        }

        private void OnDeleteDistributionItem(object sender, EventArgs e)
        {
            if (this.correctionsView1.DeleteDistributionItemList == null)
            {
                return;
            }

            this.deletePostingItemList = new List<DistributionItemUIObject>();
            // The list exposed through DeletePostingItemsList is the grid's own list object, not a
            // copy, so the handler sees exactly what the grid holds.
            this.deletePostingItemList = this.correctionsView1.DeleteDistributionItemList;
            this.CurrentAction = DistributionAction.DeleteDistibutionItem;
        }

        private void OnReplaceDocumentsOptionChanged(object sender, EventArgs e)
        {
            if (this.correctionsView1 == null)
            {
                return;
            }

            // The grid's value is copied into the field directly, without going through the
            // property, so it is not pushed back to the grid.
            this.replaceExistingDocuments = this.correctionsView1.ReplaceExistingDocuments;
            this.CurrentAction = DistributionAction.ReplaceDocumentsOptionChanged;
        }

        /// <summary>
        /// Tab pages in Distribution Wizard are varied based on type of Distribution
        /// </summary>
        private void UpdateDistributionTypeVisibility()
        {
            // Makes the tab set fit the distribution's type. The confirmation page is put back
            // first, so switching away from Load restores it, and each type then removes what it
            // does not use.
            if (this.CurrentDistribution == null)
            {
                return;
            }

            if (!this.newDistribTabControl.TabPages.Contains(this.confirmationTabPage))
            {
                this.newDistribTabControl.TabPages.Add(this.confirmationTabPage);
            }

            switch (this.CurrentDistribution.DistributionType)
            {
                case DistributionType.Update:

                    if (!this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                    {
                        // Match fields is inserted at index 1, right after Load files, matching
                        // its step 2 title.
                        this.newDistribTabControl.TabPages.Insert(1, this.matchFieldsTabPage);
                    }

                    break;

                case DistributionType.DataModel:

                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                    {
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    }

                    break;

                case DistributionType.Alerts:

                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                    {
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    }

                    break;

                // Load keeps only the load, settings and corrections pages, since posting starts
                // from the corrections page.
                case DistributionType.Load:

                    if (this.newDistribTabControl.TabPages.Contains(this.confirmationTabPage))
                    {
                        this.newDistribTabControl.TabPages.Remove(this.confirmationTabPage);
                    }

                    if (this.newDistribTabControl.TabPages.Contains(this.matchFieldsTabPage))
                    {
                        this.newDistribTabControl.TabPages.Remove(this.matchFieldsTabPage);
                    }

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Start a posting after user confirms on the 'confirm results' screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void startDistributionButton_Click(object sender, EventArgs e)
        {
            // OK is set first, so the modal form closes when this handler returns unless a later
            // branch resets DialogResult to None. If there is no distribution, the form therefore
            // closes with OK and nothing is started.
            this.DialogResult = DialogResult.OK;

            // Reset so that each press starts clean. Inside the loop the flag is always false, so
            // a row counts as not found exactly when its FileName is empty.
            this.isStartPostingEnabled = false;

            bool showNotFound = false;

            if (this.CurrentDistribution == null)
            {
                return;
            }
                        
            if (this.DistributionItems != null)
            {
                int notFoundCount = 0;

                foreach (DistributionItemUIObject item in this.DistributionItems)
                {
                    // For example, 10 items with 2 empty file names give notFoundCount 2; those 2
                    // rows are flagged invalid, and the other 8 are cleared.
                    if (string.IsNullOrEmpty(item.FileName) && !this.isStartPostingEnabled)
                    {
                        notFoundCount++;
                        showNotFound         = true;
                        this.isStartPostingEnabled = false;
                        // Rows without a file are marked IsValid with no unique document found,
                        // together with the invalid-row flag used by the grids.
                        item.IsValid         = true;
                        item.IsRowDataInValid = true;
                        item.UniqueDocumentFound = false;
                    }
                    else
                    {
                        item.IsRowDataInValid = false;
                    }
                }

                // Conflicts from identifier matching also trigger the warning, even when every row
                // has a file.
                int conflictCount = this.mPresenter.GetConflictCount();

                if (conflictCount > 0)
                {
                    showNotFound = true;
                }

                if (showNotFound)
                {
                    string message = ILResources.GetString("FileSplit_WithError");

                    // The message is built from resource parts depending on which counts are
                    // non-zero. With 2 not found and 1 conflict it becomes Part1 (with 2), a
                    // space, Part2, a space, Part3 (with 1), then ". " and Part4. If neither count
                    // is above zero, the generic text is shown.
                    if (notFoundCount > 0 || conflictCount > 0)
                    {
                        if (notFoundCount > 0 && conflictCount > 0)
                        {
                            message = string.Format(ILResources.GetString("FileSplit_WithError_Part1"), notFoundCount);
                            message = message + " " + ILResources.GetString("FileSplit_WithError_Part2");
                            message = message + " " + string.Format(ILResources.GetString("FileSplit_WithError_Part3"), conflictCount);
                            message = message + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }

                        else if (notFoundCount > 0 && conflictCount == 0)
                        {
                            message = string.Format(ILResources.GetString("FileSplit_WithError_Part1"), notFoundCount);
                            message = message + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }

                        else if (notFoundCount == 0 && conflictCount > 0)
                        {
                            message = string.Format(ILResources.GetString("FileSplit_WithError_Part3"), conflictCount);
                            message = message + ". " + ILResources.GetString("FileSplit_WithError_Part4");
                        }
                    }

                    // Yes continues with the posting; No stops it.
                    DialogResult res = ILMessageBox.Show(message, fileSplitResources.ILFileSplit, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (res == DialogResult.Yes)
                    {
                        this.isStartPostingEnabled = false;
                    }
                    else
                    {
                        // Declining marks the distribution invalid with errors, keeps the wizard
                        // open by clearing DialogResult, and sets the flag that makes FormClosing
                        // skip its prompt later.
                        this.isStartPostingEnabled = true;
                        CurrentDistribution.IsValid = false;
                        CurrentDistribution.HasErrors = true;
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // Reached after a Yes, or with no items or problems; the posting is then requested
            // through the handler while OK is still set.
            if (!this.isStartPostingEnabled)
            {
                this.CurrentAction = DistributionAction.StartDistribution;
            }
        }
                
        /// <summary>
        /// Asks the user whether to view the update log for the finished posting
        /// </summary>
        /// <param name="syncJobStatus"></param>
        public bool ShowMessageForUpdateLog( SyncJobStatus syncJobStatus )
        {
            // Turns the job status into a heading: Done is completed, CompletedWithErrors is
            // partially completed, and every other status is failed. Returns true when the user
            // picks the view-log button.
            string jobStatusResult = string.Empty;

            if ( syncJobStatus == SyncJobStatus.Done )
            {
                jobStatusResult = fileSplitResources.DMV_PostingCompleted;
            }
            else if ( syncJobStatus == SyncJobStatus.CompletedWithErrors )
            {
                jobStatusResult = fileSplitResources.DMV_PostingPartiallyCompleted;
            }
            else
            {
                jobStatusResult = fileSplitResources.DMV_PostingFailed;
            }

            if ( DialogResult.OK == ILMessageBox.Show ( fileSplitResources.DWV_ShowUpdateLog , fileSplitResources.ILFileSplit, jobStatusResult, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, new string[] { fileSplitResources.DWV_ViewLog, fileSplitResources.HV_Close } ) )
            {
                return true;
            }
            else
            {                
                return false;
            }
        }

        /// <summary>
        /// Closing handler for the distribution wizard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DistributionWizardView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The save/discard logic runs only while the start-posting flag is false; otherwise
            // the preview is removed and the close goes ahead.
            if (!this.isStartPostingEnabled)
            {
                //to hide the tool tip hint
                if (this.templateFileControl1 != null)
                {
                    templateFileControl1.HideToolTipHint();
                }

                // Only closes by the user, with no stated reason, or by an application exit call
                // are examined; other close reasons just remove the preview.
                if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None ||
                    e.CloseReason == CloseReason.ApplicationExitCall)
                {
                    // The prompt applies to Cancel, or to no result during an application exit;
                    // closes after OK (draft saved or posting started) skip it.
                    if (this.DialogResult == DialogResult.Cancel ||
                        (this.DialogResult == DialogResult.None && e.CloseReason == CloseReason.ApplicationExitCall))
                    {
                        // Runs before the flag is read, so whatever the handler sets on
                        // IsDistributionContentChanged during this action is already in effect.
                        this.CurrentAction = DistributionAction.ModifyDistribution;

                        // Without changes the form simply closes with Cancel and no prompt.
                        if (this.isDistributionContentChanged)
                        {
                            DialogResult result = ILMessageBox.Show(fileSplitResources.DWV_SaveChanges,
                                                                    fileSplitResources.ILFileSplit,
                                                                    MessageBoxButtons.YesNoCancel,
                                                                    MessageBoxIcon.Question);                            

                            switch (result)
                            {
                                case DialogResult.Yes:
                                    this.CurrentAction = DistributionAction.SaveAsDraft;
                                    // Yes saves a draft, No deletes the current distribution; both
                                    // then remove the preview and close with OK, so ShowWizard
                                    // returns true.
                                    this.RemovePDFViewControlV2();
                                    this.DialogResult = DialogResult.OK;
                                    break;

                                case DialogResult.No:
                                    this.CurrentAction = DistributionAction.DeleteCurrentDistribution;
                                    this.RemovePDFViewControlV2();
                                    this.DialogResult = DialogResult.OK;
                                    break;

                                case DialogResult.Cancel:
                                    // Choosing Cancel stops the close, and the wizard stays open
                                    // in its current state.
                                    e.Cancel = true;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // These paths close without asking anything but still dispose the preview.
                        this.RemovePDFViewControlV2();
                        return;
                    }
                }
                else
                {
                    this.RemovePDFViewControlV2();
                    return;
                }
            }
            else
            {
                this.RemovePDFViewControlV2();
                return;
            }
        }

        private void DistributionWizardView_EnabledChanged(object sender, EventArgs e)
        {
            // The title bar buttons, including close, disappear while the form is disabled, so the
            // user cannot close it during that time.
            this.ControlBox = this.Enabled;
        }
		#endregion, Click Event Handlers
        
        #region IDistributionWizard Implementation
        /// <summary>
        /// The methods in this region are called back by the handler to show results or ask the
        /// user.
        /// </summary>
        public void ShowErrorMessage(string errorMessage)
        {
            ILMessageBox.Show(errorMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public bool ShowWarningMessage(string errorMessage)
        {
            // True only when the user confirms with OK.
            if (ILMessageBox.Show(errorMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Show the warning Message when the workspace is in offline.
        public bool ShowILServiceOfflineWarningMessage(string warningMessage)
        {
            // The box offers only OK, so the result is true whenever the user closes it with OK.
            if (ILMessageBox.Show(warningMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Delimiter errors are shown inside the template view rather than in a message box.
        /// </summary>
        public void ShowDelimiterErrorMessage(string errorMessage)
        {
            if (this.templateFileView != null)
                this.templateFileView.ShowErrorMessage(errorMessage);
        }

        /// <summary>
        /// When the user agrees to recreate, the stage is moved back one step and then forward one
        /// step, each raising ValidateAndModifyDistribution, so the current step is rebuilt. Each
        /// call reads CurrentDistribution.Stage afresh, so the forward step starts from whatever
        /// stage the backward round left.
        /// </summary>
        public bool ShowRecreateMessage(string errorMessage)
        {
            bool result = false;

            if (ILMessageBox.Show(errorMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, new[] { fileSplitResources.DWV_Recreate, fileSplitResources.TV_Cancel }) == DialogResult.OK)
            {
                result = true;

                UpdatePrevStep();
                UpdateNextStep();
            }
            
            // The result is cleared in both outcomes so that a prompt raised while a button had
            // set a closing result does not close the wizard.
            DialogResult = DialogResult.None;
            return result;
        }

        /// <summary>
        /// Offers to rename a posting whose name is already taken. Returns true when the user
        /// accepts the first prompt, even if the rename dialog is then cancelled.
        /// </summary>
        public bool ShowMessageCreatedPostingExist(string errorMessage)
        {
            bool result = false;

            if (ILMessageBox.Show(errorMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, new[] { fileSplitResources.WDV_Rename, fileSplitResources.TV_Cancel }) == DialogResult.OK)
            {
                result = true;

                if (this.renameControl != null)
                {
                    // The rename dialog starts with the distribution's current name.
                    this.renameControl.NewName = this.CurrentDistribution.Name;
                    if (this.renameControl.ShowDialog(this) == DialogResult.OK)
                    {
                        this.newName = this.renameControl.NewName;
                        // As in OnValidateNameRequested, the field is set directly and the event
                        // is raised once with this form as sender, so the Rename action bypasses
                        // RequestProcessAction.
                        this.currentAction = DistributionAction.Rename;

                        if (this.ProcessAction != null)
                        {
                            this.ProcessAction(this, EventArgs.Empty);
                        }   
                    }
                }
            }

            // The wizard stays open whatever was chosen.
            DialogResult = DialogResult.None;
            return result;
        }

        /// <summary>
        /// True when the user picks the replace button.
        /// </summary>
        public bool ShowMessagePostingModified(string errorMessage)
        {
            if (ILMessageBox.Show(errorMessage, fileSplitResources.ILFileSplit, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, new[] { fileSplitResources.WDV_Replace, fileSplitResources.TV_Cancel }) == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Offers to open or save a downloaded spreadsheet. Yes opens it, No copies it to a chosen
        /// folder, and Cancel does nothing.
        /// </summary>
        public void ShowDownloadExcelFileMessage(string filePath)
        {
            DialogResult result = ILMessageBox.Show(fileSplitResources.TV_OpenSaveMessage, fileSplitResources.TV_DownloadTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, new[] { fileSplitResources.TV_Open, fileSplitResources.TV_Save, fileSplitResources.TV_Cancel });

            if (result == DialogResult.Yes)
            {
                // Opens the file with the application Windows associates with its type.
                Process.Start(filePath);
            }
            else if (result == DialogResult.No)
            {
                // A new folder dialog is created for each save, separate from the one used for
                // documents.
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                folderBrowserDialog.Description = fileSplitResources.TV_ChooseDestination;
                folderBrowserDialog.ShowNewFolderButton = true;
                folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;

                if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // The file is copied under its own file name; if the chosen directory does not
                // exist, nothing is copied and no message is shown.
                string newFilePath = CommonUtilities.GetFullPathIO(folderBrowserDialog.SelectedPath);

                if (LongPaths.Directory.Exists(newFilePath))
                {
                    try
                    {
                        LongPaths.File.Copy(filePath, LongPaths.Path.Combine(newFilePath, LongPaths.Path.GetFileName(filePath)));
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        // Each failure shows the exception's message in a warning box titled with
                        // DWV_SaveFail. The catch order keeps derived exception types ahead of
                        // their base types, as in CopyFilesToDestination.
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentNullException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (ArgumentException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (PathTooLongException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (DirectoryNotFoundException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (FileNotFoundException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (NotSupportedException e)
                    {
                        ILMessageBox.Show(e.Message, fileSplitResources.DWV_SaveFail, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Set by the handler after an action; saveAsDraftButton_Click reads it right after
        /// requesting SaveAsDraft.
        /// </summary>
        public WSBResponse ActionResponse
        {
            get { return actionResponse; }
            set { actionResponse = value; }
        }
        #endregion, IDistributionWizard Implementation

        #region Support 

        /// <summary>
        /// Validate if template and datafile is not null
        /// </summary>
        /// <returns></returns>
        private bool ValidateTemplateAndDataFile()
        {
            // True only when both files exist, both have a path and neither carries an error
            // message. The result decides whether the file views enable their selections.
            if (this.CurrentTemplateFile == null ||
               this.CurrentDataFile == null ||
               string.IsNullOrEmpty(this.CurrentTemplateFile.FilePath) ||
               string.IsNullOrEmpty(this.CurrentDataFile.FilePath) ||
               !string.IsNullOrEmpty(this.CurrentTemplateFile.ErrorMessage) ||
               !string.IsNullOrEmpty(this.CurrentDataFile.ErrorMessage))
            {
                return false;
            }

            return true;
        }

        private void identifiersNotFoundButton_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Opens a modal list of the identifiers the presenter could not find.
            NotFoundIdentifiersList window = new NotFoundIdentifiersList(this.mPresenter.GetNotFoundIdentifierList());
            window.ShowDialog();
        }

        private void conflictedIdentifiersButton_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // The conflict list also receives whether exact matching is enabled, taken from the
            // presenter.
            ConflictedIdentifiersList window = new ConflictedIdentifiersList(this.mPresenter.GetConflictedIdentifers(), this.mPresenter.IsExactMatchEnabled());
            window.ShowDialog();
        }
        #endregion
    }
}
