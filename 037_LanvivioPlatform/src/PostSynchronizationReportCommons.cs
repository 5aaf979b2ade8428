/*
 * Issues increasing integer ids from one static counter shared by all callers.
 */
namespace Lanvivio.Platform
{
	public static class PostSynchronizationReportCommons
	{
		#region Class PrivateMembers
		private static int updateIdCounter = 0 ;
		#endregion
		
		#region Properties
		public static int UpdateIdCounter 
		{
			get 
			{
				// Each read advances the counter first, so the first read yields 1 and the second
				// yields 2.
				updateIdCounter++ ;
				return updateIdCounter ;
			}
		}
		#endregion
	}
}
