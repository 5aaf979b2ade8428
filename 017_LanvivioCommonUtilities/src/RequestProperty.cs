using System;
using System.IO;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// The values a communicator request is built from: the ids it addresses, the payload XML or
    /// stream, and the provideContext and httpStatus flags sent with it.
    /// </summary>
    public class RequestProperty
    {
        public HTTPSTATUS HttpStatus { get; set; }

        public PROVIDECONTEXT ProvideContext { get; set; }

        /// <summary>
        /// HttpStatus by its member name.
        /// </summary>
        public string Httpstatus
        {
            get { return HttpStatus.ToString(); }
            set { HttpStatus = (HTTPSTATUS)Enum.Parse(typeof(HTTPSTATUS), value); }
        }

        /// <summary>
        /// ProvideContext by its member name.
        /// </summary>
        public string Providecontext
        {
            get { return ProvideContext.ToString(); }
            set { ProvideContext = (PROVIDECONTEXT)Enum.Parse(typeof(PROVIDECONTEXT), value); }
        }

        public string Xml { get; set; }

        public MemoryStream XMLAsMemoryStream { get; set; }

        public long WorkspaceId { get; set; }

        public string DealGroupId { get; set; }

        public long FolderId { get; set; }

        public long DocumentId { get; set; }

        public long WorkspaceUserId { get; set; }

        public string WorkspaceGroupId { get; set; }

        public string BatchID { get; set; }

        public long BatchSize { get; set; }

        public string FilePath { get; set; }

        public string FileName { get; set; }

        public string OperationType { get; set; }

        public string IncludeAllDocuments { get; set; }

        public string Version { get; set; }

        public string DeleteFolderContents { get; set; }

        public string WorkspaceAlertType { get; set; }

        public string Client { get; set; }
    }
}
