/*
 * Holds one process-wide access token string, empty until assigned.
 */
namespace Lanvivio.Platform.X5.PlatformX5WebProxies
{
    public class ProxyExtensions
    {
        public static string IAMAccessToken { get; set; } = string.Empty;
    }
}
