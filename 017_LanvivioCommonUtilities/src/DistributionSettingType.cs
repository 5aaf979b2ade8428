/*
 * Lists the kinds of saved distribution setting. The members are numbered by position from zero,
 * so reordering them shifts every stored value.
 */
namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Kind of saved distribution setting.
    /// </summary>
    public enum DistributionSettingType
    {
        NameProductValueSetType,
        DocumentSettingsValueSetType,
        PostingSetting,
        Omhq,
        Ls2,
        Wizard,
        Query,
        MultiFolderDistribution,
        UserSetting,
        Default,
        Personalized,
        Distribution,
        WordExcel,
        PdfDelimited
    }
}
