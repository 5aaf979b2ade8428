namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Lookup category. It starts at one, so a default zero matches no category.
    /// </summary>
    public enum SystemCodesLookupsType
    {       
            Exchange =1 ,
            Groups =2,
            Folders =3,
            Permission = 4,
            Protection =5,
            AlertOption = 6,
            FoldersGroups = 7,
            ImportFileNamesInFolder = 8
    }
}
