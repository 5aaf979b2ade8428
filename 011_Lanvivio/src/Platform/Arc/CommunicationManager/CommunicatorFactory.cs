using Lanvivio.Common.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	/// <summary>
	/// A factory class that is repsonsible to create the instance of configured communicator based on its configuration values.
	/// </summary>
	/// <throws>ILCException</throws> 
	public class CommunicatorFactory
	{
		#region private member fields

		/// <summary>
		/// One shared factory instance, created when the type is first used.
		/// </summary>
		private static CommunicatorFactory instance = new CommunicatorFactory ();
		private const string CONFIGCOMMUNICATOR	= "ARC.usestub";
		private const string COMPAREVALUE = "0";
		#endregion

		#region public properties

		/// <summary>
		/// returns the shared instance of the communication manager
		/// </summary>

		public static CommunicatorFactory Instance {
			get {
				return instance;
			}
		}
		/// <summary>
		/// A function that returns configured communicator with configured responsebuilder
		/// to caller. 
		/// </summary>
		/// <returns>Returns the ConiguredComunicator to caller</returns>
		/// <throws>ILCException</throws>
		public IArcCommunicator ConfiguredCommunicator {
			get {
				// A stub is used only when "ARC.usestub" is exactly "0"; any other value,
				// including missing, gives the real communicator.
				if (BusinessConfiguration.GetConfigurationValue (CONFIGCOMMUNICATOR) == COMPAREVALUE)
					return new StubbedCommunicator ();
				else
					return new Communicator ();
			}
		}
		#endregion
	}
}
