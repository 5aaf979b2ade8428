/*
 * Pairs a local entity with an IL entity for a comparison report, each side recorded as an entity
 * type and a path string.
 */
namespace Lanvivio.Common.BusinessObject
{
    public enum ComparisonReportEntityType
    {
        File,
        Folder,
        Document
    }

    public struct ComparisonReportEntry
    {
        public ComparisonReportEntityType LocalEntityType;
        public string LocalEntityPath;
        public ComparisonReportEntityType ILEntityType;
        public string ILEntityPath;
    }
}
