/*
 * Hosts a DevExpress status bar with four items: a workspace message that stretches to fill the
 * free width, a marquee progress bar, a right-aligned login message and an "Open" hyperlink. The
 * progress bar and the hyperlink start hidden. The constructor builds the items and then creates
 * the presenter, passing it this view. After that the presenter drives the bar only through the
 * write-only setters below. Clicking the hyperlink asks the presenter for the download folder and
 * opens it in Explorer.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Lanvivio.Client;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Resources = Lanvivio.Client.WSBClientV2.Properties.Resources;

#endregion

namespace Lanvivio.Client.WSBClientV2.ApplicationStatus
{
    public class ApplicationStatusView : UserControl, IApplicationStatusView
    {
        #region Methods

        /// <summary>
        /// Init components
        /// </summary>
        public ApplicationStatusView()
        {
            // The bar items are created here. The setters dereference them, so the presenter,
            // whose event handlers call those setters, is created only afterwards.
            this.InitializeComponent();
            //Initialize Presenter
            this.m_presenter = new ApplicationStatusViewPresenter(this);
        }

        /// <summary>
        /// Gets the presenter.
        /// </summary>
        public ApplicationStatusViewPresenter Presenter
        {
            get
            {
                return this.m_presenter;
            }
        }

        /// <summary>
        /// The work space message.
        /// </summary>
        public string WorkSpaceMessage
        {
            set
            {
                // The workspace item uses Spring sizing, so long captions take whatever width the
                // login message and the other items leave free.
                this.barItemWorkspaceMsg.Caption = value;
            }
        }

        /// <summary>
        /// The login message.
        /// </summary>
        public string LoginMessage
        {
            set
            {
                this.barItemLoginMsg.Caption = value;
            }
        }

        public string LoginMessageTooltip
        {
            set
            {
                // The presenter puts the full document name here while the caption shows a
                // shortened one, so hovering shows the whole name.
                this.barItemLoginMsg.Hint = value;
            }
        }

        /// <summary>
        /// The show progress bar.
        /// </summary>
        public bool ShowProgressBar
        {
            set
            {
                if (value)
                {
                    // The item starts as Never in InitializeComponent, so the marquee is hidden
                    // until the presenter asks for it.
                    this.barEditItem_ProgressBar.Visibility = BarItemVisibility.Always;
                }
                else
                {
                    this.barEditItem_ProgressBar.Visibility = BarItemVisibility.Never;
                }
            }
        }

        private void repositoryItemOpenLink_Click(object sender, EventArgs e)
        {
            try
            {
                // The path comes from the user's preferences, or else from the default download
                // folder. It is empty when neither is available, and Explorer is started only for
                // a folder that exists.
                string path = m_presenter.GetDefaultDownloadPath();
                if (!string.IsNullOrEmpty(path) && LongPaths.Directory.Exists(path))
                {
                    // Explorer is given the folder path as its argument, so it opens a window on
                    // that folder.
                    Process.Start("explorer.exe", path);
                }
            }
            catch
            {
            }
        }

        public bool ShowOpenLink
        {
            set
            {
                // Showing the link also replaces the designer caption "Open" with the localized
                // resource text. Hiding it leaves the caption as it is.
                if (value)
                {
                    this.barEditItem_OpenLink.Visibility = BarItemVisibility.Always;
                    this.repositoryItemOpenLink.Caption = Resources.ASV_OpenDocLink;
                }
                else
                {
                    this.barEditItem_OpenLink.Visibility = BarItemVisibility.Never;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raises the Component.Dispose event.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The bar manager was created with this container, so disposing it also releases the
            // bar and its items.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The initialize component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.barManager1 = new BarManager(this.components);
            this.statusBar = new Bar();
            this.barItemWorkspaceMsg = new BarStaticItem();
            this.barEditItem_ProgressBar = new BarEditItem();
            this.repositoryItemMarqueeProgressBar1 = new RepositoryItemMarqueeProgressBar();
            this.barItemLoginMsg = new BarStaticItem();
            this.barEditItem_OpenLink = new BarEditItem();
            this.repositoryItemOpenLink = new RepositoryItemHyperLinkEdit();
            this.barDockControlTop = new BarDockControl();
            this.barDockControlBottom = new BarDockControl();
            this.barDockControlLeft = new BarDockControl();
            this.barDockControlRight = new BarDockControl();
            this.repositoryItemProgressBar1 = new RepositoryItemProgressBar();
            this.repositoryItemCancelLink = new RepositoryItemHyperLinkEdit();
            this.bar2 = new Bar();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemOpenLink)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCancelLink)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new[]
                {
                    this.statusBar
                });
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new BarItem[]
                {
                    this.barItemWorkspaceMsg, 
                    this.barItemLoginMsg, 
                    this.barEditItem_ProgressBar, 
                    this.barEditItem_OpenLink
                });
            this.barManager1.MaxItemId = 6;
            this.barManager1.RepositoryItems.AddRange(new RepositoryItem[]
                {
                    this.repositoryItemProgressBar1,
                    this.repositoryItemMarqueeProgressBar1,
                    this.repositoryItemOpenLink, 
                    this.repositoryItemCancelLink
                });
            this.barManager1.StatusBar = this.statusBar;
            // 
            // statusBar
            // 
            this.statusBar.Appearance.Options.UseImage = true;
            this.statusBar.BarName = "Status bar";
            this.statusBar.CanDockStyle = BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = BarDockStyle.Bottom;
            this.statusBar.FloatSize = new Size(0, 25);
            this.statusBar.LinksPersistInfo.AddRange(new[]
                {
                    new LinkPersistInfo(BarLinkUserDefines.Width, this.barItemWorkspaceMsg, BarItemPaintStyle.CaptionGlyph), 
                    new LinkPersistInfo(this.barEditItem_ProgressBar), 
                    new LinkPersistInfo(BarLinkUserDefines.Width, this.barItemLoginMsg, BarItemPaintStyle.CaptionGlyph), 
                    new LinkPersistInfo(this.barEditItem_OpenLink)
                });
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DisableClose = true;
            this.statusBar.OptionsBar.DisableCustomization = true;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status bar";
            // 
            // barItemWorkspaceMsg
            // 
            this.barItemWorkspaceMsg.AutoSize = BarStaticItemSize.Spring;
            this.barItemWorkspaceMsg.Id = 2;
            this.barItemWorkspaceMsg.Name = "barItemWorkspaceMsg";
            this.barItemWorkspaceMsg.TextAlignment = StringAlignment.Near;
            this.barItemWorkspaceMsg.Width = 32;
            // 
            // barEditItem_ProgressBar
            // 
            this.barEditItem_ProgressBar.Caption = "barEditItem1";
            this.barEditItem_ProgressBar.Edit = this.repositoryItemMarqueeProgressBar1;
            this.barEditItem_ProgressBar.EditHeight = 14;
            this.barEditItem_ProgressBar.Id = 5;
            this.barEditItem_ProgressBar.Name = "barEditItem_ProgressBar";
            this.barEditItem_ProgressBar.Visibility = BarItemVisibility.Never;
            this.barEditItem_ProgressBar.Width = 200;
            // 
            // repositoryItemMarqueeProgressBar1
            // 
            this.repositoryItemMarqueeProgressBar1.AutoHeight = true;
            this.repositoryItemMarqueeProgressBar1.Name = "repositoryItemMarqueeProgressBar1";
            // 
            // barItemLoginMsg
            // 
            this.barItemLoginMsg.Alignment = BarItemLinkAlignment.Right;
            this.barItemLoginMsg.Border = BorderStyles.NoBorder;
            this.barItemLoginMsg.Id = 3;
            this.barItemLoginMsg.Name = "barItemLoginMsg";
            this.barItemLoginMsg.TextAlignment = StringAlignment.Near;
            // 
            // barEditItem_OpenLink
            // 
            this.barEditItem_OpenLink.Caption = "Open";
            this.barEditItem_OpenLink.Edit = this.repositoryItemOpenLink;
            this.barEditItem_OpenLink.EditHeight = 14;
            this.barEditItem_OpenLink.EditValue = "";
            this.barEditItem_OpenLink.Id = 6;
            this.barEditItem_OpenLink.Name = "barEditItem_OpenLink";
            this.barEditItem_OpenLink.Visibility = BarItemVisibility.Never;
            // 
            // repositoryItemOpenLink
            // 
            this.repositoryItemOpenLink.Appearance.BackColor = Color.Transparent;
            this.repositoryItemOpenLink.Appearance.ForeColor = Color.Blue;
            this.repositoryItemOpenLink.Appearance.Options.UseBackColor = true;
            this.repositoryItemOpenLink.Appearance.Options.UseForeColor = true;
            this.repositoryItemOpenLink.AutoHeight = false;
            this.repositoryItemOpenLink.BorderStyle = BorderStyles.NoBorder;
            this.repositoryItemOpenLink.Caption = "Open";
            this.repositoryItemOpenLink.Name = "repositoryItemOpenLink";
            this.repositoryItemOpenLink.Click += repositoryItemOpenLink_Click;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.Margin = new Padding(4, 5, 4, 5);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.Margin = new Padding(4, 5, 4, 5);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.Margin = new Padding(4, 5, 4, 5);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.Margin = new Padding(4, 5, 4, 5);
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemCancelLink
            // 
            this.repositoryItemCancelLink.AutoHeight = false;
            this.repositoryItemCancelLink.BorderStyle = BorderStyles.NoBorder;
            this.repositoryItemCancelLink.ButtonsStyle = BorderStyles.NoBorder;
            this.repositoryItemCancelLink.Caption = "Open";
            this.repositoryItemCancelLink.ImageAlignment = HorzAlignment.Center;
            this.repositoryItemCancelLink.Name = "repositoryItemCancelLink";
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = BarDockStyle.Top;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            this.bar2.Visible = false;
            // 
            // ApplicationStatusView
            // 
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "ApplicationStatusView";
            this.Size = new Size(978, 208);
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMarqueeProgressBar1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemOpenLink)).EndInit();
            ((ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCancelLink)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Set once in the constructor, after InitializeComponent, and read by the Open link click
        /// handler.
        /// </summary>
        private ApplicationStatusViewPresenter m_presenter;
        #region Fields

        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components;

        #endregion
        #region Fields

        /// <summary>
        /// The bar dock control bottom.
        /// </summary>
        private BarDockControl barDockControlBottom;

        /// <summary>
        /// The bar dock control left.
        /// </summary>
        private BarDockControl barDockControlLeft;

        /// <summary>
        /// The bar dock control right.
        /// </summary>
        private BarDockControl barDockControlRight;

        /// <summary>
        /// The bar dock control top.
        /// </summary>
        private BarDockControl barDockControlTop;

        /// <summary>
        /// The bar manager 1.
        /// </summary>
        private BarManager barManager1;

        /// <summary>
        /// The status bar.
        /// </summary>
        private Bar statusBar;

        /// <summary>
        /// The bar edit item_ progress bar.
        /// </summary>
        private BarEditItem barEditItem_ProgressBar;

        /// <summary>
        /// The bar static item login.
        /// </summary>
        private BarStaticItem barItemLoginMsg;

        /// <summary>
        /// The bar static item work space.
        /// </summary>
        private BarStaticItem barItemWorkspaceMsg;
        private Bar bar2;
        private BarEditItem barEditItem_OpenLink;
        private RepositoryItemHyperLinkEdit repositoryItemCancelLink;
        /// <summary>
        /// Editor for barEditItem_ProgressBar. A marquee bar animates continuously and shows no
        /// percentage, so ShowProgressBar only switches it on or off.
        /// </summary>
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        /// <summary>
        /// Editor for barEditItem_OpenLink. Its Click event is wired to
        /// repositoryItemOpenLink_Click in InitializeComponent.
        /// </summary>
        private RepositoryItemHyperLinkEdit repositoryItemOpenLink;
        private RepositoryItemProgressBar repositoryItemProgressBar1;

        #endregion
    }
}
