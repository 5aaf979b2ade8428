/*
 * Exception type for PDF conversion failures. It forwards each constructor to the base, where only
 * the two-argument form generates an Id.
 */
using System;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
    [Serializable]
    public class PDFConversionException : ILCBaseApplicationException
    {
        public PDFConversionException()
        { }
        public PDFConversionException(string message)
            : base(message)
        { }

        public PDFConversionException(string message, Exception ex)
            : base(message, ex)
        { }

        protected PDFConversionException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
    }
}
