/*
 * Converts between XML text and objects of T using XmlSerializer. UpdateCommunicator uses
 * Deserialize for the manifest, the messages and the release notes.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Lanvivio.AutoUpdate
{
	public class TypeSerializer<T>
	{
		public string Serialize(T element)
		{
			try
			{
                XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                // An empty prefix mapping keeps the default xsi and xsd namespace declarations out
                // of the output.
                xsn.Add(string.Empty, string.Empty);

                StringWriter sWriter = new StringWriter();

                XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
                serializer.Serialize(sWriter, element, xsn);             
				return sWriter.ToString();
			}
			catch (Exception)
			{
				throw;
			}
		}

		public T Deserialize(string xml)
		{
			T element = default(T);

            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            xsn.Add(string.Empty, string.Empty);

				XmlTextReader reader = new XmlTextReader(new StringReader(xml));
				// With no resolver, external DTDs and entities referenced by the text are not
				// fetched. Malformed XML makes Deserialize throw.
				reader.XmlResolver = null;
                XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T), string.Empty);

				element =(T) serializer.Deserialize(reader);
			return element;
		}
	}
}
