/*
 * Source of splash agreement content; PDF_Or_DOCX is 0 and the default.
 */
namespace Lanvivio.Common
{
	public enum SplashAgreementSource
	{
		PDF_Or_DOCX,
		Image_And_Text
	}
}
