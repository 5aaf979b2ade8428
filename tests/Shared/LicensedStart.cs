using System;
using System.Runtime.CompilerServices;
using Xunit.Abstractions;
using Xunit.Sdk;

namespace ClientFixture
{
    /// <summary>
    /// The test framework of the assemblies that run Word and spreadsheet jobs behind the Aspose
    /// licence check. The program's helpers check the licence once, in a static constructor: a
    /// helper refused once (by an Update's report, say) stays refused for the whole process, so
    /// they make that check licensed as the assembly starts. The checks made on each call stay in
    /// force; a test sets the stand-in licensed for those itself.
    /// </summary>
    public class LicensedStart : XunitTestFramework
    {
        public LicensedStart(IMessageSink messageSink)
            : base(messageSink)
        {
            Aspose.LicenseFile.Licensed = true;
            try
            {
                foreach (string helper in new[] { "ExcelOperations.ExcelAsposeHelper, ExcelHelper", "PlatformFileSplit.ObjectImpl.WordAsposeHelper, PlatformFileSplit", "Lanvivio.Common.Utilities.AsposeConverter, Lanvivio.Common.Utilities" })
                {
                    Type type = Type.GetType(helper);
                    if (type != null)
                    {
                        RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                    }
                }
            }
            finally
            {
                Aspose.LicenseFile.Licensed = false;
            }
        }
    }
}
