using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.ObjectImpl;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public partial class X5Communicator : ICommunicator
    {
        /// <summary>
        /// Downloads the folders, publications and comments of one workspace, each on its own
        /// thread, into the communicator's shared result fields.
        /// </summary>
        public class DownloadWorkspace
        {
            private User m_user;
            private ISession m_clientSession;
            private WProxy m_proxy;
            private X5Communicator m_x5Communicator;
            private FiveXCommunicator m_impl;
            /// <summary>
            /// The failure of a download thread, read by the caller once all threads have ended.
            /// </summary>
            public Exception threadException = null;

            public DownloadWorkspace(User user, ISession clientSession, WProxy proxy, X5Communicator x5Communicator, FiveXCommunicator impl)
            {
                m_user = user;
                m_clientSession = clientSession;
                m_proxy = proxy;
                m_x5Communicator = x5Communicator;
                m_impl = impl;
            }

            /// <summary>
            /// Method to download Workspace folders
            /// </summary>
            /// <param name="p_Workspace">Object of X5Workspace type</param>
            public void DownloadWorkspaceFolders(object p_Workspace)
            {
                // Each download binds its own context for the caller's user, session and proxy,
                // since these methods run on their own threads.
                Context context = new Context(m_clientSession, m_user, m_proxy);
                context.bind();
                try
                {
                    m_x5Communicator.downloadFolders((X5Workspace)p_Workspace, m_impl);
                }
                catch (Exception ex)
                {
                    threadException = ex;
                }
                finally
                {
                    context.unbind();
                }
            }

            /// <summary>
            /// Method to download Workspace publications
            /// </summary>
            /// <param name="p_Workspace">Object of X5Workspace type</param>
            public void DownloadWorkspacePubs(object p_Workspace)
            {
                Context context = new Context(m_clientSession, m_user, m_proxy);
                context.bind();
                try
                {
                    m_x5Communicator.downloadPublications((X5Workspace)p_Workspace, m_impl);
                }
                catch (Exception ex)
                {
                    threadException = ex;
                }
                finally
                {
                    context.unbind();
                }
            }

            /// <summary>
            /// Method to download Workspace comments
            /// </summary>
            /// <param name="p_Workspace">Object of X5Workspace type</param>
            public void DownloadWorkspaceComments(object p_Workspace)
            {
                Context context = new Context(m_clientSession, m_user, m_proxy);
                context.bind();
                try
                {
                    m_x5Communicator.downloadComments((X5Workspace)p_Workspace, m_impl);
                }
                catch (Exception ex)
                {
                    threadException = ex;
                }
                finally
                {
                    context.unbind();
                }
            }
        }
    }
}
