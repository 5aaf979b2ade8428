/*
 * Relays a local file-system view's events to the shared CommonData hub. Edit start and end become
 * RaiseEditItem status flags, and focus also clears the shared actions for this view. File
 * selections are forwarded unchanged. The constructor wires every view event and the CommonData
 * copy and paste events, so the presenter reacts as soon as it is built.
 */
using System;
using System.Windows.Forms;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;


namespace Lanvivio.Client.WSBClientV2.LocalFileSystem
{
	public class LocalFileSystemPresenter : ClientPresenter
	{
		private ILocalFileSystemView m_view;


		public LocalFileSystemPresenter( ILocalFileSystemView view )
			: base( view )
		{
			m_view = view;

			m_view.BeginEdit += OnViewBeginEdit;
			m_view.EndEdit += OnViewEndEdit;
			m_view.ViewFocused += OnViewGotFocus;
			m_view.FileSelected += OnFileSelected;

			CommonData.Instance().CopyEditText += OnCopyEditText;
			CommonData.Instance().PasteEditText += OnPasteEditText;
		}


		void OnViewBeginEdit( object sender, EventArgs e )
		{
			CommonData.Instance().RaiseEditItem( this, new StatusEventArgs( true ) );
		}

		void OnViewEndEdit( object sender, EventArgs e )
		{
			CommonData.Instance().RaiseEditItem( this, new StatusEventArgs( false ) );
		}

		void OnViewGotFocus( object sender, EventArgs e )
		{
			CommonData.Instance().RaiseEditItem( this, new StatusEventArgs( false ) );
			CommonData.Instance().ClearActions( m_view, e );
		}

		void OnCopyEditText( object sender, EventArgs e ) { }
		void OnPasteEditText( object sender, EventArgs e ) { }

		/// <summary>
		/// The incoming sender is passed on, so listeners see the file view control that raised the
		/// click, not this presenter.
		/// </summary>
		void OnFileSelected( object sender, FileSysSelectedArgs e )
		{
			CommonData.Instance().RaiseFileSysSelected( sender, e );
		}
	}
}
