/*
 * Assembles a SAML 2.0 Response as an XmlDocument in one pass. The protocol Response holds an
 * Issuer, a Success Status and one Assertion. The assertion's subject, conditions, authentication
 * statement and Email attribute all carry the credential's e-mail and the service provider domain.
 * One UTC instant and its five-minute limit are computed first and shared by every time attribute.
 * The private CreateElement helper builds every text element in the assertion namespace, and the
 * finished XML is returned as base64 of its UTF-8 bytes.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Platform.Arc.Security
{
    /// <summary>
    /// Builds the SAML 2.0 response that the client posts to the service provider's assertion
    /// consumer service to obtain an open token for the signed-in user.
    /// </summary>
    public static class SamlHelper
    {
        private const string PROTOCOL_NS = "urn:oasis:names:tc:SAML:2.0:protocol";
        private const string ASSERTION_NS = "urn:oasis:names:tc:SAML:2.0:assertion";
        private const string SUCCESS_STATUS = "urn:oasis:names:tc:SAML:2.0:status:Success";
        private const string EMAIL_FORMAT = "urn:oasis:names:tc:SAML:1.1:nameid-format:emailAddress";
        private const string BEARER = "urn:oasis:names:tc:SAML:2.0:cm:bearer";
        // An assertion is accepted by the service provider for this many minutes after it is made.
        private const int VALIDITY_MINUTES = 5;

        /// <summary>
        /// Returns the response, base64 encoded as the SAMLResponse form field expects. The subject
        /// and the Email attribute are the credential's e-mail; the audience and issuer are the
        /// service provider domain.
        /// </summary>
        public static string GetPostSamlResponse(string samlRecipient, string samlSpDomain, Credential credential)
        {
            DateTime now = DateTime.UtcNow;
            // Invariant culture keeps ':' as the separator, since in a custom format that
            // character stands for the culture's time separator. Seconds precision and the Z
            // suffix mark UTC, which holds because now comes from UtcNow.
            string issueInstant = now.ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
            // Example: a now of 10:00:00Z gives IssueInstant 10:00:00Z and NotOnOrAfter 10:05:00Z.
            string notOnOrAfter = now.AddMinutes(VALIDITY_MINUTES).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);

            XmlDocument doc = new XmlDocument();
            XmlElement response = doc.CreateElement("samlp", "Response", PROTOCOL_NS);
            // The underscore prefix keeps the ID a valid XML ID, which may not begin with a digit,
            // as a hex GUID can.
            response.SetAttribute("ID", "_" + Guid.NewGuid().ToString("N"));
            response.SetAttribute("Version", "2.0");
            response.SetAttribute("IssueInstant", issueInstant);
            response.SetAttribute("Destination", samlRecipient);
            doc.AppendChild(response);

            // Issuer must precede Status and the Assertion, the element order the SAML protocol
            // schema requires.
            response.AppendChild(CreateElement(doc, "Issuer", samlSpDomain));
            XmlElement status = doc.CreateElement("samlp", "Status", PROTOCOL_NS);
            XmlElement statusCode = doc.CreateElement("samlp", "StatusCode", PROTOCOL_NS);
            statusCode.SetAttribute("Value", SUCCESS_STATUS);
            status.AppendChild(statusCode);
            response.AppendChild(status);

            XmlElement assertion = doc.CreateElement("saml", "Assertion", ASSERTION_NS);
            // A fresh GUID is used here so the assertion ID never equals the response ID.
            assertion.SetAttribute("ID", "_" + Guid.NewGuid().ToString("N"));
            assertion.SetAttribute("Version", "2.0");
            assertion.SetAttribute("IssueInstant", issueInstant);
            assertion.AppendChild(CreateElement(doc, "Issuer", samlSpDomain));

            XmlElement subject = doc.CreateElement("saml", "Subject", ASSERTION_NS);
            // A null credential throws here, while a null Email becomes empty text through the
            // helper.
            XmlElement nameId = CreateElement(doc, "NameID", credential.Email);
            nameId.SetAttribute("Format", EMAIL_FORMAT);
            subject.AppendChild(nameId);
            XmlElement confirmation = doc.CreateElement("saml", "SubjectConfirmation", ASSERTION_NS);
            confirmation.SetAttribute("Method", BEARER);
            XmlElement confirmationData = doc.CreateElement("saml", "SubjectConfirmationData", ASSERTION_NS);
            confirmationData.SetAttribute("NotOnOrAfter", notOnOrAfter);
            // Recipient repeats the Destination value, so both point at the same consumer
            // endpoint.
            confirmationData.SetAttribute("Recipient", samlRecipient);
            confirmation.AppendChild(confirmationData);
            subject.AppendChild(confirmation);
            assertion.AppendChild(subject);

            XmlElement conditions = doc.CreateElement("saml", "Conditions", ASSERTION_NS);
            // NotBefore equals IssueInstant, so the validity window is exactly VALIDITY_MINUTES
            // long.
            conditions.SetAttribute("NotBefore", issueInstant);
            conditions.SetAttribute("NotOnOrAfter", notOnOrAfter);
            XmlElement audienceRestriction = doc.CreateElement("saml", "AudienceRestriction", ASSERTION_NS);
            audienceRestriction.AppendChild(CreateElement(doc, "Audience", samlSpDomain));
            conditions.AppendChild(audienceRestriction);
            assertion.AppendChild(conditions);

            XmlElement authnStatement = doc.CreateElement("saml", "AuthnStatement", ASSERTION_NS);
            authnStatement.SetAttribute("AuthnInstant", issueInstant);
            XmlElement authnContext = doc.CreateElement("saml", "AuthnContext", ASSERTION_NS);
            authnContext.AppendChild(CreateElement(doc, "AuthnContextClassRef", "urn:oasis:names:tc:SAML:2.0:ac:classes:unspecified"));
            authnStatement.AppendChild(authnContext);
            assertion.AppendChild(authnStatement);

            XmlElement attributeStatement = doc.CreateElement("saml", "AttributeStatement", ASSERTION_NS);
            XmlElement attribute = doc.CreateElement("saml", "Attribute", ASSERTION_NS);
            attribute.SetAttribute("Name", "Email");
            attribute.AppendChild(CreateElement(doc, "AttributeValue", credential.Email));
            attributeStatement.AppendChild(attribute);
            assertion.AppendChild(attributeStatement);

            // The assertion is appended after Status, which completes the required element order.
            response.AppendChild(assertion);
            // OuterXml carries no XML declaration, because none was added to the document.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc.OuterXml));
        }

        private static XmlElement CreateElement(XmlDocument doc, string name, string value)
        {
            // Every element made here uses the saml prefix and the assertion namespace, which
            // suits Issuer and Audience too. Setting InnerText escapes characters such as & and <.
            XmlElement element = doc.CreateElement("saml", name, ASSERTION_NS);
            element.InnerText = value ?? string.Empty;
            return element;
        }
    }
}
