using System;
using System.Xml.Serialization;

/// <summary>
/// Access report of one document: which users of each group, which inactive users and which users
/// outside any group can reach it.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
[XmlRoot("Exchange", Namespace = "http://tempuri.org/DocumentAccessReport.xsd", IsNullable = false)]
public class ExchangeAccess
{
    public DocumentAccess DocumentAccess { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
public class DocumentAccess
{
    [XmlElement("GroupUserAccess")]
    public GroupUserAccess[] GroupUserAccess { get; set; }

    public InactiveUserAccess InactiveUserAccess { get; set; }

    public NonGroupUserAccess NonGroupUserAccess { get; set; }

    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public string Name { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
public class GroupUserAccess
{
    [XmlElement("UserAccess")]
    public UserAccess[] UserAccess { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
public class InactiveUserAccess
{
    [XmlElement("UserAccess")]
    public UserAccess[] UserAccess { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
public class NonGroupUserAccess
{
    [XmlElement("UserAccess")]
    public UserAccess[] UserAccess { get; set; }
}

/// <summary>
/// One user's access to the document. LastAlertFailure is 1 when the last alert to the user
/// failed.
/// </summary>
[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocumentAccessReport.xsd")]
public class UserAccess
{
    [XmlAttribute]
    public int LastAlertFailure { get; set; }
}
