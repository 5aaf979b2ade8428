using System;
using System.Data;
using System.IO;
using System.Reflection;
using Lanvivio.Common;
using Lanvivio.Platform.ObjectImpl.DataSource;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// A participant list from a comma-separated file: where its header line is found, and which
    /// line a chosen header row names the columns from. Line numbers count from the top of the
    /// file, blank lines included.
    /// </summary>
    [Collection("Platform")]
    public class CsvFileSourceTests
    {
        public CsvFileSourceTests()
        {
            PlatformProgram.SignIn("marek.olsen@northbank.example");
        }

        /// <summary>
        /// A source as loading leaves it when the header was found on headerLine: the header names
        /// the columns and the lines below it are the rows. Loading itself also opens a database
        /// provider connection, which this runtime lacks.
        /// </summary>
        private class LoadedCsv : CSVFileSource
        {
            public LoadedCsv(long headerLine, params string[][] lines)
            {
                DataTable table = new DataTable();
                foreach (string name in lines[0])
                {
                    table.Columns.Add(name);
                }
                for (int i = 1; i < lines.Length; i++)
                {
                    table.Rows.Add(lines[i]);
                }
                dataSet = new DataSet();
                dataSet.Tables.Add(table);
                dsColumnHeaderDifference = headerLine;
                ColumnHeaderRow = headerLine;
                FirstRowToImport = headerLine + 1;
                LastRow = headerLine + lines.Length - 1;
            }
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

        [Fact]
        public void ChosenHeaderLineBelowBlankLinesNamesTheColumns()
        {
            CSVFileSource source = new LoadedCsv(3,
                new[] { "Last Name", "EMail" },
                new[] { "Olsen", "marek.olsen@northbank.example" },
                new[] { "Berg", "ines.berg@northbank.example" },
                new[] { "Hale", "tom.hale@northbank.example" });

            Assert.Equal(Response.Failure, source.UpdateColumnHeaderRow(2).MainResponse);
            Assert.Equal(Response.Success, source.UpdateColumnHeaderRow(4).MainResponse);
            Assert.Equal(new[] { "Olsen", "marek.olsen@northbank.example" }, source.Headers);
            Assert.Equal(5, source.FirstRowToImport);
            Assert.Equal(Response.Success, source.UpdateColumnHeaderRow(6).MainResponse);
            Assert.Equal(new[] { "Hale", "tom.hale@northbank.example" }, source.Headers);
        }
    }
}
