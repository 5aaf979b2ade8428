/*
 * Maps the XML of a document-centric report to classes for XmlSerializer, with Exchange as the
 * root element. Ids, names and similar values are XML attributes, while custom fields, folders and
 * groups are child elements. Folders nest to any depth through FolderDC's own Folder array.
 */
using System;
using System.Xml.Serialization;

/// <summary>
/// Document-centric report of an exchange: its details, custom fields, the folder tree with its
/// documents and the groups without permission.
/// </summary>
[Serializable]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/DocCentricReport.xsd")]
[XmlRoot("Exchange", Namespace = "http://tempuri.org/DocCentricReport.xsd", IsNullable = false)]
public class ExchangeDC
{
    /// <summary>
    /// XmlArrayItem wraps the entries in one CustomField element that holds one CustomField child
    /// per field; NonPermissionedGroups is wrapped the same way, with Group children.
    /// </summary>
    [XmlArrayItem("CustomField", IsNullable = false)]
    public CustomFieldDC[] CustomField { get; set; }

    /// <summary>
    /// Because this uses XmlElement instead of an array wrapper, each folder is written as a Folder
    /// element directly under Exchange, the same shape FolderDC uses for sub folders.
    /// </summary>
    [XmlElement("Folder")]
    public FolderDC[] Folder { get; set; }

    [XmlArrayItem("Group", IsNullable = false)]
    public GroupDC[] NonPermissionedGroups { get; set; }

    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public string Host { get; set; }

    [XmlAttribute]
    public string Phase { get; set; }

    [XmlAttribute]
    public string Organization { get; set; }

    /// <summary>
    /// An int attribute is always written, as 0 when unset, while a null string attribute is left
    /// out.
    /// </summary>
    [XmlAttribute]
    public int TotalDocuments { get; set; }
}

/// <summary>
/// A folder of the report with its sub folders and documents.
/// </summary>
[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocCentricReport.xsd")]
public class FolderDC
{
    [XmlElement("Folder")]
    public FolderDC[] Folder { get; set; }

    [XmlElement("Document")]
    public DocumentDC[] Document { get; set; }

    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public string Name { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocCentricReport.xsd")]
public class DocumentDC
{
    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public string Name { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocCentricReport.xsd")]
public class CustomFieldDC
{
    [XmlAttribute]
    public string Name { get; set; }

    [XmlAttribute]
    public string Value { get; set; }
}

[Serializable]
[XmlType(Namespace = "http://tempuri.org/DocCentricReport.xsd")]
public class GroupDC
{
    [XmlAttribute]
    public string Id { get; set; }

    [XmlAttribute]
    public string Name { get; set; }
}
