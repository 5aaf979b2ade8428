using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.Menu
{
    /// <summary>
    /// The main menu of the client. Each entry stands for one command; choosing it raises
    /// CommandItemClick with that command, and the presenter enables, shows and checks the
    /// entries by their command.
    /// </summary>
    public class MenuView : XtraUserControl, IMenuView
    {
        private static readonly CommandTypes[] FileCommands =
        {
            CommandTypes.File_Save, CommandTypes.File_Update, CommandTypes.File_Download, CommandTypes.File_Import_ExcelTemplate,
            CommandTypes.PrintWizardMenu, CommandTypes.PreviewFileInLocalMenu, CommandTypes.File_Exit
        };

        private static readonly CommandTypes[] EditCommands =
        {
            CommandTypes.EditUndo, CommandTypes.EditRedo, CommandTypes.EditCutMenuItem, CommandTypes.EditCopy, CommandTypes.Paste,
            CommandTypes.EditDeleteMenuItem, CommandTypes.UndeleteMenuItem, CommandTypes.NewFolder, CommandTypes.NewDocument,
            CommandTypes.NewHyperLink, CommandTypes.IndexFolderandContents, CommandTypes.UnIndexFolderandContents,
            CommandTypes.EditConfigureListView_Menu, CommandTypes.ShowOptions
        };

        private static readonly CommandTypes[] ViewCommands =
        {
            CommandTypes.ViewRefreshWorkspaceList, CommandTypes.ViewShowItemsToBeDeleted, CommandTypes.ViewShowTableOfContents,
            CommandTypes.View_ToggleFileSysView, CommandTypes.ViewDistributions, CommandTypes.PreProcessingON, CommandTypes.PreProcessingOFF
        };

        private static readonly CommandTypes[] SkinCommands =
        {
            CommandTypes.Caramel, CommandTypes.Black, CommandTypes.iMaginary, CommandTypes.AsphaltWorld, CommandTypes.Blue,
            CommandTypes.Lilian, CommandTypes.MoneyTwins
        };

        private static readonly CommandTypes[] DocumentActionCommands =
        {
            CommandTypes.Action_CreateWorkspace, CommandTypes.Action_Clone, CommandTypes.Action_CopyDoc, CommandTypes.Launch_ExchangeSettings,
            CommandTypes.Action_FreezeWorkspaceItems, CommandTypes.Action_Update_Menu, CommandTypes.Action_EditPublicationSettingMenu,
            CommandTypes.Action_SetPermissionsMenuItem, CommandTypes.SetDocumentPermissions_Menu, CommandTypes.Action_SetMasterDocumentPermissions_Menu,
            CommandTypes.ShowSetDefaultGroupPermissions, CommandTypes.Action_ConfigureCustomFields_Menu, CommandTypes.Action_EditCustomFieldValues,
            CommandTypes.ActionEditCustomFieldValues_Menu, CommandTypes.Action_EditExchangeCustomFieldValues, CommandTypes.Action_Import_Menu,
            CommandTypes.Action_ImportTemplate, CommandTypes.ActionDownloadWizard, CommandTypes.UploadComparisonTool
        };

        private static readonly CommandTypes[] ParticipantActionCommands =
        {
            CommandTypes.Action_AddGroup, CommandTypes.Action_AddParticipant, CommandTypes.Action_EditParticipant, CommandTypes.Action_RemoveParticipant,
            CommandTypes.Action_UndeleteParticipant, CommandTypes.Action_CopyParticipant_Menu, CommandTypes.Action_PasteParticipants_Menu,
            CommandTypes.Action_Import, CommandTypes.Action_ImportGroups, CommandTypes.Action_Export_Menu, CommandTypes.Action_SetMembershipRights,
            CommandTypes.Action_ShowPMSettings_Menu
        };

        private static readonly CommandTypes[] HelpCommands =
        {
            CommandTypes.Help_OnlineHelp, CommandTypes.Help_GettingStartedWithWSB, CommandTypes.Help_GettingStartedWithArc,
            CommandTypes.Help_ILSupport, CommandTypes.Help_GenerateReport, CommandTypes.Help_CheckForUpdates, CommandTypes.Help_About
        };

        private readonly MenuStrip mainMenu;
        private readonly Dictionary<CommandTypes, ToolStripMenuItem> menuItems = new Dictionary<CommandTypes, ToolStripMenuItem>();
        private MenuViewPresenter presenter;

        public event EventHandler<CommandItemClickEventArgs> CommandItemClick;

        public MenuView()
        {
            this.mainMenu = new MenuStrip();
            this.mainMenu.Dock = DockStyle.Top;
            AddMenu("File", FileCommands);
            AddMenu("Edit", EditCommands);
            ToolStripMenuItem viewMenu = AddMenu("View", ViewCommands);
            ToolStripMenuItem skinMenu = new ToolStripMenuItem("Skins");
            AddItems(skinMenu, SkinCommands);
            viewMenu.DropDownItems.Add(skinMenu);
            ToolStripMenuItem actionMenu = AddMenu("Action", DocumentActionCommands);
            AddItems(actionMenu, ParticipantActionCommands);
            AddMenu("Help", HelpCommands);
            SetVisible(ParticipantActionCommands, false);
            this.Controls.Add(this.mainMenu);
            // Linked once every entry exists, because the presenter sets their state at once.
            this.presenter = new MenuViewPresenter(this);
        }

        public MenuViewPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }

        /// <summary>
        /// Checks the entry that shows the items marked for deletion.
        /// </summary>
        public bool MarkDeleted
        {
            set { SetChecked(CommandTypes.ViewShowItemsToBeDeleted, value); }
        }

        /// <summary>
        /// Checked state of the freeze entry.
        /// </summary>
        public bool FreezeStatus
        {
            get
            {
                ToolStripMenuItem item;
                return this.menuItems.TryGetValue(CommandTypes.Action_FreezeWorkspaceItems, out item) && item.Checked;
            }
            set { SetChecked(CommandTypes.Action_FreezeWorkspaceItems, value); }
        }

        public void EnableMenuItem(CommandTypes menuID, bool value)
        {
            ToolStripMenuItem item;
            if (this.menuItems.TryGetValue(menuID, out item))
            {
                item.Enabled = value;
            }
        }

        public void ShowMenuItem(CommandTypes menuID, bool value)
        {
            ToolStripMenuItem item;
            if (this.menuItems.TryGetValue(menuID, out item))
            {
                item.Visible = value;
            }
        }

        /// <summary>
        /// Disables the entries that work on an open exchange, until the actions of the next
        /// selection enable them again.
        /// </summary>
        public void ResetWorkspaceMenuitems()
        {
            foreach (CommandTypes command in EditCommands)
            {
                EnableMenuItem(command, false);
            }
            foreach (CommandTypes command in DocumentActionCommands)
            {
                EnableMenuItem(command, false);
            }
            foreach (CommandTypes command in ParticipantActionCommands)
            {
                EnableMenuItem(command, false);
            }
        }

        /// <summary>
        /// Shows the participant actions instead of the document actions, or the other way round.
        /// </summary>
        public void ToggleActionMenu(bool showParticipant)
        {
            SetVisible(ParticipantActionCommands, showParticipant);
            SetVisible(DocumentActionCommands, !showParticipant);
        }

        private ToolStripMenuItem AddMenu(string caption, CommandTypes[] commands)
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(caption);
            AddItems(menu, commands);
            this.mainMenu.Items.Add(menu);
            return menu;
        }

        private void AddItems(ToolStripMenuItem menu, CommandTypes[] commands)
        {
            foreach (CommandTypes command in commands)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(ILResources.GetEnumString(command));
                item.Tag = command;
                item.Click += new EventHandler(OnMenuItemClick);
                menu.DropDownItems.Add(item);
                this.menuItems[command] = item;
            }
        }

        private void SetVisible(CommandTypes[] commands, bool value)
        {
            foreach (CommandTypes command in commands)
            {
                ShowMenuItem(command, value);
            }
        }

        private void SetChecked(CommandTypes command, bool value)
        {
            ToolStripMenuItem item;
            if (this.menuItems.TryGetValue(command, out item))
            {
                item.Checked = value;
            }
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item != null && CommandItemClick != null)
            {
                CommandItemClick(this, new CommandItemClickEventArgs((CommandTypes)item.Tag));
            }
        }
    }
}
