/*
 * Lists the item type names and maps a type name to localized UI text by building a resource key.
 * The name is upper-cased, its spaces become underscores and "TC_" is prefixed, so "Smart Folder"
 * looks up "TC_SMART_FOLDER".
 */
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common
{
    public static class TypeCollection
    {
        public static string GetTypeUIString(string type)
        {
            string typeKey = type.ToUpper();
            return ILResources.ILResources.GetString($"TC_{typeKey.Replace(' ', '_')}");
        }

        public static string FOLDER_TYPE = "File Folder";
        public static string PUBLICATION_TYPE = "Publication";
        public static string DOCUMENT_TYPE = "Document";
        public static string PLACEHOLDER_TYPE = "Placeholder";
        public static string ATTACHMENT_TYPE = "Attachment";
        public static string COMMENT_TYPE = "Comment";
        public static string SMART_FOLDER_TYPE = "Smart Folder";
}
}
