// Stands in for PDFTron's pdftron.Common.PDFNetException.
namespace pdftron.Common
{
    using System;

    /// <summary>
    /// Raised when a PDF cannot be read, changed, drawn or written.
    /// </summary>
    [Serializable]
    public class PDFNetException : Exception
    {
        public PDFNetException(string message)
            : base(message)
        {
        }

        public PDFNetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
