/*
 * Converts an object of type T to and from an XML string with XmlSerializer. UpdateCommunicator
 * uses it to read the manifest, and AutoUpdater uses it to write one.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;

namespace Lanvivio.InstallComponents.Auto_Updater
{
    public class TypeSerializer<T>
    {
        public string Serialize(T element)
        {

            try
            {
                XmlSerializerNamespaces ns =
                    new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from
                // emitting xmlns:xsi and xmlns:xsd declarations on the root.
                ns.Add("", "");

                //Serialize to a memory stream.
                StringWriter m_stm = new StringWriter();
                XmlSerializer m_ser =
                    new XmlSerializer(typeof(T));
                m_ser.Serialize(m_stm, element, ns);

                // The output comes from a StringWriter, so its XML declaration reports utf-16
                // encoding.
                return (m_stm.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        public T Deserialize(string xml)
        {
            T element_return = default(T);
            try
            {
                XmlSerializerNamespaces ns =
                 new XmlSerializerNamespaces();
                ns.Add("", "");

                XmlTextReader m_reader = (new XmlTextReader(new StringReader(xml)));
                // With a null resolver, external DTDs and entities referenced by the incoming XML
                // are not fetched.
                m_reader.XmlResolver = null;
                XmlSerializer m_ser =
                   new XmlSerializer(typeof(T), "");
                element_return = (T)m_ser.Deserialize(m_reader);

            }
            catch (Exception)
            {
                throw;
            }

            return (element_return);
        }
    }
}
