/*
 * Report output formats from 1; 0 names no member.
 */
namespace Lanvivio.Common.Utilities
{
    public enum ReportFormat
    {
        Excel = 1,
        CSV = 2,
        TSV = 3,
        REPORT_EXCELFORMAT = 4
    }
}
