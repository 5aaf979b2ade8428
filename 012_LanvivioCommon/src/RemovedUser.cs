using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/UserCentric.xsd")]
[XmlRoot(Namespace = "http://tempuri.org/UserCentric.xsd", IsNullable = false)]
public class RemovedUser
{

    private string eMailIdField;

    private string internalId;

    private string firstNameField;

    private string lastNameField;

    private string orgField;

    private string phoneField;

    private string roleField;

    private string languageField;

    private bool keyContactField;

    private bool keyContactFieldSpecified;

    private bool qACoordinatorField;

    private bool qACoordinatorFieldSpecified;

    private string titleField;

    private string industryField;

    private string functionalAreaField;

    private string cityField;

    private string stateField;

    private string zipField;

    private string countryField;

    private string faxField;

    private string mobileField;

    private string timeZoneField;

    private string address1Field;

    private string address2Field;

    private UserPvPType pvPField;

    private bool pvPFieldSpecified;

    private string removedByField;

    private System.DateTime removedOnField;

    private bool removedOnFieldSpecified;

    /// <remarks/>
    [XmlAttribute]
    public string EMailId
    {
        get
        {
            return this.eMailIdField;
        }
        set
        {
            this.eMailIdField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InternalId
    {
        get
        {
            return this.internalId;
        }
        set
        {
            this.internalId = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string FirstName
    {
        get
        {
            return this.firstNameField;
        }
        set
        {
            this.firstNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string LastName
    {
        get
        {
            return this.lastNameField;
        }
        set
        {
            this.lastNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Org
    {
        get
        {
            return this.orgField;
        }
        set
        {
            this.orgField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Phone
    {
        get
        {
            return this.phoneField;
        }
        set
        {
            this.phoneField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Role
    {
        get
        {
            return this.roleField;
        }
        set
        {
            this.roleField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Language
    {
        get
        {
            return this.languageField;
        }
        set
        {
            this.languageField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public bool KeyContact
    {
        get
        {
            return this.keyContactField;
        }
        set
        {
            this.keyContactField = value;
        }
    }

    /// <remarks/>
    [XmlIgnore]
    public bool KeyContactSpecified
    {
        get
        {
            return this.keyContactFieldSpecified;
        }
        set
        {
            this.keyContactFieldSpecified = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public bool QACoordinator
    {
        get
        {
            return this.qACoordinatorField;
        }
        set
        {
            this.qACoordinatorField = value;
        }
    }

    /// <remarks/>
    [XmlIgnore]
    public bool QACoordinatorSpecified
    {
        get
        {
            return this.qACoordinatorFieldSpecified;
        }
        set
        {
            this.qACoordinatorFieldSpecified = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Title
    {
        get
        {
            return this.titleField;
        }
        set
        {
            this.titleField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Industry
    {
        get
        {
            return this.industryField;
        }
        set
        {
            this.industryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string FunctionalArea
    {
        get
        {
            return this.functionalAreaField;
        }
        set
        {
            this.functionalAreaField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string City
    {
        get
        {
            return this.cityField;
        }
        set
        {
            this.cityField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string State
    {
        get
        {
            return this.stateField;
        }
        set
        {
            this.stateField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Zip
    {
        get
        {
            return this.zipField;
        }
        set
        {
            this.zipField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Country
    {
        get
        {
            return this.countryField;
        }
        set
        {
            this.countryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Fax
    {
        get
        {
            return this.faxField;
        }
        set
        {
            this.faxField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Mobile
    {
        get
        {
            return this.mobileField;
        }
        set
        {
            this.mobileField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string TimeZone
    {
        get
        {
            return this.timeZoneField;
        }
        set
        {
            this.timeZoneField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Address1
    {
        get
        {
            return this.address1Field;
        }
        set
        {
            this.address1Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Address2
    {
        get
        {
            return this.address2Field;
        }
        set
        {
            this.address2Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public UserPvPType PvP
    {
        get
        {
            return this.pvPField;
        }
        set
        {
            this.pvPField = value;
        }
    }

    /// <remarks/>
    [XmlIgnore]
    public bool PvPSpecified
    {
        get
        {
            return this.pvPFieldSpecified;
        }
        set
        {
            this.pvPFieldSpecified = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string RemovedBy
    {
        get
        {
            return this.removedByField;
        }
        set
        {
            this.removedByField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public System.DateTime RemovedOn
    {
        get
        {
            return this.removedOnField;
        }
        set
        {
            this.removedOnField = value;
        }
    }

    /// <remarks/>
    [XmlIgnore]
    public bool RemovedOnSpecified
    {
        get
        {
            return this.removedOnFieldSpecified;
        }
        set
        {
            this.removedOnFieldSpecified = value;
        }
    }
}
