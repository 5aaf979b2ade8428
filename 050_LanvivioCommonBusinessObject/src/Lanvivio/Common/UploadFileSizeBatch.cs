/*
 * Three file-size bands named by their MB ranges; Size_0To5MB is the default.
 */
namespace Lanvivio.Common
{
	public enum UploadFileSizeBatch
	{
		Size_0To5MB,
		Size_5To20MB,
		Size_Over_20MB
	}
}
