/*
 * Holds one workspace tree entry: name, host, last access time, id, type, a disabled flag, a CUSIP
 * value and an optional list of child entries of the same type, so entries can nest into a tree.
 * The constructor fills every scalar field, while children stay null until the Children setter
 * assigns a list. Only assigning Children raises PropertyChanged, so a bound view hears about the
 * child list being replaced but not about changes to any other property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.WorkspaceList
{
    public class UIWorkspaceItem : IUIObject, INotifyPropertyChanged
    {

        private bool disableForWork;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every argument is stored as given, without checks; a null name, host or id is accepted
        /// and surfaces later through the getters.
        /// </summary>
        public UIWorkspaceItem(String name, String host, DateTime? lastAccess, String id, ExchangeItemTypes type, bool disableForWork, string cusip)
        {
            this.name = name;
            this.host = host;
            this.lastAccess = lastAccess;
            this.id = id;
            this.type = type;
            this.disableForWork = disableForWork;
            this.cusip = cusip;
        }
        /// <summary>
        /// List of Child Children
        /// </summary>
        private List<UIWorkspaceItem> children;

        public List<UIWorkspaceItem> Children
        {
            get
            {
                return this.children;
            }
            set
            {
                this.children = value;
                // Raised only when the whole list is reassigned; adding or removing items in the
                // existing list raises nothing from this class.
                FirePropertyChanged("Children");
            }
        }
        protected void FirePropertyChanged(String propertyName)
        {
            // Skipped when nothing has subscribed, since invoking a null event would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// whether to enable this element, some elements could be visible in the tree, but not 
        /// to be selected, such as division which does not have Host info;
        /// </summary>
        public bool DisableForWork
        {
            get
            {
                return this.disableForWork;
            }
            set
            {
                this.disableForWork = value;
            }
        }

        private String name;
        /// <summary>
        /// Gets and sets Exchange Name
        /// </summary>
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        private String host;
        /// <summary>
        /// Gets and sets Exchange Host Name
        /// </summary>
        public String Host
        {
            get
            {
                return this.host;
            }
            set
            {
                this.host = value;
            }
        }

        private string cusip;
        /// <summary>
        /// CUSIP
        /// </summary>
        public string CUSIP
        {
            get
            {
                return this.cusip;
            }
            set
            {
                this.cusip = value;
            }
        }


        private DateTime? lastAccess;
        /// <summary>
        /// Gets and sets Last Accessed Date
        /// </summary>
        public DateTime? LastAccess
        {
            get
            {
                return this.lastAccess;
            }
            set
            {
                this.lastAccess = value;
            }
        }

        private String id;
        /// <summary>
        /// Gets and sets ID
        /// </summary>
        public String ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// A numeric view over the same id string, so ID and IndexID share one field. Reading
        /// parses with Convert.ToInt32: an id of "42" gives 42, a null id gives 0, and a
        /// non-numeric or out-of-range string throws. Writing 7 stores "7".
        /// </summary>
        public int IndexID
        {
            get
            {
                return Convert.ToInt32(id);
            }
            set
            {
                id = value.ToString();
            }
        }


        private ExchangeItemTypes type;
        /// <summary>
        ///  Gets and sets ExchangeItemTypes  
        /// </summary>
        public ExchangeItemTypes Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
    }
}
