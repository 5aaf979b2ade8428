/*
 * Supplies a fixed list of five workspace records for code that needs workspace data without a
 * server. StubWorkspaceList is a plain property holder with a name, an arc flag, ILuri, ILhost and
 * a nullable last-update time. WorkspaceList.stubWorkspaceListDetails fills five of them with
 * hard-coded values and stamps each with the current local time.
 */
using System;

namespace Lanvivio.Platform.X5.CommunicationManager
{
    public class StubWorkspaceList
    {
        public StubWorkspaceList()
        {
        }

        private string m_workspaceName;
        private bool arcEnabled;
        private string iLuri;
        private string iLhost;
        /// <summary>
        /// Nullable, so a record can carry no update time; the stub data always sets it.
        /// </summary>
        private DateTime? iLLastUpdatedDate;

        public string WorkspaceName
        {
            get { return m_workspaceName; }
            set { m_workspaceName = value; }
        }
        public bool ArcEnabled
        {
            get { return arcEnabled; }
            set { arcEnabled = value; }
        }

        public string ILuri
        {
            get { return iLuri; }
            set { iLuri = value; }
        }

        public string ILhost
        {
            get { return iLhost; }
            set { iLhost = value; }
        }

        public DateTime? ILLastUpdatedDate
        {
            get { return iLLastUpdatedDate; }
            set { iLLastUpdatedDate = value; }
        }
    }

    public class WorkspaceList
    {
        public WorkspaceList()
        {
        }
        public StubWorkspaceList[] stubWorkspaceListDetails()
        {
            // The initializer already creates five objects; indices 1 to 4 are replaced below by
            // fresh ones, so only index 0 keeps its initializer instance.
            StubWorkspaceList[] stubWorkspaceDetails = new StubWorkspaceList[] {
           new StubWorkspaceList(),
          new StubWorkspaceList(),
           new StubWorkspaceList(),
           new StubWorkspaceList(),
            new StubWorkspaceList()
            };
            // All five entries are arc-enabled and differ by name and host; the first three share
            // one ILuri value and the last two share another.
            stubWorkspaceDetails[0].ArcEnabled = true;
            stubWorkspaceDetails[0].WorkspaceName = "LanviVio1";
            stubWorkspaceDetails[0].ILhost = "Host1";
            stubWorkspaceDetails[0].ILuri = "eeee.416231";
            // DateTime.Now is read separately for each entry, so timestamps may differ slightly
            // between entries and between calls.
            stubWorkspaceDetails[0].ILLastUpdatedDate = DateTime.Now;

            stubWorkspaceDetails[1] = new StubWorkspaceList();
            stubWorkspaceDetails[1].ArcEnabled = true;
            stubWorkspaceDetails[1].WorkspaceName = "LanviVio2";
            stubWorkspaceDetails[1].ILhost = "Host2";
            stubWorkspaceDetails[1].ILuri = "eeee.416231";
            stubWorkspaceDetails[1].ILLastUpdatedDate = DateTime.Now;

            stubWorkspaceDetails[2] = new StubWorkspaceList();
            stubWorkspaceDetails[2].ArcEnabled = true;
            stubWorkspaceDetails[2].WorkspaceName = "LanviVio3";
            stubWorkspaceDetails[2].ILhost = "Host3";
            stubWorkspaceDetails[2].ILuri = "eeee.416231";
            stubWorkspaceDetails[2].ILLastUpdatedDate = DateTime.Now;

            stubWorkspaceDetails[3] = new StubWorkspaceList();
            stubWorkspaceDetails[3].ArcEnabled = true;
            stubWorkspaceDetails[3].WorkspaceName = "LanviVio4";
            stubWorkspaceDetails[3].ILhost = "Host4";
            stubWorkspaceDetails[3].ILuri = "urn:Lanvivio:WORKSPACE.416221";
            stubWorkspaceDetails[3].ILLastUpdatedDate = DateTime.Now;

            stubWorkspaceDetails[4] = new StubWorkspaceList();
            stubWorkspaceDetails[4].ArcEnabled = true;
            stubWorkspaceDetails[4].WorkspaceName = "LanviVio5";
            stubWorkspaceDetails[4].ILhost = "Host5";
            stubWorkspaceDetails[4].ILuri = "urn:Lanvivio:WORKSPACE.416221";
            stubWorkspaceDetails[4].ILLastUpdatedDate = DateTime.Now;
            
            
            // A new array is built on every call, so a caller can modify it without affecting
            // later calls.
            return stubWorkspaceDetails;
        }
    }
}
