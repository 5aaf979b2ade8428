/*
 * Fetches, maps and saves a workspace's footer, made of up to three text entries and five images,
 * by sending request objects through m_communicator and reading typed responses. Fetches build a
 * GetWorkspaceFooterRequest, then spread the returned WorkspaceFooter entries into fixed arrays
 * indexed by FooterOrderNo, downloading each image's bytes with a second request. Saves serialize
 * request objects to XML, place them in requestPro.Xml and send CREATE, UPDATE or DELETE requests;
 * SynchronizeFooterTextData sorts the caller's text slots into those three groups by TextId and
 * content. Every method reuses the shared requestPro field, creating it when null and overwriting
 * its WorkspaceId before sending. Server failures become a WSBCommunicationException with a mapped
 * error code and are passed to ILCException.HandleException.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.IO;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches the raw footer list for one workspace. It returns the response only when it
        /// holds at least one WorkspaceFooter entry. A failure response is reported through
        /// ILCException.HandleException, and in that case, as for a null response or an empty list,
        /// the method returns null, so the response-taking overloads below then produce default
        /// slots.
        /// </summary>
        private GetWorkspaceFooterResponse GetFooterData(AbstractWorkspace workspace)
        {
            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = null;

            // requestPro is shared by every request in this class, so it is created once and then
            // reused; each method overwrites the fields it needs before sending.
            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // getWorkSpaceID returns a string; long.Parse throws FormatException if it is not a
            // whole number and OverflowException if it exceeds the range of long, before any
            // request is sent.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();
            // The request reads requestPro here, so WorkspaceId must already be set before this
            // call.
            request.getWorkspaceFooter(requestPro);
            // The as cast gives null when Invoke returns null or a response of another type; the
            // checks below treat that like an empty result.
            GetWorkspaceFooterResponse response = m_communicator.Invoke(request) as GetWorkspaceFooterResponse;
          

            // Success needs the whole chain to be present and the footer array to have at least
            // one element; an empty array falls through to the failure check.
            if (response != null && response.workspaceFooterGetResponse!=null && response.workspaceFooterGetResponse.WorkspaceFooter!=null && response.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                m_GetWorkspaceFooterResponse = response;
            }
              else  if (response != null && response.failureResponse != null)
            {
                // Reached only when no footer entries came back and the server sent a failure
                // status; its message, code and subcode become a WSBCommunicationException.
                WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                string WSBErrorCode = response.failureResponse.m_status.code;
                string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                // The server code and subcode are mapped to a client error code under the Download
                // destination, which every method here uses, uploads included.
                failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                ILCException.HandleException(failure);
            }

            // Still null unless the success branch ran; this method does not throw the failure
            // itself.
            return m_GetWorkspaceFooterResponse;
        }


        /// <summary>
        /// Builds the three text slots from a response already fetched by GetFooterData, so text
        /// and images can share one round trip. A null or empty response yields the three default
        /// slots with only OrderNumber set.
        /// </summary>
        private FooterTextData[] GetFooterTextData(GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse)
        {
             // Slots exist for positions 1 to 3 even when the server returns fewer entries, so
             // callers can always index all three; unfilled slots keep HasData at its default.
             FooterTextData[] m_FooterTextData = new FooterTextData[3] ;
                                
            m_FooterTextData[0] = new FooterTextData();
            m_FooterTextData[0].OrderNumber = 1;
            m_FooterTextData[1] = new FooterTextData();
            m_FooterTextData[1].OrderNumber = 2;
            m_FooterTextData[2] = new FooterTextData();
            m_FooterTextData[2].OrderNumber = 3;

            // Same presence test as GetFooterData, repeated because this overload also accepts a
            // null response.
            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter workspaceFooter in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    // The == comparison is ordinal and case-sensitive, so only the exact type TEXT
                    // is taken and IMAGE or any other entries are skipped.
                    if (workspaceFooter.FooterType == "TEXT")
                    {
                        // FooterOrderNo is 1-based: "2" gives orderNumber 2 and fills index 1. A
                        // value below 1 or above 3 indexes outside the array and throws
                        // IndexOutOfRangeException, and a non-numeric value throws
                        // FormatException, ending the whole mapping.
                        int orderNumber = int.Parse(workspaceFooter.FooterOrderNo);
                        // If two TEXT entries share an order number, the later one in the server
                        // list overwrites the earlier one's fields. FooterId must parse as a long;
                        // this TextId later decides whether a slot is created, updated or deleted.
                        m_FooterTextData[orderNumber - 1].TextId = long.Parse(workspaceFooter.FooterId);
                        m_FooterTextData[orderNumber - 1].OrderNumber = orderNumber;                   
                        m_FooterTextData[orderNumber - 1].FooterText = workspaceFooter.FooterName;
                        m_FooterTextData[orderNumber - 1].FooterURLText = workspaceFooter.FooterURL;
                        m_FooterTextData[orderNumber - 1].HasData = true; //This takes care of Client side pointer. 
                    }
                }
            }

            // Always three non-null slots; only those matched by a TEXT entry carry server data.
            return m_FooterTextData;
        }

      

        /// <summary>
        /// Builds the five image slots from a fetched response and downloads each image's bytes
        /// with a separate request, so the number of round trips grows with the number of images
        /// that have an ImageId.
        /// </summary>
        private FooterImageData[] GetFooterImageData(GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse)
        {
            // Positions 1 to 5 are pre-created so every slot is non-null even when the server
            // returns no images.
            FooterImageData[] m_FooterImageData = new FooterImageData[5];
           
            m_FooterImageData[0] = new FooterImageData();
            m_FooterImageData[0].OrderNumber = 1; 
            m_FooterImageData[1] = new FooterImageData();
            m_FooterImageData[1].OrderNumber = 2;
            m_FooterImageData[2] = new FooterImageData();
            m_FooterImageData[2].OrderNumber = 3;
            m_FooterImageData[3] = new FooterImageData();
            m_FooterImageData[3].OrderNumber = 4;
            m_FooterImageData[4] = new FooterImageData();
            m_FooterImageData[4].OrderNumber = 5;


            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter workspaceFooter in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    // Only exact IMAGE entries fill these slots; TEXT entries in the same list are
                    // ignored here.
                    if (workspaceFooter.FooterType == "IMAGE")
                    {
                        // Maps order 1 to 5 onto index 0 to 4; for example FooterOrderNo "5" fills
                        // index 4, while 6 or 0 throws IndexOutOfRangeException.
                        int orderNumber = int.Parse(workspaceFooter.FooterOrderNo);                       
                        // long.Parse runs only when the entry has an ImageId, so an image entry
                        // with no ImageId keeps the default id and skips the download below.
                        if (!string.IsNullOrEmpty(workspaceFooter.ImageId))
                            m_FooterImageData[orderNumber - 1].ImageId  = long.Parse(workspaceFooter.ImageId );
                        // FooterOrderNo is parsed a second time, giving the same value as
                        // orderNumber.
                        m_FooterImageData[orderNumber - 1].OrderNumber = int.Parse(workspaceFooter.FooterOrderNo);
                        m_FooterImageData[orderNumber - 1].FooterImageTitle = workspaceFooter.ImageName;
                        
                        m_FooterImageData[orderNumber - 1].FooterImageURL = workspaceFooter.FooterURL;

                        
                        m_FooterImageData[orderNumber - 1].HasData = true; //This takes care of Client side pointer. 
                        
                        // The download request sends the ImageId as AttachmentId with the image
                        // type FOOTER.
                        if (!string.IsNullOrEmpty(workspaceFooter.ImageId))
                        {
                         // Downloading footer image from API                       
                            GetWorkspaceFooterImageRequest getWorkspaceFooterImageRequest = new GetWorkspaceFooterImageRequest();
                            getWorkspaceFooterImageRequest.AttachmentId = workspaceFooter.ImageId;
                            getWorkspaceFooterImageRequest.ImageType = "FOOTER";
                            // Passes the shared requestPro, whose WorkspaceId is whatever the most
                            // recent request in this class set.
                            getWorkspaceFooterImageRequest.getWorkspaceFooterImage(requestPro);
                            GetWorkspaceFooterImageResponse getWorkspaceFooterImageResponse = m_communicator.Invoke(getWorkspaceFooterImageRequest) as GetWorkspaceFooterImageResponse;
                         
                            // The try is entered after Invoke, so the finally releases the
                            // response's stream and connection whether the copy succeeds or
                            // throws.
                            try 
                            {
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.DataStream != null)
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        byte[] buf = new byte[1024];
                                        // Starting at 1 forces at least one Read; the loop ends
                                        // when Read returns 0, which marks the end of the stream.
                                        int count = 1;
                                        while (count > 0)
                                        {
                                            // Read may return fewer than 1024 bytes, so only count
                                            // bytes are copied; the final zero-length Write adds
                                            // nothing.
                                            count = getWorkspaceFooterImageResponse.DataStream.Read(buf, 0, buf.Length);
                                            ms.Write(buf, 0, count);
                                        }
                                        // For a 2500-byte image the reads return 1024, 1024, 452
                                        // and 0, and ToArray yields 2500 bytes. If DataStream is
                                        // null the slot gets no image bytes but keeps its metadata
                                        // and HasData.
                                        m_FooterImageData[orderNumber - 1].FooterImage = ms.ToArray();
                                     }
                                } 
                            }
                            finally
                            {
                                // Cleanup runs in order: the data stream, then the underlying
                                // response, then the response object itself, each only if present.
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.DataStream != null)
                                {
                                    getWorkspaceFooterImageResponse.DataStream.Close();
                                    // Clearing DataStream keeps later code on this response object
                                    // from reaching the closed stream.
                                    getWorkspaceFooterImageResponse.DataStream = null;
                                }
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.InternalResponse != null)
                                {
                                    getWorkspaceFooterImageResponse.InternalResponse.Close();
                                }
                                if (getWorkspaceFooterImageResponse != null)
                                {
                                    // Dispose runs last, after the stream and the underlying
                                    // response have been closed.
                                    getWorkspaceFooterImageResponse.Dispose();
                                }
                            }
                        }
                    }
                }
            }

           // Always five non-null slots; those without an IMAGE entry carry only their
           // OrderNumber.
           return m_FooterImageData;
        }

        /// <summary>
        /// Public entry that fetches the footer itself and maps the TEXT entries into three slots,
        /// combining the steps of GetFooterData and the private mapping overload. On a failure
        /// response it reports the error through ILCException.HandleException and still returns the
        /// three default slots rather than null.
        /// </summary>
        public FooterTextData[] GetFooterTextData(AbstractWorkspace workspace)
        {
            FooterTextData[] m_FooterTextData = new FooterTextData[3];

            m_FooterTextData[0] = new FooterTextData();
            m_FooterTextData[0].OrderNumber = 1;
            m_FooterTextData[1] = new FooterTextData();
            m_FooterTextData[1].OrderNumber = 2;
            m_FooterTextData[2] = new FooterTextData();
            m_FooterTextData[2].OrderNumber = 3;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // As in GetFooterData, a non-numeric workspace id throws here, so the caller gets the
            // exception rather than the default slots.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();
            request.getWorkspaceFooter(requestPro);
            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = m_communicator.Invoke(request) as GetWorkspaceFooterResponse;


            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter workspaceFooter in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    if (workspaceFooter.FooterType == "TEXT")
                    {
                        // Same 1-based mapping as the private overload: order 3 fills index 2, and
                        // an order outside 1 to 3 throws.
                        int orderNumber = int.Parse(workspaceFooter.FooterOrderNo);
                        m_FooterTextData[orderNumber - 1].TextId = long.Parse(workspaceFooter.FooterId);
                        m_FooterTextData[orderNumber - 1].OrderNumber = orderNumber;
                        m_FooterTextData[orderNumber - 1].FooterText = workspaceFooter.FooterName;
                        m_FooterTextData[orderNumber - 1].FooterURLText = workspaceFooter.FooterURL;
                        m_FooterTextData[orderNumber - 1].HasData = true; //This takes care of Client side pointer. 
                    }
                }
            }
            else 
                if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.failureResponse != null)
                {
                   // Reached only when the list was missing or empty and a failure status came
                   // back; a response that is null or carries neither leaves the defaults in place
                   // silently.
                   WSBCommunicationException failure = new WSBCommunicationException(m_GetWorkspaceFooterResponse.failureResponse.m_status.message);
                   string WSBErrorCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.code;
                   string WSBSubErrorCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.subcode;
                   failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                    ILCException.HandleException(failure);
                }

          // The pre-built slots are returned even after a failure was reported.
          return m_FooterTextData;
        }

        /// <summary>
        /// Public entry that fetches the footer and maps IMAGE entries into five slots, downloading
        /// image bytes as the private overload does; fetch failures are reported and the five
        /// default slots are returned.
        /// </summary>
        public FooterImageData[] GetFooterImageData(AbstractWorkspace workspace)
        {
            FooterImageData[] m_FooterImageData = new FooterImageData[5];

            m_FooterImageData[0] = new FooterImageData();
            m_FooterImageData[0].OrderNumber = 1;
            m_FooterImageData[1] = new FooterImageData();
            m_FooterImageData[1].OrderNumber = 2;
            m_FooterImageData[2] = new FooterImageData();
            m_FooterImageData[2].OrderNumber = 3;
            m_FooterImageData[3] = new FooterImageData();
            m_FooterImageData[3].OrderNumber = 4;
            m_FooterImageData[4] = new FooterImageData();
            m_FooterImageData[4].OrderNumber = 5;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();
            request.getWorkspaceFooter(requestPro);
            // The image downloads below reuse this same requestPro, so they go out with this
            // workspace's id.
            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = m_communicator.Invoke(request) as GetWorkspaceFooterResponse;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter workspaceFooter in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    if (workspaceFooter.FooterType == "IMAGE")
                    {
                        // Metadata is filled before the download, so a slot whose download returns
                        // no stream still has its title, URL and HasData set.
                        int orderNumber = int.Parse(workspaceFooter.FooterOrderNo);
                        if (!string.IsNullOrEmpty(workspaceFooter.ImageId))
                            m_FooterImageData[orderNumber - 1].ImageId = long.Parse(workspaceFooter.ImageId);
                        m_FooterImageData[orderNumber - 1].OrderNumber = int.Parse(workspaceFooter.FooterOrderNo);
                        m_FooterImageData[orderNumber - 1].FooterImageTitle = workspaceFooter.ImageName;
                        m_FooterImageData[orderNumber - 1].FooterImageURL = workspaceFooter.FooterURL;
                        m_FooterImageData[orderNumber - 1].HasData = true; //This takes care of Client side pointer. 

                        if (!string.IsNullOrEmpty(workspaceFooter.ImageId))
                        {
                            // Downloading footer image from API
                            GetWorkspaceFooterImageRequest getWorkspaceFooterImageRequest = new GetWorkspaceFooterImageRequest();
                            getWorkspaceFooterImageRequest.AttachmentId = workspaceFooter.ImageId;
                            getWorkspaceFooterImageRequest.ImageType = "FOOTER";
                            getWorkspaceFooterImageRequest.getWorkspaceFooterImage(requestPro);
                            // One request per image that has an ImageId; a null result or one of
                            // another type skips the copy but still goes through the cleanup
                            // below.
                            GetWorkspaceFooterImageResponse getWorkspaceFooterImageResponse = m_communicator.Invoke(getWorkspaceFooterImageRequest) as GetWorkspaceFooterImageResponse;

                            try
                            {
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.DataStream != null)
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        byte[] buf = new byte[1024];
                                        int count = 1;
                                        while (count > 0)
                                        {
                                            count = getWorkspaceFooterImageResponse.DataStream.Read(buf, 0, buf.Length);
                                            ms.Write(buf, 0, count);
                                        }
                                        // Bytes are copied into the slot only after the whole
                                        // stream has been read.
                                        m_FooterImageData[orderNumber - 1].FooterImage = ms.ToArray();
                                    }
                                } 
                            }
                            finally
                            {
                                // Same release order as the private overload: stream, underlying
                                // response, then the response object.
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.DataStream != null)
                                {
                                    getWorkspaceFooterImageResponse.DataStream.Close();
                                    getWorkspaceFooterImageResponse.DataStream = null;
                                }
                                if (getWorkspaceFooterImageResponse != null && getWorkspaceFooterImageResponse.InternalResponse != null)
                                {
                                    getWorkspaceFooterImageResponse.InternalResponse.Close();
                                }
                                if (getWorkspaceFooterImageResponse != null)
                                {
                                    getWorkspaceFooterImageResponse.Dispose();
                                }
                            }
                        }
                    }
                }
            }
            else
                if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.failureResponse != null)
                {
                   WSBCommunicationException failure = new WSBCommunicationException(m_GetWorkspaceFooterResponse.failureResponse.m_status.message);
                   string WSBErrorCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.code;
                   string WSBSubErrorCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.subcode;
                   // Error mapping uses the Download destination, as every method in this class
                   // does.
                   failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                    ILCException.HandleException(failure);
                }

            // Returned whether the fetch succeeded, failed or came back empty.
            return m_FooterImageData;
        }

        /// <summary>
        /// Sends one CREATE request carrying every new text footer in the array. Null or empty
        /// input returns without contacting the server; a failure response is reported, then thrown
        /// to the caller.
        /// </summary>
        private void CreateFooterText(FooterTextData[] footerTextDatas, AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;
            if (footerTextDatas.Length <= 0)
                return;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            // WorkspaceId is set both on requestPro and, as a string, in the serialized request
            // body below.
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            UpdateWorkspaceFooterTextRequest m_UploadWorkspaceFooterTextRequest = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.CREATE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();
            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();
            // The array is sized to the input length while count advances only for non-null
            // entries, so skipped nulls leave trailing elements null.
            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText[footerTextDatas.Length];
            int count = 0;
            foreach (FooterTextData footerTextData in footerTextDatas)
            {
                if (footerTextData == null)
                    continue;
                
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count] = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText();
                // No FooterId is sent because these entries have no server id yet; the position
                // travels as FooterOrderNo.
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterOrderNo = footerTextData.OrderNumber.ToString();
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterText = footerTextData.FooterText;
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterURL = footerTextData.FooterURLText;
                count++;
            }


            // The request object is serialized to XML and trimmed into requestPro.Xml; this must
            // happen before updateWorkspaceFooterText reads requestPro.
            string strXmlRequest = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));
            requestPro.Xml = strXmlRequest.Trim();


            m_UploadWorkspaceFooterTextRequest.updateWorkspaceFooterText(requestPro);
            UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(m_UploadWorkspaceFooterTextRequest) as UpdateWorkspaceFooterTextResponse;
            // Success is judged only by workspaceFooterTextResponse being present. A null
            // response, or one with neither result nor failure status, returns silently without an
            // error.
            if (response == null || response.workspaceFooterTextResponse == null)
            {
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string WSBErrorCode = response.failureResponse.m_status.code;
                    string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                    failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                    ILCException.HandleException(failure);
                    // Unlike the fetch methods, the save methods both report and throw, so
                    // SynchronizeFooterTextData can catch the failure.
                    throw failure;
                }
            }
        }

        /// <summary>
        /// Sends one UPDATE request for text footers that already have a server id, carrying their
        /// new text, URL and order.
        /// </summary>
        private void UpdateFooterText(FooterTextData[] footerTextDatas, AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;
            if (footerTextDatas.Length <= 0)
                return;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            UpdateWorkspaceFooterTextRequest m_UploadWorkspaceFooterTextRequest = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.UPDATE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();
            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();
            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText[footerTextDatas.Length];
            int count = 0;
            // Every entry is copied in order with no gaps, so each entry must be non-null.
            foreach (FooterTextData footerTextData in footerTextDatas)
            {
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count] = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText();
                // TextId goes out as FooterId so the server can match the existing footer.
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterId = footerTextData.TextId.ToString();
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterOrderNo = footerTextData.OrderNumber.ToString();
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterText = footerTextData.FooterText;
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterURL = footerTextData.FooterURLText;
                count++;
            }


            //Update/Create workspace footer API
            string strXmlRequest = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));
            requestPro.Xml = strXmlRequest.Trim();

            m_UploadWorkspaceFooterTextRequest.updateWorkspaceFooterText(requestPro);

            UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(m_UploadWorkspaceFooterTextRequest) as UpdateWorkspaceFooterTextResponse;
            // Same outcome rule as CreateFooterText: only an explicit failure response raises an
            // exception.
            if (response == null || response.workspaceFooterTextResponse == null)
            {
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string WSBErrorCode = response.failureResponse.m_status.code;
                    string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                    failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                    ILCException.HandleException(failure);
                    throw failure;
                }
            }
        }

        /// <summary>
        /// Sends one DELETE request listing the server ids of footers whose text and URL were both
        /// cleared.
        /// </summary>
        private void DeleteFooterText(FooterTextData[] footerTextDatas, AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;
            if (footerTextDatas.Length <= 0)
                return;

            if (requestPro == null)
            {
                requestPro = new RequestProperty();
            }
            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            UpdateWorkspaceFooterTextRequest m_UploadWorkspaceFooterTextRequest = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.DELETE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();
            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();
            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText[footerTextDatas.Length];
            int count = 0;
            foreach (FooterTextData footerTextData in footerTextDatas)
            {
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count] = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.WorkspaceFooterText();
                // Only FooterId is filled; order, text and URL are left unset in the delete body.
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[count].FooterId = footerTextData.TextId.ToString();
                count++;
            }


            //Delete workspace footer API
            string strXmlRequest = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));
            requestPro.Xml = strXmlRequest.Trim();

            m_UploadWorkspaceFooterTextRequest.updateWorkspaceFooterText(requestPro);
            UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(m_UploadWorkspaceFooterTextRequest) as UpdateWorkspaceFooterTextResponse;
            // A failure status is reported and thrown; a missing response passes silently.
            if (response == null || response.workspaceFooterTextResponse == null)
            {
                if (response != null && response.failureResponse != null)
                {
                    WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                    string WSBErrorCode = response.failureResponse.m_status.code;
                    string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                    failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                    ILCException.HandleException(failure);
                    throw failure;
                }
            }
        }

        /// <summary>
        /// Splits the caller's text slots into create, delete and update groups and sends each
        /// group as one request, in that order. Each step runs in its own try block, so a failure
        /// in one does not stop the others; after all three, the last caught exception is rethrown.
        /// </summary>
        public void SynchronizeFooterTextData(FooterTextData[] footerTextDatas, AbstractWorkspace workspace)
        {   
            bool exceptionFlag = false;
            Exception updateException = null;

            if (footerTextDatas == null)
                return;

            try
            {
                // New means TextId 0 with some text or URL. For slots {0,"A"}, {7,"",""} and
                // {9,"B"}, the first is created, id 7 is deleted and id 9 is updated. A slot with
                // TextId 0 and both fields empty matches no group and is left untouched.
                FooterTextData[] newFooterTextData = Array.FindAll(footerTextDatas, delegate(FooterTextData fTextData) { return ((fTextData.TextId == 0) && ((!string.IsNullOrEmpty(fTextData.FooterText)) || (!string.IsNullOrEmpty(fTextData.FooterURLText)))); });
                // An empty result is fine: CreateFooterText returns before sending when the array
                // is empty.
                CreateFooterText(newFooterTextData, workspace); 
            }
            catch (Exception ex)
            {   
               exceptionFlag = true;
               updateException = ex;
            }

            try
            {
                // Delete means a server id with both text and URL null or empty.
                FooterTextData[] deleteTextData = Array.FindAll(footerTextDatas, delegate(FooterTextData fTextData) { return ((fTextData.TextId != 0) && (string.IsNullOrEmpty(fTextData.FooterText)) && (string.IsNullOrEmpty(fTextData.FooterURLText))); });
                DeleteFooterText(deleteTextData, workspace); 
            }
            catch (Exception ex)
            {
                exceptionFlag = true;
                updateException = ex;
            }

            try
            {
                // Update means a server id with text or URL present; among nonzero ids this is the
                // exact complement of the delete test, so every saved slot lands in one of the
                // two.
                FooterTextData[] updateTextData = Array.FindAll(footerTextDatas, delegate(FooterTextData fTextData) { return ((fTextData.TextId != 0) && (!string.IsNullOrEmpty(fTextData.FooterText) || (!string.IsNullOrEmpty(fTextData.FooterURLText)))); });
                UpdateFooterText(updateTextData, workspace); 
            }
            catch (Exception ex)
            {
                exceptionFlag = true;
                updateException = ex;
            }

            // If several steps failed, only the exception from the latest one is rethrown; each
            // was already passed to HandleException inside its save method.
            if (exceptionFlag)
            {
                if (updateException != null)
                    throw updateException;
            }
        }

        /// <summary>
        /// Uploads each image in the array with its own CREATE request. A failure on one image is
        /// reported and remembered, the loop goes on with the rest, and the last failure is thrown
        /// after the loop.
        /// </summary>
        private void CreateFooterImage(FooterImageData[] footerImageDatas, AbstractWorkspace workspace)
        {
            if (footerImageDatas == null)
                return;

            bool exceptionFlag = false;
            Exception updateException = null;
            foreach (FooterImageData footerImageData in footerImageDatas)
            {
                if (footerImageData == null)
                    continue;

                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                // WorkspaceId, FilePath and Xml are reassigned on each pass because requestPro is
                // shared across iterations.
                requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                UpdateWorkspaceFooterImageRequest m_uploadWorkspaceFooterImageRequest = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.CREATE);

                WorkspaceFooterImageRequest m_WorkspaceFooterImageRequest = new WorkspaceFooterImageRequest();


                m_WorkspaceFooterImageRequest.FooterOrderNo = footerImageData.OrderNumber.ToString();
                m_WorkspaceFooterImageRequest.FooterURL = footerImageData.FooterImageURL;
                // The local file path travels on requestPro rather than in the XML body.
                requestPro.FilePath = footerImageData.FooterImagePath;               

                string strXmlRequest = SerializeToXml(m_WorkspaceFooterImageRequest, typeof(WorkspaceFooterImageRequest));
                requestPro.Xml = strXmlRequest.Trim();

                // For a workspace that is itself newly added, the image goes up as the in-memory
                // FooterImage bytes with FooterImageTitle as the file name; otherwise
                // UpdateWorkspaceFooterImageWithAttachment builds the request from requestPro,
                // whose FilePath was set above.
                if (workspace.hasStatus(ChangeStatus.Added))
                {
                    requestPro.FileName = footerImageData.FooterImageTitle;
                    m_uploadWorkspaceFooterImageRequest.UpdateWorkspaceFooterImageWithContentBytes(requestPro, footerImageData.FooterImage);                                       
                }
                else
                {
                    m_uploadWorkspaceFooterImageRequest.UpdateWorkspaceFooterImageWithAttachment(requestPro);
                } 

                // A result counts as success when workspaceFooterTextResponse is present; a null
                // response without a failure status is not recorded.
                UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(m_uploadWorkspaceFooterImageRequest) as UpdateWorkspaceFooterTextResponse;
                if (response == null || response.workspaceFooterTextResponse == null)
                {
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                        string WSBErrorCode = response.failureResponse.m_status.code;
                        string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                        failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                        ILCException.HandleException(failure);
                        // Recording instead of throwing lets the remaining images still upload;
                        // only the last failure survives.
                        exceptionFlag = true;
                        updateException = failure;
                    }
                }
            }

            // Throws once, after every image has been attempted.
            if (exceptionFlag)
            {
                if (updateException != null)
                    throw updateException;
            }
        }

        /// <summary>
        /// Sends one UPDATE request per image, keyed by its ImageId, with the same
        /// collect-then-throw error handling as CreateFooterImage.
        /// </summary>
        private void UpdateFooterImage(FooterImageData[] footerImageDatas, AbstractWorkspace workspace)
        {
            if (footerImageDatas == null)
                return;

            bool exceptionFlag = false;
            Exception updateException = null;
            foreach (FooterImageData footerImageData in footerImageDatas)
            {
                if (footerImageData == null)
                    continue;


                if (requestPro == null)
                {
                    requestPro = new RequestProperty();
                }
                requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                UpdateWorkspaceFooterImageRequest m_uploadWorkspaceFooterImageRequest = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.UPDATE);

                WorkspaceFooterImageRequest m_WorkspaceFooterImageRequest = new WorkspaceFooterImageRequest();

                // ImageId is sent as FooterId so the existing server image is targeted.
                m_WorkspaceFooterImageRequest.FooterId = footerImageData.ImageId.ToString();
                m_WorkspaceFooterImageRequest.FooterOrderNo = footerImageData.OrderNumber.ToString();
                m_WorkspaceFooterImageRequest.FooterURL = footerImageData.FooterImageURL;
                requestPro.FilePath = footerImageData.FooterImagePath;               

                string strXmlRequest = SerializeToXml(m_WorkspaceFooterImageRequest, typeof(WorkspaceFooterImageRequest));
                requestPro.Xml = strXmlRequest.Trim();

                // With no FilePath the request is built by UpdateWorkspaceFooterImage from the XML
                // alone; with one, UpdateWorkspaceFooterImageWithAttachment is used.
                if (string.IsNullOrEmpty(requestPro.FilePath))
                {
                    m_uploadWorkspaceFooterImageRequest.UpdateWorkspaceFooterImage(requestPro);
                }
                else
                {
                    m_uploadWorkspaceFooterImageRequest.UpdateWorkspaceFooterImageWithAttachment(requestPro);
                }

                UpdateWorkspaceFooterTextResponse response = m_communicator.Invoke(m_uploadWorkspaceFooterImageRequest) as UpdateWorkspaceFooterTextResponse;
                if (response == null || response.workspaceFooterTextResponse == null)
                {
                    if (response != null && response.failureResponse != null)
                    {
                        WSBCommunicationException failure = new WSBCommunicationException(response.failureResponse.m_status.message);
                        string WSBErrorCode = response.failureResponse.m_status.code;
                        string WSBSubErrorCode = response.failureResponse.m_status.subcode;
                        failure.ErrorCode = CommonUtilities.ConvertWSBErrorCode(WSBErrorCode, WSBSubErrorCode, ErrorCodeDestination.Download);
                        ILCException.HandleException(failure);
                        // The failure is kept and the loop continues with the next image.
                        exceptionFlag = true;
                        updateException = failure;
                    }
                }
            }

            // After all images, the latest failure, if any, is thrown.
            if (exceptionFlag)
            {
                if (updateException != null)
                    throw updateException;
            }
        }
    }
}
