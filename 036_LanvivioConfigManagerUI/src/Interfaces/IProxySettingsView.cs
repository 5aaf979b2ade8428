/*
 * Proxy settings view contract. It holds flags for proxy URL or IE settings, authenticated or
 * unauthenticated access, and manual, basic or NTLM modes. The ID, password, URL, text and port
 * are held as strings.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using Lanvivio.Client.ClientCommon;
	using System;

	public interface IProxySettingsView : IBaseOptionsView, IView
	{
		event EventHandler<StatusEventArgs> LoadProxy;

		void UpdateProxyOptionsVisibility();

		string ViewTitle
		{
			set;
		}

		bool UseProxyURL
		{
			get;
			set;
		}

		bool UseIESettings
		{
			get;
			set;
		}

		bool ProxyAuthenticated
		{
			get;
			set;
		}

		string ProxyID
		{
			get;
			set;
		}

		string ProxyPassword
		{
			get;
			set;
		}

		bool ProxyUnAuthenticated
		{
			get;
			set;
		}

		string ProxyURL
		{
			get;
			set;
		}

		string ProxyText
		{
			get;
			set;
		}

		/// <summary>
		/// The port is a string here, not an int, so any numeric check is left to whoever reads it.
		/// </summary>
		string ProxyPort
		{
			get;
			set;
		}

		bool ManualProxy
		{
			get;
			set;
		}

		bool BasicProxy
		{
			get;
			set;
		}

		bool NTLMProxy
		{
			get;
			set;
		}
	}
}
