/*
 * Event data carrying a CustomFieldPropertiesMode; the constructor sets it, and handlers can read
 * it or replace it through the public setter.
 */
using System;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class ChangePropertiesArgs : EventArgs
    {
        private CustomFieldPropertiesMode _propertiesMode;

        public CustomFieldPropertiesMode PropertiesMode
        {
            set { _propertiesMode = value; }
            get { return _propertiesMode; }
        }

        public ChangePropertiesArgs(CustomFieldPropertiesMode propertiesMode)
        {
            _propertiesMode = propertiesMode;
        }
    }
}
