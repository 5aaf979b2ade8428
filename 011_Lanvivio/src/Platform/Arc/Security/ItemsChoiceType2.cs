/*
 * Tells which XML Signature key-information element an item holds; Item maps through the ##any:
 * name to an element from any namespace.
 */
namespace Lanvivio.Platform.Arc.Security
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [Serializable, XmlType(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false), GeneratedCode("xsd", "2.0.50727.1432")]
    public enum ItemsChoiceType2
    {
        [XmlEnum("##any:")]
        Item,
        KeyName,
        KeyValue,
        MgmtData,
        PGPData,
        RetrievalMethod,
        SPKIData,
        X509Data
    }
}
