/*
 * Tells which SAML 2.0 authentication-context reference an item holds; each member serializes as
 * its fully qualified element name in the assertion namespace.
 */
namespace Lanvivio.Platform.Arc.Security
{
    using System;
    using System.CodeDom.Compiler;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), System.Xml.Serialization.XmlType(Namespace="urn:oasis:names:tc:SAML:2.0:protocol", IncludeInSchema=false)]
    public enum ItemsChoiceType7
    {
        [System.Xml.Serialization.XmlEnum("urn:oasis:names:tc:SAML:2.0:assertion:AuthnContextClassRef")]
        AuthnContextClassRef,
        [System.Xml.Serialization.XmlEnum("urn:oasis:names:tc:SAML:2.0:assertion:AuthnContextDeclRef")]
        AuthnContextDeclRef
    }
}
