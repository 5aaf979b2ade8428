// Stands in for the Excel interop Application and ApplicationClass: an Excel session without Excel.
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// An Excel session.
    /// </summary>
    public interface Application
    {
        Workbooks Workbooks { get; }

        Workbook ActiveWorkbook { get; }

        Sheets Worksheets { get; }

        int Hwnd { get; }

        string ProductCode { get; }

        bool Visible { get; set; }

        bool DisplayAlerts { get; set; }

        bool AskToUpdateLinks { get; set; }

        bool EnableEvents { get; set; }

        bool ShowStartupDialog { get; set; }

        bool ShowToolTips { get; set; }

        void Quit();
    }

    /// <summary>
    /// A session that opens and saves workbooks itself (with NPOI). It has no window, so Hwnd is
    /// 0, and no installed Office product, so ProductCode is empty.
    /// </summary>
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            this.Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }

        public Workbook ActiveWorkbook
        {
            get { return this.Workbooks.Active; }
        }

        /// <summary>
        /// The worksheets of the active workbook.
        /// </summary>
        public Sheets Worksheets
        {
            get { return this.ActiveWorkbook == null ? null : this.ActiveWorkbook.Worksheets; }
        }

        public int Hwnd
        {
            get { return 0; }
        }

        public string ProductCode
        {
            get { return string.Empty; }
        }

        public bool Visible { get; set; }

        public bool DisplayAlerts { get; set; }

        public bool AskToUpdateLinks { get; set; }

        public bool EnableEvents { get; set; }

        public bool ShowStartupDialog { get; set; }

        public bool ShowToolTips { get; set; }

        /// <summary>
        /// Closes every workbook without saving.
        /// </summary>
        public void Quit()
        {
            this.Workbooks.Close();
        }
    }
}
