/*
 * Checks that SaveAsInstanceFieldValuesOf copies chosen download settings onto another
 * FileDownloadOptions, except the send-email-after-downloads flag, which keeps the target's own
 * value.
 */
using Lanvivio.Common.BusinessObject;
using Xunit;

namespace Common.Tests
{
    public class FileDownloadOptionsTests
    {
        [Fact]
        public void SavedOptionsAreCopiedExceptTheEmailChoice()
        {
            FileDownloadOptions chosen = new FileDownloadOptions();
            chosen.localFolderPath = "C:\\Downloads";
            chosen.downloadFileOverwriteOptions = DownloadFileOverwriteOptions.Overwrite;
            chosen.keepDownloadedFiles = false;
            chosen.OnlyDownLoadFileExtensions = new[] { "pdf" };
            chosen.send_email_after_downloads = true;

            FileDownloadOptions current = new FileDownloadOptions();
            current.SaveAsInstanceFieldValuesOf(chosen);

            Assert.Equal("C:\\Downloads", current.localFolderPath);
            Assert.Equal(DownloadFileOverwriteOptions.Overwrite, current.downloadFileOverwriteOptions);
            Assert.False(current.keepDownloadedFiles);
            // Same, not Equal: the target holds the very array of the source, so a later change to
            // its contents shows through both objects.
            Assert.Same(chosen.OnlyDownLoadFileExtensions, current.OnlyDownLoadFileExtensions);
            // The source had this flag on, so false here shows it was not copied.
            Assert.False(current.send_email_after_downloads);
        }
    }
}
