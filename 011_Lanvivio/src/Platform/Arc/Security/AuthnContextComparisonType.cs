namespace Lanvivio.Platform.Arc.Security
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "2.0.50727.1432"), Serializable, XmlType(Namespace="urn:oasis:names:tc:SAML:2.0:protocol")]
    public enum AuthnContextComparisonType
    {
        exact,
        minimum,
        maximum,
        better
    }
}
