using System;
using System.IO;
using System.Net;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public static class WebRequestExtensions
    {
        /// <summary>
        /// Gets the request stream with timeout.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <returns></returns>
        public static Stream GetRequestStreamWithTimeout(this WebRequest request, int? millisecondsTimeout = null)
        {
            // A null timeout falls back to request.Timeout, so passing nothing keeps the request's
            // own limit.
            return AsyncToSyncWithTimeout(request.BeginGetRequestStream,
                                          request.EndGetRequestStream,
                                          millisecondsTimeout ?? request.Timeout);
        }

        /// <summary>
        /// Gets the response with timeout.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <returns></returns>
        public static WebResponse GetResponseWithTimeout(this HttpWebRequest request, int? millisecondsTimeout = null)
        {
            return AsyncToSyncWithTimeout(request.BeginGetResponse,
                                          request.EndGetResponse,
                                          millisecondsTimeout ?? request.Timeout);
        }

        /// <summary>
        /// Asyncs to sync with timeout.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="begin">The begin.</param>
        /// <param name="end">The end.</param>
        /// <param name="millisecondsTimeout">The milliseconds timeout.</param>
        /// <returns></returns>
        private static T AsyncToSyncWithTimeout<T>(Func<AsyncCallback, object, IAsyncResult> begin, Func<IAsyncResult, T> end, int millisecondsTimeout)
        {
            // The operation is started without a callback, and this thread blocks on its wait
            // handle instead.
            var asyncResult = begin(null, null);

            // WaitOne takes milliseconds. An infinite timeout (-1) waits forever, and 0 returns at
            // once unless the operation has already finished.
            if (!asyncResult.AsyncWaitHandle.WaitOne(millisecondsTimeout))
            {
                var innerException = new TimeoutException();

                // The pending operation is aborted so it releases its connection; a stream or
                // response that completed anyway is closed.
                var webRequest = begin.Target as WebRequest;
                if (webRequest != null)
                {
                    webRequest.Abort();
                    try
                    {
                        var result = end(asyncResult) as IDisposable;
                        if (result != null)
                        {
                            result.Dispose();
                        }
                    }
                    catch (WebException)
                    {
                    }
                }

                // The timeout is raised as a WebException with status Timeout, so callers can
                // handle it the same way as a synchronous GetResponse timeout.
                throw new WebException(innerException.Message, innerException, WebExceptionStatus.Timeout, null);
            }

            // EndXxx rethrows any error from the operation, such as a WebException for an HTTP
            // error status.
            return end(asyncResult);
        }
    }
}
