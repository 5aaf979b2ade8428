namespace Lanvivio.Client.FileSplit.UI.Models
{
    /// <summary>
    /// Kinds of exchange shown in the workspace pickers; each value is the index of its image.
    /// </summary>
    public enum ExchangeType
    {
        ARC = 0,
        FiveX,
        ARCSecure,
        ARCHTMLVIEW,
        ARCHTMLVIEWSECURE
    }
}
