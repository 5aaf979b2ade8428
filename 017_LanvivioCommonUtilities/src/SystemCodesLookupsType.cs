/*
 * Lookup categories numbered 1 to 29, so the default 0 names no member.
 */
namespace Lanvivio.Common.Utilities
{
    public enum SystemCodesLookupsType
    {       
            Exchange =1 ,
            Groups =2,
            Folders =3,
            Permission = 4,
            Protection =5,
            AlertOption = 6,
            FoldersGroups = 7,
            ImportFileNamesInFolder = 8,
            /// <summary>
            /// Folder (9) is separate from Folders (3); likewise Permission and Permissions, and
            /// FoldersGroups and FoldersAndGroups, each hold their own number.
            /// </summary>
            Folder = 9,
            Participants = 10,
            FileSplitExcelHeaders = 11,
            WorkspaceFileNameFormat = 12,
            AccessCode = 13,
            CategoryCode = 14,
            DeclarationCode = 15,
            DistributionType = 16,
            DistinguishedRecipientCode = 17,
            DocumentLevelCode = 18,
            DistinguishedRecipientSingleValue = 19,
            DocumentTypes = 20,
            Roles = 21,
            Users = 22,
            Cabinets = 23,
            /// <summary>
            /// All is 24, an ordinary value rather than a combination of the others.
            /// </summary>
            All = 24,
            DistributionSettings = 25,
            DistributionStatus = 26,
            Permissions = 27,
            ProtectionOption = 28,
            FoldersAndGroups = 29
    }
}
