namespace Lanvivio.ConfigManagerUI
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lanvivio.ConfigManagerUI.Interfaces;

    /// <summary>
    /// Represents an item in the top-level Configuration UI menu on the left.  Examples: Notifications, Protection, Users, Execution
    /// </summary>
    public class ConfigOptionItem
    {
        /// <summary>
        /// Null when the item was built without a view, in which case the name starts out empty.
        /// </summary>
        private IBaseOptionsView m_view = null;
        private string m_name = null;
        private ConfigOptionImage m_image;
        /// <summary>
        /// Children are held directly in this list, so there is no check for duplicates, nulls or
        /// cycles; the same item can appear more than once.
        /// </summary>
        List<ConfigOptionItem> m_subViews = new List<ConfigOptionItem>();

        /// <summary>
        /// <see cref="ConfigOptionImage"/>
        /// </summary>
        public enum ConfigOptionImage
        {
            /// <summary>
            /// The download folder image
            /// </summary>
            Download,
            /// <summary>
            /// The email image
            /// </summary>
            Email,
            /// <summary>
            /// The email list image
            /// </summary>
            Email_List,
            /// <summary>
            /// The execution image
            /// </summary>
            Execution,
            /// <summary>
            /// The generic folder image
            /// </summary>
            Folder,
            /// <summary>
            /// The groups image
            /// </summary>
            Groups,
            /// <summary>
            /// The notifications image
            /// </summary>
            Notifications,
            /// <summary>
            /// The protection image
            /// </summary>
            Protection,
            /// <summary>
            /// The proxy image
            /// </summary>
            Proxy,
            /// <summary>
            /// The remove image
            /// </summary>
            Remove,
            /// <summary>
            /// The schedule image
            /// </summary>
            Schedule,
            /// <summary>
            /// The server image
            /// </summary>
            Server,
            /// <summary>
            /// The users image
            /// </summary>
            Users,
            /// <summary>
            /// The xml image
            /// </summary>
            Xml
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigOptionItem"/> class.
        /// </summary>
        /// <param name="view">The view this <see cref="ConfigOptionItem"/> represents.</param>
        public ConfigOptionItem(IBaseOptionsView view)
            : this(view, ConfigOptionImage.Folder)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigOptionItem"/> class.
        /// </summary>
        /// <param name="view">The view this <see cref="ConfigOptionItem"/> represents.</param>
        /// <param name="image">The image to be displayed.</param>
        public ConfigOptionItem(IBaseOptionsView view, ConfigOptionImage image)
        {
            m_view = view;
            m_image = image;
            // Name is copied from the view's ViewName once, at construction. Changing View later
            // does not update Name, and a null view gives an empty name instead of null.
            m_name = view != null ? view.ViewName : string.Empty;
        }

        /// <summary>
        /// Gets or sets the view this menu <see cref="ConfigOptionItem"/> represents.
        /// </summary>
        /// <value>
        /// The view.
        /// </value>
        public IBaseOptionsView View
        {
            get { return m_view; }
            // Setting this does not refresh Name, which still holds the name of the view given to
            // the constructor.
            set { m_view = value; }
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>
        /// The image.
        /// </value>
        public ConfigOptionImage Image
        {
            get { return m_image; }
            set { m_image = value; }
        }


        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return m_name; }
            // Set independently of View, so the menu text can differ from the view's own ViewName.
            set { m_name = value; }
        }

        /// <summary>
        /// Gets the list of sub-items.  These will be displayed in the UI as the user selects the current item.
        /// </summary>
        public List<ConfigOptionItem> SubItems
        {
            // Returns the live list rather than a copy, so callers can add or remove children
            // without going through AddChild.
            get { return m_subViews; }
        }

        /// <summary>
        /// Adds a child.
        /// </summary>
        /// <param name="option">The option.</param>
        public void AddChild(ConfigOptionItem option)
        {
            // Appends in call order, which is the order the children are listed; a null option is
            // accepted.
            m_subViews.Add(option);
        }
    }
}
