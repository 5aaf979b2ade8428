/*
 * Reads and rewrites an XML application configuration file on disk, whose path is held in the
 * static AppConfigFileName. Every public method loads a fresh XmlDocument through loadConfigDoc
 * and finds its section by XPath. The write methods then edit or add `add` elements and write the
 * whole document back through saveConfigDoc. GetNewAllAppSettings returns per-key dictionaries
 * with the keys value, UpdateType and Default, which are the keys SetValueAndAttributes and
 * GetValuesFromAttributes read when merging one setting into the file. The static node field is
 * overwritten by each write call, so it only reflects the most recent call.
 */
namespace Lanvivio.AutoUpdate.AutoUpdater
{
	using System;
	using System.IO;
    using System.Xml;
    using System.Configuration;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Security;

    public class AppConfigUpdate : AppSettingsReader
	{

        /// <summary>
        /// When left empty, the first load fills this with the entry assembly name plus
        /// ".exe.config", and later calls keep that name.
        /// </summary>
        public static String AppConfigFileName = string.Empty;

        /// <summary>
        /// Shared by the write methods: each stores the section node of its own freshly loaded
        /// document here, replacing the previous one.
        /// </summary>
        private static XmlNode node = null;

        // Sets Value
        public static bool SetValue(string nodePath,string nodeName,string attributeName, string newValue)
        {
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            // nodePath is an XPath over the whole document; a missing section throws instead of
            // returning false because the check sits outside the try.
            node = cfgDoc.SelectSingleNode(nodePath);

            if (node == null)
            {
                throw new InvalidOperationException(nodePath + "section not found");
            }
            try
            {
                // nodeName is evaluated relative to the section. Each match keeps only the file
                // name of its old attribute value, placed under newValue\logfiles:
                // "C:\old\app.log" with newValue "D:\data" becomes "D:\data\logfiles\app.log".
                foreach (XmlNode result in node.SelectNodes(nodeName))
                {
                    // A match that is not an element makes this cast throw, which the catch turns
                    // into false before anything is saved.
                    XmlElement logFileNode = (XmlElement)result;
                    String value = logFileNode.GetAttribute(attributeName);
                    String newValuePath = Path.Combine(Path.Combine(newValue, "logfiles"), Path.GetFileName(value));
                    logFileNode.SetAttribute(attributeName, newValuePath);
                    
                }

                // Saving happens once after all edits, so a failure inside the loop leaves the
                // file untouched.
                saveConfigDoc(cfgDoc, AppConfigFileName);

                return true;
            }
            catch
            {
                return false;
            }
        }

        

        public static Dictionary<string,string> GetAllAppSettings()
        {
            Dictionary<string, string> allSettings = new Dictionary<string, string>();

            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            if(cfgDoc.SelectSingleNode("//appSettings")==null)
            {
                return allSettings;
            }

            // The XPath collects add elements from every appSettings section in the document, not
            // just the first one.
            XmlNodeList nodes = cfgDoc.SelectNodes("//appSettings/add");
            foreach (XmlNode node in nodes)
            {
                // A duplicate key throws ArgumentException, and an add lacking key or value throws
                // NullReferenceException; neither is caught here.
                allSettings.Add(node.Attributes["key"].Value, node.Attributes["value"].Value);
            }

            return allSettings;
        }

        public static string GetAllRemovedSettings()
        {
            string value = string.Empty;
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            // Takes the first removedSetting element anywhere and returns its value attribute as
            // one raw string, or empty when the element is absent.
            XmlNode removedAppSettingNode = cfgDoc.SelectSingleNode("//removedSetting");

            if(removedAppSettingNode == null)
            {
                return value;
            }
            else
            {
                // An element without a value attribute throws NullReferenceException here;
                // GetAllMustUseAppSettings behaves the same way for mustUseAppSetting.
                value = removedAppSettingNode.Attributes["value"].Value;
            }

            return value;
        }


        public static string GetAllMustUseAppSettings()
        {
            string value = string.Empty;
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            XmlNode mustUseAppSettingNode = cfgDoc.SelectSingleNode("//mustUseAppSetting");

            if(mustUseAppSettingNode == null)
            {
                return value;
            }
            else
            {
                value = mustUseAppSettingNode.Attributes["value"].Value;
            }

            return value; 
        }

        public static Dictionary<string, Dictionary<string, string>> GetNewAllAppSettings()
        {
            Dictionary<string, Dictionary<string, string>> allSettings = new Dictionary<string, Dictionary<string, string>>();
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            if(cfgDoc.SelectSingleNode("//appSettings")==null)
            {
                return allSettings;
            }

            XmlNodeList nodes = cfgDoc.SelectNodes("//appSettings/add");
            foreach (XmlNode node in nodes)
            {
                Dictionary<string, string> values = new Dictionary<string, string>();
                // value is always present in each inner dictionary. UpdateType is added only when
                // the attribute exists.
                values.Add("value", node.Attributes["value"].Value);
                if (node.Attributes["UpdateType"] != null)
                {
                    values.Add("UpdateType", node.Attributes["UpdateType"].Value);
                    // Default is kept only when UpdateType is exactly "Default" (case-sensitive),
                    // although GetValuesFromAttributes compares UpdateType in lower case.
                    if (node.Attributes["UpdateType"].Value == "Default" && node.Attributes["Default"] != null)
                    {
                        values.Add("Default", node.Attributes["Default"].Value);

                    }
                }
                allSettings.Add(node.Attributes["key"].Value, values);
            }
            return allSettings;
        }

        public static bool SetValue(string key, string value)
        {
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            node = cfgDoc.SelectSingleNode("//appSettings");
            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found");
            }
            try
            {
                // Updates the first add element with this key, or appends a new one when none
                // exists; the section must already exist or the call throws.
                XmlElement element = findAddElement(node, key);
                if (element != null)
                {
                    element.SetAttribute("value", value);
                }
                else
                {
                    XmlElement newElement = cfgDoc.CreateElement("add");
                    newElement.SetAttribute("key", key);
                    newElement.SetAttribute("value", value);
                    node.AppendChild(newElement);
                }
                saveConfigDoc(cfgDoc, AppConfigFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool SetValueAndAttributes(string key, Dictionary<string, string> values)
        {
            XmlDocument cfgDoc = new XmlDocument();
            loadConfigDoc(cfgDoc);
            node = cfgDoc.SelectSingleNode("//appSettings");
            if (node == null)
            {
                throw new InvalidOperationException("appSettings section not found");
            }
            try
            {
                XmlElement element = findAddElement(node, key);
                if (element != null)
                {
                    // For an existing key, the file's current value is merged with the incoming
                    // one. values must contain UpdateType, or the KeyNotFoundException ends up as
                    // a false return.
                    string valueToUse = GetValuesFromAttributes(key, element.GetAttribute("value"), values);
                    element.SetAttribute("value", valueToUse);
                }
                else
                {
                    XmlElement newElement = cfgDoc.CreateElement("add");
                    newElement.SetAttribute("key", key);
                    // A new key takes the incoming value unconditionally, whatever its UpdateType
                    // says.
                    newElement.SetAttribute("value", values["value"]);
                    node.AppendChild(newElement);
                }
                saveConfigDoc(cfgDoc, AppConfigFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The search runs over the add elements directly under parent and returns the first with a
        /// matching key. A null key matches an empty key attribute.
        /// </summary>
        private static XmlElement findAddElement(XmlNode parent, string key)
        {
            string keyToFind = key ?? string.Empty;
            foreach (XmlNode candidate in parent.SelectNodes("add"))
            {
                XmlElement element = candidate as XmlElement;
                if (element != null && element.HasAttribute("key") && element.GetAttribute("key") == keyToFind)
                {
                    return element;
                }
            }
            return null;
        }

        /// <summary>
        /// value is the setting currently in the file and values["value"] is the incoming one. The
        /// result is the string to store. An UpdateType matching no case keeps the current value.
        /// </summary>
        private static string GetValuesFromAttributes(string key, string value, Dictionary<string, string> values)
        {
            
            string valueToUse = value;
            switch (values["UpdateType"].ToLower())
            {
                // The incoming value wins when it is numerically smaller: current "10" and
                // incoming "5" store "5". Text that does not parse counts as 0.
                case "lowerthan":
                    long highValue=0;
                    long.TryParse(value,out highValue);
                    long lowValue=0;
                    long.TryParse(values["value"],out lowValue);
                    if (lowValue < highValue)
                    {
                        valueToUse = values["value"];
                    }
                    break;
                // The incoming value wins when it is numerically larger: current "10" and incoming
                // "20" store "20". Unparsable text counts as 0 here as well.
                case "greaterthan":
                    long lowValue1=0;
                    long.TryParse(value,out lowValue1);
                    long highValue1=0;
                    long.TryParse(values["value"],out highValue1);
                    if (highValue1 > lowValue1)
                    {
                        valueToUse = values["value"];
                    }
                    break;
                case "donotoverride":
                    valueToUse = value;
                    break;
                case "override":
                    valueToUse = values["value"];
                    break;
                // Replaces the current value only when it numerically equals one entry of the
                // semicolon-separated Default list. With Default "0;30" and current "30" the
                // incoming value is stored. An unparsable current value counts as 0, so it matches
                // a "0" entry.
                case "default":
                    bool changeValue = false;
                    if (values["Default"].Split(';') != null && values["Default"].Split(';').Length > 0)
                    {
                        long defaultvalue = 0;
                        long.TryParse(value, out defaultvalue);
                        foreach (string defaultval in values["Default"].Split(';'))
                        {
                            long defaultvalue1 = 0;
                            if (long.TryParse(defaultval, out defaultvalue1) && defaultvalue == defaultvalue1)
                            {
                                changeValue = true;
                                break;
                            }
                        }
                    }

                    if (changeValue)
                    {
                        valueToUse = values["value"];
                    }
                    break;
            }
            return valueToUse;
        }

        /// <summary>
        /// Overwrites the file at cfgDocPath in place. Exceptions propagate so each caller's catch
        /// can report false.
        /// </summary>
        private static void saveConfigDoc(XmlDocument cfgDoc, String cfgDocPath)
        {
            try
            {
                XmlTextWriter writer = new XmlTextWriter(cfgDocPath, null);
                writer.Formatting = System.Xml.Formatting.Indented;
                cfgDoc.WriteTo(writer);
                writer.Flush();
                writer.Close();
            }
            catch
            {
                throw;
            }
        }

        public static bool removeElement(string elementKey)
        {
            try
            {
                XmlDocument cfgDoc = new XmlDocument();
                loadConfigDoc(cfgDoc);
                node = cfgDoc.SelectSingleNode("//appSettings");
                if (node == null)
                {
                    throw new InvalidOperationException("appSettings section not found");
                }
                // An unknown key gives a null element here, so RemoveChild throws and the method
                // returns false. Unlike the other writers, a missing section also returns false
                // because its throw is inside the try.
                node.RemoveChild(findAddElement(node, elementKey));
                saveConfigDoc(cfgDoc, AppConfigFileName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        //Adding a method to dynamically set the appconfig file name.
        public static void setAppConfigFile(string appConfigFile)
        {
            AppConfigFileName = appConfigFile;
        }

		/// <summary>
		/// Fills the caller's document and returns that same instance; every caller ignores the
		/// return value.
		/// </summary>
		private static XmlDocument loadConfigDoc(XmlDocument cfgDoc)
		{
           
            if (string.IsNullOrEmpty(AppConfigFileName))
            {
                // The default name has no directory part, so the file is looked up relative to the
                // current working directory.
                AppConfigFileName = Assembly.GetEntryAssembly().GetName().Name;
                AppConfigFileName = AppConfigFileName + ".exe.config";
            }
		
                // A null resolver keeps Load from fetching external resources such as DTDs
                // referenced by the file.
                cfgDoc.XmlResolver = null;
                cfgDoc.Load(AppConfigFileName);
                return cfgDoc;
          
		}
	}
}
