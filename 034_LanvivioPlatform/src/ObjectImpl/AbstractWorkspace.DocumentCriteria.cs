using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Text;
using System.Xml.Schema;
using System.ComponentModel;

using Lanvivio;

using System.Xml.Serialization;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;


namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
	{
        #region PRIVATE/PROTECTED METHODS

        #region SEARCH

        //IL-315 Enhanced folder download to support criteria

        /// <summary>
        /// Checks whether the object meets all conditions of the query string
        /// </summary>
        /// <param name="iobj">object to check</param>
        /// <param name="queryString">conditions separated by form feeds, each made of name, operator, value and join operator</param>
        /// <param name="dateFormat">format of the date values in the query, or empty</param>
        /// <returns>true if the object meets the criteria</returns>
        private bool IsDocMeetCriteria(IBusinessObject iobj, string queryString, string dateFormat)
        {
            if (iobj == null || string.IsNullOrEmpty(queryString))
                return false;

            List<bool> results = new List<bool>();
            List<string> joinOperators = new List<string>();
            // Conditions are separated by form feed; each must split into exactly four parts
            // (name, operator, value, join operator) on backspace, newline or carriage return, or
            // it is skipped and adds no result.
            string[] conditions = queryString.Split(new char[] { '\f' });
            PropertyInfo[] properties = iobj.GetType().GetProperties();

            foreach (string condition in conditions)
            {
                string[] parts = condition.Split(new char[] { '\b', '\n', '\r' });
                if (parts.Length == 4)
                {
                    bool matched = false;
                    // The join operator is recorded per condition, so the operator stored with
                    // condition N links result N to result N+1 during the final fold.
                    joinOperators.Add(parts[3]);
                    string propertyName = parts[0];
                    string criteriaValue = parts[2].Trim(new char[] { '"' });
                    object propertyValue = null;
                    string actualValue = string.Empty;
                    string customFieldLabel = string.Empty;
                    // A colon after the first character marks a custom field written as
                    // "Property:Label"; a leading colon is treated as an ordinary property name.
                    bool isCustomField = propertyName.IndexOf(':') > 0;

                    if (isCustomField)
                    {
                        string[] nameParts = propertyName.Split(new char[] { ':' });
                        if (nameParts.Length != 2)
                        {
                            // A custom field name with more than one colon stops evaluation of all
                            // remaining conditions, not just this one; results gathered so far are
                            // still folded.
                            break;
                        }
                        propertyName = nameParts[0];
                        customFieldLabel = nameParts[1];
                    }

                    foreach (PropertyInfo property in properties)
                    {
                        // Property names match case-insensitively, but the special cases below
                        // compare propertyName with exact casing, so "name" finds the property yet
                        // skips the extension handling.
                        if (string.Compare(property.Name, propertyName, true) != 0)
                            continue;

                        if (isCustomField)
                        {
                            Array values = (Array)property.GetValue(iobj, null);
                            // Only the first element is type-checked, so the array is assumed to
                            // hold ICustomFieldValue throughout; a custom field that is missing or
                            // empty leaves actualValue empty.
                            if (values != null && values.Length > 0 && values.GetValue(values.GetLowerBound(0)) is ICustomFieldValue)
                            {
                                actualValue = getCustomFieldValue(values as ICustomFieldValue[], customFieldLabel);
                            }
                        }
                        else
                        {
                            propertyValue = property.GetValue(iobj, null);
                            if (propertyValue != null)
                            {
                                actualValue = propertyValue.ToString();
                            }

                            // A "D" in the operator forces date comparison even for non-nullable
                            // properties; it is stripped afterwards so "=D" becomes "=" for the
                            // comparison switch.
                            if (property.PropertyType == typeof(DateTime?) || parts[1].Contains("D"))
                            {
                                try
                                {
                                    DateTime criteriaDate = DateTime.Now;
                                    DateTime actualDate;
                                    if (!string.IsNullOrEmpty(dateFormat))
                                    {
                                        // When a date format is given but does not fit, parsing
                                        // falls back to the current culture rather than failing.
                                        if (!DateTime.TryParseExact(criteriaValue, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out criteriaDate))
                                        {
                                            criteriaDate = DateTime.Parse(criteriaValue);
                                        }
                                    }
                                    else
                                    {
                                        criteriaDate = DateTime.Parse(criteriaValue.Trim());
                                    }

                                    //without ARC the dates are taken from the parent folder
                                    if (!arcEnabled && propertyName == "EffectiveDate")
                                    {
                                        IFolder parentFolder = ((IDocument)iobj).Parent;
                                        actualDate = parentFolder.EffectiveDate ?? DateTime.MinValue;
                                    }
                                    else if (!arcEnabled && propertyName == "LastUpdatedDate")
                                    {
                                        IFolder parentFolder = ((IDocument)iobj).Parent;
                                        actualDate = parentFolder.LastUpdatedDate ?? DateTime.MinValue;
                                    }
                                    else
                                    {
                                        actualDate = DateTime.Parse(actualValue);
                                    }

                                    // Only the day part of the actual date is kept, while the
                                    // criteria date keeps its time; both become "u" strings so the
                                    // ordinal string comparison below orders them chronologically.
                                    DateTime actualDay = new DateTime(actualDate.Year, actualDate.Month, actualDate.Day);
                                    criteriaValue = criteriaDate.ToString("u");
                                    actualValue = actualDay.ToString("u");
                                    parts[1] = parts[1].Replace("D", "");
                                }
                                catch
                                {
                                }
                            }
                            else if (parts[1].Contains("U"))
                            {
                                //user given by e-mail is compared by full name
                                if (CommonUtilities.IsValidEMail(criteriaValue))
                                {
                                    foreach (IWorkspaceUser user in GetWorkspaceUsers())
                                    {
                                        if (user != null && user.UserDetails != null
                                            && string.Compare(user.UserDetails.EmailId, criteriaValue, true) == 0)
                                        {
                                            criteriaValue = string.Format("{0} {1}", user.UserDetails.FirstName, user.UserDetails.LastName);
                                            break;
                                        }
                                    }
                                }
                                parts[1] = parts[1].Replace("U", "");
                            }
                        }

                        if (propertyName == "Name" && iobj is IDocument)
                        {
                            string extension = ((IDocument)iobj).Extension;
                            if (string.IsNullOrEmpty(extension))
                            {
                                extension = ((IDocument)iobj).getExtension();
                            }

                            // Names are matched with their extension, e.g. "report" with extension
                            // "pdf" becomes "report.pdf", so criteria such as "*.pdf" can match.
                            if (!actualValue.Contains("."))
                            {
                                actualValue += extension.IndexOf('.') == 0 ? extension : "." + extension;
                            }
                            else
                            {
                                int extensionStart = actualValue.LastIndexOf('.');
                                // This always holds, because LastIndexOf returns a value below
                                // Length; the increment skips the dot, so "a.DOC" yields "DOC",
                                // which is compared with the extension case-insensitively.
                                if (extensionStart < actualValue.Length)
                                {
                                    extensionStart++;
                                }
                                if (string.Compare(actualValue.Substring(extensionStart), extension, true) != 0)
                                {
                                    // A dot is inserted here: "a.b" with extension "pdf" becomes
                                    // "a.b.pdf".
                                    actualValue += extension.IndexOf('.') == 0 ? extension : "." + extension;
                                }
                            }
                        }
                        else if (propertyName == "MimeType" && iobj is IDocument)
                        {
                            // When a document has no MIME type, its extension's display type is
                            // compared with the display type for the criteria MIME type; if they
                            // agree, actualValue becomes the criteria so "=" succeeds.
                            if (string.IsNullOrEmpty(actualValue))
                            {
                                IDocument document = (IDocument)iobj;
                                string criteriaDisplayType = MimeTypeToDisplayType.GetDocumentFileExtension(criteriaValue);
                                string documentExtension = "";
                                string documentDisplayType;

                                if (!string.IsNullOrEmpty(document.Extension))
                                {
                                    documentExtension = document.Extension;
                                }
                                else if (!string.IsNullOrEmpty(document.getName()))
                                {
                                    string[] nameParts = document.getName().Split(new char[] { '.' });
                                    if (nameParts.Length > 1)
                                    {
                                        documentExtension = nameParts[nameParts.Length - 1];
                                    }
                                }

                                documentDisplayType = ExtensionToDisplayType.GetExtensionToDisplayType(documentExtension);
                                if (string.Compare(criteriaDisplayType, documentDisplayType, true) == 0)
                                {
                                    actualValue = criteriaValue;
                                }
                            }
                        }
                        else if (propertyName == "CreatedById" && iobj is IDocument)
                        {
                            if (!string.IsNullOrEmpty(actualValue))
                            {
                                // Creator ids are compared as "First Last" names; an unknown id
                                // stays as the raw id.
                                IWorkspaceUser creator = GetUserById(actualValue);
                                if (creator != null && creator.UserDetails != null)
                                {
                                    actualValue = string.Format("{0} {1}", creator.UserDetails.FirstName, creator.UserDetails.LastName);
                                }
                            }
                        }
                        else if (propertyName == "OwningUser" && propertyValue != null)
                        {
                            IWorkspaceUser owner = propertyValue as IWorkspaceUser;
                            if (owner != null)
                            {
                                // Owner criteria can be an e-mail, which matches by address only;
                                // otherwise the owner's full name is compared.
                                if (CommonUtilities.IsValidEMail(criteriaValue))
                                {
                                    if (string.Compare(criteriaValue, owner.UserDetails.EmailId, true) == 0)
                                    {
                                        actualValue = criteriaValue;
                                    }
                                }
                                else
                                {
                                    actualValue = string.Format("{0} {1}", owner.UserDetails.FirstName, owner.UserDetails.LastName);
                                }
                            }
                        }
                        else if (propertyName == "OwningGroup" && propertyValue != null)
                        {
                            IWorkspaceUserGroup owningGroup = propertyValue as IWorkspaceUserGroup;
                            if (owningGroup != null)
                            {
                                // Group criteria match either the group's current id or its name;
                                // actualValue is set to the criteria so the comparison succeeds.
                                if (string.Compare(criteriaValue, owningGroup.CurrentID, true) == 0)
                                {
                                    actualValue = criteriaValue;
                                }
                                else if (string.Compare(criteriaValue, owningGroup.Name, true) == 0)
                                {
                                    actualValue = criteriaValue;
                                }
                            }
                        }
                        else if (propertyName == "Extension")
                        {
                            // This cast assumes an object with an Extension property that is null
                            // is a document.
                            if (propertyValue == null)
                            {
                                actualValue = ((IDocument)iobj).getExtension();
                            }
                            // A leading dot is removed so criteria "pdf" matches ".pdf".
                            if (!string.IsNullOrEmpty(actualValue) && actualValue[0] == '.')
                            {
                                actualValue = actualValue.TrimStart(new char[] { '.' });
                            }
                        }

                        // Equality and ordering ignore case; an unknown operator leaves matched
                        // false.
                        string comparisonOperator = parts[1];
                        if (comparisonOperator == "=")
                        {
                            matched = string.Compare(criteriaValue, actualValue, true) == 0;
                        }
                        else if (comparisonOperator == "=W")
                        {
                            // "*" and "*.*" match everything, including names without a dot.
                            if (criteriaValue == "*" || criteriaValue == "*.*")
                            {
                                matched = true;
                            }
                            else if (criteriaValue.IndexOfAny(new char[] { '*', '?' }) >= 0)
                            {
                                // A wildcard pattern without a dot gets an optional extension
                                // added, so "rep?" matches "repo.pdf" and also values without a
                                // dot, such as an author name.
                                string extensionPattern = string.Empty;
                                if (criteriaValue.IndexOf('.') < 0)
                                {
                                    extensionPattern = "(\\..*)?";
                                }
                                // Only * and ? are wildcards; everything else is escaped, e.g.
                                // "a?.pdf" becomes "^a.\.pdf$".
                                string pattern = "^" + Regex.Escape(criteriaValue.ToLower()).Replace("\\*", ".*").Replace("\\?", ".") + extensionPattern + "$";
                                matched = Regex.IsMatch(actualValue.ToLower(), pattern);
                            }
                            else
                            {
                                matched = string.Compare(criteriaValue, actualValue, true) == 0;
                            }
                        }
                        else if (comparisonOperator == "!=")
                        {
                            matched = string.Compare(criteriaValue, actualValue, true) != 0;
                        }
                        else if (comparisonOperator == "<")
                        {
                            // Operands are ordered criteria first, so "<" is true when the
                            // criteria sorts after the actual value, i.e. actual < criteria; the
                            // other ordering operators are reversed in the same way.
                            matched = string.Compare(criteriaValue, actualValue, true) > 0;
                        }
                        else if (comparisonOperator == ">")
                        {
                            matched = string.Compare(criteriaValue, actualValue, true) < 0;
                        }
                        else if (comparisonOperator == "<=")
                        {
                            matched = string.Compare(criteriaValue, actualValue, true) >= 0;
                        }
                        else if (comparisonOperator == ">=")
                        {
                            matched = string.Compare(criteriaValue, actualValue, true) <= 0;
                        }
                        // Only the first property with a matching name is evaluated.
                        break;
                    }

                    // Visibility overrides any result above: with ARC the document flag is used,
                    // otherwise the parent folder's declaration; any criteria other than "private"
                    // means public.
                    if (iobj is IDocument && propertyName == "Visibility")
                    {
                        IDocument document = iobj as IDocument;
                        bool isPrivate = criteriaValue.ToLower().CompareTo("private") == 0;
                        if (ArcEnabled)
                        {
                            matched = document.IsPrivate == isPrivate;
                        }
                        else
                        {
                            matched = (document.Parent.Declaration == PubsDeclaration.Private && isPrivate)
                                || (document.Parent.Declaration == PubsDeclaration.Public && !isPrivate);
                        }
                    }

                    // A result is added for every four-part condition, even when no property
                    // matched, in which case it is false.
                    results.Add(matched);
                }
            }

            bool isMatch = false;
            // Results fold left to right with no precedence: "&" is AND and any other join is OR,
            // so A|B&C evaluates as (A|B)&C; the last condition's join operator is never used.
            if (results.Count > 0 && joinOperators.Count > 0)
            {
                isMatch = results[0];
                int resultIndex = 1;
                int operatorIndex = 0;
                while (resultIndex < results.Count)
                {
                    if (joinOperators[operatorIndex] == "&")
                    {
                        isMatch = isMatch && results[resultIndex];
                    }
                    else
                    {
                        isMatch = isMatch || results[resultIndex];
                    }
                    resultIndex++;
                    operatorIndex++;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Gets the value of the custom field with the given label
        /// </summary>
        /// <param name="arry">custom field values</param>
        /// <param name="label">label of the custom field</param>
        /// <returns>value of the custom field, or empty</returns>
        private string getCustomFieldValue(ICustomFieldValue[] arry, string label)
        {
            if (arry == null || string.IsNullOrEmpty(label))
                return string.Empty;

            foreach (ICustomFieldValue fieldValue in arry)
            {
                ICustomField customField = fieldValue.CustomField;
                // Labels match after trimming and ignoring case; the first match wins.
                if (customField != null && string.Compare(customField.Label.Trim(), label.Trim(), true) == 0)
                {
                    return fieldValue.FieldValue;
                }
            }

            return string.Empty;
        }

        public string OrganizationName { get; set; }

        /// <summary>
        /// Caches the organization name; it stays empty for deal owners, managers, admins without a
        /// security role and sellers, and for them it is not cached, so each call repeats the role
        /// lookup.
        /// </summary>
        public string GetExchangeOrganizationName()
        {
            // return value if we have already loaded it
            if (!String.IsNullOrEmpty(OrganizationName))
                return OrganizationName;

            // ILOShpereV3.4 customer need wsorg value instead of the global org value
            ICommunicator communicator = getCommunicator();

            // first get this users role so we can check permissions
            communicator.GetLoginUserRole(this, Context.currentContext.User.GetUserId());

            // If the user doesn't have these specific workspace roles, then go ahead and get the bag of workspace data properties (general)
            if (WorkspaceUserRole != WorkspaceUserRoleType.DEAL_OWNER
                && WorkspaceUserRole != WorkspaceUserRoleType.MANAGER
                && WorkspaceUserRole != WorkspaceUserRoleType.AdminWithoutSecurityRole
                && WorkspaceUserRole != WorkspaceUserRoleType.Seller)
            {
                // load the project before we get the data
                if (ArcEnabled)
                {
                    getCommunicator().getWorkspaceData(this);

                    if (!String.IsNullOrEmpty(OrganizationName))
                        return OrganizationName;
                }


                if (String.IsNullOrEmpty(OrganizationName))
                {

                    WorkspaceData versionWorkspaceData = null;

                    // The "Version" entry is copied before the list is replaced, so it survives
                    // the reload if the new data lacks it.
                    if (workspaceDatas != null && workspaceDatas.Count > 0)
                    {
                        foreach (WorkspaceData workspaceData in workspaceDatas)
                        {
                            if (workspaceData != null
                                    && String.Compare(workspaceData.PropertyName, "Version", true) == 0)
                            {

                                versionWorkspaceData = new WorkspaceData
                                                       {
                                                       	IsReadOnly = workspaceData.IsReadOnly,
                                                       	MaxLength = workspaceData.MaxLength,
                                                       	OptionValues = workspaceData.OptionValues,
                                                       	PropertyName = workspaceData.PropertyName,
                                                       	PropertyOriginalValue = workspaceData.PropertyOriginalValue,
                                                       	PropertyType = workspaceData.PropertyType,
                                                       	PropertyValue = workspaceData.PropertyValue
                                                       };
                            }
                        }
                    }

                    // The list is replaced with an empty one before reloading, so only entries
                    // from this call are searched.
                    workspaceDatas = new List<WorkspaceData>();
                    // SECURITY: Called by this technology - Standard "Org"
                    AgreementCommunicator.getWorkspaceData(this);

                    if (workspaceDatas != null && (workspaceDatas.Find(x => string.Compare(x.PropertyName, "Version", true) == 0) == null))
                    {
                        if (versionWorkspaceData != null)
                        {
                            workspaceDatas.Add(versionWorkspaceData);
                        }
                    }

                    foreach (WorkspaceData workspaceData in GetWorkspaceData())
                    {
                        if (String.Compare(workspaceData.PropertyName, "WorkSpaceOrg", true) == 0)
                        {
                            OrganizationName = workspaceData.PropertyValue;
                            return OrganizationName;
                        }
                    }
                }
            }

            return OrganizationName;
        }

        /// <summary>
        /// To satisfy the DocentricReport apis, used to generate download report over exchange
        /// </summary>
        /// <param name="downObjs">business objects which shold be included to create this report</param>
         public ExchangeDC GetDocCentricReport(IBusinessObject[] downObjs)
        {
            // Builds the document-centric report for the given workspace, folders and documents; a
            // null array is not handled.
            ExchangeDC exchangedc = new ExchangeDC();

            // required data for the client side - mobile app
            exchangedc.Organization = this.GetExchangeOrganizationName();
            exchangedc.Id = getWorkSpaceID();
            exchangedc.Name = DisplayName;
            exchangedc.Host = getHost();
            exchangedc.Phase = PhaseName;
            exchangedc.CustomField = workspaceHelper.BuildCustomFields(CustomFields);

            List<FolderDC> flds = new List<FolderDC>();

            //build document list to shortcircut the individual lookups
            List<AbstractDocument> docs = new List<AbstractDocument>();
            foreach (IBusinessObject item in downObjs)
            {
                if (item is AbstractWorkspace)
                {
                    // Elements of the flat lists that are not AbstractDocument become null here,
                    // and the Note filter below would then fail on them.
                    foreach (IBusinessObject docItem in GetFlatContentList())
                    {
                        docs.Add(docItem as AbstractDocument);
                    }
                }
                else if (item is AbstractFolder)
                {
                    foreach (IBusinessObject docItem in GetFlatContentList(new IBusinessObject[] { item as AbstractFolder }))
                    {
                        docs.Add(docItem as AbstractDocument);
                    }
                }
                else if (item is AbstractDocument)
                {
                    docs.Add(item as AbstractDocument);
                }
            }

            //Get Documents info 
            docs = docs.FindAll(doc => string.IsNullOrEmpty(doc.Note));
            // Notes are loaded in one batch only for documents that have none yet, instead of one
            // lookup per document.
            PopulateNoteForDocuments(docs);

            foreach (IBusinessObject stObject in downObjs)
            {
                if (stObject is AbstractWorkspace)
                {
                    //for workspace get all the top level folers and make a hirrerchy of docs and subfolder.
                    //for every subfolder create the hirrerchy of docs and subfolder.

                    foreach (IFolder folderObject in topFolders)
                    {
                        FolderDC folderdc = workspaceHelper.BuildReportFolderHeirarchy(folderObject);
                        if (folderdc != null)
                        {
                            flds.Add(folderdc);
                        }
                    }
                }
                else if (stObject is AbstractFolder)
                {
                    //for folder create a hirrerchy in the reverse fashion in order to get only one folder header
                    //basically traverse bttom up
                    workspaceHelper.BuildReverseReportFolderHeirarchy(flds, stObject as IFolder);
                }
                else if (stObject is AbstractDocument)
                {
                    IDocument targetDocument = stObject as IDocument;
                    // For a document, its folder chain is built bottom-up and the document is
                    // attached only when a FolderDC comes back.
                    object folderdc = workspaceHelper.BuildReverseReportFolderHeirarchy(flds, targetDocument.Parent);
                    if (folderdc is FolderDC)
                    {
                        workspaceHelper.BuildReportDocumentHierarchy(folderdc as FolderDC, targetDocument);
                    }
                }
            }

            GroupDC[] groupsDCArray = workspaceHelper.GetNonPermissionedGroupsDC();
            if (groupsDCArray != null)
            {
                exchangedc.NonPermissionedGroups = groupsDCArray;
            }

            exchangedc.Folder = flds.ToArray();
            // The total is read from the helper after building, so it reflects whatever the helper
            // counted during this call.
            exchangedc.TotalDocuments = workspaceHelper.TotalDocsInReport;
            return exchangedc;
        }

        //Use this method for the exchange synchronous call for document access report
        //Null will be returned in faliled condition
        public string[] GetDocAccessReport(IBusinessObject[] downObjs, IBusinessObject[] groupsUsers, string path)
        {
            List<AbstractDocument> docInfo = new List<AbstractDocument>();
            if (downObjs == null) return null;

            //build document list to shortcircut the individual lookups
            foreach (var item in downObjs)
            {
                if (item is AbstractWorkspace)
                {
                    foreach (IFolder folderObject in topFolders)
                    {
                        List<AbstractDocument> docs = workspaceHelper.GetFolderDocuments(folderObject);
                        if (docs != null) docInfo.AddRange(docs);
                    }
                }
                else if (item is AbstractFolder)
                {
                    List<AbstractDocument> docs = workspaceHelper.GetFolderDocuments(item as IFolder);
                    if (docs != null) docInfo.AddRange(docs);
                }
                else if (item is AbstractDocument)
                {
                    docInfo.Add(item as AbstractDocument);
                }
            }

            List<string> result = new List<string>();

            if (docInfo.Count > 0)
            {
                //Get Download report directory under workspace sub folder to store the reports
                string downloadReports = string.Format("{0}\\{1} {2}\\Access Reports {3}", path, getWorkSpaceID(), getName(), DateTime.Now.ToString("yyyy.MM.dd hh.mm.ss"));
                //Ensure the path exists
                DirectoryInfo dirInfo = new DirectoryInfo(downloadReports);
                if (!dirInfo.Exists) Directory.CreateDirectory(downloadReports);

                //create the document access report for each document indivividually
                //Get Documents info
                //So that only the untouched versions of the documents are downloaded
                List<AbstractDocument> documentsWithoutNotes = docInfo.FindAll(doc => string.IsNullOrEmpty(doc.Note));

                if (documentsWithoutNotes != null && documentsWithoutNotes.Count > 0)
                {
                    PopulateNoteForDocuments(documentsWithoutNotes);
                }

                foreach (var docItem in docInfo)
                {
                    //collect the reports and return the filenames back to the caller.
                    ExchangeAccess exchangeInfo = workspaceHelper.BuildDocumentAccessReport(docItem, groupsUsers);

                    //Generate document download report
                    string outputFile = string.Format("{0}\\{1} {2}.xml", downloadReports, exchangeInfo.DocumentAccess.Id, exchangeInfo.DocumentAccess.Name);

                    try
                    {
                        XmlSerializer Serializer = new XmlSerializer(exchangeInfo.GetType());
                        // UTF-8 without a byte-order mark.
                        System.IO.StreamWriter docInfoWriter = File.CreateStreamWriter(outputFile, false, new UTF8Encoding(false));
                        Serializer.Serialize(docInfoWriter, exchangeInfo);
                        docInfoWriter.Close();
                        result.Add(string.Format("{0},{1}", true, outputFile));
                    }
                    catch (Exception excep)
                    {
                        ILCException.HandleException(excep);
                        // One document's failure is recorded and the loop moves on to the next.
                        result.Add(string.Format("{0},{1},{2}", false, outputFile, excep.Message));
                    }
                }
            }

            return result.ToArray();
        }


        public List<KeyValuePair<IBusinessObject, IWorkspaceUser>> GetFailedAlerts()
        {
            return m_failedAlerts;
        }

        // To reduce support issues, ensure objects are not being reused by exchange
        // method overload to add all the failed alerts per BO into this workspace level.
        public void ClearFailedAlerts()
        {
            if (m_failedAlerts != null)
            {
                m_failedAlerts.Clear();
            }
        }

        public void AddFailedAlerts(KeyValuePair<IBusinessObject, IWorkspaceUser> failAlert)
        {
            // The list is created on first add; before that GetFailedAlerts returns null.
            if (m_failedAlerts == null)
            {
                m_failedAlerts = new List<KeyValuePair<IBusinessObject, IWorkspaceUser>>();
            }
            m_failedAlerts.Add(failAlert);
        }

        // IL-562 - "Exchange" API's use this function to determine permissions for the view all bulk APIs
        public bool CanUserViewAllDocuments()
        {
            bool bViewAll = false;

            // Without ARC every user can view all documents.
            if (!ArcEnabled)
                return true;

            if (workspaceUserRole == (WorkspaceUserRoleType.FullPubsAdmin) ||// FullPubsAdmin = 9,
                workspaceUserRole == (WorkspaceUserRoleType.FullPubsAdminViewUpload) ||// FullPubsAdminViewUpload = 8,
                workspaceUserRole == (WorkspaceUserRoleType.PubsViewAll) ||// PubsViewAll = 7,
                workspaceUserRole == (WorkspaceUserRoleType.PubsUploadAll) ||// PubsUploadAll = 6,
                workspaceUserRole == (WorkspaceUserRoleType.ADMINISTRATOR))// Admin = 5,
            {
                bViewAll = true;
            }

            return bViewAll;
        }

        #endregion

        /// <summary>
        /// When you have a GroupPermission list, this function returns the object of a particular group
        /// </summary>
        /// <param name="grpPermList">group permmission list</param>
        /// <param name="wsGroup">workspace group object</param>
        /// <returns>returns group permission object of the workspace group object passed in as argument, or null</returns>
        private GroupPermission GetGroupPermissionInList(List<GroupPermission> grpPermList, IWorkspaceUserGroup wsGroup)
        {
            GroupPermission permForGrp = null;

            if (grpPermList != null && grpPermList.Count > 0 && wsGroup != null)
            {
                permForGrp = grpPermList.Find(delegate(GroupPermission grpPermObj)
                {
                    // Groups match on both index and workspace id, since an index alone can repeat
                    // across workspaces.
                    return grpPermObj.WorkspaceUserGroup.Id.Index == wsGroup.Id.Index
                            && grpPermObj.WorkspaceUserGroup.Id.WorkspaceId == wsGroup.Id.WorkspaceId;
                });
            }

            return permForGrp;
        }

        /// <summary>
        /// To know whether any required Custom fields
        /// </summary>
        /// <param name="cType">custom Field type</param>
        /// <returns>true if there are required custom fields, else false</returns>
        public bool IsAnyRequiredCustomFields(CustomFieldType cType)
        {
            bool isAnyRequired = false;

            //Get all add CFs
            CustomField[] customFields = GetFieldDefinitions(cType) as CustomField[];

            if (customFields != null)
            {
                foreach (var customField in customFields)
                {
                    // A field counts only if it is required, active and not disabled; otherwise
                    // its children are searched recursively.
                    if (customField.IsRequired && customField.IsActive && !customField.IsDisabled)
                    {
                        isAnyRequired = true;
                        break;
                    }

                    isAnyRequired = IsAnyRequiredCF(customField);
                    if (isAnyRequired) break;
                }
            }

            return isAnyRequired;
        }

        private bool IsAnyRequiredCF(CustomField cField)
        {
            bool isAnyRequired = false;
            if (cField.AllChildrens != null && cField.AllChildrens.Count > 0)
            {
                foreach (var customField in cField.AllChildrens)
                {
                    if (customField.IsRequired && customField.IsActive && !customField.IsDisabled)
                    {
                        isAnyRequired = true;
                        break;
                    }

                    isAnyRequired = IsAnyRequiredCF(customField);
                    if (isAnyRequired) break;
                }
            }

            return isAnyRequired;
        }

        #region CLoning

        /// <summary>
        /// Saves the selection done by the user for cloning options
        /// </summary>
        public virtual WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            return new WSBResponse { MainResponse = Response.Success };
        }

        /// <summary>
        /// Cancels the selection done by the user for any Cloning options
        /// </summary>
        public virtual WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            return new WSBResponse { MainResponse = Response.Success };
        }

        /// <summary>
        /// To Select All entity (Users/Groups/Documents/Folders) for cloning operation.
        /// </summary>
        /// <param name="selected">To Set this true means to select all, else false</param>
        /// <param name="cloneOptionType">Clone Option Type</param>
        /// <param name="onlyAssigned">true - means select users assigned, false - means selecet all users even not assigned</param>
        /// <returns>WSBResponse - Respnse object</returns>
        public virtual WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            return new WSBResponse { MainResponse = Response.Success };
        }

        /// <summary>
        /// To get whether all objects are selected for cloning based on the clone type
        /// </summary>
        /// <param name="cloneOptionType">Clone Option Type</param>
        /// <param name="onlyAssigned">true - means select users assigned, false - means selecet all users even not assigned</param>
        /// <returns>true or false</returns>
        public virtual bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // Base defaults: the cloning members below report success, all selected and zero
            // counts, and subclasses override them.
            return true; //default to true
        }

        /// <summary>
        /// Gets the number of users selected for Cloning
        /// </summary>
        public virtual long GetNumberofUsersSelectedForClone()
        {
            return 0;
        }

        /// <summary>
        /// Gets the number of groups selected for Cloning
        /// </summary>
        public virtual long GetNumberOfGroupsSelectedForClone()
        {
            return 0;
        }

        /// <summary>
        /// Gets the number of Bookmarks selected for Cloning
        /// </summary>
        public virtual long GetNumberOfBPsSelectedForClone()
        {
            return 0;
        }

        /// <summary>
        /// Gets the number of Documents selected for Cloning
        /// </summary>
        public virtual long GetNumberOfDocumentsSelectedForClone()
        {
            return 0;
        }

        /// <summary>
        /// Gets the number of Folders selected for Cloning
        /// </summary>
        public virtual long GetNumberOfFoldersSelectedForClone()
        {
            return 0;
        }

        #endregion

        #region NAMING

        /// <summary>
        /// To get naming rules
        /// </summary>
        /// <returns>list of naming rules</returns>
        public List<NamingConvention> GetNamingRules()
        {
            // Loaded once and cached; the multi-factor entry and the workspace agreement calls are
            // made before the rules are fetched.
            if (namingRules == null)
            {
                namingRules = new List<NamingConvention>();

                ICommunicator communicator = getCommunicator();

                //call below function for
                //M F A Changes
                //Take Multi Factor Entry
                GetMultiFactorEntry(null, null, null);

                if (!isAgreementCallDone)
                {
                    communicator.acceptWorkspaceAgreement(ILuri);
                }
                // The agreement is accepted at most once per instance, even across reloads.
                isAgreementCallDone = true;

                //IL-399 - "Naming Convention" TP not tagged with "Apply Rule" service call in "IL 8310_070414.doc"
                List<NamingConvention> ncs = communicator.GetWorkspaceNamingRules(this);

                // update collection of NCs
                namingRules = ncs;
            }
            return namingRules;
        }

        //IL-845
        public IJob GenerateUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            // The job is registered under this workspace id and run before being returned.
            GenerateUploadComparisonReportJob job = new GenerateUploadComparisonReportJob();
            job.Workspace = this;
            job.StartBusinessObject = startBusinessObject;
            job.LocalSystemPath = localSystemPath;
            job.OnlyErrors = onlyErrors;
            job.online();
            job.register(this.Id.WorkspaceId);
            job.Process();

            return job;
        }
        #endregion

        #region CF
        /// <summary>
        /// To set CustomFields Values to definition, it will roll up to Event also
        /// </summary>
        /// <param name="businessObject">entity</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse ApplyCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            WSBResponse response = new WSBResponse();

            response.MainResponse = Response.Failure;

            //First clear all values
            DiscardCustomFieldValues();

            #region //Let us set if default is available and if it is server published

            if (FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
            {
                ICustomField[] activeCFs = GetActivePublishedCustomFields();
                // Here defaults are applied only when no object is given, whereas
                // SetCFValuesToCFDefinitions applies them in every case.
                if (businessObject == null)
                {
                    SetDefaultValuesToCustomFields(activeCFs);
                }
            }

            #endregion

            #region //Now let us set values that the entity has

            if (businessObject != null)
            {
                if (businessObject.CustomFields != null && businessObject.CustomFields.Length > 0)
                {
                    foreach (ICustomFieldValue FieldValue in businessObject.CustomFields)
                    {
                        //Here we are applying the values of all CFs of an object to definition - Editing CF of an object
                        if (FieldValue.CustomField != null)
                        {
                            FieldValue.CustomField.UpdateCustomFieldValue(FieldValue.FieldValue);
                        }
                    }

                }
                    //The below else block will be applicable for the new object has no custom fields yet - while copy too
                else
                {
                    //Here we are applying new set of CFs and applying default values - an object will be with no CFs associated - New object
                    ICustomField[] activeCFs = GetActivePublishedCustomFields();
                    // An object with no values gets defaults, whether or not the published and
                    // enabled checks above passed.
                    SetDefaultValuesToCustomFields(activeCFs);

                }
            }

            #endregion

            // Always succeeds; the Failed value set earlier is never returned.
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// To set CustomFields Values to definition
        /// </summary>
        /// <param name="businessObject">entity</param>
        /// <returns>WSBResponse</returns>
        public WSBResponse SetCFValuesToCFDefinitions(IBusinessObject businessObject)
        {
            WSBResponse response = new WSBResponse();

            response.MainResponse = Response.Failure;

            //First clear all values
            DiscardCustomFieldValues();

            #region //Let us set if default is available and if it is server published

            if (FieldDefinitions != null && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
            {
                ICustomField[] activeCFs = GetActivePublishedCustomFields();
                SetDefaultValuesToCustomFields(activeCFs);
            }

            #endregion

            #region //Now let us set values that the entity has

            if (businessObject != null)
            {
                if (businessObject.CustomFields != null && businessObject.CustomFields.Length > 0)
                {
                    foreach (ICustomFieldValue FieldValue in businessObject.CustomFields)
                    {
                        //Here we are applying the values of all CFs of an object to definition - Editing CF of an object
                        if (FieldValue.CustomField != null)
                        {
                            FieldValue.CustomField.UpdateCustomFieldValue(FieldValue.FieldValue);
                        }
                    }

                }
                    //The below else block will be applicable for the new object has no custom fields yet - while copy too
                else
                {
                    //Here we are applying new set of CFs and applying default values - an object will be with no CFs associated - New object
                    ICustomField[] activeCFs = GetActivePublishedCustomFields();
                    SetDefaultValuesToCustomFields(activeCFs);

                }
            }

            #endregion

            response.MainResponse = Response.Success;
            return response;
        }
        #endregion

        /// <summary>
        /// Find custom field object by finding the field object by Id
        /// Solves the WSOnline issue when the Get and Add get out of sync
        /// </summary>
        /// <param name="fieldId">Id of the custmField Object</param>
        /// <returns>ICustomField object found or null when not found</returns>
        public ICustomField FindCustomField(string fieldId)
        {
            ICustomField customField = null;
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                foreach (var field in fieldDefinitions)
                {
                    // Searches top-level fields and one level of children; deeper descendants are
                    // not found. This throws if a field has a null FieldId.
                    if (field.FieldId.Equals(fieldId))
                    {
                        customField = field;
                        break;
                    }

                    //For Child Custom Fields
                    if (field.AllChildrens != null && field.AllChildrens.Count > 0)
                    {
                        foreach (var childField in field.AllChildrens)
                        {
                            if (childField.FieldId.Equals(fieldId))
                            {
                                customField = childField;
                                break;
                            }
                        }
                    }
                    if (customField != null)
                    {
                        break;
                    }
                }
            }

            return customField;
        }

        /// <summary>
        /// This portion of the code is to handle duplicate entries in custom fields where ui create duplicate entry 
        /// and removes the custom fields marked as deleted
        /// </summary>
        public void RemoveDeletedCustomFields()
        {
            List<CustomField> cfremove = new List<CustomField>();
            if (fieldDefinitions != null && fieldDefinitions.Count > 0)
            {
                // Deleted fields are collected first and removed afterwards, because removing
                // inside the loop would alter the list being enumerated.
                foreach (var cF in fieldDefinitions)
                {
                    if (cF.hasStatus(ChangeStatus.Deleted))
                    {
                        cfremove.Add(cF);
                        // Children of a deleted parent are not collected separately.
                        continue;
                    }

                    //For Child Custom Fields
                    if (cF.AllChildrens != null && cF.AllChildrens.Count > 0)
                    {
                        foreach (var childField in cF.AllChildrens)
                        {
                            if (childField.hasStatus(ChangeStatus.Deleted))
                            {
                                cfremove.Add(childField);
                            }
                        }
                    }
                }
            }
            foreach (var cf in cfremove)
            {
                RemoveFieldDefinition(cf);
            }
        }
        #endregion
    }
}
