/*
 * Holds connection settings as public static fields, so every caller reads and writes one shared
 * copy instead of per-instance state. GetClientId resolves the client identifier once and caches
 * it. It falls back to a configuration value when the supplied ClientId is empty or "5x".
 * GetDummyBatchId lazily creates a GUID-based batch id that stays fixed until the field is
 * cleared.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Class to hold the parameters passed in the URL
    /// </summary>
    [Serializable()]
    public class ConnectionParameters
    {
        public static string UrlScheme = string.Empty;
        public static string ArcHostName = string.Empty;
        public static string X5HostName = string.Empty;
        public static string WorkspaceId = string.Empty;
        public static string BatchId = string.Empty;
		public static string ClientId = string.Empty;
        public static string Action = string.Empty;
		public static string SessionId = string.Empty;
		public static string IAM_Token = string.Empty;
		public static string Connect_Sid = string.Empty;
		public static string IAM_Access_Token = string.Empty;
		public static string IAM_Refresh_Token = string.Empty;		
		public static string ResourceId = string.Empty;
		public static string ResourceTypeId = string.Empty;
		public static string SubTypeId = string.Empty;
        public static Lanvivio.Common.BusinessObject.Interface.IWorkspace SelectedWorkspace = null;
		public static IList<Lanvivio.Common.BusinessObject.Interface.IBusinessObject> SelectedObjects = null;
		public static LaunchContext Context = LaunchContext.Content;
		public static bool IsOriginalSessionPassed = false;
		public static string DummyBatchId = string.Empty;
		public static string ILPCsfToken = string.Empty;
		/// <summary>
		/// Configuration key passed to BusinessConfiguration.GetConfigurationValue, not a client id
		/// itself.
		/// </summary>
		private const string CLIENT_ID = "DefaultClientName";
		/// <summary>
		/// Cache behind GetClientId; once it is non-empty, later changes to the public ClientId
		/// field are no longer seen.
		/// </summary>
		private static string clientId = string.Empty;
		public static string GetClientId()
        {
			if (string.IsNullOrEmpty(ConnectionParameters.clientId))
			{
				if (string.IsNullOrEmpty(ConnectionParameters.ClientId))
				{
					ConnectionParameters.clientId = BusinessConfiguration.GetConfigurationValue(CLIENT_ID);
					return ConnectionParameters.clientId;
				}
				else
				{
					// ClientId is lowercased before the check, so "5X" and "5x" both take the
					// configuration value instead of being used as the id.
					if (ConnectionParameters.ClientId.ToLower() == "5x")
					{
						ConnectionParameters.clientId = BusinessConfiguration.GetConfigurationValue(CLIENT_ID);
						return ConnectionParameters.clientId;
					}
					else
					{
						ConnectionParameters.clientId = ConnectionParameters.ClientId;
						return ConnectionParameters.clientId;
					}
				}
			}
			else
			{
				return ConnectionParameters.clientId;
			}
        }
		public static string GetDummyBatchId()
        {
			// A new GUID is generated only when the field is null or empty, so repeated calls
			// return the same id.
			if (string.IsNullOrEmpty(DummyBatchId))
			{
				DummyBatchId = Guid.NewGuid().ToString();
			}            
			return DummyBatchId;
        }
    }

   
}
