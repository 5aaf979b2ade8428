using System;
using System.Xml;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Contains utility methods for parsing xml.
    /// </summary>
    public static class XmlUtility
    {
        /// <summary>
        /// Returns whether the specified parent has the specified child node.
        /// </summary>
        public static bool HasChildElement(XmlElement parentElement, string childElementName)
        {
            // Shares GetChildElement's rules, so a null parent throws rather than returning false.
            if (GetChildElement(parentElement, childElementName) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the child with the specified name.
        /// </summary>
        public static XmlElement GetChildElement(XmlElement parentElement, string childElementName)
        {
            if (parentElement == null)
            {
                throw new ArgumentNullException("parentElement", "Argument cannot be null.");
            }

            // The "./" step searches only direct children and returns the first match.
            // childElementName must be a valid XPath step, or SelectSingleNode throws
            // XPathException.
            return parentElement.SelectSingleNode(String.Format("./{0}", childElementName)) as XmlElement;
        }

        /// <summary>
        /// Returns the innertext of the child with the specified name.
        /// </summary>
        public static string GetChildElementInnerText(XmlElement parentElement, string childElementName)
        {
            if (parentElement == null)
            {
                throw new ArgumentNullException("parentElement", "Argument cannot be null.");
            }

            XmlElement childElement = GetChildElement(parentElement, childElementName);

            if (childElement == null)
            {
                // A missing child returns null, which differs from an existing but empty child,
                // which returns "".
                return null;
            }

            return childElement.InnerText;
        }

        /// <summary>
        /// Attempts to parse the innertext of the child with the specified name as a Int64.
        /// </summary>
        /// <param name="element">The target element containing the value to be parsed.</param>
        /// <param name="childElementName">The name of the child element whose InnerText is to be parsed.</param>
        /// <param name="defaultValue">The default return value if the element doesn't exist or it's value couldn't be parsed.</param>
        /// <returns></returns>
        public static long GetChildElementInnerTextAsLong(XmlElement element, string childElementName, long defaultValue)
        {
            string innerText = GetChildElementInnerText(element, childElementName);

            // Both a missing child and an empty child fall back to defaultValue.
            if (String.IsNullOrEmpty(innerText))
            {
                return defaultValue;
            }

            long value = defaultValue;
            // TryParse sets value to 0 when parsing fails, so text such as "abc" is reset to defaultValue here.
            if (!Int64.TryParse(innerText, out value))
            {
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Parses the element's childElementName InnerText value as a bool.
        /// </summary>
        /// <param name="element">The target element containing the value to be parsed.</param>
        /// <param name="childElementName">The name of the child element whose InnerText is to be parsed.</param>
        /// <param name="trueValue">The "True" literal to comparson.</param>
        /// <param name="falseValue">The "False" literal to comparson.</param>
        /// <param name="defaultValue">The default return value if the element doesn't exist or it's value couldn't be parsed.</param>
        /// <returns></returns>
        public static bool GetChildElementInnerTextAsBool(XmlElement element, string childElementName, string trueValue, string falseValue, bool defaultValue)
        {
            string innerText = GetChildElementInnerText(element, childElementName);

            if (String.IsNullOrEmpty(innerText))
            {
                return defaultValue;
            }

            //compare to the boolean literal values.
            if (innerText == trueValue)
            {
                return true;

            }
            else if (innerText == falseValue)
            {
                return false;

            }
            else
            {
                return defaultValue;
            }
        }
    }
}
