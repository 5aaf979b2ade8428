using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using ClientFixture;
using DevExpress.XtraEditors;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Preferences;
using Lanvivio.Common.Utilities;
using Xunit;

namespace Session.Tests
{
    /// <summary>
    /// The options dialog as Edit › Options opens it in the main window.
    /// </summary>
    public partial class ApplicationTests
    {
        /// <summary>
        /// The dialog reads the transfer options from the config file beside the program that was
        /// started; the test domain has none, so an empty program is started from the program
        /// folder (it has no config file there, so those options stay off and are not written).
        /// </summary>
        private void StartProgramInProgramFolder()
        {
            if (Assembly.GetEntryAssembly() != null)
            {
                return;
            }
            AssemblyBuilder program = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Client"), AssemblyBuilderAccess.Save, server.Folder.Path);
            TypeBuilder type = program.DefineDynamicModule("Client", "Client.exe").DefineType("Program");
            MethodBuilder main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
            main.GetILGenerator().Emit(OpCodes.Ret);
            type.CreateType();
            program.SetEntryPoint(main);
            program.Save("Client.exe");
            AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(server.Folder.Path, "Client.exe"));
        }

        /// <summary>
        /// The save stamps the edited config into Template.dat beside the client's assembly, while
        /// the client reads the stamp in its working folder. For the step the two are one file; then
        /// the new stamp stays in the program folder and the one beside the assembly is put back.
        /// </summary>
        private void WithOneStamp(Action step)
        {
            string stamp = Path.Combine(server.Folder.Path, "Template.dat");
            string besideAssembly = Path.Combine(Path.GetDirectoryName(typeof(PreferencesView).Assembly.Location), "Template.dat");
            string kept = File.ReadAllText(besideAssembly);
            File.Copy(stamp, besideAssembly, true);
            File.Delete(stamp);
            try
            {
                using (Process link = Process.Start("ln", "-s \"" + besideAssembly + "\" \"" + stamp + "\""))
                {
                    link.WaitForExit();
                }
                step();
            }
            finally
            {
                string stamped = File.ReadAllText(besideAssembly);
                File.WriteAllText(besideAssembly, kept);
                File.Delete(stamp);
                File.WriteAllText(stamp, stamped);
            }
        }

        /// <summary>
        /// OK on the General tab saves the user's options in the user's local files and writes the
        /// auto-resume choice into the client's config file. The tab shows its own options (not the
        /// workspace settings) and its OK button in the window, clear of the other options.
        /// </summary>
        [Fact]
        public void PreferencesOkSavesTheUserOptionsAndAutoResume()
        {
            StartProgramInProgramFolder();
            Assert.Equal("false", BusinessConfiguration.GetConfigurationValueFromConfigFile("AutoResume"));
            bool shown = false;
            using (DialogWatcher watcher = new DialogWatcher())
            {
                watcher.Answer<PreferencesView>(view =>
                {
                    shown = true;
                    SimpleButton ok = (SimpleButton)view.Controls.Find("generalOK", true)[0];
                    Assert.True(ok.Visible && ok.Parent.ClientRectangle.Contains(ok.Bounds), "OK is not in the window");
                    Assert.DoesNotContain(ok.Parent.Controls.Cast<Control>(), c => c != ok && c.Visible && c.Bounds.IntersectsWith(ok.Bounds));
                    Assert.False(view.Controls.Find("arcWSLookupSettings", true)[0].Visible, "the workspace settings show on the General tab");
                    ((CheckEdit)view.Controls.Find("ChkAutoSaveSyncJobs", true)[0]).Checked = true;
                    ((CheckEdit)view.Controls.Find("CustomFieldsEnterCheckEdit", true)[0]).Checked = true;
                    WithOneStamp(() => ok.PerformClick());
                });
                Assert.True(window.Click(CommandTypes.Options), "Options is disabled");
                Assert.Empty(watcher.Messages);
            }

            Assert.True(shown);
            Assert.True(SessionServer.Client.User.RetrieveUserOption().DontShowCustomFieldDialogAgain);
            Assert.Equal("true", BusinessConfiguration.GetConfigurationValueFromConfigFile("AutoResume"));
            Assert.Equal("true", BusinessConfiguration.GetConfigurationValueFromConfigFile("SaveWorkspaceWhileSync"));
        }
    }
}
