using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
[XmlRoot(Namespace = "http://tempuri.org/UserComparisonReport.xsd", IsNullable = false)]
public class UserComparisonReport {

    private string reportDateTimeField;

    private ExchangeUserComp exchangeField;

    /// <remarks/>
    public string ReportDateTime {
        get {
            return this.reportDateTimeField;
        }
        set {
            this.reportDateTimeField = value;
        }
    }

    /// <remarks/>
    public ExchangeUserComp Exchange {
        get {
            return this.exchangeField;
        }
        set {
            this.exchangeField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class ExchangeUserComp {

    private CustomFieldUserComp[] customFieldsField;

    private ActiveExchangeUsers activeExchangeUsersField;

    private NotFoundUsers notFoundUsersField;

    private string idField;

    private string nameField;

    private string hostField;

    private string phaseField;

    private string organizationField;

    /// <remarks/>
    [XmlArrayItem("CustomField", IsNullable = false)]
    public CustomFieldUserComp[] CustomFields {
        get {
            return this.customFieldsField;
        }
        set {
            this.customFieldsField = value;
        }
    }

    /// <remarks/>
    public ActiveExchangeUsers ActiveExchangeUsers {
        get {
            return this.activeExchangeUsersField;
        }
        set {
            this.activeExchangeUsersField = value;
        }
    }

    /// <remarks/>
    public NotFoundUsers NotFoundUsers {
        get {
            return this.notFoundUsersField;
        }
        set {
            this.notFoundUsersField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Host {
        get {
            return this.hostField;
        }
        set {
            this.hostField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Phase {
        get {
            return this.phaseField;
        }
        set {
            this.phaseField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Organization {
        get {
            return this.organizationField;
        }
        set {
            this.organizationField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class CustomFieldUserComp {

    private CustomFieldUserComp[] customFieldField;

    private string labelField;

    private string valueField;

    /// <remarks/>
    [XmlElement("CustomField")]
    public CustomFieldUserComp[] CustomField {
        get {
            return this.customFieldField;
        }
        set {
            this.customFieldField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Label {
        get {
            return this.labelField;
        }
        set {
            this.labelField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class NotFoundUsers {

    private NotFoundUsersRemovedExchangeUsers removedExchangeUsersField;

    private UserUC[] nonExistentUsersField;

    /// <remarks/>
    public NotFoundUsersRemovedExchangeUsers RemovedExchangeUsers {
        get {
            return this.removedExchangeUsersField;
        }
        set {
            this.removedExchangeUsersField = value;
        }
    }

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] NonExistentUsers {
        get {
            return this.nonExistentUsersField;
        }
        set {
            this.nonExistentUsersField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class NotFoundUsersRemovedExchangeUsers {

    private UserUC[] usersWithNoDifferencesField;

    private UserUC[] usersWithDifferencesField;

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] UsersWithNoDifferences {
        get {
            return this.usersWithNoDifferencesField;
        }
        set {
            this.usersWithNoDifferencesField = value;
        }
    }

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] UsersWithDifferences {
        get {
            return this.usersWithDifferencesField;
        }
        set {
            this.usersWithDifferencesField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class UserUC {

    private PassThroughFieldUserComp[] passThroughFieldsField;

    private string internalIdField;

    private string inputEMailIdField;

    private string iLEMailIdField;

    private bool isInputEmailIdAliasField;

    private bool isInputEmailIdAliasFieldSpecified;

    private string inputFirstNameField;

    private string iLFirstNameField;

    private string inputLastNameField;

    private string iLLastNameField;

    private string inputOrgField;

    private string iLOrgField;

    private string inputAddress1Field;

    private string iLAddress1Field;

    private string inputAddress2Field;

    private string iLAddress2Field;

    private string inputCityField;

    private string iLCityField;

    private string inputStateField;

    private string iLStateField;

    private string inputZipField;

    private string iLZipField;

    private string inputCountryField;

    private string iLCountryField;

    private string inputPhoneField;

    private string iLPhoneField;

    private string inputFaxField;

    private string iLFaxField;

    private string inputMobileField;

    private string iLMobileField;

    private string inputTitleField;

    private string iLTitleField;

    private string inputIndustryField;

    private string iLIndustryField;

    private string inputFunctionalAreaField;

    private string iLFunctionalAreaField;

    /// <remarks/>
    [XmlArrayItem("PassThroughField", IsNullable = false)]
    public PassThroughFieldUserComp[] PassThroughFields {
        get {
            return this.passThroughFieldsField;
        }
        set {
            this.passThroughFieldsField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InternalId {
        get {
            return this.internalIdField;
        }
        set {
            this.internalIdField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputEMailId {
        get {
            return this.inputEMailIdField;
        }
        set {
            this.inputEMailIdField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILEMailId {
        get {
            return this.iLEMailIdField;
        }
        set {
            this.iLEMailIdField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public bool IsInputEmailIdAlias {
        get {
            return this.isInputEmailIdAliasField;
        }
        set {
            this.isInputEmailIdAliasField = value;
        }
    }

    /// <remarks/>
    [XmlIgnore]
    public bool IsInputEmailIdAliasSpecified {
        get {
            return this.isInputEmailIdAliasFieldSpecified;
        }
        set {
            this.isInputEmailIdAliasFieldSpecified = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputFirstName {
        get {
            return this.inputFirstNameField;
        }
        set {
            this.inputFirstNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILFirstName {
        get {
            return this.iLFirstNameField;
        }
        set {
            this.iLFirstNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputLastName {
        get {
            return this.inputLastNameField;
        }
        set {
            this.inputLastNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILLastName {
        get {
            return this.iLLastNameField;
        }
        set {
            this.iLLastNameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputOrg {
        get {
            return this.inputOrgField;
        }
        set {
            this.inputOrgField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILOrg {
        get {
            return this.iLOrgField;
        }
        set {
            this.iLOrgField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputAddress1 {
        get {
            return this.inputAddress1Field;
        }
        set {
            this.inputAddress1Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILAddress1 {
        get {
            return this.iLAddress1Field;
        }
        set {
            this.iLAddress1Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputAddress2 {
        get {
            return this.inputAddress2Field;
        }
        set {
            this.inputAddress2Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILAddress2 {
        get {
            return this.iLAddress2Field;
        }
        set {
            this.iLAddress2Field = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputCity {
        get {
            return this.inputCityField;
        }
        set {
            this.inputCityField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILCity {
        get {
            return this.iLCityField;
        }
        set {
            this.iLCityField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputState {
        get {
            return this.inputStateField;
        }
        set {
            this.inputStateField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILState {
        get {
            return this.iLStateField;
        }
        set {
            this.iLStateField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputZip {
        get {
            return this.inputZipField;
        }
        set {
            this.inputZipField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILZip {
        get {
            return this.iLZipField;
        }
        set {
            this.iLZipField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputCountry {
        get {
            return this.inputCountryField;
        }
        set {
            this.inputCountryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILCountry {
        get {
            return this.iLCountryField;
        }
        set {
            this.iLCountryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputPhone {
        get {
            return this.inputPhoneField;
        }
        set {
            this.inputPhoneField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILPhone {
        get {
            return this.iLPhoneField;
        }
        set {
            this.iLPhoneField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputFax {
        get {
            return this.inputFaxField;
        }
        set {
            this.inputFaxField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILFax {
        get {
            return this.iLFaxField;
        }
        set {
            this.iLFaxField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputMobile {
        get {
            return this.inputMobileField;
        }
        set {
            this.inputMobileField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILMobile {
        get {
            return this.iLMobileField;
        }
        set {
            this.iLMobileField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputTitle {
        get {
            return this.inputTitleField;
        }
        set {
            this.inputTitleField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILTitle {
        get {
            return this.iLTitleField;
        }
        set {
            this.iLTitleField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputIndustry {
        get {
            return this.inputIndustryField;
        }
        set {
            this.inputIndustryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILIndustry {
        get {
            return this.iLIndustryField;
        }
        set {
            this.iLIndustryField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string InputFunctionalArea {
        get {
            return this.inputFunctionalAreaField;
        }
        set {
            this.inputFunctionalAreaField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string ILFunctionalArea {
        get {
            return this.iLFunctionalAreaField;
        }
        set {
            this.iLFunctionalAreaField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class PassThroughFieldUserComp {

    private string nameField;

    private string valueField;

    /// <remarks/>
    [XmlAttribute]
    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    /// <remarks/>
    [XmlAttribute]
    public string Value {
        get {
            return this.valueField;
        }
        set {
            this.valueField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class ActiveExchangeUsers {

    private ActiveExchangeUsersMatchingExchangeUsers matchingExchangeUsersField;

    private UserUC[] exchangeUsersWithAliasField;

    private UserUC[] exchangeUsersWithEmailChangeField;

    /// <remarks/>
    public ActiveExchangeUsersMatchingExchangeUsers MatchingExchangeUsers {
        get {
            return this.matchingExchangeUsersField;
        }
        set {
            this.matchingExchangeUsersField = value;
        }
    }

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] ExchangeUsersWithAlias {
        get {
            return this.exchangeUsersWithAliasField;
        }
        set {
            this.exchangeUsersWithAliasField = value;
        }
    }

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] ExchangeUsersWithEmailChange {
        get {
            return this.exchangeUsersWithEmailChangeField;
        }
        set {
            this.exchangeUsersWithEmailChangeField = value;
        }
    }
}

[Serializable]
[GeneratedCode("xsd", "2.0.50727.3038")]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(AnonymousType = true, Namespace = "http://tempuri.org/UserComparisonReport.xsd")]
public class ActiveExchangeUsersMatchingExchangeUsers {

    private UserUC[] usersWithNoDifferencesField;

    private UserUC[] usersWithDifferencesField;

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] UsersWithNoDifferences {
        get {
            return this.usersWithNoDifferencesField;
        }
        set {
            this.usersWithNoDifferencesField = value;
        }
    }

    /// <remarks/>
    [XmlArrayItem("User", IsNullable = false)]
    public UserUC[] UsersWithDifferences {
        get {
            return this.usersWithDifferencesField;
        }
        set {
            this.usersWithDifferencesField = value;
        }
    }
}
