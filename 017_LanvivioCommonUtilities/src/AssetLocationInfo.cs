/*
 * Plain data holder for an asset's location, its search, download and access URLs, and a
 * smart-mount-point flag; it has no behavior of its own.
 */
using System.Xml.XPath;
using System.Xml.Serialization;

namespace Lanvivio.Common.Utilities
{
    public class AssetLocationInfo
    {
        public bool IsSmartMountPoint { get; set; }
        public string AssetLocation { get; set; }
        public string AssetSearchURL { get; set; }
        public string AssetDownloadURL { get; set; }
        public string AssetAccessURL { get; set; }

        public AssetLocationInfo()
        {
        }
    }
}
