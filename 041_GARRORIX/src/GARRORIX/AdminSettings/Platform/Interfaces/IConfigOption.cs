namespace GARRORIX.AdminSettings.Platform.Interfaces
{
    /// <summary>
    /// One group of settings held in an adapter. Each group is found by its concrete type, so the
    /// contract itself carries no members.
    /// </summary>
    public interface IConfigOption
    {
    }
}
