/*
 * Holds the names of item types and turns a type name into a UI string by building a resource key
 * from it and looking that key up.
 */
using System;
using System.Text;

namespace Lanvivio.Common
{
    public static class TypeCollection
    {
        public static string FOLDER_TYPE = "File Folder";
        public static string PUBLICATION_TYPE = "Publication";
        public static string DOCUMENT_TYPE = "Document";
        public static string PLACEHOLDER_TYPE = "Placeholder";
        public static string ATTACHMENT_TYPE = "Attachment";
        public static string COMMENT_TYPE = "Comment";
        public static string SMART_FOLDER_TYPE = "Smart Folder";

        /*Map Item Types to their friendly UI strings for Export*/
        public static string GetTypeUIString(string type)
        {
            // Throws NullReferenceException when type is null.
            string UITypeString = type.ToUpper();

            // Builds the key by upper-casing and replacing spaces with underscores: "Smart Folder"
            // becomes "TC_SMART_FOLDER".
            return ILResources.ILResources.GetString(string.Format("TC_{0}", UITypeString.Replace(' ','_')));
        }
    }

}
