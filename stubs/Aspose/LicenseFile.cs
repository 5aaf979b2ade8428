// Stand-in for the Aspose licence check: it finds the licence file named to it and accepts none.
using System.Runtime.CompilerServices;

// Only the test assemblies that run the Word and spreadsheet jobs behind the check reach Licensed.
[assembly: InternalsVisibleTo("Permissions.Tests")]
[assembly: InternalsVisibleTo("FileSplitUI.Tests")]
[assembly: InternalsVisibleTo("Screens.Tests")]

namespace Aspose
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Looks for a licence file by name: as given, then in the program's folder, then beside this
    /// assembly. A missing file is an error, and so is a file that is there: the stand-in cannot check a
    /// licence's signature, so it accepts no licence.
    /// </summary>
    internal static class LicenseFile
    {
        /// <summary>
        /// Set by a test, and only from its own code, to run the work behind the check as a licensed
        /// installation does; no file, setting, argument or environment value sets it.
        /// </summary>
        internal static bool Licensed { get; set; }

        internal static void Find(string licenseName)
        {
            if (string.IsNullOrEmpty(licenseName))
            {
                throw new ArgumentNullException("licenseName");
            }

            if (Licensed)
            {
                return;
            }

            string[] candidates =
            {
                licenseName,
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, licenseName),
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), licenseName)
            };
            foreach (string candidate in candidates)
            {
                if (File.Exists(candidate))
                {
                    throw new InvalidOperationException("The license '" + candidate + "' cannot be verified.");
                }
            }

            throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
        }
    }
}
