namespace PlatformFileSplit.ObjectImpl.Communicator
{
	public partial class FileSplitCommunicator
	{
		/// <summary>
		/// Makes sure the current user's distributions database exists.
		/// </summary>
		public void CreateDistributionsDB()
		{
			DBPersistenceManager.Instance.CreateDistributionsDB();
		}
	}
}
