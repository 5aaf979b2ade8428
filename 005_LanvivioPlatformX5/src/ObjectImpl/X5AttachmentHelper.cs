/*
 * Builds a new attachment from a file on disk. It returns null when the file does not exist or
 * when any step throws.
 */
using System;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    class X5AttachmentHelper
    {
        /// <summary>
        /// Create a temp attahcment
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="workspace"></param>
        /// <returns></returns>
        internal X5Attachment CreateAttachmentFromFilePath(string filePath, X5Workspace workspace)
        {
            X5Attachment attachment = null;
            try
            {
                FileInfo fileInfo = new FileInfo(filePath);
                if (fileInfo.Exists)
                {
                    attachment = new X5Attachment(workspace);
                    attachment.setDisplayType(TypeCollection.ATTACHMENT_TYPE);
                    // The stem and the extension are cleaned separately and joined with a dot: "my
                    // file.PDF" gives "my file" and "PDF". A file with no extension passes an
                    // empty string, which ValidateAttachmentName cannot take.
                    attachment.Name = attachment.ValidateAttachmentName(Path.GetFileNameWithoutExtension(fileInfo.FullName)) + "." + attachment.ValidateAttachmentName(Path.GetExtension(fileInfo.FullName).Replace(".", string.Empty));
                    // Assigned after Name so the ILname setter parses the cleaned name for an
                    // index prefix.
                    attachment.ILname = attachment.Name;
                    attachment.setSize(fileInfo.Length);
                    attachment.setLastUpdatedDate(DateTime.Now);
                    attachment.SysFilePath = fileInfo.FullName;
                    attachment.register(workspace.Id.WorkspaceId);
                    attachment.online();
                    // Created is set last, after register and online, so Compare reports the
                    // attachment as new.
                    attachment.setStatus(ChangeStatus.Created);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                // Errors are logged and turned into a null result instead of being thrown.
                attachment = null;
            }
            return attachment;
        }

    }
}
