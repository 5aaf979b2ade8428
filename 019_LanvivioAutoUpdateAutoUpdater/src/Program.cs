/*
 * Starts the Windows Forms updater on an STA thread, applies a culture name when one is set, then
 * runs MainWindow's message loop until that window closes.
 */
namespace Lanvivio.AutoUpdate.AutoUpdater
{
    using System;
    using System.Globalization;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        [STAThread]
        private static void Main(string[] Args)
        {
            string str = string.Empty;
            // Both settings must precede creating any window, since
            // SetCompatibleTextRenderingDefault throws once a window exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (!string.IsNullOrEmpty(str))
            {
                CultureInfo culture = new CultureInfo(str);
                AutoPatcherV2.Properties.Resources.Culture = culture;
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = culture;
            }
            Application.Run(new MainWindow());
        }
    }
}
