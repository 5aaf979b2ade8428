// Finds the licence file named to the Aspose License stand-ins.
namespace Aspose
{
    using System;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Looks for a licence file by name: as given, then in the program's folder, then beside this
    /// assembly. A missing file is an error; a file that is there grants nothing beyond not failing.
    /// </summary>
    internal static class LicenseFile
    {
        internal static void Find(string licenseName)
        {
            if (string.IsNullOrEmpty(licenseName))
            {
                throw new ArgumentNullException("licenseName");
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
                    File.ReadAllBytes(candidate);
                    return;
                }
            }

            throw new FileNotFoundException("Cannot find license '" + licenseName + "'.", licenseName);
        }
    }
}
