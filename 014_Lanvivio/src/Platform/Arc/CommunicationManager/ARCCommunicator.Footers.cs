/*
 * Reads and writes a workspace's three text footers and three image footers through
 * m_communicator. Each operation points the shared requestPro field at the workspace, builds a
 * request object, hands requestPro to it, invokes it, and casts the reply with as, so a reply of
 * another type becomes null. Reads fill fixed three-slot arrays indexed by footer order number,
 * and image reads make one extra request per image to download its bytes.
 * SynchronizeFooterTextData sorts edited text footers into create, delete and update batches. The
 * image writers send one request per entry, and server failures become WSBCommunicationException
 * with a mapped error code.
 */
using System;
using System.IO;
using System.Xml;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common;
using Lanvivio.Platform;
using Lanvivio.Platform.Utility;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Arc.ATPProxy;

using Lanvivio.Communicator.CommunicationListener;
using Lanvivio.Communicator.WSB;
using Lanvivio.Communicator.CommunicationMessage;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ParameterConstants;

using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using HighSpeedFileTransfer;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Communicator.ARC.Response.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    /// <summary>
    /// This class implements the ICommunicator interface.
    /// </summary>
    [Serializable]
    public partial class ARCCommunicator : ICommunicator, FileTransferClient_Callback
    {
        /// <summary>
        /// Fetches the raw footer response and returns it only when it carries at least one footer
        /// entry. An empty list, a null or differently typed reply, or a reported failure all give
        /// null. A failure is also turned into a WSBCommunicationException and passed to
        /// ILCException.HandleException, but this method does not throw it.
        /// workspace.getWorkSpaceID() must parse as a long, or long.Parse throws before any request
        /// is sent.
        /// </summary>
        private GetWorkspaceFooterResponse GetFooterData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            GetWorkspaceFooterResponse ret = null;

            // requestPro is a field shared by every footer method and is created on first use. Its
            // WorkspaceId, Xml, FilePath and FileName keep whatever the last call set until a
            // later call overwrites them.
            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();

            // requestPro is handed to the request only after WorkspaceId has been set from the
            // workspace.
            request.getWorkspaceFooter(requestPro);

            ICommunicationResponse m_GetWorkspaceFooterResponseObject = m_communicator.Invoke(request);

            // The as cast yields null when Invoke returns anything other than a
            // GetWorkspaceFooterResponse, and the checks below treat that like an empty reply.
            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = m_GetWorkspaceFooterResponseObject as GetWorkspaceFooterResponse;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null
                && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null
                && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                // The whole response is returned, not just the footer array, so callers can pass
                // it to the private GetFooterTextData and GetFooterImageData overloads.
                ret = m_GetWorkspaceFooterResponse;
            }
            else if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.failureResponse != null)
            {
                // The failure's message, code and subcode go into the exception, and
                // ConvertWSBErrorCode maps the code and subcode to the ErrorCode for the WSB
                // destination.
                WSBCommunicationException ex = new WSBCommunicationException(m_GetWorkspaceFooterResponse.failureResponse.m_status.message);

                string ucmStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.code;

                string subStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.subcode;

                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                ILCException.HandleException(ex);
            }

            return ret;
        }


        /// <summary>
        /// Gets the Footer text data from a footer response.
        /// </summary>
        /// <param name="m_GetWorkspaceFooterResponse">The footer response from which footer data should be read</param>
        /// <returns>A Collection of Footer Data</returns>
        private FooterTextData[] GetFooterTextData(GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse)
        {
            // Three slots are always returned, numbered 1 to 3 in advance, so callers get a slot
            // for every footer position even when the response is null or has no text footers.
            FooterTextData[] footerTextDatas = new FooterTextData[3];

            footerTextDatas[0] = new FooterTextData();

            footerTextDatas[0].OrderNumber = 1;

            footerTextDatas[1] = new FooterTextData();

            footerTextDatas[1].OrderNumber = 2;

            footerTextDatas[2] = new FooterTextData();

            footerTextDatas[2].OrderNumber = 3;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter m_Footer in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    // Only entries whose type is exactly "TEXT" are taken. The comparison is
                    // case-sensitive, so image entries and every other type are skipped.
                    if (m_Footer.FooterType == "TEXT")
                    {
                        // FooterOrderNo picks the slot, so order "2" lands in index 1. It must
                        // parse to 1, 2 or 3: a non-numeric value makes int.Parse throw, and any
                        // other number indexes outside the array. A later entry with the same
                        // order number overwrites the earlier one.
                        int m_CurrentOrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        // FooterId becomes TextId, which SynchronizeFooterTextData later uses to
                        // tell existing footers (non-zero) from new ones (zero).
                        footerTextDatas[m_CurrentOrderNumber - 1].TextId = long.Parse(m_Footer.FooterId);

                        footerTextDatas[m_CurrentOrderNumber - 1].OrderNumber = m_CurrentOrderNumber;

                        footerTextDatas[m_CurrentOrderNumber - 1].FooterText = m_Footer.FooterName;

                        footerTextDatas[m_CurrentOrderNumber - 1].FooterURLText = m_Footer.FooterURL;

                        // HasData marks the slot as filled from the server. Slots not reached here
                        // keep only their preset order number.
                        footerTextDatas[m_CurrentOrderNumber - 1].HasData = true;
                    }
                }
            }
            // The array is returned whatever the response held, and callers tell filled slots
            // apart by HasData.
            return footerTextDatas;
        }

        /// <summary>
        /// Gets the Footer image data from a footer response.
        /// </summary>
        /// <param name="m_GetWorkspaceFooterResponse">The footer response from which footer data should be read</param>
        /// <returns>A Collection of Footer Data</returns>
        private FooterImageData[] GetFooterImageData(GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse)
        {
            // These are the same three numbered slots as in the text version, so positions 1 to 3
            // always map to indexes 0 to 2.
            FooterImageData[] footerImageDatas = new FooterImageData[3];

            footerImageDatas[0] = new FooterImageData();

            footerImageDatas[0].OrderNumber = 1;

            footerImageDatas[1] = new FooterImageData();

            footerImageDatas[1].OrderNumber = 2;

            footerImageDatas[2] = new FooterImageData();

            footerImageDatas[2].OrderNumber = 3;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter m_Footer in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    // Only entries whose type is exactly "IMAGE" are taken. The order number again
                    // picks the slot and must be 1, 2 or 3.
                    if (m_Footer.FooterType == "IMAGE")
                    {
                        int m_CurrentOrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        // A missing or empty ImageId is stored as 0 and skips the download below,
                        // so that slot gets metadata but no FooterImage bytes.
                        footerImageDatas[m_CurrentOrderNumber - 1].ImageId = string.IsNullOrEmpty(m_Footer.ImageId) ? 0 : long.Parse(m_Footer.ImageId);

                        footerImageDatas[m_CurrentOrderNumber - 1].OrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImageTitle = m_Footer.ImageName;

                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImageURL = m_Footer.FooterURL;

                        footerImageDatas[m_CurrentOrderNumber - 1].HasData = true;

                        // A second request per image fetches the stored bytes by attachment id. It
                        // reuses requestPro, whose WorkspaceId was set by the caller.
                        if (!string.IsNullOrEmpty(m_Footer.ImageId))
                        {
                            GetWorkspaceFooterImageRequest request = new GetWorkspaceFooterImageRequest();
                            request.AttachmentId = m_Footer.ImageId;
                            request.ImageType = "FOOTER";
                            request.getWorkspaceFooterImage(requestPro);

                            GetWorkspaceFooterImageResponse m_GetFooterImageResponse = m_communicator.Invoke(request) as GetWorkspaceFooterImageResponse;

                            try
                            {
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.DataStream != null)
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        byte[] buffer = new byte[1024];

                                        // i starts at 1 only so the loop is entered. Read returns
                                        // 0 at end of stream, which ends the loop after a
                                        // zero-length Write that adds nothing. For example, a
                                        // 2500-byte image might arrive as reads of 1024, 1024 and
                                        // 452 bytes and then 0, though any read may return fewer
                                        // bytes.
                                        int i = 1;

                                        while (i > 0)
                                        {
                                            i = m_GetFooterImageResponse.DataStream.Read(buffer, 0, buffer.Length);

                                            ms.Write(buffer, 0, i);
                                        }

                                        // The bytes are copied out with ToArray before the using
                                        // block disposes the MemoryStream.
                                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImage = ms.ToArray();
                                    }
                                }
                            }
                            finally
                            {
                                // The finally block runs whether or not reading throws. It
                                // releases the data stream, the underlying response and the
                                // response object in that order. DataStream is set to null so the
                                // response no longer holds the closed stream.
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.DataStream != null)
                                {
                                    m_GetFooterImageResponse.DataStream.Close();
                                    m_GetFooterImageResponse.DataStream = null;
                                }
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.InternalResponse != null)
                                    m_GetFooterImageResponse.InternalResponse.Close();

                                if (m_GetFooterImageResponse != null)
                                    m_GetFooterImageResponse.Dispose();
                            }
                        }
                    }
                }
            }

            return footerImageDatas;
        }

        /// <summary>
        /// Public read of the three text footers. It does GetFooterData's fetch and the private
        /// GetFooterTextData's slot filling in one pass, with the same preset slots, order-number
        /// indexing and TEXT filter. On an empty list, a null reply or a reported failure, it
        /// returns the three preset, unfilled slots, and a failure is also passed to
        /// ILCException.HandleException.
        /// </summary>
        public FooterTextData[] GetFooterTextData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            FooterTextData[] footerTextDatas = new FooterTextData[3];

            footerTextDatas[0] = new FooterTextData();

            footerTextDatas[0].OrderNumber = 1;

            footerTextDatas[1] = new FooterTextData();

            footerTextDatas[1].OrderNumber = 2;

            footerTextDatas[2] = new FooterTextData();

            footerTextDatas[2].OrderNumber = 3;

            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();

            request.getWorkspaceFooter(requestPro);

            ICommunicationResponse m_GetWorkspaceFooterResponseObject = m_communicator.Invoke(request);

            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = m_GetWorkspaceFooterResponseObject as GetWorkspaceFooterResponse;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter m_Footer in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    if (m_Footer.FooterType == "TEXT")
                    {
                        int m_CurrentOrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        footerTextDatas[m_CurrentOrderNumber - 1].TextId = long.Parse(m_Footer.FooterId);

                        footerTextDatas[m_CurrentOrderNumber - 1].OrderNumber = m_CurrentOrderNumber;

                        footerTextDatas[m_CurrentOrderNumber - 1].FooterText = m_Footer.FooterName;

                        footerTextDatas[m_CurrentOrderNumber - 1].FooterURLText = m_Footer.FooterURL;

                        footerTextDatas[m_CurrentOrderNumber - 1].HasData = true;
                    }
                }
            }
            else if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.failureResponse != null)
            {
                // This branch is reached only when the footer list is missing or empty, so a reply
                // that does carry footers is never checked for failureResponse.
                WSBCommunicationException ex = new WSBCommunicationException(m_GetWorkspaceFooterResponse.failureResponse.m_status.message);

                string ucmStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.code;

                string subStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.subcode;

                ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                ILCException.HandleException(ex);
            }

            return footerTextDatas;
        }

        /// <summary>
        /// Public read of the image footers, using the same fetch, slot and IMAGE rules as the
        /// private GetFooterImageData, plus failure handling. It sends one request for the footer
        /// list and then one more for each image entry that has an ImageId.
        /// </summary>
        public FooterImageData[] GetFooterImageData(Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            FooterImageData[] footerImageDatas = new FooterImageData[3];

            footerImageDatas[0] = new FooterImageData();

            footerImageDatas[0].OrderNumber = 1;

            footerImageDatas[1] = new FooterImageData();

            footerImageDatas[1].OrderNumber = 2;

            footerImageDatas[2] = new FooterImageData();

            footerImageDatas[2].OrderNumber = 3;

            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            GetWorkspaceFooterRequest request = new GetWorkspaceFooterRequest();

            request.getWorkspaceFooter(requestPro);

            ICommunicationResponse m_GetWorkspaceFooterResponseObject = m_communicator.Invoke(request);

            GetWorkspaceFooterResponse m_GetWorkspaceFooterResponse = m_GetWorkspaceFooterResponseObject as GetWorkspaceFooterResponse;

            if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter != null && m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter.Length > 0)
            {
                foreach (WorkspaceFooter m_Footer in m_GetWorkspaceFooterResponse.workspaceFooterGetResponse.WorkspaceFooter)
                {
                    if (m_Footer.FooterType == "IMAGE")
                    {
                        int m_CurrentOrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        footerImageDatas[m_CurrentOrderNumber - 1].ImageId = string.IsNullOrEmpty(m_Footer.ImageId) ? 0 : long.Parse(m_Footer.ImageId);

                        footerImageDatas[m_CurrentOrderNumber - 1].OrderNumber = int.Parse(m_Footer.FooterOrderNo);

                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImageTitle = m_Footer.ImageName;

                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImageURL = m_Footer.FooterURL;

                        footerImageDatas[m_CurrentOrderNumber - 1].HasData = true;

						// Entries without an ImageId get no FooterImage bytes. Only entries with
						// one trigger the download request below.
						if (!string.IsNullOrEmpty(m_Footer.ImageId))
						{
							GetWorkspaceFooterImageRequest imageRequest = new GetWorkspaceFooterImageRequest();

							imageRequest.AttachmentId = m_Footer.ImageId;

							imageRequest.ImageType = "FOOTER";

							// The image request is built from the same requestPro whose
							// WorkspaceId was set at the top of this method.
							imageRequest.getWorkspaceFooterImage(requestPro);

                            GetWorkspaceFooterImageResponse m_GetFooterImageResponse = m_communicator.Invoke(imageRequest) as GetWorkspaceFooterImageResponse;

                            try
                            {
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.DataStream != null)
                                {
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        byte[] buffer = new byte[1024];
                                        // The loop reads until Read returns 0, and the final
                                        // zero-length Write adds nothing.
                                        int i = 1;

                                        while (i > 0)
                                        {
                                            i = m_GetFooterImageResponse.DataStream.Read(buffer, 0, buffer.Length);

                                            ms.Write(buffer, 0, i);
                                        }

                                        footerImageDatas[m_CurrentOrderNumber - 1].FooterImage = ms.ToArray();
                                    }
                                }
                            }
                            finally
                            {
                                // Cleanup runs even if reading fails, so the stream,
                                // InternalResponse and response object are released for every
                                // downloaded image.
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.DataStream != null)
                                {
                                    m_GetFooterImageResponse.DataStream.Close();
                                    m_GetFooterImageResponse.DataStream = null;
                                }
                                if (m_GetFooterImageResponse != null && m_GetFooterImageResponse.InternalResponse != null)
                                    m_GetFooterImageResponse.InternalResponse.Close();

                                if (m_GetFooterImageResponse != null)
                                    m_GetFooterImageResponse.Dispose();
                            }
						}
                    }
                }
            }
            else if (m_GetWorkspaceFooterResponse != null && m_GetWorkspaceFooterResponse.failureResponse != null)
            {
                   // This branch is reached only when the footer list is missing or empty. The
                   // preset empty slots are still returned after the handler runs.
                   WSBCommunicationException ex = new WSBCommunicationException(m_GetWorkspaceFooterResponse.failureResponse.m_status.message);

                    string ucmStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.code;

                    string subStatusCode = m_GetWorkspaceFooterResponse.failureResponse.m_status.subcode;

                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                    ILCException.HandleException(ex);
            }

            return footerImageDatas;
        }

        /// <summary>
        /// Sends all non-null entries as new text footers in one CREATE request. Each carries only
        /// its order number, text and URL, with no FooterId. A null or empty array returns without
        /// sending any request.
        /// </summary>
        private void CreateFooterText(FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;

            if (footerTextDatas.Length == 0)
                return;

            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            // The HTTPTransferMethod given to the constructor is what separates the create, update
            // and delete requests. All three use updateWorkspaceFooterText with the same XML type.
            UpdateWorkspaceFooterTextRequest request = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.CREATE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();

            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();

            // The outgoing array has the input's length, but m_Count advances only for non-null
            // entries, so skipped nulls leave trailing slots null. For example, input [a, null, b]
            // is sent as [a, b, null].
            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new WorkspaceFooterText[footerTextDatas.Length];

            int m_Count = 0;

            foreach (FooterTextData m_FooterTextData in footerTextDatas)
            {
                if (m_FooterTextData != null)
                {
                    m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count] = new WorkspaceFooterText();

                    m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterOrderNo = m_FooterTextData.OrderNumber.ToString();

                    m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterText = m_FooterTextData.FooterText;

                    m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterURL = m_FooterTextData.FooterURLText;

                    m_Count++;
                }
            }

            // The trimmed XML is stored in requestPro.Xml before requestPro is handed to the
            // request.
            string strXml = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));

            requestPro.Xml = strXml.Trim();

            request.updateWorkspaceFooterText(requestPro);

            ICommunicationResponse m_UpdateWorkspaceFooterTextResponseObject = m_communicator.Invoke(request);

            UpdateWorkspaceFooterTextResponse m_UpdateWorkspaceFooterTextResponse = m_UpdateWorkspaceFooterTextResponseObject as UpdateWorkspaceFooterTextResponse;

            // Success means a reply whose workspaceFooterTextResponse is set. An exception follows
            // only when failureResponse is present. A null or differently typed reply, or one with
            // neither part, returns without an error.
            if (m_UpdateWorkspaceFooterTextResponse == null || m_UpdateWorkspaceFooterTextResponse.workspaceFooterTextResponse == null)
            {
                if (m_UpdateWorkspaceFooterTextResponse != null && m_UpdateWorkspaceFooterTextResponse.failureResponse != null)
                {
                    WSBCommunicationException ex = new WSBCommunicationException(m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.message);

                    string ucmStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.code;

                    string subStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.subcode;

                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                    ILCException.HandleException(ex);

                    // The exception is thrown after HandleException so that
                    // SynchronizeFooterTextData can catch it and still run its other batches.
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Sends every entry as an existing text footer in one UPDATE request. TextId goes out as
        /// FooterId alongside order number, text and URL. Entries are used as they are, so the
        /// outgoing array matches the input one to one.
        /// </summary>
        private void UpdateFooterText(FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;

            if (footerTextDatas.Length == 0)
                return;

            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            UpdateWorkspaceFooterTextRequest request = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.UPDATE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();

            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();

            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new WorkspaceFooterText[footerTextDatas.Length];

            int m_Count = 0;

            foreach (FooterTextData m_FooterTextData in footerTextDatas)
            {
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count] = new WorkspaceFooterText();

                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterId = m_FooterTextData.TextId.ToString();

                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterOrderNo = m_FooterTextData.OrderNumber.ToString();

                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterText = m_FooterTextData.FooterText;

                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterURL = m_FooterTextData.FooterURLText;

                m_Count++;
            }

            string strXml = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));

            requestPro.Xml = strXml.Trim();

            request.updateWorkspaceFooterText(requestPro);

            ICommunicationResponse m_UpdateWorkspaceFooterTextResponseObject = m_communicator.Invoke(request);

            UpdateWorkspaceFooterTextResponse m_UpdateWorkspaceFooterTextResponse = m_UpdateWorkspaceFooterTextResponseObject as UpdateWorkspaceFooterTextResponse;

            // This uses the same failure rule as CreateFooterText: only a reply carrying
            // failureResponse leads to an exception, which is handled and then thrown.
            if (m_UpdateWorkspaceFooterTextResponse == null || m_UpdateWorkspaceFooterTextResponse.workspaceFooterTextResponse == null)
            {
                if (m_UpdateWorkspaceFooterTextResponse != null && m_UpdateWorkspaceFooterTextResponse.failureResponse != null)
                {
                    WSBCommunicationException ex = new WSBCommunicationException(m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.message);

                    string ucmStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.code;

                    string subStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.subcode;

                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                    ILCException.HandleException(ex);

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Deletes the given text footers in one DELETE request that carries only each FooterId.
        /// Order number, text and URL are left unset in the serialized XML.
        /// </summary>
        private void DeleteFooterText(FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (footerTextDatas == null)
                return;

            if (footerTextDatas.Length == 0)
                return;

            if (requestPro == null)
                requestPro = new RequestProperty();

            requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

            // DELETE goes through the same request type and updateWorkspaceFooterText call as
            // create and update, with only the transfer method changed.
            UpdateWorkspaceFooterTextRequest request = new UpdateWorkspaceFooterTextRequest(HTTPTransferMethod.DELETE);

            WorkspaceFooterTextRequest m_WorkspaceFooterTextRequest = new WorkspaceFooterTextRequest();

            m_WorkspaceFooterTextRequest.WorkspaceId = workspace.getWorkSpaceID();

            m_WorkspaceFooterTextRequest.WorkspaceFooterText = new WorkspaceFooterText[footerTextDatas.Length];

            int m_Count = 0;

            foreach (FooterTextData m_FooterTextData in footerTextDatas)
            {
                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count] = new WorkspaceFooterText();

                m_WorkspaceFooterTextRequest.WorkspaceFooterText[m_Count].FooterId = m_FooterTextData.TextId.ToString();

                m_Count++;
            }

            string strXml = SerializeToXml(m_WorkspaceFooterTextRequest, typeof(WorkspaceFooterTextRequest));

            requestPro.Xml = strXml.Trim();

            request.updateWorkspaceFooterText(requestPro);

            ICommunicationResponse m_UpdateWorkspaceFooterTextResponseObject = m_communicator.Invoke(request);

            UpdateWorkspaceFooterTextResponse m_UpdateWorkspaceFooterTextResponse = m_UpdateWorkspaceFooterTextResponseObject as UpdateWorkspaceFooterTextResponse;

            if (m_UpdateWorkspaceFooterTextResponse == null || m_UpdateWorkspaceFooterTextResponse.workspaceFooterTextResponse == null)
            {
                if (m_UpdateWorkspaceFooterTextResponse != null && m_UpdateWorkspaceFooterTextResponse.failureResponse != null)
                {
                    WSBCommunicationException ex = new WSBCommunicationException(m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.message);

                    string ucmStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.code;

                    string subStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.subcode;

                    ex.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                    ILCException.HandleException(ex);

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Applies an edited set of text footers, such as the three slots from GetFooterTextData,
        /// as three batches, each sent with its own request. TextId 0 with text or URL is created,
        /// and a non-zero TextId with both empty is deleted. A non-zero TextId with either field
        /// set is updated, and TextId 0 with both empty is ignored. For example, slots {0,"A"},
        /// {7,""} and {9,"B"} give create [slot 1], delete [slot 2] and update [slot 3].
        /// </summary>
        public void SynchronizeFooterTextData(FooterTextData[] footerTextDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // hasError and exc are always set together, so each failing batch replaces the
            // exception kept from before.
            bool hasError = false;

            Exception exc = null;

            if (footerTextDatas == null)
                return;

            // Each batch has its own try block so a failure in one does not stop the others.
            // Create runs first, then delete, then update.
            try
            {
                FooterTextData[] createFooterTextDatas = Array.FindAll(footerTextDatas, fTextData => ((fTextData.TextId == 0) && (!string.IsNullOrEmpty(fTextData.FooterText) || !string.IsNullOrEmpty(fTextData.FooterURLText))));

                // An empty batch reaches CreateFooterText, which returns at its Length check
                // without sending anything.
                CreateFooterText(createFooterTextDatas, workspace);
            }
            catch (Exception ex)
            {
                hasError = true;

                exc = ex;
            }

            try
            {
                // Delete needs a known TextId with both text and URL empty, so clearing both
                // fields of an existing footer deletes it.
                FooterTextData[] deleteFooterTextDatas = Array.FindAll(footerTextDatas, fTextData => !(fTextData.TextId == 0) && string.IsNullOrEmpty(fTextData.FooterText) && string.IsNullOrEmpty(fTextData.FooterURLText));

                DeleteFooterText(deleteFooterTextDatas, workspace);
            }
            catch (Exception ex)
            {
                hasError = true;

                exc = ex;
            }

            try
            {
                // Update takes existing footers that still have text or URL. Together with the
                // create and delete conditions, this means no entry falls into two batches.
                FooterTextData[] updateFooterTextDatas = Array.FindAll(footerTextDatas, fTextData => !(fTextData.TextId == 0) && (!string.IsNullOrEmpty(fTextData.FooterText) || !string.IsNullOrEmpty(fTextData.FooterURLText)));

                UpdateFooterText(updateFooterTextDatas, workspace);
            }
            catch (Exception ex)
            {
                hasError = true;

                exc = ex;
            }

            // Only the last caught exception is rethrown, after all three batches have been tried,
            // and earlier ones are dropped.
            if (hasError && exc != null)
                throw exc;
        }

        /// <summary>
        /// Sends each non-null image entry as its own CREATE request and carries on past failures.
        /// The last failure is thrown once every entry has been tried. Entries are not filtered by
        /// ImageId or content here, so every entry passed in is created.
        /// </summary>
        private void CreateFooterImage(FooterImageData[] footerImageDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (footerImageDatas == null)
                return;

            bool hasError = false;

            Exception ex = null;

            foreach (FooterImageData m_FooterImageData in footerImageDatas)
            {
                if (m_FooterImageData != null)
                {
                    if (requestPro == null)
                        requestPro = new RequestProperty();

                    // requestPro is reset for each entry. WorkspaceId, FilePath and Xml are
                    // overwritten each time, while FileName is set only on the NEW-workspace
                    // branch below.
                    requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                    UpdateWorkspaceFooterImageRequest request = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.CREATE);

                    WorkspaceFooterImageRequest m_WorkspaceFooterImageRequest = new WorkspaceFooterImageRequest();

                    m_WorkspaceFooterImageRequest.FooterOrderNo = m_FooterImageData.OrderNumber.ToString();

                    m_WorkspaceFooterImageRequest.FooterURL = m_FooterImageData.FooterImageURL;

                    requestPro.FilePath = m_FooterImageData.FooterImagePath;

                    string strXml = SerializeToXml(m_WorkspaceFooterImageRequest, typeof(WorkspaceFooterImageRequest));

                    requestPro.Xml = strXml.Trim();

                    // For a workspace marked ChangeStatus.NEW, the bytes in FooterImage are sent
                    // with the title as file name. Otherwise the file at FooterImagePath is sent
                    // as an attachment.
                    if (workspace.hasStatus(Lanvivio.Common.ChangeStatus.NEW))
                    {
                        requestPro.FileName = m_FooterImageData.FooterImageTitle;
                        request.UpdateWorkspaceFooterImageWithContentBytes(requestPro, m_FooterImageData.FooterImage);
                    }
                    else
                    {
                        request.UpdateWorkspaceFooterImageWithAttachment(requestPro);
                    }
                    ICommunicationResponse m_UpdateWorkspaceFooterImageResponseObject = m_communicator.Invoke(request);

                    // The reply is read as UpdateWorkspaceFooterTextResponse, and success is
                    // judged by its workspaceFooterTextResponse, just as for text footers.
                    UpdateWorkspaceFooterTextResponse m_UpdateWorkspaceFooterTextResponse = m_UpdateWorkspaceFooterImageResponseObject as UpdateWorkspaceFooterTextResponse;

                    if (m_UpdateWorkspaceFooterTextResponse == null || m_UpdateWorkspaceFooterTextResponse.workspaceFooterTextResponse == null)
                    {
                        if (m_UpdateWorkspaceFooterTextResponse != null && m_UpdateWorkspaceFooterTextResponse.failureResponse != null)
                        {
                            WSBCommunicationException exception = new WSBCommunicationException(m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.message);

                            string ucmStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.code;

                            string subStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.subcode;

                            exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                            ILCException.HandleException(exception);

                            // The failure is recorded instead of thrown so the remaining entries
                            // are still sent.
                            hasError = true;

                            ex = exception;
                        }
                    }
                }
            }
            // When several entries fail, only the last failure is thrown, though each was already
            // passed to HandleException.
            if (hasError && ex != null)
                throw ex;
        }

        /// <summary>
        /// Sends each non-null image entry as its own UPDATE request, with ImageId sent as
        /// FooterId. It carries on past failures and throws the last one at the end.
        /// </summary>
        private void UpdateFooterImage(FooterImageData[] footerImageDatas, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            if (footerImageDatas == null)
                return;

            bool hasError = false;

            Exception ex = null;

            foreach (FooterImageData m_FooterImageData in footerImageDatas)
            {
                if (m_FooterImageData != null)
                {

                    if (requestPro == null)
                        requestPro = new RequestProperty();

                    requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());

                    UpdateWorkspaceFooterImageRequest request = new UpdateWorkspaceFooterImageRequest(HTTPTransferMethod.UPDATE);

                    WorkspaceFooterImageRequest m_WorkspaceFooterImageRequest = new WorkspaceFooterImageRequest();

                    m_WorkspaceFooterImageRequest.FooterId = m_FooterImageData.ImageId.ToString();

                    m_WorkspaceFooterImageRequest.FooterOrderNo = m_FooterImageData.OrderNumber.ToString();

                    m_WorkspaceFooterImageRequest.FooterURL = m_FooterImageData.FooterImageURL;

                    requestPro.FilePath = m_FooterImageData.FooterImagePath;

                    string strXml = SerializeToXml(m_WorkspaceFooterImageRequest, typeof(WorkspaceFooterImageRequest));

                    requestPro.Xml = strXml.Trim();

                    // An empty FooterImagePath sends only the XML metadata, meaning FooterId,
                    // order number and URL. A path sends the file as an attachment as well.
                    if (string.IsNullOrEmpty(requestPro.FilePath))
                    {
                        request.UpdateWorkspaceFooterImage(requestPro);
                    }
                    else
                    {
                        request.UpdateWorkspaceFooterImageWithAttachment(requestPro);
                    }

                    ICommunicationResponse m_UpdateWorkspaceFooterImageResponseObject = m_communicator.Invoke(request);

                    // As in CreateFooterImage, the reply is checked as an
                    // UpdateWorkspaceFooterTextResponse, and only one carrying failureResponse
                    // counts as a failure.
                    UpdateWorkspaceFooterTextResponse m_UpdateWorkspaceFooterTextResponse = m_UpdateWorkspaceFooterImageResponseObject as UpdateWorkspaceFooterTextResponse;

                    if (m_UpdateWorkspaceFooterTextResponse == null || m_UpdateWorkspaceFooterTextResponse.workspaceFooterTextResponse == null)
                    {
                        if (m_UpdateWorkspaceFooterTextResponse != null && m_UpdateWorkspaceFooterTextResponse.failureResponse != null)
                        {
                            WSBCommunicationException exception = new WSBCommunicationException(m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.message);

                            string ucmStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.code;

                            string subStatusCode = m_UpdateWorkspaceFooterTextResponse.failureResponse.m_status.subcode;

                            exception.ErrorCode = CommonUtilities.ConvertWSBErrorCode(ucmStatusCode, subStatusCode, ErrorCodeDestination.WSB);

                            ILCException.HandleException(exception);

                            hasError = true;

                            ex = exception;
                        }
                    }
                }
            }
            // This is thrown only after every entry has been sent. Earlier failures were passed to
            // HandleException but are not rethrown.
            if (hasError && ex != null)
                throw ex;
        }
    }
}
