/*
 * Builds the main menu strip from fixed arrays of commands, one entry per command. It keeps a map
 * from command to entry so the rest of the client can enable, show and check entries by command
 * alone. Every click becomes CommandItemClick, carrying the command stored in the entry's Tag.
 * Document and participant actions share the Action menu, and only one set is visible at a time:
 * participant entries start hidden, and ToggleActionMenu switches between the two sets. The arrays
 * also define the groups that ResetWorkspaceMenuitems disables.
 */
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
        /// <summary>
        /// Entries appear in array order, and each caption is the resource text of its command.
        /// </summary>
        private static readonly CommandTypes[] FileCommands =
        {
            CommandTypes.Save, CommandTypes.UpdateWorkspace, CommandTypes.Download, CommandTypes.File_Import_ExcelTemplate,
            CommandTypes.Print, CommandTypes.ShowPDFViewer, CommandTypes.ExitWorkspaceBuilder
        };

        private static readonly CommandTypes[] EditCommands =
        {
            CommandTypes.Undo, CommandTypes.Redo, CommandTypes.Cut, CommandTypes.Copy, CommandTypes.Paste,
            CommandTypes.Delete, CommandTypes.DoNotDelete, CommandTypes.NewFolder, CommandTypes.NewPublication,
            CommandTypes.NewPlaceholder, CommandTypes.IndexFolderandContents, CommandTypes.DoNotIndexFolderandContents,
            CommandTypes.DocumentViewOptions, CommandTypes.Options
        };

        private static readonly CommandTypes[] ViewCommands =
        {
            CommandTypes.RefreshWorkspaceList, CommandTypes.ShowItemsToBeDeleted, CommandTypes.TableOfContents,
            CommandTypes.ShowComputerView, CommandTypes.ViewDistributions, CommandTypes.ProcessingOn, CommandTypes.ProcessingOff
        };

        /// <summary>
        /// Added as a Skins submenu at the end of the View menu.
        /// </summary>
        private static readonly CommandTypes[] SkinCommands =
        {
            CommandTypes.SkinItemCaramel, CommandTypes.SkinItemBlack, CommandTypes.SkinItemImaginary, CommandTypes.SkinItemAsphalt, CommandTypes.SkinItemBlue,
            CommandTypes.SkinItemLilian, CommandTypes.SkinItemMoneyTwins
        };

        /// <summary>
        /// These and the participant actions below all go into one Action menu.
        /// </summary>
        private static readonly CommandTypes[] DocumentActionCommands =
        {
            CommandTypes.NewExchange, CommandTypes.NewExchangeFromExisting, CommandTypes.CopyDocumentWizard, CommandTypes.ViewUpdateExchangeSettings,
            CommandTypes.FreezeWorkspaceItems, CommandTypes.Action_Update_Menu, CommandTypes.EditPublicationSettings,
            CommandTypes.Action_SetPermissionsMenuItem, CommandTypes.SetPermissionToNewContent, CommandTypes.SetDocumentCreationRights,
            CommandTypes.GroupPermissionManager, CommandTypes.Action_ConfigureCustomFields_Menu, CommandTypes.EditCustomFieldValues,
            CommandTypes.ConfigureCustomFields, CommandTypes.EditExchangeCustomFieldValues, CommandTypes.BulkAddParticipants,
            CommandTypes.Action_ImportTemplate, CommandTypes.ActionDownloadWizard, CommandTypes.LaunchUploadComparisonTool
        };

        private static readonly CommandTypes[] ParticipantActionCommands =
        {
            CommandTypes.AddGroup, CommandTypes.AddParticipant, CommandTypes.EditParticipant, CommandTypes.RemoveParticipant,
            CommandTypes.UnDelete, CommandTypes.CopyParticipant, CommandTypes.PasteParticipant,
            CommandTypes.BulkSyncParticipants, CommandTypes.BulkAddGroups, CommandTypes.ExportParticipants, CommandTypes.SetPermission,
            CommandTypes.ShowPMSettings
        };

        private static readonly CommandTypes[] HelpCommands =
        {
            CommandTypes.WorkspaceBuilderHelp, CommandTypes.GettingStarted, CommandTypes.GettingStartedArc,
            CommandTypes.ContactLanviVioSupport, CommandTypes.SendErrorLog, CommandTypes.CheckForUpdates, CommandTypes.AboutWorkspaceBuilder
        };

        private readonly MenuStrip mainMenu;
        /// <summary>
        /// Filled by AddItems, so a command is found only if it is listed in one of the arrays. The
        /// top menus and the Skins submenu are not in it.
        /// </summary>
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
            // Participant actions start hidden, so the Action menu first shows the document
            // actions.
            SetVisible(ParticipantActionCommands, false);
            // The freeze and show-deleted entries are toggles; the presenter sends their new checked state.
            this.menuItems[CommandTypes.FreezeWorkspaceItems].CheckOnClick = true;
            // Unlike the TryGetValue lookups elsewhere, the indexer needs both commands to be
            // present in the arrays above.
            this.menuItems[CommandTypes.ShowItemsToBeDeleted].CheckOnClick = true;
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
            // Only sets the check mark; it raises no click.
            set { SetChecked(CommandTypes.ShowItemsToBeDeleted, value); }
        }

        /// <summary>
        /// Checked state of the freeze entry.
        /// </summary>
        public bool FreezeStatus
        {
            get
            {
                ToolStripMenuItem item;
                // False when the entry is missing or unchecked.
                return this.menuItems.TryGetValue(CommandTypes.FreezeWorkspaceItems, out item) && item.Checked;
            }
            set { SetChecked(CommandTypes.FreezeWorkspaceItems, value); }
        }

        public void EnableMenuItem(CommandTypes menuID, bool value)
        {
            ToolStripMenuItem item;
            // Unknown commands are ignored silently, so callers can pass any command.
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
            // Only Edit, document action and participant action entries are touched; File, View
            // and Help entries keep their state.
            foreach (CommandTypes command in EditCommands)
            {
                // The options are the user's, not the exchange's.
                EnableMenuItem(command, command == CommandTypes.Options);
            }
            foreach (CommandTypes command in DocumentActionCommands)
            {
                // Copy Doc follows the network state, which the network notices set.
                if (command != CommandTypes.CopyDocumentWizard)
                {
                    EnableMenuItem(command, false);
                }
            }
            foreach (CommandTypes command in ParticipantActionCommands)
            {
                // The participant-manager settings are the user's too; no action turns them on again.
                EnableMenuItem(command, command == CommandTypes.ShowPMSettings);
            }
        }

        /// <summary>
        /// Shows the participant actions instead of the document actions, or the other way round.
        /// </summary>
        public void ToggleActionMenu(bool showParticipant)
        {
            // Both sets live in the Action menu, so this swaps what it shows; the enabled state of
            // each entry is left as it was.
            SetVisible(ParticipantActionCommands, showParticipant);
            SetVisible(DocumentActionCommands, !showParticipant);
        }

        private ToolStripMenuItem AddMenu(string caption, CommandTypes[] commands)
        {
            // Returns the top entry so callers can add a submenu or more items to it.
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
                // The command is kept in Tag and read back on click, so one handler serves every
                // entry.
                item.Tag = command;
                item.Click += new EventHandler(OnMenuItemClick);
                menu.DropDownItems.Add(item);
                // The indexer overwrites, so a command listed twice would get two entries but only
                // the last one would be reachable by command.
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
                // The handler is attached only to entries made in AddItems, so Tag always holds a
                // CommandTypes here.
                CommandItemClick(this, new CommandItemClickEventArgs((CommandTypes)item.Tag));
            }
        }
    }
}
