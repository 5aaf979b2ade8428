/*
 * Filters workspace content against encoded query strings and builds report data for the workspace
 * and its documents. GetDocumentCriteriaList walks a document and folder tree and passes each
 * document to IsDocMeetCriteria, which matches conditions against the document's properties by
 * reflection and combines the results left to right. GetExchangeOrganizationName caches its result
 * in OrganizationName and may reload the workspaceDatas list. GetDocCentricReport and
 * GetDocumentsForDocAccessReport gather documents and fill missing notes in one batch through
 * PopulateNoteForDocuments. The report tree and document count come from the shared
 * workspaceHelper, and GetDocAccessReport writes one document's access data to an XML file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;

using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Exceptions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

using ExcelHelper;

namespace Lanvivio.Platform.ObjectImpl
{
  public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace, ISerializable
  {
    /// <summary>
    /// Returns a new list of the cached settings whose status includes Updated; when the field is
    /// null or empty the list is empty, so callers never get null.
    /// </summary>
    public List<WorkspaceSetting> getUpdatedWSSettingsData()
    {
      List<WorkspaceSetting> result = new List<WorkspaceSetting>();
      if (this.workspaceSettingsData != null && this.workspaceSettingsData.Count > 0)
      {
        foreach (WorkspaceSetting wss in this.workspaceSettingsData)
        {
          if (wss.hasStatus(ChangeStatus.Updated))
          {
            result.Add(wss);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Only the WSGroupUserRelation type is handled; any other type yields an empty array, never
    /// null.
    /// </summary>
    public IBusinessObject[] GetContentsWithCustomFieldValues(List<CustomFieldDetail> customFields, CustomFieldType customFieldType)
    {
      List<AbstractBusinessObject> matchingCustomFieldValueContent = new List<AbstractBusinessObject>();
      if (customFieldType == CustomFieldType.WSGroupUserRelation)
      {
        // Called before the workspaceGroups field is read; the loop then keeps each group whose
        // HasCustomFieldValues accepts the given fields.
        GetWorkspaceGroups(false);
        if (workspaceGroups != null && workspaceGroups.Count > 0)
        {
          foreach (WorkspaceUserGroup wsg in workspaceGroups)
          {
            if(wsg.HasCustomFieldValues(customFields))
            {
              matchingCustomFieldValueContent.Add(wsg);
            }
          }
        }
      }
      return matchingCustomFieldValueContent.ToArray();
    }

    /// <summary>
    /// Passed in iObjs are deemed to be filtered as per filter criteria
    /// first level of filtering - Placeholders are skipped unless includePlaceholders is set. Only docs folders and pub folders are descended into.
    /// Also the queryStr is parsed and we loop over each Documents and subfolders to see if the criteria are being matched. If not then we donot display it.
    /// </summary>
    public IBusinessObject[] GetDocumentCriteriaList(IBusinessObject[] iObjs, string queryStr, bool includePlaceholders, string dateFormat)
    {
      // A null input gives null, but an empty array gives an empty array, so callers must handle
      // both.
      if (iObjs == null) { return null; }

      List<AbstractBusinessObject> iList = new List<AbstractBusinessObject>();

      foreach (IBusinessObject iObj in iObjs)
      {
        if (iObj is AbstractDocument)
        {
          AbstractDocument doc = iObj as AbstractDocument;
          bool docInsert = true;
          if (!includePlaceholders)
          {
            // Placeholders are recognised only by comparing the display type string with the
            // placeholder type name.
            docInsert = doc.getDisplayType() != TypeCollection.PLACEHOLDER_TYPE.ToString();
          }

          if (docInsert && !string.IsNullOrEmpty(queryStr))
          {
            // An empty query skips evaluation, so every document that passed the placeholder check
            // is kept.
            docInsert = IsDocMeetCriteria(doc, queryStr, dateFormat);
          }

          if (docInsert)
          {
            iList.Add(doc);
          }
        }
        else if (iObj is AbstractFolder)
        {
          AbstractFolder folder = iObj as AbstractFolder;
          string folderType = folder.getDisplayType();
          // Folders are never added themselves; only matching documents from their subtrees are
          // flattened into the result, and folders of any other display type are dropped with all
          // their content.
          if (folderType == TypeCollection.FOLDER_TYPE.ToString())
          {
            IBusinessObject[] iObjTemp = GetDocumentCriteriaList(folder.Children, queryStr, includePlaceholders, dateFormat);
            if (iObjTemp != null && iObjTemp.Length > 0)
            {
              // The recursive call returns iList.ToArray(), which is an AbstractBusinessObject
              // array, so this cast succeeds.
              iList.AddRange(iObjTemp as AbstractBusinessObject[]);
            }
          }
          else if (folderType == TypeCollection.PUBLICATION_TYPE.ToString())
          {
            IBusinessObject[] iObjTemp = GetDocumentCriteriaList(folder.Children, queryStr, includePlaceholders, dateFormat);
            if (iObjTemp != null && iObjTemp.Length > 0)
            {
              iList.AddRange(iObjTemp as AbstractBusinessObject[]);
            }
          }
        }
      }
      return iList.ToArray();
    }

    /// <summary>
    /// Returns false for a null object, for an empty query, and when no element parses into a
    /// condition, so a document with no usable conditions never matches.
    /// </summary>
    private bool IsDocMeetCriteria(IBusinessObject iobj, string queryString, string dateFormat)
    {
      if (iobj == null || string.IsNullOrEmpty(queryString)) { return false; }
      
      List<bool> boolArray = new List<bool>();
      List<string> opList = new List<string>();
      // Conditions are separated by form feeds, and each splits on backspace, newline or carriage
      // return into exactly four parts: property, operator, quoted value and combinator. For
      // example "Name\b=W\n\"rep*\"\r&" gives Name, =W, "rep*" and &. Elements with any other part
      // count are ignored.
      string[] queryElements = queryString.Split('\f');

      PropertyInfo[] pInfo = iobj.GetType().GetProperties();
      
      foreach (string s in queryElements)
      {
        string[] parts = s.Split('\b', '\n', '\r');
        if (parts.Length == 4)
        {
          bool result = false;
          // The combinator of each condition joins its result with the next one's, so the last
          // condition's combinator is never read.
          opList.Add(parts[3]);

          string parameter = parts[0];
          string value = parts[2].Trim('"');
          
          object objValue = null;
          string retValue = string.Empty;
          string customFieldlabel = string.Empty;
          // A colon marks a custom field condition written as "Property:Label"; a colon at
          // position 0 does not count because IndexOf must be greater than zero.
          bool isCustomFieldCondition = parameter.IndexOf(':') > 0;
          if (isCustomFieldCondition)
          {
            string[] customFieldConditionParts = parameter.Split(':');
            // This break leaves the loop over query elements, so this element and every later one
            // are not evaluated; results already collected are still combined.
            if (customFieldConditionParts.Length != 2) { break; }
            else
            {
              parameter = customFieldConditionParts[0];
              customFieldlabel = customFieldConditionParts[1];
            }
          }

          foreach (PropertyInfo p in pInfo)
          {
            // Property names match case-insensitively, and the final break below means only the
            // first matching property is examined. If no property matches, the result stays false
            // unless the Visibility rule below sets it.
            if (string.Compare(p.Name, parameter, true) == 0)
            {
              if (isCustomFieldCondition)
              {
                // The property must hold an array whose first element is an ICustomFieldValue; the
                // label then picks the value from it, otherwise retValue stays empty.
                Array array = (Array)p.GetValue(iobj, null);
                if (array != null && array.Length > 0 && array.GetValue(array.GetLowerBound(0)) is ICustomFieldValue)
                {
                  retValue = getCustomFieldValue(array as ICustomFieldValue[], customFieldlabel);
                }
              }
              else
              {
                objValue = p.GetValue(iobj, null);
                if (objValue != null)
                {
                  retValue = objValue.ToString();
                }

                // The date path runs for nullable DateTime properties or when the operator carries
                // a D, such as "<D".
                if (p.PropertyType == typeof(Nullable<DateTime>) || (parts[1].Contains("D")))
                {
                  try
                  {
                    DateTime queryDateTime = DateTime.Now;
                    if (!string.IsNullOrEmpty(dateFormat))
                    {
                      // The query date is parsed with the given format in the invariant culture
                      // first, and falls back to DateTime.Parse, which uses the current culture.
                      if (!(DateTime.TryParseExact(value, dateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out queryDateTime)))
                      {
                        queryDateTime = DateTime.Parse(value);
                      }
                    }
                    else
                    {
                      queryDateTime = DateTime.Parse(value.Trim());
                    }

                    //We need to make sure that the time component is not used during comparison
                    DateTime dt = DateTime.MinValue;
                    // Without arc, EffectiveDate and LastUpdatedDate are compared against the
                    // parent folder's date, not the document's own; a missing folder date becomes
                    // DateTime.MinValue.
                    if (!(this.arcEnabled) && parameter == "EffectiveDate")
                    {
                      IFolder iFolder = ((IDocument)(AbstractDocument)iobj).Parent;
                      dt = (iFolder.EffectiveDate.HasValue) ? iFolder.EffectiveDate.Value : DateTime.MinValue;
                    }
                    else if (!(this.arcEnabled) && parameter == "LastUpdatedDate")
                    {
                      IFolder iFolder = ((IDocument)(AbstractDocument)iobj).Parent;
                      dt = (iFolder.LastUpdatedDate.HasValue) ? iFolder.LastUpdatedDate.Value : DateTime.MinValue;
                    }
                    else 
                    {
                      dt = DateTime.Parse(retValue);
                    }

                    // Only the date part of the property value is kept, so it compares as midnight
                    // of that day.
                    DateTime propertyDateTime = new DateTime(dt.Year, dt.Month, dt.Day);

                    //Parameter is converted to ISO8601 formatted which will remove the AM/PM if present. 
                    //Similarly propertyDateTime is also formatted to ISO8601 which by default has no AM/PM as the culture of the environment is invariant
                    value = queryDateTime.ToString("u");
                    // The "u" pattern yyyy-MM-dd HH:mm:ssZ puts the largest unit first, so the
                    // ordinal-like string comparisons below order these dates chronologically.
                    retValue = propertyDateTime.ToString("u");

                    // The D is removed only after both dates parse. If parsing throws, the catch
                    // leaves the D in the operator, for example "=D", which matches no operator
                    // branch, so the condition is false.
                    parts[1] = parts[1].Replace("D", "");
                  }
                  catch
                  {
                    //Unable to parse date. Ignore this condition and continue
                  }
                }
                else if (parts[1].Contains("U"))
                {
                  // With the U flag, an e-mail value is swapped for the matching workspace user's
                  // "First Last" name so it can be compared with stored names; a non-email value
                  // is used as it is.
                  if (CommonUtilities.IsValidEMail(value))
                  {
                    IWorkspaceUser[] users = this.GetWorkspaceUsers();
                    foreach (IWorkspaceUser user in users)
                    {
                      if (user != null && user.UserDetails != null)
                      {
                        if (string.Compare(user.UserDetails.EmailId, value, true) == 0)
                        {
                          value = String.Format("{0} {1}", user.UserDetails.FirstName, user.UserDetails.LastName);
                          break;
                        }
                      }
                    }
                  }
                  // The U is removed whether or not a user was found, so the plain operator
                  // branches below apply.
                  parts[1] = parts[1].Replace("U", "");
                }
              }

              // For names, the extension is appended when missing. For example, "report" with
              // Extension "pdf" or ".pdf" becomes "report.pdf".
              if (parameter == "Name" && iobj is IDocument)
              {
                // Files are downloaded without extension. Hence add the extension too!
                string extn = (iobj as IDocument).Extension;
                if (string.IsNullOrEmpty(extn))
                {
                  extn = (iobj as IDocument).getExtension();
                }

                if (!retValue.Contains("."))
                {
                  retValue += (extn.IndexOf('.') == 0) ? extn : "." + extn;
                }
                else
                {
                  // Since retValue contains a dot here, LastIndexOf is always less than its
                  // length, so index always moves past the dot; "a.txt" gives index 2 and "txt".
                  int index = retValue.LastIndexOf('.');
                  if (index < retValue.Length)
                  {
                    index = index + 1;
                  }

                  if( string.Compare(retValue.Substring(index), extn, true) != 0)
                  {
                    // A differing extension is appended with a dot separator, for example
                    // "a.txt" with "pdf" gives "a.txt.pdf".
                    retValue = retValue + ((extn.IndexOf('.') == 0) ? extn : "." + extn);
                  }
                }
              }
              else if (parameter == "MimeType" && iobj is IDocument)
              {
                // A MimeType condition can match a document with no stored MIME type. It does so
                // when the display type for the queried MIME type equals the display type for the
                // document's extension, taken from Extension or else from the last dot segment of
                // the name, for example "docx" from "plan.docx".
                if (string.IsNullOrEmpty(retValue))
                {
                  string extn = Lanvivio.Common.MimeTypeToDisplayType.GetDocumentFileExtension(value, "");

                  string extnFromProperties = "";
                  if (!string.IsNullOrEmpty((iobj as IDocument).Extension))
                  {
                    extnFromProperties = (iobj as IDocument).Extension;
                  }
                  else if (!string.IsNullOrEmpty((iobj as IDocument).getName()))
                  {
                    string[] fileType = (iobj as IDocument).getName().Split('.');
                    if (fileType.Length > 1)
                    {
                      extnFromProperties = fileType[fileType.Length - 1];
                    }
                  }

                  string extnType = Lanvivio.Common.ExtensionToDisplayType.GetExtensionToDisplayType(extnFromProperties);
                  if (string.Compare(extn, extnType, true) == 0)
                  {
                    // Setting retValue to the query value makes "=" succeed for this case.
                    retValue = value;
                  }
                }
              }
              else if (parameter == "CreatedById" && iobj is IDocument)
              {
                // The stored creator id is replaced by the user's "First Last" name, so queries
                // compare against names rather than ids.
                if (!string.IsNullOrEmpty(retValue))
                {
                  IWorkspaceUser user = this.GetUserById(retValue);
                  if (user != null && user.UserDetails != null)
                  {
                    retValue = String.Format("{0} {1}", user.UserDetails.FirstName, user.UserDetails.LastName);
                  }
                }
              }
              else if (parameter == "OwningUser" && objValue != null)
              {
                IWorkspaceUser user = objValue as IWorkspaceUser;
                if (user != null)
                {
                  // An e-mail query matches only the owner's address; retValue is replaced only on
                  // a match and otherwise keeps the owner's ToString text. Any other query is
                  // compared with the owner's "First Last" name.
                  if (CommonUtilities.IsValidEMail(value))
                  {
                    if (string.Compare(value, user.UserDetails.EmailId, true) == 0)
                    {
                      retValue = value;
                    }
                  }
                  else
                  {
                    retValue = String.Format("{0} {1}", user.UserDetails.FirstName, user.UserDetails.LastName);
                  }
                }
              }
              else if (parameter == "OwningGroup" && objValue != null)
              {
                IWorkspaceUserGroup group = objValue as IWorkspaceUserGroup;
                if (group != null)
                {
                  // A group can be named in the query by its CurrentID or its Name,
                  // case-insensitively; either match copies the value so "=" succeeds.
                  if (string.Compare(value, group.CurrentID, true) == 0)
                  {
                    retValue = value;
                  }
                  else if (string.Compare(value, group.Name, true) == 0)
                  {
                    retValue = value;
                  }
                }
              }
              else if (parameter == "Extension")
              {
                // A missing Extension property falls back to getExtension, and leading dots are
                // trimmed from retValue only, so ".pdf" becomes "pdf".
                if (objValue == null)
                {
                  retValue = (iobj as IDocument).getExtension();
                }

                if (!string.IsNullOrEmpty(retValue) && retValue[0] == '.')
                {
                  retValue = retValue.TrimStart('.');
                }
              }

              // All operators use culture-aware, case-insensitive string comparison with the query
              // value on the left.
              if (parts[1] == "=")
              {
                if (string.Compare(value, retValue, true) != 0) { break; }
                result = true;
                break;
              }
              else if (parts[1] == "=W")
              {
                //if the data record has any extension, in the data managemnet specifiyign * or *.* the out we are interested in is not doing a == on the extension.
                //hence making this addition!
                if (value == "*" || value == "*.*")
                {
                  result = true;
                  break;
                }

                // Wildcards map to a regex: "*" to ".*" and "?" to "."; a pattern without a dot
                // gets an optional extension added, so "rep?" also matches "repo.pdf".
                if (value.IndexOfAny(new char[] { '*', '?' }) >= 0)
                {
                  string extnPattern = string.Empty;
                  if (value.IndexOf('.') < 0)
                  {
                    extnPattern = "(\\..*)?";
                  }
                  // For example "rep*.pdf" becomes "^rep.*\.pdf$", matched against the lower-cased
                  // property text.
                  string pattern = "^" + Regex.Escape(value.ToLower()).Replace("\\*", ".*").Replace("\\?", ".") + extnPattern + "$";
                  result = Regex.IsMatch(retValue.ToLower(), pattern);
                  break;
                }
                else
                {
                  // Without wildcards, =W behaves exactly like "=".
                  if (string.Compare(value, retValue, true) != 0) { break; }
                  result = true;
                  break;
                }
              }
              else if (parts[1] == "!=")
              {
                if (string.Compare(value, retValue, true) == 0) { break; }
                result = true;
                break;
              }
              else if (parts[1] == "<")
              {
                // The test holds when the property text sorts before the value, for example
                // "apple" < "banana". Ordering is textual, so "10" sorts before "9".
                if (string.Compare(value, retValue, true) <= 0) { break; }
                result = true;
                break;
              }
              else if (parts[1] == ">")
              {
                // The test holds when the property text sorts after the value.
                if (string.Compare(value, retValue, true) >= 0) { break; }
                result = true;
                break;
              }
              else if (parts[1] == "<=")
              {
                // Equal texts pass here, as with ">=" below.
                if (string.Compare(value, retValue, true) < 0) { break; }
                result = true;
                break;
              }
              else if (parts[1] == ">=")
              {
                if (string.Compare(value, retValue, true) > 0) { break; }
                result = true;
                break;
              }
              // Operators that match no branch leave the result false, and this break stops the
              // property search after the first name match.
              break;
            }
          }

          // Visibility is decided after the property loop and replaces any result from it,
          // whatever the operator. Only the value "private", in any case, counts as private;
          // anything else counts as public.
          if (iobj is IDocument && parameter == "Visibility")
          {
            IDocument document = iobj as IDocument;
            bool isPrivate = value.ToLower().CompareTo("private") == 0;

            if (ArcEnabled)
            {
              // With arc enabled the document's own IsPrivate flag must equal the requested
              // visibility.
              result = document.IsPrivate == isPrivate;
            }
            else
            {
              // Without arc the parent's declaration decides: Published with a private request, or
              // Private with a public request, gives true, and every other combination gives
              // false.
              if ((document.Parent.Declaration == PubsDeclaration.Published && isPrivate == true) ||
                  (document.Parent.Declaration == PubsDeclaration.Private && isPrivate == false))
                result = true;
              else
                result = false;
            }
          }

          boolArray.Add(result);
        }
      }

      bool boolResult = false;
      // Results are combined strictly left to right with no precedence. For results true, false,
      // true and combinators "&", "|", the result is (true && false) || true = true. Any
      // combinator other than "&" acts as OR.
      if (boolArray.Count > 0 && opList.Count > 0)
      {
        boolResult = boolArray[0];
        for (int resIndex = 1, expIndex = 0; resIndex < boolArray.Count; resIndex++, expIndex++)
        {
          if (opList[expIndex] == "&")
          {
            boolResult = boolResult && boolArray[resIndex];
          }
          else
          {
            boolResult = boolResult || boolArray[resIndex];
          }
        }
      }

      return boolResult;
    }

    /// <summary>
    /// Returns the value of the first entry whose custom field label matches after trimming,
    /// ignoring case. A null array, an empty label or no match gives an empty string, and entries
    /// without a custom field are skipped.
    /// </summary>
    private string getCustomFieldValue(ICustomFieldValue[] arry, string label)
    {
      if (arry == null || string.IsNullOrEmpty(label)) { return string.Empty; }
      foreach (ICustomFieldValue ifv in arry)
      {
        ICustomField icf = ifv.CustomField;
        if (icf != null && string.Compare(icf.Label.Trim(), label.Trim(), true) == 0)
        {
          return ifv.FieldValue;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// Caches the organization name; once non-empty, GetExchangeOrganizationName returns it without
    /// further lookups.
    /// </summary>
    public string OrganizationName{ get; set; }

    public string GetExchangeOrganizationName()
    {
      if (!string.IsNullOrEmpty(OrganizationName))
        return OrganizationName;
      
      // The login role is refreshed first, and lookups run only for roles outside Administrator,
      // Editor, CommunityAdministrator and None. Those four roles get OrganizationName unchanged,
      // possibly null or empty.
      getCommunicator().GetLoginUserRole(this, Context.currentContext.User.GetUserId());
      if (this.WorkspaceUserRole != WorkspaceUserRoleType.Administrator
          && this.WorkspaceUserRole != WorkspaceUserRoleType.Editor
          && this.WorkspaceUserRole != WorkspaceUserRoleType.CommunityAdministrator
          && this.WorkspaceUserRole != WorkspaceUserRoleType.None)
      {
        if (this.ArcEnabled)
        {
          // With arc enabled, the workspace data is loaded first, and the name is returned at once
          // if it is now set.
          getCommunicator().getWorkspaceData(this);
          if (!string.IsNullOrEmpty(OrganizationName))
            return OrganizationName;
        }

        if (string.IsNullOrEmpty(OrganizationName))
        {
          WorkspaceData versionDetails = null;
          if (workspaceDatas != null && workspaceDatas.Count > 0)
          {
            // The loop does not stop at the first match, so if several Version entries exist, the
            // copy is taken from the last one.
            foreach (WorkspaceData workspaceData in workspaceDatas)
            {
              if (workspaceData != null && string.Compare(workspaceData.PropertyName, "Version", true) == 0)
              {
                //get the version details and resolve it back!
                versionDetails = new WorkspaceData();
                versionDetails.IsReadOnly = workspaceData.IsReadOnly;
                versionDetails.MaxLength = workspaceData.MaxLength;
                versionDetails.OptionValues = workspaceData.OptionValues;
                versionDetails.PropertyName = workspaceData.PropertyName;
                versionDetails.PropertyOriginalValue = workspaceData.PropertyOriginalValue;
                versionDetails.PropertyType = workspaceData.PropertyType;
                versionDetails.PropertyValue = workspaceData.PropertyValue;
              }
            }
          }
          // The list is replaced before reloading, so the saved copy is the only way the earlier
          // Version entry survives. It is added back only when the reload brings no Version entry
          // of its own.
          workspaceDatas = new List<WorkspaceData>();
          this.AgreementCommunicator.getWorkspaceData(this);
          if (workspaceDatas != null)
          {
            if (workspaceDatas.Find(x => (string.Compare(x.PropertyName, "Version", true) == 0)) == null && versionDetails != null)
            {
              workspaceDatas.Add(versionDetails);
            }
          }
        
          //get the organization name.
          WorkspaceData[] wsDatas = GetWorkspaceData();
          // The first WorkSpaceOrg entry sets the cached name; without one, the name stays empty
          // and later calls repeat these lookups.
          foreach (WorkspaceData workspaceData in wsDatas)
          {
            if (string.Compare(workspaceData.PropertyName, "WorkSpaceOrg", true) == 0)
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
    /// Builds the report header from this workspace, then makes two passes over downObjs: the first
    /// gathers documents to fill their notes, and the second builds the folder tree through
    /// workspaceHelper.
    /// </summary>
    public ExchangeDC GetDocCentricReport(IBusinessObject[] downObjs)
    {
      ExchangeDC rObj = new ExchangeDC();
      rObj.Organization = GetExchangeOrganizationName();
      rObj.Id = this.getWorkSpaceID();
      rObj.Name = this.DisplayName;
      rObj.Host = getHost();
      rObj.Phase = this.PhaseName;
      rObj.CustomField = workspaceHelper.BuildCustomFields(this.CustomFields);  

      List<FolderDC> folders = new List<FolderDC>();

      List<AbstractDocument> documents = new List<AbstractDocument>();
      foreach (IBusinessObject downObj in downObjs)
      {
        if (downObj is AbstractWorkspace)
        {
          // A workspace entry contributes its whole flat content list, a folder contributes its
          // own flat content, and a document contributes itself.
          foreach (IBusinessObject doc in this.GetFlatContentList())
          {
            documents.Add(doc as AbstractDocument);
          }
        }
        else if (downObj is AbstractFolder)
        {
          foreach (IBusinessObject doc in this.GetFlatContentList(new AbstractFolder[] { downObj as AbstractFolder }))
          {
            documents.Add(doc as AbstractDocument);
          }
        }
        else if (downObj is AbstractDocument)
        {
          documents.Add(downObj as AbstractDocument);
        }
      }

      // Only documents with no note are kept, so notes are loaded in a single batch before the
      // second pass builds the report tree.
      documents = documents.FindAll(doc => string.IsNullOrEmpty(doc.Note));
      this.PopulateNoteForDocuments(documents);

      foreach (IBusinessObject downObj in downObjs)
      {
        if (downObj is AbstractWorkspace)
        {
          foreach (IFolder topFolder in topFolders)
          {
            // For the whole workspace, each top folder gets its own hierarchy, and folders that
            // build to null are skipped.
            FolderDC folder = workspaceHelper.BuildReportFolderHeirarchy(topFolder);
            if (folder != null)
            {
              folders.Add(folder);
            }
          }
        }
        else if(downObj is AbstractFolder)
        {
          // For a folder or a document, the ancestor chain is built into the shared folders list.
          // A document is then placed under the FolderDC returned for its parent.
          workspaceHelper.BuildReverseReportFolderHeirarchy(folders, downObj as IFolder);
        }
        else if (downObj is AbstractDocument)
        {
          IDocument doc = downObj as IDocument;
          object parentFolder = workspaceHelper.BuildReverseReportFolderHeirarchy(folders, doc.Parent);
          if (parentFolder is FolderDC)
          {
            workspaceHelper.BuildReportDocumentHierarchy(parentFolder as FolderDC, doc);
          }
        }
      }

      // build the non permissioned groups and users
      var nonPermissionedGroups = workspaceHelper.GetNonPermissionedGroupsDC();
      if (nonPermissionedGroups != null)
      {
        rObj.NonPermissionedGroups = nonPermissionedGroups;
      }

      rObj.Folder = folders.ToArray();
      // The total is read from workspaceHelper after the tree is built, so it reflects the
      // documents the helper has counted.
      rObj.TotalDocuments = workspaceHelper.TotalDocsInReport;

      return rObj;
    }

    public IBusinessObject[] GetDocumentsForDocAccessReport(IBusinessObject[] downObjs)
    {
      List<AbstractDocument> documents = new List<AbstractDocument>();
      // A null input gives null. Nothing removes duplicates, so a document passed both directly
      // and through its folder appears twice.
      if (downObjs == null) { return null; }

      foreach (IBusinessObject downObj in downObjs)
      {
        if (downObj is AbstractWorkspace)
        {
          foreach (IFolder topFolder in topFolders)
          {
            var docs = workspaceHelper.GetFolderDocuments(topFolder);
            if (docs != null)
            {
              documents.AddRange(docs);
            }
          }
        }
        else if (downObj is AbstractFolder)
        {
          var docs = workspaceHelper.GetFolderDocuments(downObj as IFolder);
          if (docs != null)
          {
            documents.AddRange(docs);
          }
        }
        else if (downObj is AbstractDocument)
        {
          documents.Add(downObj as AbstractDocument);
        }
      }

      if (documents.Count > 0)
      {
        // As in GetDocCentricReport, only documents without a note are filled, in one batch call.
        var docList = documents.FindAll(doc => string.IsNullOrEmpty(doc.Note));
        if (docList != null && docList.Count > 0)
        {
          PopulateNoteForDocuments(docList);
        }
      }

      return documents.ToArray();
    }

    public string GetDocAccessReport(IBusinessObject downObj, IBusinessObject[] groupsUsers, string path, bool onlyFailedAlerts)
    {
      string result = string.Empty;
      if (downObj == null) { return result; }
      
      var exchangeAccess = workspaceHelper.BuildDocumentAccessReport(downObj as AbstractDocument, groupsUsers);
      if (exchangeAccess != null)
      {
        bool writeAccess = true;
        // With onlyFailedAlerts, the file is written only if some user has LastAlertFailure equal
        // to 1. Group users are checked first, then inactive users, then non-group users, and each
        // later check runs only while no failure has been found.
        if (onlyFailedAlerts)
        {
          writeAccess = false;
          // write only alert failed users
          if (exchangeAccess != null && exchangeAccess.DocumentAccess != null && exchangeAccess.DocumentAccess.GroupUserAccess != null)
          {
            foreach (var gua in exchangeAccess.DocumentAccess.GroupUserAccess)
            {
              if (gua != null)
              {
                if (gua.UserAccess != null && gua.UserAccess.Length > 0)
                {
                  if (Array.Exists(gua.UserAccess, x => (x.LastAlertFailure == 1)))
                  {
                    writeAccess = true;
                    break;
                  }
                }
              }
            }
          }
          if (!writeAccess)
          {
            if (exchangeAccess != null)
            {
              if (exchangeAccess.DocumentAccess != null)
              {
                if (exchangeAccess.DocumentAccess.InactiveUserAccess != null)
                {
                  if (exchangeAccess.DocumentAccess.InactiveUserAccess.UserAccess != null && exchangeAccess.DocumentAccess.InactiveUserAccess.UserAccess.Length > 0)
                  {
                    if (Array.Exists(exchangeAccess.DocumentAccess.InactiveUserAccess.UserAccess, x => (x.LastAlertFailure == 1)))
                    {
                      writeAccess = true;
                    }
                  }
                }
              }
            }
          }

          if (!writeAccess)
          {
            if (exchangeAccess != null)
            {
              if (exchangeAccess.DocumentAccess != null)
              {
                if (exchangeAccess.DocumentAccess.NonGroupUserAccess != null)
                {
                  if (exchangeAccess.DocumentAccess.NonGroupUserAccess.UserAccess != null && exchangeAccess.DocumentAccess.NonGroupUserAccess.UserAccess.Length > 0)
                  {
                    if (Array.Exists(exchangeAccess.DocumentAccess.NonGroupUserAccess.UserAccess, x => (x.LastAlertFailure == 1)))
                    {
                      writeAccess = true;
                    }
                  }
                }
              }
            }
          }
        }
        if (writeAccess)
        {
          // The file is named "{path}\{Id} {Name}.xml"; for example, path "out", Id 12 and Name
          // "Plan" give "out\12 Plan.xml".
          string destinationFileRef = string.Format("{0}\\{1} {2}.xml", path, exchangeAccess.DocumentAccess.Id, exchangeAccess.DocumentAccess.Name);
          try
          {
            XmlSerializer ser = new XmlSerializer(exchangeAccess.GetType());

            // Written as UTF-8 without a byte order mark, replacing any existing file because the
            // append argument is false.
            using (StreamWriter streamWriter = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamWriter(destinationFileRef, false, new UTF8Encoding(false)))
            {
              ser.Serialize(streamWriter, exchangeAccess);
              streamWriter.Close();
            }
            result = String.Format("{0},{1}", true, destinationFileRef);
          }
          catch (Exception ex)
          {
            ILCException.HandleException(ex);
            result = String.Format("{0},{1},{2}", false, destinationFileRef, ex.Message);
          }
        }
      }

      if (exchangeAccess != null)
      {
        // The access object is disposed whether or not a file was written or serialization failed.
        exchangeAccess.Dispose();
      }
      exchangeAccess = null;

      return result;
    }
  }
}
