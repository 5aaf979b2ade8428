/*
 * Fetches localized strings, icons and bitmaps by key or through named properties, all read from
 * Resources under the culture held in Resources.Culture. A private singleton is created lazily, by
 * SetCulture or by the first keyed lookup, and its constructor seeds the culture from the current
 * thread. SetCulture replaces that culture and also records it in CurrentCulture. The typed
 * getters go through getObject and return null when the key is null, missing, or holds another
 * type.
 */
using System;
using System.Drawing;
using System.Threading;

namespace Lanvivio.Common.ILResources
{
	public class ILResources
	{

		/// <summary>
		/// Created only so the constructor runs once; it holds no state of its own, since all
		/// culture data sits in static members.
		/// </summary>
		private static ILResources m_ilResource;

		/// <summary>
		/// Stays null until SetCulture runs, even after a lookup has created the singleton with the
		/// thread culture.
		/// </summary>
		public static System.Globalization.CultureInfo CurrentCulture;

		private ILResources()
		{
			Resources.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		}

		#region Set default culture

		private void setCulture(System.Globalization.CultureInfo ci)
		{
			Resources.Culture = ci;
			CurrentCulture = ci;
		}

		/// <summary>
		/// Creating the singleton first stops its constructor from running later and resetting the
		/// culture back to the thread's.
		/// </summary>
		public static void SetCulture(System.Globalization.CultureInfo ci)
		{
			if (m_ilResource == null)
			{
				m_ilResource = new ILResources();
			}
			m_ilResource.setCulture(ci);
			CurrentCulture = ci;
		}

		#endregion

		#region Get resources
		
		public static string GetString(string id)
		{
			try
			{
				return (getObject(id) as string);
			}
			catch (InvalidCastException)
			{
			}
			return null;
		}

		public static Icon GetIcon(string id)
		{
			try
			{
				return (getObject(id) as Icon);
			}
			catch (InvalidCastException)
			{
			}
			return null;
		}

		public static Bitmap GetBitmap(string id)
		{
			try
			{
				return (getObject(id) as Bitmap);
			}
			catch (InvalidCastException)
			{
			}
			return null;
		}

		public static string GetEnumString(object value)
		{
			string retval = string.Empty;
			if (value == null)
				return retval;
            
            // A value that is not an enum makes Enum.GetName throw ArgumentException, which leaves
            // the empty string as the result.
            try
            {
                // Looks up the key TypeName_MemberName, so Color.Red reads the resource Color_Red;
                // if that is missing or empty, the bare member name Red is returned.
                retval = GetString(value.GetType().Name + "_" + Enum.GetName(value.GetType(), value));
                if (string.IsNullOrEmpty(retval))
                {
                    retval = Enum.GetName(value.GetType(), value);
                }
            }
            catch (ArgumentException)
            {}

			return retval;
		}

		#endregion

		#region String literals

		/// <summary>
		/// The named properties read Resources directly without getObject, so they do not create
		/// the singleton or seed the culture.
		/// </summary>
		public static string ILWorkspaceBuilder
		{
			get
			{
				return Resources.ILWorkspaceBuilder;
			}
		}

		public static string ILWorkspaceBuilderWithFS
		{
			get
			{
				return Resources.ILWorkspaceBuilderWithFS;
			}
		}

		public static string ILBackupRestore
		{
			get
			{
				return Resources.ILBackupRestore;
			}
		}
        public static string PermissionsCheckForNewContent
        {
            get
            {
                return Resources.PermissionsCheckForNewContent;
            }
        }
        public static string MB_BtnAbort
        {
            get
            {
                return Resources.MB_BtnAbort;
            }
        }

        public static string MB_BtnCancel
        {
            get
            {
                return Resources.MB_BtnCancel;
            }
        }

        public static string MB_BtnNo
        {
            get
            {
                return Resources.MB_BtnNo;
            }
        }

        public static string MB_BtnOk
        {
            get
            {
                return Resources.MB_BtnOk;
            }
        }

        public static string MB_BtnRetry
        {
            get
            {
                return Resources.MB_BtnRetry;
            }
        }

        public static string MB_BtnYes
        {
            get
            {
                return Resources.MB_BtnYes;
            }
        }
        public static string Permissions_ConfiltMessage
        {
            get
            {
                return Resources.Permissions_ConfiltMessage;
            }
        }
    
        public static string IL_ARC_400_4_17_18_Title
        {
            get
            {
                return Resources.IL_ARC_400_4_17_18_Title;
            }
        }
        public static string Clipboard_AccessError
        {
            get
            {
                return Resources.Clipboard_AccessError;
            }
        }
        public static string CF_LabelInvalidChars
        {
            get
            {
                return Resources.CF_LabelInvalidChars;
            }
        }
        public static string CF_LabelMaxLength
        {
            get
            {
                return Resources.CF_LabelMaxLength;
            }
        }
        public static string CF_LabelRequired
        {
            get
            {
                return Resources.CF_LabelRequired;
            }
        }       
		#endregion

		/// <summary>
		/// Makes sure the singleton exists before every lookup so the culture has been set, and
		/// maps a null key to null rather than passing it to ResourceManager, which rejects null
		/// names.
		/// </summary>
		private static object getObject(string id)
		{
			if (m_ilResource == null)
			{
				m_ilResource = new ILResources();
			}
			if (id == null)
			{
				return null;
			}
			// Passing Resources.Culture makes the lookup use the culture stored there.
			return Resources.ResourceManager.GetObject(id, Resources.Culture);
		}
    }
}
