/*
 * Test double for IArcCommunicator that answers requests with canned XML instead of network calls.
 * processWebRequest picks a stub XML file by the request's full type name, reads it from a
 * TestServer folder relative to the working directory, and feeds it to the empty response object
 * the request supplies. Invoke wraps that call in a back-off loop that probes with a fresh
 * ARCCommunicator courier-profile call, sleeping for minutes between probes while
 * WSBCommunicationException keeps occurring. A null result from Invoke can mean the retry path
 * ran, not only failure.
 */
using System;
using System.IO;
using System.Resources;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    ///<summary>
    /// This Class is the intial caller. 
    /// This is a factory class. This will give a ARCXMLResponse object after parsing.
    ///</summary>
    public class StubbedCommunicator : IArcCommunicator
    {
        /// <summary>
        /// Backing store for the interface property; the shown methods do not read it.
        /// </summary>
        private int maxRetryCount;

        #region IArcCommunicator Members
        /// <summary>
        /// Explicit implementation, so the property is reachable only through an IArcCommunicator
        /// reference.
        /// </summary>
        int IArcCommunicator.MaxRetryCount
        {
            get
            {
                return this.maxRetryCount;
            }
            set
            {
                this.maxRetryCount = value;
            }
        }
        #endregion

        #region IArcCommunicator Members

        /// <summary>
        /// This method returns the response to the Request Objects.
        /// </summary>
        /// <param name="request">request object of ARCRequest type</param>
        /// <returns>returns a response object for the ARCREsponse type</returns>
        public ARCResponse Invoke(ARCRequest request)
        {
            ARCResponse arcResp = null;
            try
            {
                arcResp = this.processWebRequest(request, 0);
                // The retry path runs only when processWebRequest returns null; exceptions go to
                // the catch block below instead.
                if (arcResp == null)
                {
                    ////////////////////////////////////////////////////////
                    ///BEGIN - Exponential Back-off Retry Logic
                    bool retryResult;
                    // que holds the running wait in minutes; both flags start false so a
                    // successful first probe counts as recovered.
                    bool isWSBException;int que;
                    retryResult = false;
                    isWSBException = false;
                    que = 5;
                    // i takes 0, 3, 6, 9, 12, 15, six probes in all; with que starting at 5 and
                    // adding i after each WSB failure, the waits are 5, 8, 14, 23, 35 and 50
                    // minutes, 135 in total.
                    for (int i = 0; i <= 15; i += 3)
                    {
                        try
                        {
                            // A new communicator is built for each probe, and only the
                            // courier-profile call is used as the health check.
                            ARCCommunicator arcCommunicator = new ARCCommunicator();
                            arcCommunicator.GetMyCourierProfile();
                            isWSBException = false;
                        }
                        catch (WSBCommunicationException)
                        {
                            isWSBException = true;
                        }
                        catch (Exception) { }

                        // Non-WSB exceptions leave the flag untouched, so after one WSB failure a
                        // later non-WSB exception still counts as failing, while on the first
                        // probe it counts as recovered.
                        if (isWSBException)
                        {
                            que = que + i;
                            // Thread.Sleep blocks the calling thread for the whole wait.
                            System.Threading.Thread.Sleep(que * 60000);
                            continue;
                        }
                        else
                        {
                            // A probe that did not hit WSBCommunicationException ends the loop and
                            // triggers the retry.
                            retryResult = true;
                            break;
                        }
                    }

                    // If all six probes failed, retryResult stays false and control falls through
                    // to return arcResp, which is still null.
                    if (retryResult)
                    {
                        //Retry the previous operation
                        Invoke(request);
                        // The recursive Invoke result is discarded, so the caller receives null
                        // even when the retry succeeds.
                        return null;
                    }
                    ///END - Exponential Back-off Retry Logic
                    ////////////////////////////////////////////////////////
                }
            }
            catch (Exception ex)
            {
                ////////////////////////////////////////////////////////
                ///BEGIN - Exponential Back-off Retry Logic
                bool retryResult;
                bool isWSBException;
                retryResult = false;
                isWSBException = false;
                int que;
                que = 5;
                // Same schedule as above: up to six probes with waits of 5 to 50 minutes.
                for (int i = 0; i <= 15; i += 3)
                {
                    try
                    {
                        ARCCommunicator arcCommunicator = new ARCCommunicator();
                        arcCommunicator.GetMyCourierProfile();
                        isWSBException = false;
                    }
                    catch (WSBCommunicationException)
                    {
                        isWSBException = true;
                    }
                    catch (Exception) { }

                    if (isWSBException)
                    {
                        que = que + i;
                        System.Threading.Thread.Sleep(que * 60000);
                        continue;
                    }
                    else
                    {
                        retryResult = true;
                        break;
                    }
                }

                if (retryResult)
                {
                    //Retry the previous operation once
                    try
                    {
                        // One retry only; its response is discarded and null is returned, and if
                        // it throws, the original exception is logged below.
                        this.processWebRequest(request, 0);
                        return null;
                    }
                    catch (Exception) { }
                }
                ///END - Exponential Back-off Retry Logic
                ////////////////////////////////////////////////////////

                ILCException.HandleException(ex, LogMessageType.Error);
                // Null is returned here after every probe has failed with
                // WSBCommunicationException, or after the single retry has failed as well.
                return null;
            }
            // Reached when the first call succeeded or when every probe failed in the null branch.
            return arcResp;
        }

        /// <summary>
        /// This method process the request
        /// </summary>
        /// <param name="p_request">Supplies the object representing the request</param>
        /// <returns>the object representing the response</returns>
        private ARCResponse processWebRequest(ARCRequest p_request, int p_retryCount)
        {
            string strXMLResponse=string.Empty;

            // Matching uses full type-name strings, so renaming or moving a request class silently
            // falls to no case and leaves the XML empty.
            switch (p_request.GetType().ToString())
            {
                case "Lanvivio.Platform.Arc.CommunicationManager.Request.GetFolderRequest":
                    // The relative path resolves against the process working directory, three
                    // levels up into TestServer\StubbedXML.
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\GetFolder.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.GetDocumentRequest": 
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\GetDocument.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.CreateFolderRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\CreatChildFolder.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.CreateDocumentRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\CreateDocument.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.MoveContentRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\MoveDocument.xml").ReadToEnd();
                    break;
                case "Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateFolderRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\UpdateFolder.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.UpdateDocumentRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\UpdateDocument.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.DeleteFolderRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\DeleteFolder.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.DeleteDocumentRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\DeleteDocument.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.FreezUnFreezWorkspaceRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\FreezUnFreezWorkspace.xml").ReadToEnd();
                    break;

                // Two cases match types in the Lanvivio.Communicator.ARC.Request namespace rather
                // than this project's Request namespace.
                case "Lanvivio.Communicator.ARC.Request.GetUserDataRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\GetUserData.xml").ReadToEnd();
                    break;

                case "Lanvivio.Platform.Arc.CommunicationManager.Request.GetWorkspaceGroupRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\GetWorkspaceGroup.xml").ReadToEnd();
                    break;

                case "Lanvivio.Communicator.ARC.Request.IndexSettingRequest":
                    strXMLResponse = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader("..\\..\\..\\TestServer\\StubbedXML\\GetIndexingSetting.xml").ReadToEnd();
                    break;

            }
            ARCResponse response = p_request.EmptyResponseObject;
            // An unmatched request type reaches here with an empty string, and the request's own
            // response subclass decides how that is handled.
            response.processResponseXML(strXMLResponse);
            return response;
        }

        #endregion

        #region Stubbed Request Methods
        #endregion Stubbed Reuest Methods end
    }
}
