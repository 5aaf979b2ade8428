/*
 * Wraps the state of a single document download and exposes its error, progress, location and
 * document details as read-only properties. Each read forwards to the core
 * IDownloadDocumentResponse, so a caller polling Percentage or Status sees whatever the core holds
 * at that moment. The core must be an IDownloadDocumentResponse or every property throws.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class DownloadDocumentResponseSurrogate : AbstractSurrogate, IDownloadDocumentResponse 
	{
        public DownloadDocumentResponseSurrogate()
    	{    
    	}

    	public DownloadDocumentResponseSurrogate( IDownloadDocumentResponse core ) : base(core)
    	{
    	}

    	/// <summary>
    	/// The cast uses as, so a null or mismatched core returns null and the property access then
    	/// throws NullReferenceException.
    	/// </summary>
    	private  IDownloadDocumentResponse getCore() 
        {
    		return core as IDownloadDocumentResponse;
    	}

        public string ErrorCode
        {
            get { return getCore().ErrorCode; }
        }

        public string ErrorMessage
        {
            get { return getCore().ErrorMessage; }
        }

        public int Percentage
        {
            // The value is read live on each access, and nothing here clamps or rounds it.
            get { return getCore().Percentage; }
        }

        public ProcessingStatus Status
        {
            get { return getCore().Status; }
        }

        public string DownloadPath
        {
            get { return getCore().DownloadPath; }
        }

        public string DocumentId
        {
            get { return getCore().DocumentId; }
        }

        public string WorkspaceId
        {
            get { return getCore().WorkspaceId; }
        }

        public string DocumentName
        {
            get { return getCore().DocumentName; }
        }

        public long DocumentSize
        {
            // Size comes from the core as a long, with no unit conversion here.
            get { return getCore().DocumentSize; }
        }

        public string VersionNumber
        {
            get { return getCore().VersionNumber; }
        }

        public bool IsIRMProtected
        {
            get { return getCore().IsIRMProtected; }
        }
    }
}
