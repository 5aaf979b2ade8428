/*
 * Edits a workspace's splash agreement settings: which agreement type to show, whether it comes
 * from text plus an image or from an uploaded document, the private and public note text, an
 * optional image link and the acknowledgement button style. Each user edit is stored in
 * CurrentAction, whose setter raises ProcessAction so a subscriber can read the view's properties
 * to learn what changed. HidePublicNote and the agreement-source combo together decide which rows
 * of the main table are visible, by setting fixed row heights to zero or back to their size. Size
 * and length limits come from BusinessConfiguration, with built-in fallbacks.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Splash
{
  /// <summary>
  /// Acts as the view half of a view/presenter pair: the presenter is built from this instance and
  /// reads state back through the ISplashSettingsView properties.
  /// </summary>
  public class SplashSettingsViewV2 : UserControl, ISplashSettingsView, Lanvivio.Client.BaseUI.IView
  {
    /// <summary>
    /// Created last in the constructor; the note setters read its currentSplashData, so they must
    /// not run before it exists.
    /// </summary>
    private SplashSettingsPresenter presenter;
    /// <summary>
    /// Drives both SetPublicNoteVisibility and the layout branch chosen in
    /// cmbAgreementSource_SelectedIndexChanged.
    /// </summary>
    private bool hidePublicNote;
    private SplashSettingsAction currentAction;
    /// <summary>
    /// Byte limit applied to both the document and the image pickers; a file larger than this is
    /// rejected.
    /// </summary>
    private int maxFileSize;
    private int maxTextLength;
    private int maxUrlLength;
    /// <summary>
    /// Last validation status received through OnValidateSave.
    /// </summary>
    private bool isEnableSave;
    /// <summary>
    /// Receives a fresh StatusEventArgs carrying the same Status whenever OnValidateSave runs.
    /// </summary>
    public EventHandler<StatusEventArgs> ValidateSplashSettingsSave;
    /// <summary>
    /// Full path chosen through the image Browse dialog; empty until a file is picked or the clear
    /// button is pressed.
    /// </summary>
    public string updatedImagePath = string.Empty;
    /// <summary>
    /// Full path chosen through the document Browse dialog; the text box only shows the file name.
    /// </summary>
    public string updatedDocPath = string.Empty;
    private IContainer components;
    private TableLayoutPanel mainTableLayoutPanel;
    private LabelControl lblDisplayAgreement;
    private LabelControl lblAgreementSource;
    private ImageComboBoxEdit cmbDisplayAgreementType;
    private ImageComboBoxEdit cmbAgreementSource;
    private ButtonEdit editAgreementDocPath;
    private SimpleButton btnBrowseAgreementDoc;
    private TableLayoutPanel tblLayoutAgreementDoc;
    private LabelControl lblAgreementDocMaxFileSize;
    private LabelControl lblAgreementText;
    private TableLayoutPanel tblLayoutAgreementText;
    private MemoEdit memoEditAgreementText;
    private LabelControl lblAgreementTextCharLimit;
    private LabelControl lblPublicAgreementText;
    private TableLayoutPanel tblLayoutPublicAgreementText;
    private MemoEdit memoEditPublicAgreementText;
    private LabelControl lblPublicAgreementTextCharLimit;
    private TableLayoutPanel tblLayoutAgreementImage;
    private ButtonEdit editAgreementImagePath;
    private SimpleButton btnBrowseAgreementImage;
    private LabelControl lblAgreementImageMaxFileSize;
    private LabelControl lblLinkImageToWebPage;
    private LabelControl lblLinkImageCharLimit;
    private TextEdit txtImageLink;
    private LabelControl lblLinkImageDescription;
    private LabelControl lblButtonOptions;
    private LabelControl lblButtonOptionsDesc;
    private ImageComboBoxEdit cmbEditButtonType;
    private TableLayoutPanel tblLayoutPreview;
    private SimpleButton btnPreviewAgreement;
    private SimpleButton btnPreviewPublicAgreement;

    /// <summary>
    /// Set to true by the note setters when they substitute the sample text while the presenter has
    /// splash data loaded; nothing here resets it to false.
    /// </summary>
    public bool DefaultTextUpdated { get; set; }

    public string ImagePath
    {
      // Picks the path field for the current source, preferring the full path from Browse.
      // Example: if the setter was given C:\x\terms.pdf in document mode and nothing was browsed
      // since, this returns only "terms.pdf" from the text box.
      get
      {
        if (this.ExchangeSplashAgreementSource == SplashAgreementSource.SelectDocumentsOrPDFs)
        {
          if (!string.IsNullOrEmpty(this.updatedDocPath))
            return this.updatedDocPath;
          return this.editAgreementDocPath.Text;
        }
        if (!string.IsNullOrEmpty(this.updatedImagePath))
          return this.updatedImagePath;
        return this.editAgreementImagePath.Text;
      }
      set
      {
        // Only the file name is displayed and the updated*Path fields are left untouched; if the
        // source matches neither option, nothing is written.
        if (this.ExchangeSplashAgreementSource == SplashAgreementSource.SelectImageAndText)
        {
          if (!string.IsNullOrEmpty(value))
            this.editAgreementImagePath.Text = Path.GetFileName(value);
          else
            this.editAgreementImagePath.Text = value;
        }
        else
        {
          if (this.ExchangeSplashAgreementSource != SplashAgreementSource.SelectDocumentsOrPDFs)
            return;
          if (!string.IsNullOrEmpty(value))
            this.editAgreementDocPath.Text = Path.GetFileName(value);
          else
            this.editAgreementDocPath.Text = value;
        }
      }
    }

    public string ImageURL
    {
      get
      {
        return this.txtImageLink.Text;
      }
      set
      {
        this.txtImageLink.Text = value;
      }
    }

    public SplashOptionsType ExchangeSplashType
    {
      get
      {
        // Unboxes the combo's EditValue, so it depends on the combo holding one of the
        // SplashOptionsType items added in InitializeResources.
        return (SplashOptionsType) this.cmbDisplayAgreementType.EditValue;
      }
      set
      {
        this.cmbDisplayAgreementType.EditValue = (object) value;
      }
    }

    public SplashButtonType ExchangeSplashButtonType
    {
      get
      {
        return (SplashButtonType) this.cmbEditButtonType.EditValue;
      }
      set
      {
        this.cmbEditButtonType.EditValue = (object) value;
      }
    }

    /// <summary>
    /// Index 0 of this combo is SelectImageAndText and index 1 is SelectDocumentsOrPDFs; the layout
    /// handler relies on that order.
    /// </summary>
    public SplashAgreementSource ExchangeSplashAgreementSource
    {
      get
      {
        return (SplashAgreementSource) this.cmbAgreementSource.EditValue;
      }
      set
      {
        this.cmbAgreementSource.EditValue = (object) value;
      }
    }

    public string PrivateTextNote
    {
      get
      {
        return this.memoEditAgreementText.Text;
      }
      set
      {
        // An empty value, or one equal to the no-note resource string ignoring case, is replaced
        // by the sample agreement text.
        if (string.IsNullOrEmpty(value) || string.Compare(value, Resources.SSV2_NoNoteIncluded, true) == 0)
        {
          this.memoEditAgreementText.Text = Resources.SSV2_AgreementSampleText;
          if (this.presenter.currentSplashData != null)
            this.DefaultTextUpdated = true;
        }
        else
          this.memoEditAgreementText.Text = value;
      }
    }

    public string PublicTextNote
    {
      get
      {
        return this.memoEditPublicAgreementText.Text;
      }
      set
      {
        // Same substitution rule as PrivateTextNote, applied to the public memo.
        if (string.IsNullOrEmpty(value) || string.Compare(value, Resources.SSV2_NoNoteIncluded, true) == 0)
        {
          this.memoEditPublicAgreementText.Text = Resources.SSV2_AgreementSampleText;
          if (this.presenter.currentSplashData != null)
            this.DefaultTextUpdated = true;
        }
        else
          this.memoEditPublicAgreementText.Text = value;
      }
    }

    public bool HidePublicNote
    {
      get
      {
        return this.hidePublicNote;
      }
      set
      {
        // Assigning always relays out the rows, even when the value is unchanged.
        this.hidePublicNote = value;
        this.SetPublicNoteVisibility();
      }
    }

    public SplashSettingsAction CurrentAction
    {
      get
      {
        return this.currentAction;
      }
      // Every assignment raises ProcessAction, even when the value is unchanged, so listeners read
      // CurrentAction to learn which edit happened.
      private set
      {
        this.currentAction = value;
        this.RequestProcessAction();
      }
    }

    public bool AllowChanges
    {
      get
      {
        // Enabling or disabling the whole control also enables or disables every child editor.
        return this.Enabled;
      }
      set
      {
        this.Enabled = value;
      }
    }

    public bool EnableSplashSettings
    {
      // Write-only; affects only the two preview buttons, not the editors.
      set
      {
        this.btnPreviewAgreement.Enabled = value;
        this.btnPreviewPublicAgreement.Enabled = value;
      }
    }

    public bool EnableSplashControls
    {
      // Write-only; also switches just the two preview buttons.
      set
      {
        this.btnPreviewAgreement.Enabled = value;
        this.btnPreviewPublicAgreement.Enabled = value;
      }
    }

    /// <summary>
    /// Raised synchronously from RequestProcessAction each time CurrentAction is assigned.
    /// </summary>
    public event EventHandler<EventArgs> ProcessAction;

    public void ShowErrorMessage(string title, string message)
    {
      // Shows an OK-only box with the stop/error icon.
      ILMessageBox.Show(message, Lanvivio.Common.ILResources.ILResources.ILWorkspaceBuilder, title, MessageBoxButtons.OK, MessageBoxIcon.Hand, new string[1]
      {
        Lanvivio.Common.ILResources.ILResources.MB_BtnOk
      });
    }

    public void ShowPreview(WorkspaceAgreementData wad, string workspaceName)
    {
      // Chooses the dialog from the data: a PDF or Word document opens the document viewer,
      // otherwise the text-and-image form opens. The dialog result is discarded.
      if (wad.SplashPDFDoc != null || wad.SplashWordDoc != null)
      {
        int num = (int) new AcceptAgreementDocView(wad, workspaceName).ShowDialog((IWin32Window) this.Parent);
      }
      else
      {
        int num = (int) new AcceptAgreeForm(wad, workspaceName).ShowDialog((IWin32Window) this.Parent);
      }
    }

    public void ShowPreview(WorkspaceAgreementData wad, string workspaceName, bool showControlBox, bool isAgreeButtonEnabled, bool isCancelButtonEnabled, string previewDoc)
    {
      // Unlike the overload above, the choice follows the agreement source combo rather than the
      // data's contents.
      if (this.ExchangeSplashAgreementSource == SplashAgreementSource.SelectDocumentsOrPDFs)
      {
        int num = (int) new AcceptAgreementDocView(wad, workspaceName, showControlBox, isAgreeButtonEnabled, isCancelButtonEnabled, previewDoc).ShowDialog((IWin32Window) this.Parent);
      }
      else
      {
        int num = (int) new AcceptAgreeForm(wad, workspaceName, showControlBox, isAgreeButtonEnabled, isCancelButtonEnabled, previewDoc).ShowDialog((IWin32Window) this.Parent);
      }
    }

    /// <summary>
    /// Set by the preview buttons just before ShowPreview is requested, so listeners know whether
    /// the private or public note is wanted.
    /// </summary>
    public PreviewType ExchangePreviewType { get; set; }

    public SplashSettingsViewV2()
    {
      // Controls must exist before InitializeResources fills them. Any events that
      // InitializeResources triggers reach a null ProcessAction, because nothing can subscribe
      // until the presenter is created on the next line.
      this.InitializeComponent();
      this.InitializeResources();
      this.presenter = new SplashSettingsPresenter(this);
    }

    private void OnValidateSave(object sender, StatusEventArgs e)
    {
      // The status is recorded even when nobody listens for ValidateSplashSettingsSave.
      this.isEnableSave = e.Status;
      if (this.ValidateSplashSettingsSave == null)
        return;
      StatusEventArgs e1 = new StatusEventArgs();
      e1.Status = e.Status;
      this.ValidateSplashSettingsSave((object) this, e1);
    }

    /// <summary>
    /// Applies localized labels, reads the three limits from configuration, and fills the combos
    /// with enum-valued items so the Exchange* properties can cast EditValue.
    /// </summary>
    private void InitializeResources()
    {
      this.lblDisplayAgreement.Text = Resources.SSV2_DisplayAgreementLabel;
      this.lblAgreementSource.Text = Resources.SSV2_AgreementSourceLabel;
      this.lblAgreementText.Text = Resources.SSV2_AgreementTextLabel;
      this.lblPublicAgreementText.Text = Resources.SSV2_PublicAgreementTextLabel;
      this.lblButtonOptions.Text = Resources.SSV2_ButtonOptionsLabel;
      this.btnBrowseAgreementDoc.Text = Resources.SSV2_BrowseButton;
      this.btnBrowseAgreementImage.Text = Resources.SSV2_BrowseButton;
      this.btnPreviewAgreement.Text = Resources.SSV2_PreviewAgreementButton;
      this.btnPreviewPublicAgreement.Text = Resources.SSV2_PreviewPublicAgreementButton;
      this.maxFileSize = 0;
      string str1 = BusinessConfiguration.GetConfigurationValue("SplashMaxFileSize");
      // TryParse leaves the field at 0 on failure, so "abc", "0" or a negative value all fall
      // through to the fallback below.
      if (!string.IsNullOrEmpty(str1))
        int.TryParse(str1, out this.maxFileSize);
      if (this.maxFileSize <= 0)
        this.maxFileSize = 20971520;
      // Both size labels show the same limit, because one value governs both pickers.
      this.lblAgreementDocMaxFileSize.Text = string.Format(Resources.SSV2_AgreementMaxFileSizeLabel, (object) CommonUtilities.BytesToString((double) this.maxFileSize));
      this.lblAgreementImageMaxFileSize.Text = string.Format(Resources.SSV2_AgreementMaxFileSizeLabel, (object) CommonUtilities.BytesToString((double) this.maxFileSize));
      this.maxTextLength = 0;
      string str2 = BusinessConfiguration.GetConfigurationValue("SplashMaxTextLength");
      if (!string.IsNullOrEmpty(str2))
        int.TryParse(str2, out this.maxTextLength);
      // Example: a missing SplashMaxTextLength leaves 0 here, so the limit becomes 36000 and the
      // counters read "0/36000" for empty text.
      if (this.maxTextLength <= 0)
        this.maxTextLength = 36000;
      this.maxUrlLength = 0;
      string str3 = BusinessConfiguration.GetConfigurationValue("SplashMaxUrlLength");
      if (!string.IsNullOrEmpty(str3))
        int.TryParse(str3, out this.maxUrlLength);
      if (this.maxUrlLength <= 0)
        this.maxUrlLength = 255;
      this.memoEditAgreementText.Text = Resources.SSV2_AgreementSampleText;
      this.memoEditPublicAgreementText.Text = Resources.SSV2_AgreementSampleText;
      // Typing in the editors is capped at the configured lengths, matching the counters shown by
      // the TextChanged handlers.
      this.memoEditAgreementText.Properties.MaxLength = this.maxTextLength;
      this.memoEditPublicAgreementText.Properties.MaxLength = this.maxTextLength;
      this.txtImageLink.Properties.MaxLength = this.maxUrlLength;
      this.lblLinkImageToWebPage.Text = Resources.SSV2_LinkImageToWebpageLabel;
      this.lblLinkImageDescription.Text = Resources.SSV2_LinkImageToWebpageDescLabel;
      this.lblButtonOptionsDesc.Text = Resources.SSV2_ButtonOptionsDescLabel;
      this.cmbDisplayAgreementType.Properties.Items.Clear();
      this.cmbDisplayAgreementType.Properties.Items.Add((object) new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString((object) SplashOptionsType.Text), (object) SplashOptionsType.Text));
      this.cmbDisplayAgreementType.Properties.Items.Add((object) new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString((object) SplashOptionsType.TextAndImage), (object) SplashOptionsType.TextAndImage));
      this.cmbDisplayAgreementType.Properties.Items.Add((object) new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString((object) SplashOptionsType.Image), (object) SplashOptionsType.Image));
      // Setting SelectedIndex raises the SelectedIndexChanged handlers wired in
      // InitializeComponent.
      this.cmbDisplayAgreementType.SelectedIndex = 0;
      this.cmbEditButtonType.Properties.Items.Clear();
      this.cmbEditButtonType.Properties.Items.Add((object) new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString((object) SplashButtonType.Accept), (object) SplashButtonType.Accept));
      this.cmbEditButtonType.Properties.Items.Add((object) new ImageComboBoxItem(Lanvivio.Common.ILResources.ILResources.GetEnumString((object) SplashButtonType.AcceptDecline), (object) SplashButtonType.AcceptDecline));
      this.cmbEditButtonType.SelectedIndex = 0;
      this.cmbAgreementSource.Properties.Items.Clear();
      this.cmbAgreementSource.Properties.Items.Add((object) new ImageComboBoxItem(Resources.SSV2_SelectImageAndText, (object) SplashAgreementSource.SelectImageAndText));
      this.cmbAgreementSource.Properties.Items.Add((object) new ImageComboBoxItem(Resources.SSV2_SelectDocxOrPDF, (object) SplashAgreementSource.SelectDocumentsOrPDFs));
      // Index 0 here means SelectImageAndText, so the image-and-text layout is selected by
      // default.
      this.cmbAgreementSource.SelectedIndex = 0;
    }

    /// <summary>
    /// Row indices follow InitializeComponent: 1 is the source combo, 2 the document picker, 3 the
    /// agreement text, 4 the public text, 5 the image block and 9 the preview buttons.
    /// </summary>
    private void SetPublicNoteVisibility()
    {
      if (this.hidePublicNote)
      {
        this.mainTableLayoutPanel.RowStyles[1].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[1].Height = 30f;
        this.lblAgreementSource.Visible = true;
        this.cmbAgreementSource.Visible = true;
        // In single-note mode the row sizes for the chosen source are left to the source handler
        // rather than repeated here.
        this.cmbAgreementSource_SelectedIndexChanged((object) this, new EventArgs());
        this.lblAgreementText.Text = Resources.SSV2_AgreementTextLabel;
        this.btnPreviewAgreement.Text = Resources.SSV2_PreviewAgreementButton;
        this.btnPreviewAgreement.Visible = true;
        this.btnPreviewPublicAgreement.Visible = false;
      }
      else
      {
        // Two-note mode hides the source selector and the document row and fixes the text and
        // image rows, so only the text-and-image layout is offered.
        this.mainTableLayoutPanel.RowStyles[1].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[1].Height = 0.0f;
        this.lblAgreementSource.Visible = false;
        this.cmbAgreementSource.Visible = false;
        this.mainTableLayoutPanel.RowStyles[2].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[2].Height = 0.0f;
        this.mainTableLayoutPanel.RowStyles[3].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[3].Height = 120f;
        this.mainTableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[4].Height = 120f;
        this.mainTableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[5].Height = 140f;
        this.lblAgreementSource.Visible = false;
        this.cmbAgreementSource.Visible = false;
        this.lblAgreementText.Text = Resources.SSV2_PrivateAgreementTextLabel;
        this.btnPreviewAgreement.Text = Resources.SSV2_PreviewPrivateAgreementButton;
        this.btnPreviewPublicAgreement.Text = Resources.SSV2_PreviewPublicAgreementButton;
        this.btnPreviewAgreement.Visible = true;
        this.btnPreviewPublicAgreement.Visible = true;
      }
    }

    private void RequestProcessAction()
    {
      // With no subscriber, actions are recorded in CurrentAction but nobody is told.
      if (this.ProcessAction == null)
        return;
      this.ProcessAction((object) this, EventArgs.Empty);
    }

    private void memoEditAgreementText_TextChanged(object sender, EventArgs e)
    {
      // Shows used/limit, for example "120/36000", in red only when the text length is above the
      // limit.
      this.lblAgreementTextCharLimit.Text = string.Format("{0}/{1}", (object) this.memoEditAgreementText.Text.Length, (object) this.maxTextLength);
      if (this.memoEditAgreementText.Text.Length > this.maxTextLength)
        this.lblAgreementTextCharLimit.ForeColor = Color.Red;
      else
        this.lblAgreementTextCharLimit.ForeColor = Color.Black;
    }

    private void memoEditPublicAgreementText_TextChanged(object sender, EventArgs e)
    {
      this.lblPublicAgreementTextCharLimit.Text = string.Format("{0}/{1}", (object) this.memoEditPublicAgreementText.Text.Length, (object) this.maxTextLength);
      if (this.memoEditPublicAgreementText.Text.Length > this.maxTextLength)
        this.lblPublicAgreementTextCharLimit.ForeColor = Color.Red;
      else
        this.lblPublicAgreementTextCharLimit.ForeColor = Color.Black;
    }

    private void txtImageLink_TextChanged(object sender, EventArgs e)
    {
      // Same counter for the link box against maxUrlLength, for example "40/255".
      this.lblLinkImageCharLimit.Text = string.Format("{0}/{1}", (object) this.txtImageLink.Text.Length, (object) this.maxUrlLength);
      if (this.txtImageLink.Text.Length > this.maxUrlLength)
        this.lblLinkImageCharLimit.ForeColor = Color.Red;
      else
        this.lblLinkImageCharLimit.ForeColor = Color.Black;
    }

    private void btnBrowseAgreementDoc_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Reset();
      openFileDialog.Title = Resources.SSV2_ChoosePDForDOCX;
      openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      openFileDialog.Filter = Resources.SSV2_DocumentFilter;
      // Cancelling the dialog leaves the current selection unchanged.
      if (openFileDialog.ShowDialog((IWin32Window) this) != DialogResult.OK)
        return;
      // The selected name is normalized through GetFullPathIO, and a path that no longer exists is
      // ignored silently.
      string fullPathIo = CommonUtilities.GetFullPathIO(openFileDialog.FileName);
      if (!File.Exists(fullPathIo))
        return;
      FileInfo fileInfo = new FileInfo(fullPathIo);
      // The comparison is strict, so a file of exactly maxFileSize bytes is accepted.
      if (fileInfo.Exists && fileInfo.Length > (long) this.maxFileSize)
      {
        string str = CommonUtilities.BytesToString((double) this.maxFileSize);
        ILMessageBox.Show(string.Format(Resources.FIC_MaxFileSizeMessage, (object) str), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        // The full path is kept for ImagePath while only the name is shown. Changing the text
        // raises ImagePathChange through the edit's EditValueChanged handler.
        this.updatedDocPath = fullPathIo;
        this.editAgreementDocPath.Text = Path.GetFileName(fullPathIo);
      }
    }

    private void btnBrowseAgreementImage_Click(object sender, EventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Reset();
      openFileDialog.Title = Resources.FIC_ChooseImage;
      openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
      openFileDialog.Multiselect = false;
      openFileDialog.RestoreDirectory = true;
      openFileDialog.Filter = Resources.FIC_ImageFilter;
      if (openFileDialog.ShowDialog((IWin32Window) this) != DialogResult.OK)
        return;
      // Same flow as the document picker, with the image title and filter, storing into
      // updatedImagePath.
      string fullPathIo = CommonUtilities.GetFullPathIO(openFileDialog.FileName);
      if (!File.Exists(fullPathIo))
        return;
      FileInfo fileInfo = new FileInfo(fullPathIo);
      if (fileInfo.Exists && fileInfo.Length > (long) this.maxFileSize)
      {
        string str = CommonUtilities.BytesToString((double) this.maxFileSize);
        ILMessageBox.Show(string.Format(Resources.FIC_MaxFileSizeMessage, (object) str), Resources.ABV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
      else
      {
        this.updatedImagePath = fullPathIo;
        this.editAgreementImagePath.Text = Path.GetFileName(fullPathIo);
      }
    }

    private void cmbAgreementSource_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Single-note mode shows the source selector and then toggles rows by index. Index 0 shows
      // the private text and image rows and hides the document and public rows. Index 1 shows only
      // the 60-pixel document row.
      if (this.hidePublicNote)
      {
        this.mainTableLayoutPanel.RowStyles[1].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[1].Height = 30f;
        this.lblAgreementSource.Visible = true;
        this.cmbAgreementSource.Visible = true;
        if (this.cmbAgreementSource.SelectedIndex == 0)
        {
          this.mainTableLayoutPanel.RowStyles[2].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[2].Height = 0.0f;
          this.mainTableLayoutPanel.RowStyles[3].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[3].Height = 120f;
          this.lblAgreementText.Visible = true;
          this.memoEditAgreementText.Visible = true;
          this.mainTableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[4].Height = 0.0f;
          this.lblPublicAgreementText.Visible = false;
          this.memoEditPublicAgreementText.Visible = false;
          this.mainTableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[5].Height = 140f;
        }
        else if (this.cmbAgreementSource.SelectedIndex == 1)
        {
          this.mainTableLayoutPanel.RowStyles[2].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[2].Height = 60f;
          this.mainTableLayoutPanel.RowStyles[3].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[3].Height = 0.0f;
          this.lblAgreementText.Visible = false;
          this.memoEditAgreementText.Visible = false;
          this.mainTableLayoutPanel.RowStyles[4].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[4].Height = 0.0f;
          this.lblPublicAgreementText.Visible = false;
          this.memoEditPublicAgreementText.Visible = false;
          this.mainTableLayoutPanel.RowStyles[5].SizeType = SizeType.Absolute;
          this.mainTableLayoutPanel.RowStyles[5].Height = 0.0f;
        }
        this.btnPreviewAgreement.Visible = true;
        this.btnPreviewPublicAgreement.Visible = false;
      }
      else
      {
        // With the public note shown, the source selector and document row stay collapsed and both
        // preview buttons appear.
        this.mainTableLayoutPanel.RowStyles[1].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[1].Height = 0.0f;
        this.lblAgreementSource.Visible = false;
        this.cmbAgreementSource.Visible = false;
        this.mainTableLayoutPanel.RowStyles[2].SizeType = SizeType.Absolute;
        this.mainTableLayoutPanel.RowStyles[2].Height = 0.0f;
        this.btnPreviewAgreement.Visible = true;
        this.btnPreviewPublicAgreement.Visible = true;
      }
    }

    private void editAgreementDocPath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Clears both the stored full path and the displayed name, so ImagePath returns empty.
      this.updatedDocPath = string.Empty;
      // Clearing the text raises EditValueChanged, which reports ImagePathChange.
      this.editAgreementDocPath.Text = string.Empty;
    }

    private void editAgreementImagePath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // Clears both the stored full path and the displayed name.
      this.updatedImagePath = string.Empty;
      this.editAgreementImagePath.Text = string.Empty;
    }

    private void editAgreementImagePath_EditValueChanged(object sender, EventArgs e)
    {
      // Shares ImagePathChange with the document path edit, so listeners tell them apart through
      // ExchangeSplashAgreementSource.
      this.CurrentAction = SplashSettingsAction.ImagePathChange;
    }

    private void btnPreviewAgreement_Click(object sender, EventArgs e)
    {
      // The preview type must be set first, because the CurrentAction assignment below notifies
      // listeners synchronously.
      this.ExchangePreviewType = PreviewType.Private;
      this.CurrentAction = SplashSettingsAction.ShowPreview;
    }

    private void btnPreviewPublicAgreement_Click(object sender, EventArgs e)
    {
      // Same ordering as the private preview, with the public type.
      this.ExchangePreviewType = PreviewType.Public;
      this.CurrentAction = SplashSettingsAction.ShowPreview;
    }

    private void cmbEditButtonType_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Fires for programmatic selection too, including the SelectedIndex assignments in
      // InitializeResources.
      this.CurrentAction = SplashSettingsAction.SplashButtonTypeChange;
    }

    private void cmbDisplayAgreementType_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.CurrentAction = SplashSettingsAction.SplashTypeChange;
    }

    private void memoEditAgreementText_EditValueChanged(object sender, EventArgs e)
    {
      // EditValueChanged carries the edit action, while TextChanged only updates the counter; both
      // run for the same change.
      this.CurrentAction = SplashSettingsAction.PrivateNoteChange;
    }

    private void memoEditPublicAgreementText_EditValueChanged(object sender, EventArgs e)
    {
      this.CurrentAction = SplashSettingsAction.PublicNoteChange;
    }

    private void editAgreementDocPath_EditValueChanged(object sender, EventArgs e)
    {
      this.CurrentAction = SplashSettingsAction.ImagePathChange;
    }

    private void txtImageLink_EditValueChanged(object sender, EventArgs e)
    {
      // Reported as ImageUrlChange; the character counter is updated separately by
      // txtImageLink_TextChanged.
      this.CurrentAction = SplashSettingsAction.ImageUrlChange;
    }

    protected override void Dispose(bool disposing)
    {
      // Only components from the container are disposed here; child controls are disposed through
      // base.Dispose.
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the ten-row layout and wires every event handler. The designer texts and limits set
    /// here, such as the 36000 and 255 caps and the initial note text, are overwritten afterwards
    /// by InitializeResources.
    /// </summary>
    private void InitializeComponent()
    {
      this.mainTableLayoutPanel = new TableLayoutPanel();
      this.lblDisplayAgreement = new LabelControl();
      this.lblAgreementSource = new LabelControl();
      this.cmbDisplayAgreementType = new ImageComboBoxEdit();
      this.cmbAgreementSource = new ImageComboBoxEdit();
      this.tblLayoutAgreementDoc = new TableLayoutPanel();
      this.lblAgreementDocMaxFileSize = new LabelControl();
      this.btnBrowseAgreementDoc = new SimpleButton();
      this.editAgreementDocPath = new ButtonEdit();
      this.lblAgreementText = new LabelControl();
      this.tblLayoutAgreementText = new TableLayoutPanel();
      this.lblAgreementTextCharLimit = new LabelControl();
      this.memoEditAgreementText = new MemoEdit();
      this.lblPublicAgreementText = new LabelControl();
      this.tblLayoutPublicAgreementText = new TableLayoutPanel();
      this.lblPublicAgreementTextCharLimit = new LabelControl();
      this.memoEditPublicAgreementText = new MemoEdit();
      this.tblLayoutAgreementImage = new TableLayoutPanel();
      this.lblLinkImageDescription = new LabelControl();
      this.txtImageLink = new TextEdit();
      this.lblLinkImageToWebPage = new LabelControl();
      this.lblAgreementImageMaxFileSize = new LabelControl();
      this.editAgreementImagePath = new ButtonEdit();
      this.btnBrowseAgreementImage = new SimpleButton();
      this.lblLinkImageCharLimit = new LabelControl();
      this.lblButtonOptions = new LabelControl();
      this.lblButtonOptionsDesc = new LabelControl();
      this.cmbEditButtonType = new ImageComboBoxEdit();
      this.tblLayoutPreview = new TableLayoutPanel();
      this.btnPreviewPublicAgreement = new SimpleButton();
      this.btnPreviewAgreement = new SimpleButton();
      this.mainTableLayoutPanel.SuspendLayout();
      this.cmbDisplayAgreementType.Properties.BeginInit();
      this.cmbAgreementSource.Properties.BeginInit();
      this.tblLayoutAgreementDoc.SuspendLayout();
      this.editAgreementDocPath.Properties.BeginInit();
      this.tblLayoutAgreementText.SuspendLayout();
      this.memoEditAgreementText.Properties.BeginInit();
      this.tblLayoutPublicAgreementText.SuspendLayout();
      this.memoEditPublicAgreementText.Properties.BeginInit();
      this.tblLayoutAgreementImage.SuspendLayout();
      this.txtImageLink.Properties.BeginInit();
      this.editAgreementImagePath.Properties.BeginInit();
      this.cmbEditButtonType.Properties.BeginInit();
      this.tblLayoutPreview.SuspendLayout();
      this.SuspendLayout();
      this.mainTableLayoutPanel.ColumnCount = 2;
      this.mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150f));
      this.mainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblDisplayAgreement, 0, 0);
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblAgreementSource, 0, 1);
      this.mainTableLayoutPanel.Controls.Add((Control) this.cmbDisplayAgreementType, 1, 0);
      this.mainTableLayoutPanel.Controls.Add((Control) this.cmbAgreementSource, 1, 1);
      this.mainTableLayoutPanel.Controls.Add((Control) this.tblLayoutAgreementDoc, 1, 2);
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblAgreementText, 0, 3);
      this.mainTableLayoutPanel.Controls.Add((Control) this.tblLayoutAgreementText, 1, 3);
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblPublicAgreementText, 0, 4);
      this.mainTableLayoutPanel.Controls.Add((Control) this.tblLayoutPublicAgreementText, 1, 4);
      this.mainTableLayoutPanel.Controls.Add((Control) this.tblLayoutAgreementImage, 1, 5);
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblButtonOptions, 0, 6);
      this.mainTableLayoutPanel.Controls.Add((Control) this.lblButtonOptionsDesc, 1, 6);
      this.mainTableLayoutPanel.Controls.Add((Control) this.cmbEditButtonType, 1, 7);
      this.mainTableLayoutPanel.Controls.Add((Control) this.tblLayoutPreview, 1, 9);
      this.mainTableLayoutPanel.Dock = DockStyle.Fill;
      this.mainTableLayoutPanel.Location = new Point(0, 0);
      this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
      this.mainTableLayoutPanel.RowCount = 10;
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 120f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 140f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.mainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
      this.mainTableLayoutPanel.Size = new Size(755, 644);
      this.mainTableLayoutPanel.TabIndex = 0;
      this.lblDisplayAgreement.Appearance.Options.UseTextOptions = true;
      this.lblDisplayAgreement.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblDisplayAgreement.AutoEllipsis = true;
      this.lblDisplayAgreement.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblDisplayAgreement.Location = new Point(7, 7);
      this.lblDisplayAgreement.Margin = new Padding(7);
      this.lblDisplayAgreement.Name = "lblDisplayAgreement";
      this.lblDisplayAgreement.Size = new Size(136, 13);
      this.lblDisplayAgreement.TabIndex = 13;
      this.lblDisplayAgreement.Text = "Display Agreement:";
      this.lblAgreementSource.Appearance.Options.UseTextOptions = true;
      this.lblAgreementSource.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblAgreementSource.AutoEllipsis = true;
      this.lblAgreementSource.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblAgreementSource.Location = new Point(7, 37);
      this.lblAgreementSource.Margin = new Padding(7);
      this.lblAgreementSource.Name = "lblAgreementSource";
      this.lblAgreementSource.Size = new Size(136, 13);
      this.lblAgreementSource.TabIndex = 14;
      this.lblAgreementSource.Text = "Agreement Source:";
      this.cmbDisplayAgreementType.Location = new Point(155, 5);
      this.cmbDisplayAgreementType.Margin = new Padding(5);
      this.cmbDisplayAgreementType.Name = "cmbDisplayAgreementType";
      this.cmbDisplayAgreementType.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.cmbDisplayAgreementType.Size = new Size(238, 20);
      this.cmbDisplayAgreementType.TabIndex = 15;
      this.cmbDisplayAgreementType.SelectedIndexChanged += new EventHandler(this.cmbDisplayAgreementType_SelectedIndexChanged);
      this.cmbAgreementSource.Location = new Point(155, 35);
      this.cmbAgreementSource.Margin = new Padding(5);
      this.cmbAgreementSource.Name = "cmbAgreementSource";
      this.cmbAgreementSource.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.cmbAgreementSource.Size = new Size(379, 20);
      this.cmbAgreementSource.TabIndex = 16;
      this.cmbAgreementSource.SelectedIndexChanged += new EventHandler(this.cmbAgreementSource_SelectedIndexChanged);
      this.tblLayoutAgreementDoc.ColumnCount = 2;
      this.tblLayoutAgreementDoc.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutAgreementDoc.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutAgreementDoc.Controls.Add((Control) this.lblAgreementDocMaxFileSize, 0, 1);
      this.tblLayoutAgreementDoc.Controls.Add((Control) this.btnBrowseAgreementDoc, 1, 0);
      this.tblLayoutAgreementDoc.Controls.Add((Control) this.editAgreementDocPath, 0, 0);
      this.tblLayoutAgreementDoc.Dock = DockStyle.Fill;
      this.tblLayoutAgreementDoc.Location = new Point(153, 63);
      this.tblLayoutAgreementDoc.Name = "tblLayoutAgreementDoc";
      this.tblLayoutAgreementDoc.RowCount = 2;
      this.tblLayoutAgreementDoc.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementDoc.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementDoc.Size = new Size(599, 54);
      this.tblLayoutAgreementDoc.TabIndex = 27;
      this.lblAgreementDocMaxFileSize.Appearance.Options.UseTextOptions = true;
      this.lblAgreementDocMaxFileSize.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblAgreementDocMaxFileSize.AutoEllipsis = true;
      this.lblAgreementDocMaxFileSize.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblAgreementDocMaxFileSize.Location = new Point(5, 35);
      this.lblAgreementDocMaxFileSize.Margin = new Padding(5, 3, 3, 5);
      this.lblAgreementDocMaxFileSize.Name = "lblAgreementDocMaxFileSize";
      this.lblAgreementDocMaxFileSize.Size = new Size(380, 13);
      this.lblAgreementDocMaxFileSize.TabIndex = 28;
      this.lblAgreementDocMaxFileSize.Text = "Maximum file size: 20.0 MB";
      this.btnBrowseAgreementDoc.Location = new Point(393, 5);
      this.btnBrowseAgreementDoc.Margin = new Padding(5);
      this.btnBrowseAgreementDoc.Name = "btnBrowseAgreementDoc";
      this.btnBrowseAgreementDoc.Size = new Size(75, 22);
      this.btnBrowseAgreementDoc.TabIndex = 26;
      this.btnBrowseAgreementDoc.Text = "Browse...";
      this.btnBrowseAgreementDoc.Click += new EventHandler(this.btnBrowseAgreementDoc_Click);
      this.editAgreementDocPath.Location = new Point(5, 5);
      this.editAgreementDocPath.Margin = new Padding(5);
      this.editAgreementDocPath.Name = "editAgreementDocPath";
      this.editAgreementDocPath.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Close)
      });
      this.editAgreementDocPath.Properties.ReadOnly = true;
      this.editAgreementDocPath.Size = new Size(376, 21);
      this.editAgreementDocPath.TabIndex = 24;
      this.editAgreementDocPath.ButtonClick += new ButtonPressedEventHandler(this.editAgreementDocPath_ButtonClick);
      this.editAgreementDocPath.EditValueChanged += new EventHandler(this.editAgreementDocPath_EditValueChanged);
      this.lblAgreementText.Appearance.Options.UseTextOptions = true;
      this.lblAgreementText.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblAgreementText.AutoEllipsis = true;
      this.lblAgreementText.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblAgreementText.Location = new Point(7, 127);
      this.lblAgreementText.Margin = new Padding(7);
      this.lblAgreementText.Name = "lblAgreementText";
      this.lblAgreementText.Size = new Size(136, 13);
      this.lblAgreementText.TabIndex = 28;
      this.lblAgreementText.Text = "Agreement Text:";
      this.tblLayoutAgreementText.ColumnCount = 1;
      this.tblLayoutAgreementText.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutAgreementText.Controls.Add((Control) this.lblAgreementTextCharLimit, 0, 1);
      this.tblLayoutAgreementText.Controls.Add((Control) this.memoEditAgreementText, 0, 0);
      this.tblLayoutAgreementText.Dock = DockStyle.Fill;
      this.tblLayoutAgreementText.Location = new Point(153, 123);
      this.tblLayoutAgreementText.Name = "tblLayoutAgreementText";
      this.tblLayoutAgreementText.RowCount = 2;
      this.tblLayoutAgreementText.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementText.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementText.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
      this.tblLayoutAgreementText.Size = new Size(599, 114);
      this.tblLayoutAgreementText.TabIndex = 29;
      this.lblAgreementTextCharLimit.Location = new Point(5, 98);
      this.lblAgreementTextCharLimit.Margin = new Padding(5, 3, 3, 3);
      this.lblAgreementTextCharLimit.Name = "lblAgreementTextCharLimit";
      this.lblAgreementTextCharLimit.Size = new Size(40, 13);
      this.lblAgreementTextCharLimit.TabIndex = 12;
      this.lblAgreementTextCharLimit.Text = "0/36000";
      this.memoEditAgreementText.EditValue = (object) "(no note included)";
      this.memoEditAgreementText.Location = new Point(5, 5);
      this.memoEditAgreementText.Margin = new Padding(5);
      this.memoEditAgreementText.Name = "memoEditAgreementText";
      this.memoEditAgreementText.Properties.MaxLength = 36000;
      this.memoEditAgreementText.Size = new Size(479, 85);
      this.memoEditAgreementText.TabIndex = 6;
      this.memoEditAgreementText.EditValueChanged += new EventHandler(this.memoEditAgreementText_EditValueChanged);
      this.memoEditAgreementText.TextChanged += new EventHandler(this.memoEditAgreementText_TextChanged);
      this.lblPublicAgreementText.Appearance.Options.UseTextOptions = true;
      this.lblPublicAgreementText.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblPublicAgreementText.AutoEllipsis = true;
      this.lblPublicAgreementText.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblPublicAgreementText.Location = new Point(7, 247);
      this.lblPublicAgreementText.Margin = new Padding(7);
      this.lblPublicAgreementText.Name = "lblPublicAgreementText";
      this.lblPublicAgreementText.Size = new Size(136, 13);
      this.lblPublicAgreementText.TabIndex = 30;
      this.lblPublicAgreementText.Text = "Public Agreement Text:";
      this.tblLayoutPublicAgreementText.ColumnCount = 1;
      this.tblLayoutPublicAgreementText.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutPublicAgreementText.Controls.Add((Control) this.lblPublicAgreementTextCharLimit, 0, 1);
      this.tblLayoutPublicAgreementText.Controls.Add((Control) this.memoEditPublicAgreementText, 0, 0);
      this.tblLayoutPublicAgreementText.Dock = DockStyle.Fill;
      this.tblLayoutPublicAgreementText.Location = new Point(153, 243);
      this.tblLayoutPublicAgreementText.Name = "tblLayoutPublicAgreementText";
      this.tblLayoutPublicAgreementText.RowCount = 2;
      this.tblLayoutPublicAgreementText.RowStyles.Add(new RowStyle());
      this.tblLayoutPublicAgreementText.RowStyles.Add(new RowStyle());
      this.tblLayoutPublicAgreementText.Size = new Size(599, 114);
      this.tblLayoutPublicAgreementText.TabIndex = 31;
      this.lblPublicAgreementTextCharLimit.Location = new Point(5, 98);
      this.lblPublicAgreementTextCharLimit.Margin = new Padding(5, 3, 3, 3);
      this.lblPublicAgreementTextCharLimit.Name = "lblPublicAgreementTextCharLimit";
      this.lblPublicAgreementTextCharLimit.Size = new Size(40, 13);
      this.lblPublicAgreementTextCharLimit.TabIndex = 13;
      this.lblPublicAgreementTextCharLimit.Text = "0/36000";
      this.memoEditPublicAgreementText.EditValue = (object) "(no note included)";
      this.memoEditPublicAgreementText.Location = new Point(5, 5);
      this.memoEditPublicAgreementText.Margin = new Padding(5);
      this.memoEditPublicAgreementText.Name = "memoEditPublicAgreementText";
      this.memoEditPublicAgreementText.Properties.MaxLength = 36000;
      this.memoEditPublicAgreementText.Size = new Size(479, 85);
      this.memoEditPublicAgreementText.TabIndex = 7;
      this.memoEditPublicAgreementText.EditValueChanged += new EventHandler(this.memoEditPublicAgreementText_EditValueChanged);
      this.memoEditPublicAgreementText.TextChanged += new EventHandler(this.memoEditPublicAgreementText_TextChanged);
      this.tblLayoutAgreementImage.ColumnCount = 2;
      this.tblLayoutAgreementImage.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutAgreementImage.ColumnStyles.Add(new ColumnStyle());
      this.tblLayoutAgreementImage.Controls.Add((Control) this.lblLinkImageDescription, 0, 4);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.txtImageLink, 0, 3);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.lblLinkImageToWebPage, 0, 2);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.lblAgreementImageMaxFileSize, 0, 1);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.editAgreementImagePath, 0, 0);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.btnBrowseAgreementImage, 1, 0);
      this.tblLayoutAgreementImage.Controls.Add((Control) this.lblLinkImageCharLimit, 1, 3);
      this.tblLayoutAgreementImage.Dock = DockStyle.Fill;
      this.tblLayoutAgreementImage.Location = new Point(153, 363);
      this.tblLayoutAgreementImage.Name = "tblLayoutAgreementImage";
      this.tblLayoutAgreementImage.RowCount = 5;
      this.tblLayoutAgreementImage.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementImage.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementImage.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementImage.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementImage.RowStyles.Add(new RowStyle());
      this.tblLayoutAgreementImage.Size = new Size(599, 134);
      this.tblLayoutAgreementImage.TabIndex = 32;
      this.lblLinkImageDescription.Appearance.Options.UseTextOptions = true;
      this.lblLinkImageDescription.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblLinkImageDescription.AutoEllipsis = true;
      this.lblLinkImageDescription.AutoSizeMode = LabelAutoSizeMode.None;
      this.tblLayoutAgreementImage.SetColumnSpan((Control) this.lblLinkImageDescription, 2);
      this.lblLinkImageDescription.Location = new Point(5, 107);
      this.lblLinkImageDescription.Margin = new Padding(5, 3, 3, 5);
      this.lblLinkImageDescription.Name = "lblLinkImageDescription";
      this.lblLinkImageDescription.Size = new Size(727, 13);
      this.lblLinkImageDescription.TabIndex = 33;
      this.lblLinkImageDescription.Text = "If you link the image to a webpage, that page will open in a new tab when users click on the image.";
      this.txtImageLink.EditValue = (object) "";
      this.txtImageLink.Location = new Point(5, 79);
      this.txtImageLink.Margin = new Padding(5);
      this.txtImageLink.Name = "txtImageLink";
      this.txtImageLink.Properties.MaxLength = 255;
      this.txtImageLink.Size = new Size(376, 20);
      this.txtImageLink.TabIndex = 32;
      this.txtImageLink.EditValueChanged += new EventHandler(this.txtImageLink_EditValueChanged);
      this.txtImageLink.TextChanged += new EventHandler(this.txtImageLink_TextChanged);
      this.lblLinkImageToWebPage.Appearance.Options.UseTextOptions = true;
      this.lblLinkImageToWebPage.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblLinkImageToWebPage.AutoEllipsis = true;
      this.lblLinkImageToWebPage.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblLinkImageToWebPage.Location = new Point(5, 56);
      this.lblLinkImageToWebPage.Margin = new Padding(5, 3, 3, 5);
      this.lblLinkImageToWebPage.Name = "lblLinkImageToWebPage";
      this.lblLinkImageToWebPage.Size = new Size(382, 13);
      this.lblLinkImageToWebPage.TabIndex = 30;
      this.lblLinkImageToWebPage.Text = "Link Image to a Webpage (Optional)";
      this.lblAgreementImageMaxFileSize.Appearance.Options.UseTextOptions = true;
      this.lblAgreementImageMaxFileSize.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblAgreementImageMaxFileSize.AutoEllipsis = true;
      this.lblAgreementImageMaxFileSize.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblAgreementImageMaxFileSize.Location = new Point(5, 35);
      this.lblAgreementImageMaxFileSize.Margin = new Padding(5, 3, 3, 5);
      this.lblAgreementImageMaxFileSize.Name = "lblAgreementImageMaxFileSize";
      this.lblAgreementImageMaxFileSize.Size = new Size(382, 13);
      this.lblAgreementImageMaxFileSize.TabIndex = 29;
      this.lblAgreementImageMaxFileSize.Text = "Maximum file size: 20.0 MB";
      this.editAgreementImagePath.Location = new Point(5, 5);
      this.editAgreementImagePath.Margin = new Padding(5);
      this.editAgreementImagePath.Name = "editAgreementImagePath";
      this.editAgreementImagePath.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Close)
      });
      this.editAgreementImagePath.Properties.ReadOnly = true;
      this.editAgreementImagePath.Size = new Size(376, 21);
      this.editAgreementImagePath.TabIndex = 25;
      this.editAgreementImagePath.ButtonClick += new ButtonPressedEventHandler(this.editAgreementImagePath_ButtonClick);
      this.editAgreementImagePath.EditValueChanged += new EventHandler(this.editAgreementImagePath_EditValueChanged);
      this.btnBrowseAgreementImage.Location = new Point(395, 5);
      this.btnBrowseAgreementImage.Margin = new Padding(5);
      this.btnBrowseAgreementImage.Name = "btnBrowseAgreementImage";
      this.btnBrowseAgreementImage.Size = new Size(75, 22);
      this.btnBrowseAgreementImage.TabIndex = 27;
      this.btnBrowseAgreementImage.Text = "Browse...";
      this.btnBrowseAgreementImage.Click += new EventHandler(this.btnBrowseAgreementImage_Click);
      this.lblLinkImageCharLimit.Location = new Point(395, 79);
      this.lblLinkImageCharLimit.Margin = new Padding(5);
      this.lblLinkImageCharLimit.Name = "lblLinkImageCharLimit";
      this.lblLinkImageCharLimit.Size = new Size(28, 13);
      this.lblLinkImageCharLimit.TabIndex = 31;
      this.lblLinkImageCharLimit.Text = "0/255";
      this.lblButtonOptions.Appearance.Options.UseTextOptions = true;
      this.lblButtonOptions.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblButtonOptions.AutoEllipsis = true;
      this.lblButtonOptions.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblButtonOptions.Location = new Point(7, 507);
      this.lblButtonOptions.Margin = new Padding(7);
      this.lblButtonOptions.Name = "lblButtonOptions";
      this.lblButtonOptions.Size = new Size(136, 13);
      this.lblButtonOptions.TabIndex = 33;
      this.lblButtonOptions.Text = "Button Options:";
      this.lblButtonOptionsDesc.Appearance.Options.UseTextOptions = true;
      this.lblButtonOptionsDesc.Appearance.TextOptions.VAlignment = VertAlignment.Top;
      this.lblButtonOptionsDesc.AutoEllipsis = true;
      this.lblButtonOptionsDesc.AutoSizeMode = LabelAutoSizeMode.None;
      this.lblButtonOptionsDesc.Location = new Point(157, 507);
      this.lblButtonOptionsDesc.Margin = new Padding(7);
      this.lblButtonOptionsDesc.Name = "lblButtonOptionsDesc";
      this.lblButtonOptionsDesc.Size = new Size(591, 13);
      this.lblButtonOptionsDesc.TabIndex = 34;
      this.lblButtonOptionsDesc.Text = "Select the button that will appear below the agreement. The user will click this button to acknowledge the agreement.";
      this.cmbEditButtonType.Location = new Point(155, 535);
      this.cmbEditButtonType.Margin = new Padding(5);
      this.cmbEditButtonType.Name = "cmbEditButtonType";
      this.cmbEditButtonType.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.cmbEditButtonType.Size = new Size(131, 20);
      this.cmbEditButtonType.TabIndex = 35;
      this.cmbEditButtonType.SelectedIndexChanged += new EventHandler(this.cmbEditButtonType_SelectedIndexChanged);
      this.tblLayoutPreview.ColumnCount = 2;
      this.tblLayoutPreview.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tblLayoutPreview.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
      this.tblLayoutPreview.Controls.Add((Control) this.btnPreviewPublicAgreement, 0, 0);
      this.tblLayoutPreview.Controls.Add((Control) this.btnPreviewAgreement, 0, 0);
      this.tblLayoutPreview.Dock = DockStyle.Fill;
      this.tblLayoutPreview.Location = new Point(153, 583);
      this.tblLayoutPreview.Name = "tblLayoutPreview";
      this.tblLayoutPreview.RowCount = 1;
      this.tblLayoutPreview.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
      this.tblLayoutPreview.Size = new Size(599, 58);
      this.tblLayoutPreview.TabIndex = 36;
      this.btnPreviewPublicAgreement.Location = new Point(304, 5);
      this.btnPreviewPublicAgreement.Margin = new Padding(5);
      this.btnPreviewPublicAgreement.Name = "btnPreviewPublicAgreement";
      this.btnPreviewPublicAgreement.Size = new Size(195, 22);
      this.btnPreviewPublicAgreement.TabIndex = 11;
      this.btnPreviewPublicAgreement.Text = "Preview Public Agreement";
      this.btnPreviewPublicAgreement.Visible = false;
      this.btnPreviewPublicAgreement.Click += new EventHandler(this.btnPreviewPublicAgreement_Click);
      this.btnPreviewAgreement.Location = new Point(5, 5);
      this.btnPreviewAgreement.Margin = new Padding(5);
      this.btnPreviewAgreement.Name = "btnPreviewAgreement";
      this.btnPreviewAgreement.Size = new Size(195, 22);
      this.btnPreviewAgreement.TabIndex = 10;
      this.btnPreviewAgreement.Text = "Preview Agreement";
      this.btnPreviewAgreement.Click += new EventHandler(this.btnPreviewAgreement_Click);
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((Control) this.mainTableLayoutPanel);
      this.Name = "SplashSettingsViewV2";
      this.Size = new Size(755, 644);
      this.mainTableLayoutPanel.ResumeLayout(false);
      this.mainTableLayoutPanel.PerformLayout();
      this.cmbDisplayAgreementType.Properties.EndInit();
      this.cmbAgreementSource.Properties.EndInit();
      this.tblLayoutAgreementDoc.ResumeLayout(false);
      this.tblLayoutAgreementDoc.PerformLayout();
      this.editAgreementDocPath.Properties.EndInit();
      this.tblLayoutAgreementText.ResumeLayout(false);
      this.tblLayoutAgreementText.PerformLayout();
      this.memoEditAgreementText.Properties.EndInit();
      this.tblLayoutPublicAgreementText.ResumeLayout(false);
      this.tblLayoutPublicAgreementText.PerformLayout();
      this.memoEditPublicAgreementText.Properties.EndInit();
      this.tblLayoutAgreementImage.ResumeLayout(false);
      this.tblLayoutAgreementImage.PerformLayout();
      this.txtImageLink.Properties.EndInit();
      this.editAgreementImagePath.Properties.EndInit();
      this.cmbEditButtonType.Properties.EndInit();
      this.tblLayoutPreview.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
