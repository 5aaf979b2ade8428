using System;
using System.Data;
using System.IO;
using System.Reflection;
using Lanvivio.Platform.ObjectImpl.DataSource;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// A participant list from a comma-separated file: where its header line is found. Line
    /// numbers count from the top of the file, blank lines included.
    /// </summary>
    [Collection("Platform")]
    public class CsvFileSourceTests
    {
        public CsvFileSourceTests()
        {
            PlatformProgram.SignIn("marek.olsen@northbank.example");
        }

        [Fact]
        public void HeaderInQuotesIsFoundOnItsLine()
        {
            string file = Path.Combine(Environment.CurrentDirectory, "participants-" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(file, "\r\n\"Last Name\",\"EMail\"\r\n\"Olsen\",\"marek.olsen@northbank.example\"\r\n");
            DataTable header = new DataTable();
            header.Columns.Add("Last Name");
            header.Columns.Add("EMail");
            object[] arguments = { file, header.Columns, 0L, null };

            object address = typeof(CSVHelper).GetMethod("FindColumnHeaders", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, arguments);

            Assert.Equal("R2C1", address);
            Assert.Equal("Last Name", arguments[3]);
        }
    }
}
