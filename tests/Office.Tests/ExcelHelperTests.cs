using System;
using System.Data;
using System.IO;
using NPOI.POIFS.FileSystem;
using Xunit;

namespace Office.Tests
{
    /// <summary>
    /// Reading the sheets and the header row of a data file through ExcelHelper, as the
    /// distribution wizard and the imports do.
    /// </summary>
    public class ExcelHelperTests
    {
        /// <summary>
        /// The spreadsheet component is licensed from Aspose.Total.lic beside the program before
        /// any file is read; the project ships no such file, so reading stops there.
        /// </summary>
        [Fact]
        public void ReadingSheetsNeedsTheComponentLicenceFile()
        {
            string csv = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv, "Code,Name\r\nA1,Ann\r\n");
            try
            {
                TypeInitializationException error = Assert.Throws<TypeInitializationException>(() => ExcelHelper.ExcelHelper.GetExcelSheetNames(csv));
                FileNotFoundException missing = Assert.IsType<FileNotFoundException>(error.InnerException);
                Assert.Equal("Aspose.Total.lic", missing.FileName);
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void HeaderRowZeroTakesTheColumnNamesOfTheFirstReadAndKeepsThem()
        {
            DataSet first = Sheet(new[] { "Code", "Name" }, new object[] { "A1", "Ann" });
            string[] original = null;

            string[] headers = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(first, 0, ref original);
            string[] again = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(Sheet(new[] { "Other" }, new object[] { "x" }), 0, ref original);

            Assert.Equal(new[] { "Code", "Name" }, headers);
            Assert.Same(headers, again);
        }

        [Fact]
        public void HeaderRowNumberReadsThatRowAndNamesBlankCellsByPosition()
        {
            DataSet sheet = Sheet(new[] { "F1", "F2", "F3" }, new object[] { "title", string.Empty, string.Empty }, new object[] { "Code", DBNull.Value, "Name" });
            string[] original = null;

            string[] headers = ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(sheet, 2, ref original);

            Assert.Equal(new[] { "Code", "F2", "Name" }, headers);
            Assert.Null(original);
        }

        [Fact]
        public void AnEmptySheetHasNoHeaders()
        {
            string[] original = null;

            Assert.Null(ExcelHelper.ExcelHelper.GetExcelSheetColumnHeaders(Sheet(new[] { "Code" }), 0, ref original));
        }

        [Theory]
        [InlineData("F100", true)]
        [InlineData("F101", false)]
        [InlineData("", false)]
        public void OnlyPositionalNamesUpToF100MarkAColumnWithoutHeader(string name, bool empty)
        {
            Assert.Equal(empty, ExcelHelper.ExcelHelper.IsEmptyColumn(name));
        }

        [Fact]
        public void AWorkbookThatNeedsAPasswordToOpenIsReportedAsProtected()
        {
            string xlsx = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xlsx");
            POIFSFileSystem encrypted = new POIFSFileSystem();
            encrypted.CreateDocument(new MemoryStream(new byte[64]), "EncryptionInfo");
            encrypted.CreateDocument(new MemoryStream(new byte[64]), "EncryptedPackage");
            using (FileStream file = File.Create(xlsx))
            {
                encrypted.WriteFileSystem(file);
            }

            try
            {
                Assert.True(ExcelOperations.ExcelHelper.IsFilePasswordProtected(xlsx));
            }
            finally
            {
                File.Delete(xlsx);
            }
        }

        private static DataSet Sheet(string[] columns, params object[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }

            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }

            DataSet set = new DataSet();
            set.Tables.Add(table);
            return set;
        }
    }
}
