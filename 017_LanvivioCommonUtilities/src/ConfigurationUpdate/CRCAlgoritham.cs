namespace Lanvivio.Common.Utilities.ConfigurationUpdate
{
    /// <summary>
    /// The CRC-32 the updater stamps into Template.dat, under the name the client code uses: the
    /// config file is accepted only while Template.dat holds this value for it.
    /// </summary>
    public class CRCAlgoritham
    {
        public static uint FileCRC(string filePath)
        {
            return Lanvivio.AutoUpdate.AutoPatcher.Properties.CRCAlgoritham.FileCRC(filePath);
        }
    }
}
