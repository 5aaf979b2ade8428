using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GARRORIX.AdminSettings.Platform.ObjectImplementation;
using GARRORIX.AdminSettings.Platform.ObjectImplementation.Options;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.ConfigManagerUI.Views;
using Xunit;
using ClientFixture;

namespace Workspaces.Tests
{
    /// <summary>
    /// The participant-manager settings, opened from the main menu of the signed-in client.
    /// </summary>
    [Collection("Client")]
    public class ParticipantManagerSettingsTests
    {
        private readonly SignedInClient client;

        public ParticipantManagerSettingsTests(SignedInClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// A domain excluded on the domain page of the settings window is in the user's adapter
        /// file once OK is pressed.
        /// </summary>
        [Fact]
        public void AnExcludedDomainIsSavedForTheUserOnOk()
        {
            List<Exception> failures = new List<Exception>();
            List<string> boxes = new List<string>();
            string user = AbstractController.m_instance.User.Name;
            string folder = Environment.CurrentDirectory;
            // The window works in the program folder, as an installed client does, and keeps the
            // user's settings in the user folder that the shipped config names; sign-in makes that
            // folder, but this client keeps its user data in a folder of its own.
            Environment.CurrentDirectory = ProgramFolder.BinFolder;
            string userFolder = Path.GetDirectoryName(Stored(user).AdapterFile);
            bool userFolderExisted = Directory.Exists(userFolder);
            Directory.CreateDirectory(userFolder);
            Timer boxCloser = new Timer { Interval = 200 };
            // The window reports failures in plain message boxes; they are kept and closed.
            boxCloser.Tick += (sender, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
                {
                    boxes.Add(string.Join(" ", Screens.FindAll<Control>(box).Select(c => c.Text)));
                    box.Close();
                }
            };
            boxCloser.Start();
            try
            {
                using (new DialogWatcher().Answer<Lanvivio.ConfigManagerUI.MainForm>(Screens.Guarded<Lanvivio.ConfigManagerUI.MainForm>(failures, window =>
                {
                    TreeView options = Screens.FindAll<TreeView>(window).Single();
                    options.SelectedNode = options.Nodes.Cast<TreeNode>().Concat(options.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()))
                        .Single(n => n.Tag is DomainExclusionListView);
                    Application.DoEvents();
                    DomainExclusionListView page = (DomainExclusionListView)options.SelectedNode.Tag;
                    Screens.Field<TextBox>(page, "DomainTextBox").Text = "partner.example";
                    Screens.Field<Button>(page, "AddButton").PerformClick();
                    Screens.Field<Button>(window, "btnOk").PerformClick();
                })))
                {
                    Assert.True(Screens.Click(client, CommandTypes.ShowPMSettings), "settings entry disabled");
                }

                Assert.True(failures.Count == 0 && boxes.Count == 0, string.Join(Environment.NewLine, failures.Select(f => f.ToString()).Concat(boxes)));
                DomainExclusionOptions domains = (DomainExclusionOptions)Stored(user).GetAdapter().GetConfigOption(typeof(DomainExclusionOptions));
                Assert.Contains("PARTNER.EXAMPLE", domains.ExcludedEDomains);
            }
            finally
            {
                boxCloser.Dispose();
                if (!userFolderExisted)
                {
                    Directory.Delete(userFolder, true);
                }
                Environment.CurrentDirectory = folder;
            }
        }

        /// <summary>
        /// The user's participant-manager settings as the program loads them.
        /// </summary>
        private static AdapterProvider Stored(string user)
        {
            AdapterProvider provider = new AdapterProvider();
            provider.SetAdapterType(AdapterType.LDAP, user);
            return provider;
        }
    }
}
