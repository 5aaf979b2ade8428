using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "http://tempuri.org/DocCentricReport.xsd")]
public enum DocPvPType
{
    Public,
    Private
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "http://tempuri.org/XMLSchema.xsd")]
public enum PvPType
{
    Public,
    Private,
    NotDeclared
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[XmlType(Namespace = "http://tempuri.org/UserCentric.xsd")]
public enum UserPvPType
{
    Public,
    Private,
    NotDeclared
}
