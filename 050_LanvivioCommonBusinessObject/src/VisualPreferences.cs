using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// This object represents the visual preferences of a user
    /// </summary>
    
    [Serializable]
    public class VisualPreferences : ISerializable
    {
        #region Private Members
        /// <summary>
        /// Specifies the window classic view
        /// </summary>
        private bool classicView;
        /// <summary>
        /// Specifies the window modern view
        /// </summary>
        private bool modernView;
        /// <summary>
        /// Specifies the skin name
        /// </summary>
        private string skinName;
        #endregion

        #region Public Propeties
        /// <summary>
        /// Default skin name
        /// </summary>
        public const string DefaultSkinName = "The Asphalt World";
        /// <summary>
        /// Gets/sets the skin name
        /// </summary>
        public string SkinName
        {
            get { return this.skinName; }
            set { this.skinName = value; }
        }
        /// <summary>
        /// Gets/sets the window modern view
        /// </summary>
        public bool ModernView
        {
            get { return this.modernView; }
            set { this.modernView = value; }
        }
        /// <summary>
        /// Gets/sets the window classic view
        /// </summary>
        public bool ClassicView
        {
            get { return this.classicView; }
            set { this.classicView = value; }
        }
        #endregion

        #region Constructor/Methods

        /// <summary>
        /// Constructor for serializer to retrieve the object.
        /// </summary>
        /// <param name="info">It represents obj from serialization stream</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        public VisualPreferences(SerializationInfo info, StreamingContext context)
        {
            try
            {
                string savedSkinName = PersistenceUtility.GetStringPropertyValue(info, "skinName");
                // An empty or missing skin name falls back to DefaultSkinName, so SkinName is
                // never empty after loading.
                if (string.IsNullOrEmpty(savedSkinName))
                {
                    this.SkinName = VisualPreferences.DefaultSkinName;
                }                    
                else
                {
                    this.SkinName = savedSkinName;
                }                    

                // A missing key gives the classic view, with modern off and classic on.
                this.ModernView = PersistenceUtility.SetSerializedBoolValue(info, "modernView", false);
                this.ClassicView = PersistenceUtility.SetSerializedBoolValue(info, "classicView", true);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving VisualPreferences", exc);
            }
        }

        /// <summary>
        /// Constructor 
        /// </summary>
        public VisualPreferences()
        {
            //nuthing to do
        }

        /// <summary>
        /// Stores visula preferences data about client in the information store
        /// </summary>
        /// <param name="info"> It represents the information store</param>
        /// <param name="context">It represents the source and a destination for a given serialized stream, and 
        /// provides additional caller-defined context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Store the visual preferences properties starting with the skin name.
                info.AddValue("skinName", this.SkinName);

                //Store Window visual peferences 
                info.AddValue("modernView", this.ModernView);
                info.AddValue("classicView", this.ClassicView);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving VisualPreferences", exc);
            }
        }
        #endregion
    }
}
