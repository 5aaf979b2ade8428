using Lanvivio.Client.FileSplit.UI.Properties;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Lanvivio.Client.FileSplit.UI
{
    /// <summary>
    ///  Contains the main entry point for the application.
    /// </summary>
    static class Program
    {
        /// <summary>
        ///  Main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {                       
            // Visual styles and the text rendering default must be set before any window is
            // created; the second call throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
                       
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;
            // Localized strings such as the form titles are looked up in this culture.
            Resources.Culture = System.Globalization.CultureInfo.CurrentCulture;
            Application.CurrentCulture = System.Globalization.CultureInfo.CurrentCulture;

            // The message loop ends when this form closes.
            Application.Run(new CreateNewDistributionView());
        }
    }
}
