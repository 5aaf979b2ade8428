/*
 * Holds the settings of one template input for a file-split distribution and keeps its validity
 * and error codes current as those settings change. The input is a PDF or Word file, or a folder
 * of files for email distributions. Actions are routed by addHandlers to handler methods, which
 * call the public Update methods. Each of those stores the new value, re-runs IsTemplateFileValid
 * or ValidateTypedDelimiter, calls the parent Distribution's CheckStageValidity and marks the
 * object dirty. File details such as page count, field list and file count are read only when a
 * path is set, so later page and delimiter updates validate against the values stored then. State
 * is saved as keyed values through ISerializable, copied by clone and exposed through createProxy,
 * and MatchFields pairs template field names with excel field names in several passes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.ObjectImpl;
using pdftron.PDF;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action;
using System.Text.RegularExpressions;

namespace PlatformFileSplit.ObjectImpl
{
    [Serializable]
    public class TemplateFile : AbstractFileSplitBusinessObject, ITemplateFile, ISerializable
    {
        string filePath = null;
        string errorCode = null; 
        string folderPath = null; 
        /// <summary>
        /// Text that ValidateTypedDelimiter requires to be 8 to 50 ASCII letters or digits whenever
        /// SplittingType is not ManualSplit.
        /// </summary>
        string delimiter = null; // delimiter 
        /// <summary>
        /// Cleared at the start of each delimiter validation and set to at most one code per pass;
        /// ValidateDelimiter returns it as the response error code.
        /// </summary>
        string delimiterErrorCode = null; // delimiter error code
        /// <summary>
        /// ManualSplit makes IsTemplateFileValid check page numbers against totalPages, and any
        /// other value makes it check the typed delimiter instead.
        /// </summary>
        SplittingOptions splittingType = SplittingOptions.ManualSplit; // as for data saved without one
        /// <summary>
        /// firstPage and pagesInEachDocument are reset to 1 whenever SetPDFFileDetails loads a PDF,
        /// and totalPages then holds that PDF's page count.
        /// </summary>
        int firstPage;
        int pagesInEachDocument;
        int totalPages; //for docupublish manual distribution

        /// <summary>
        /// Number of files found directly in the posting folder by SetPostingFolderDetails.
        /// </summary>
        int totalFiles;
        /// <summary>
        /// Filled by SetWordTemplateFields for spreadsheet distributions; IsTemplateFileValid
        /// rejects a spreadsheet distribution whose array is null or empty.
        /// </summary>
        ITemplateField[] templateFields;

        /// <summary>
        /// Selects the folder branch in UpdateTemplateFilePath and the billing delimiter check in
        /// IsTemplateFileValid; clone and createProxy do not carry it over.
        /// </summary>
        public DistributionType typeOfdistribution;
        /// <summary>
        /// Derived from page and row counts in SetPDFFileDetails, with 1 as the fallback.
        /// </summary>
        int maxPagesAllowedInEachDocument;

        /// <summary>
        /// Owning Distribution; every Update method and IsTemplateFileValid read it, so it must be
        /// set before any of them runs.
        /// </summary>
        [NonSerialized]
        Distribution parent;
        bool isValid;

        /// <summary>
        /// adds active handlers to Action <> Action Handler data structure
        /// overrides abstractBusinessObject addHandlers method
        /// </summary>
        protected override void addHandlers()
        {
            // Each action type is paired with a handler that casts the action back to that type
            // and calls the matching public method.
            addHandler(typeof(UpdateTemplateFilePathAction), new ActionHandler(HandleUpdateTemplateFilePathAction));
            addHandler(typeof(GetTemplateFieldsAction), new ActionHandler(HandleGetTemplateFieldsAction));
            addHandler(typeof(UpdatePagesInEachDocumentAction), new ActionHandler(HandleUpdatePagesInEachDocumentAction));
            addHandler(typeof(UpdateFirstPageAction), new ActionHandler(HandleUpdateFirstPageAction));
            addHandler(typeof(UpdateDelisolneLioction), new ActionHandler(HandleUpdateDelisolneLioction));
            addHandler(typeof(UpdateSplittingTypeAction), new ActionHandler(HandleUpdateSplittingTypeAction));
            addHandler(typeof(ValidateDelisolneLioction), new ActionHandler(HandleValidateDelisolneLioction));
        }

        /// <summary>
        /// Handles Validate Delimiter Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleValidateDelisolneLioction(AbstractAction baseAction)
        {
            // Failure is the preset result and is replaced only when the cast succeeds, so an
            // action of the wrong type always yields Failure.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            ValidateDelisolneLioction action = baseAction as ValidateDelisolneLioction;
            if (action != null)
            {
                response = ValidateDelimiter(action.NewDelimiter);
            }

            return response;
        }

        /// <summary>
        /// Handles Update Splitting Type Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleUpdateSplittingTypeAction(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            UpdateSplittingTypeAction action = baseAction as UpdateSplittingTypeAction;
            if (action != null)
            {
                // Success from the called method only means the value was stored; whether it is
                // valid is reported through isValid, not the response.
                response = UpdateSplittingType(action.SplittingType);
            }

            return response;
        }

        /// <summary>
        /// Handles Update Delimiter Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleUpdateDelisolneLioction(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            UpdateDelisolneLioction action = baseAction as UpdateDelisolneLioction;
            if (action != null)
            {
                // The delimiter string is stored unchecked here and judged by IsTemplateFileValid
                // only when the splitting type needs one.
                response = UpdateDelimiter(action.DelimiterString);
            }

            return response;
        }

        /// <summary>
        /// Handles Update First Page Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleUpdateFirstPageAction(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            UpdateFirstPageAction action = baseAction as UpdateFirstPageAction;
            if (action != null)
            {
                response = UpdateFirstPage(action.FirstPage);
            }

            return response;
        }

        /// <summary>
        /// Handles Update Pages In Each Document Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleUpdatePagesInEachDocumentAction(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            UpdatePagesInEachDocumentAction action = baseAction as UpdatePagesInEachDocumentAction;
            if (action != null)
            {
                response = UpdatePagesInEachDocument(action.PagesInEachDocument);
            }

            return response;
        }

        /// <summary>
        /// Handles Get Template Fields Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleGetTemplateFieldsAction(AbstractAction baseAction)
        {
            // The action is not read; the stored array is returned, which is null until a Word
            // template has been loaded or restored.
            return GetTemplateFields();
        }

        /// <summary>
        /// Handles Update Template File Path Action
        /// </summary>
        /// <param name="baseAction">base Action</param>
        /// <returns>Response</returns>
        object HandleUpdateTemplateFilePathAction(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            UpdateTemplateFilePathAction action = baseAction as UpdateTemplateFilePathAction;
            if (action != null)
            {
                // The action supplies both the path and a distribution type; that type picks the
                // Word or PDF loading step, while the folder branch depends on the stored
                // typeOfdistribution.
                response = UpdateTemplateFilePath(action.TemplateFilePath, action.TypeOfDistribution);
            }

            return response;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateFile"/> class.
        /// </summary>
        public TemplateFile()
            : base()
        { 
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateFile"/> class.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        public TemplateFile(SerializationInfo info, StreamingContext context)
            : base()
        {
            try
            {
                // Each key read here must match a key written in GetObjectData. The two enums pass
                // a default for the helper to use, and a null IsValid becomes false.
                typeOfdistribution = (DistributionType) PersistenceUtility.GetEnumPropertyValue(info, "typeOfdistribution", typeof(DistributionType), default(DistributionType));
                IsValid = PersistenceUtility.GetBoolPropertyValue(info, "IsValid") ?? false;
                FolderPath = PersistenceUtility.GetStringPropertyValue(info, "FolderPath");
                Parent = (Distribution)PersistenceUtility.GetObjectPropertyValue(info, "Parent", typeof(Distribution));
                FilePath = PersistenceUtility.GetStringPropertyValue(info, "FilePath");
                // The int casts unbox the returned object, so a null result for any of these keys
                // throws and ends in the catch below.
                FirstPage = (int)PersistenceUtility.GetObjectPropertyValue(info, "FirstPage", typeof(int));
                PagesInEachDocument = (int)PersistenceUtility.GetObjectPropertyValue(info, "PagesInEachDocument", typeof(int));
                TotalPages = (int)PersistenceUtility.GetObjectPropertyValue(info, "TotalPages", typeof(int));
                TemplateFields = (ITemplateField[])PersistenceUtility.GetObjectPropertyValue(info, "TemplateFields", typeof(ITemplateField[]));
                ErrorCode = PersistenceUtility.GetStringPropertyValue(info, "ErrorCode");
                MaxPagesAllowedInEachDocument = (int)PersistenceUtility.GetObjectPropertyValue(info, "MaxPagesAllowedInEachDocument", typeof(int));
                TotalFiles = (int)PersistenceUtility.GetObjectPropertyValue(info, "TotalFiles", typeof(int));
                Delimiter = PersistenceUtility.GetStringPropertyValue(info, "Delimiter");
                DelimiterErrorCode = PersistenceUtility.GetStringPropertyValue(info, "DelimiterErrorCode");
                SplittingType = (SplittingOptions)PersistenceUtility.GetEnumPropertyValue(info, "SplittingType", typeof(SplittingOptions), SplittingOptions.ManualSplit);
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
            }
            catch (Exception e)
            {
                // The exception is logged and then wrapped, so restore failures reach callers as
                // one exception type.
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error retrieving template file.", e);
            }
        }

        /// <summary>
        /// Implements GetObjectData required by ISerializable interface
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming Context</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // These keys are what the serialization constructor reads back; renaming or
                // dropping one means the value cannot be restored from data written with the old
                // key.
                info.AddValue("typeOfdistribution", typeOfdistribution);
                info.AddValue("IsValid", IsValid);
                info.AddValue("FolderPath", FolderPath);
                // The parent Distribution is written alongside the template and read back into
                // Parent by the serialization constructor.
                info.AddValue("Parent", Parent);
                info.AddValue("FilePath", FilePath);
                info.AddValue("FirstPage", FirstPage);
                info.AddValue("PagesInEachDocument", PagesInEachDocument);
                info.AddValue("TotalPages", TotalPages);
                info.AddValue("TemplateFields", TemplateFields);
                info.AddValue("ErrorCode", ErrorCode);
                info.AddValue("MaxPagesAllowedInEachDocument", MaxPagesAllowedInEachDocument);
                info.AddValue("TotalFiles", TotalFiles);
                info.AddValue("Delimiter", Delimiter);
                info.AddValue("DelimiterErrorCode", DelimiterErrorCode);
                info.AddValue("SplittingType", SplittingType);
                info.AddValue("Id", Id);
            }
            catch (Exception e)
            {
                // The failure is logged and then wrapped in the same exception type used when
                // restoring.
                ILCException.HandleException(e);
                throw new SaveRetrievePersistedDataException("Error saving TemplateFile", e);
            }
        }

        /// <summary>
        /// Gets/Sets whether is valid
        /// </summary>
        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        /// <summary>
        /// Gets/Sets the folderPath
        /// </summary>
        public string FolderPath
        {
            get
            {
                return folderPath;
            }
            set
            {
                folderPath = value;
            }
        }

        /// <summary>
        /// Gets/Sets the parent
        /// </summary>
        public Distribution Parent
        {
            get
            {
                return parent;
            }
            set
            {
                parent = value;
            }
        }

        /// <summary>
        /// Gets/Sets the filePath
        /// </summary>
        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                if (filePath == value)
                    return;
                
                filePath = value;
            }
        }

        /// <summary>
        /// Gets/Sets the firstPage
        /// </summary>
        public int FirstPage
        {
            get
            {
                return firstPage;
            }
            set
            {
                if (firstPage == value)
                    return;

                firstPage = value;
            }
        }

        /// <summary>
        /// Gets/Sets the pagesInEachDocument
        /// </summary>
        public int PagesInEachDocument
        {
            get
            {
                return pagesInEachDocument;
            }
            set
            {
                if (pagesInEachDocument == value)
                    return;

                pagesInEachDocument = value;
            }
        }

        /// <summary>
        /// Gets/Sets the totalPages
        /// </summary>
        public int TotalPages
        {
            get
            {
                return totalPages;
            }
            set
            {
                if (totalPages == value)
                    return;

                totalPages = value;
            }
        }

        /// <summary>
        /// Creates the proxy.
        /// </summary>
        /// <returns></returns>
        protected override AbstractProxy createProxy()
        {
            // The proxy gets the current values at creation; TemplateFields and typeOfdistribution
            // are not set on it, and later changes to these fields do not reach an existing proxy.
            return new TemplateFileProxy(this.Id)
            {
                FilePath = this.filePath,
                FolderPath = this.folderPath,
                FirstPage = this.firstPage,                //  docupublish manual distribution
                PagesInEachDocument = this.pagesInEachDocument,
                IsValid = this.isValid, //  docupublish manual distribution
                ErrorCode = this.errorCode,
                MaxPagesAllowedInEachDocument = this.maxPagesAllowedInEachDocument, //  docupublish manual distribution
                TotalPages = this.totalPages,
                TotalFiles = this.totalFiles,
                SplittingType = this.SplittingType,
                DelimiterErrorCode = this.DelimiterErrorCode,
                Delimiter = this.Delimiter
            };
        }
    
        /// <summary>
        /// Implements "clone" method to create copy of instance type
        /// </summary>
        /// <returns>Duplicated copy</returns>
        public override AbstractBusinessObject clone()
        {
            // cloning is a base-class flag that is held true only while the copy is built and
            // reset before returning.
            cloning = true;

            TemplateFile templateFile = new TemplateFile();

            templateFile.FilePath = this.FilePath;
            templateFile.FolderPath = this.FolderPath;
            templateFile.FirstPage = this.FirstPage;
            // The copy keeps the same Id as the source.
            templateFile.Id = Id;
            // Some values are copied through backing fields and others through properties; none of
            // these setters has side effects, so the result is the same either way.
            templateFile.errorCode = this.errorCode;
            templateFile.PagesInEachDocument = this.PagesInEachDocument;
            templateFile.TotalPages = this.TotalPages;
            templateFile.TotalFiles = this.TotalFiles;
            templateFile.maxPagesAllowedInEachDocument = maxPagesAllowedInEachDocument;
            // parent is shared, not copied, so the clone reports to the same Distribution.
            // templateFields and typeOfdistribution stay at their defaults in the copy.
            templateFile.parent = parent;
            templateFile.isValid = isValid;
            templateFile.SplittingType = this.SplittingType;
            templateFile.DelimiterErrorCode = this.DelimiterErrorCode;
            templateFile.Delimiter = this.Delimiter;

            cloning = false;

            return templateFile;
        }

        /// <summary>
        /// Checks whether file is a valid PDF or Word file.
        /// </summary>
        /// <returns>true if it is a valid PDF/Word file else false.</returns>
        bool IsTemplateFileValid()
        {
            //Check if the user has changed this to no file at all, and make sure you respond appropiately.
            if (string.IsNullOrEmpty(filePath) && parent.DistributionType != DistributionType.EMAIL_DISTRIBUTION)
            {
                // No file is set for a non-email distribution; this check and the next read
                // parent.DistributionType, so parent must already be set.
                IsValid = false;
                return false;
            }

            if (string.IsNullOrEmpty(folderPath) && parent.DistributionType == DistributionType.EMAIL_DISTRIBUTION)
            {
                // For email distributions the folder, not the file, has to be present.
                IsValid = false;
                return false;
            }

            // Missing fields fail only a spreadsheet distribution; PDF and billing templates carry
            // no fields and pass this step.
            if (TemplateFields == null || TemplateFields.Length == 0)
            {
                if (filePath != null && parent != null && parent.DistributionType == DistributionType.SpreadSheet)
                {
                    //Invalid file
                    ErrorCode = "FileSplit_TemplateFileNoFields";
                    IsValid = false;
                    return false;
                }
            }

            if (parent !=null && parent.DistributionType != DistributionType.EMAIL_DISTRIBUTION)
            {
                // FileInfo is used here only for its Extension, and whether the file exists is not
                // tested at this point.
                FileInfo info = new FileInfo(filePath);

                //perform extension level validations if distribution type is PDF
                if (parent.DistributionType == DistributionType.PDF || parent.DistributionType == DistributionType.BILLING_STATEMENT)
                {
                    // The comparison upper-cases the extension, so report.Pdf passes while
                    // report.pdfx and report.txt fail.
                    if (info.Extension.ToUpper() != ".PDF")
                    {
                        // These format failures write the isValid field and call MarkDirty,
                        // whereas the earlier returns go through IsValid without marking dirty.
                        ErrorCode = "FileSplit_TemplateFileInvalidFileFormat";
                        isValid = false;
                        MarkDirty();
                        return false;
                    }
                    else
                    {
                        //perform actual pdf validation
                        try
                        {
                            bool longPathFlag = false;
                            string filePathLocal = filePath;
                            // A long path is copied to a temporary file first, and the PDF is
                            // opened from that copy.
                            if (CommonUtilities.IsLongPathPDF(filePath))
                            {
                                filePathLocal = CommonUtilities.GetTempFileName(Path.GetExtension(filePath));
                                CommonUtilities.CopyLongFile(filePath, filePathLocal);
                                longPathFlag = true;
                            }
                            // Opening the document and initializing its security handler serve as
                            // the content check; any exception lands in the catch below and counts
                            // as an invalid format.
                            PDFDoc doc = new PDFDoc(filePathLocal);
                            doc.InitSecurityHandler();
                            doc.Close();

                            // The temporary copy is deleted only when one was made and its path
                            // differs from the source, compared ignoring case, so the original
                            // file is never removed. Errors from the delete are ignored.
                            if (longPathFlag && String.Compare(filePathLocal, filePath, true) != 0)
                            {
                                try
                                {
                                    File.Delete(filePathLocal);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        catch (Exception)
                        {
                            ErrorCode = "FileSplit_TemplateFileInvalidFileFormat";
                            isValid = false;
                            MarkDirty();
                            return false;
                        }
                    }
                }
                //perform extension level validations if the distribution merges a Word template
                else if (parent.DistributionType == DistributionType.SpreadSheet)
                {                   
                    // Accepted Word extensions are .doc, .docx, .dot and .dotx in any letter case.
                    if (info.Extension.ToUpper() != ".DOC" && info.Extension.ToUpper() != ".DOCX" && info.Extension.ToUpper() != ".DOT" && info.Extension.ToUpper() != ".DOTX")
                    {
                        ErrorCode = "FileSplit_TemplateFileInvalidFileFormat";
                        isValid = false;
                        MarkDirty();
                        return false;
                    }
                }
            }

            // The delimiter error is cleared on every pass that gets this far, so switching to
            // manual splitting drops a stale delimiter message.
            delimiterErrorCode = null;
            if ( SplittingType == SplittingOptions.ManualSplit)
            {
                // With totalPages 10, a firstPage of 11 or a pagesInEachDocument of 12 fails. No
                // error code is set and IsValid is not touched here; the caller stores the false
                // result.
                if (firstPage > totalPages || pagesInEachDocument > totalPages)
                {
                    return false;
                }
            }
            else
            {
                // Only the delimiterErrorCode and IsValid values this call leaves behind are kept.
                // Its return value is not used, and the method continues to the checks below.
                ValidateTypedDelimiter();
            }

            // Billing statements also need the fixed FileSplitConstants.Delimiter text somewhere
            // in the PDF. This test reads the stored typeOfdistribution, not
            // parent.DistributionType.
            if (typeOfdistribution == DistributionType.BILLING_STATEMENT && !CheckDelimiter(FileSplitConstants.Delimiter))
            {
                ErrorCode = "FileSplit_TemplateFileNoDelimiters";
                IsValid = false;
                return false;
            }

            // Every applicable check passed; callers assign this result to isValid.
            return true;
        }

        /// <summary>
        /// Validates the typed delimiter.
        /// </summary>
        /// <returns>true if the delimiter is valid else false.</returns>
        public bool ValidateTypedDelimiter()
        {
            // Checks run in order and stop at the first failure, so each call leaves at most one
            // delimiterErrorCode. For example, "ab12" fails as too small, "SPLIT HERE01" as
            // containing a space, and "Split_Here_01" as not alphanumeric.
            delimiterErrorCode = null;
            if (string.IsNullOrEmpty(Delimiter))
            {
                delimiterErrorCode = "FileSplit_TypedDelimiterEmpty";
                IsValid = false;
                return false;
            }
            else
            {
                // The allowed length is 8 to 50 characters inclusive.
                if (Delimiter.Length < 8)
                {
                    delimiterErrorCode = "FileSplit_TypedDelimiterTooSmall";
                    IsValid = false;
                    return false;
                }
                else if (Delimiter.Length > 50)
                {
                    delimiterErrorCode = "FileSplit_TypedDelimiterTooBig";
                    IsValid = false;
                    return false;
                }
                else if (Delimiter.IndexOf(" ") >= 0)
                {
                    // The space test comes before the character test, so a space gets its own code
                    // even though the regex would also reject it.
                    delimiterErrorCode = "FileSplit_TypedDelimiterSpaceNotAllowed";
                    IsValid = false;
                    return false;
                }
                else if (Regex.IsMatch(Delimiter, "[^a-zA-Z0-9]"))
                {
                    // The class [^a-zA-Z0-9] matches any character outside ASCII letters and
                    // digits, so accented letters, punctuation and underscores all fail.
                    delimiterErrorCode = "FileSplit_TypedDelimiterNotAlphaNumeric";
                    IsValid = false;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method to Check Delimiter
        /// </summary>
        /// <param name="delimiter">delimiter</param>
        /// <returns>boolean</returns>
        public bool CheckDelimiter(string delimiter)
        {
            // Returns true as soon as the extracted text of any page contains the delimiter,
            // ignoring case. Any exception, a missing file or a document with no pages yields
            // false.
            bool containsDelimiter = false;
            bool longPathFlag = false;
            string filePathLocal = FilePath;
            PDFDoc doc = null;
            try
            {
                // A long path is copied to a temporary file, and that copy is opened and later
                // deleted in the finally block.
                if (CommonUtilities.IsLongPathPDF(FilePath))
                {
                    filePathLocal = CommonUtilities.GetTempFileName(Path.GetExtension(FilePath));
                    CommonUtilities.CopyLongFile(FilePath, filePathLocal);
                    longPathFlag = true;
                }
                // The document is opened before the existence check, so the check guards only the
                // text extraction.
                doc = new PDFDoc(filePathLocal);
                FileInfo fileInfo = new FileInfo(filePathLocal);
                if (fileInfo.Exists)
                {
                    doc.InitSecurityHandler();
                    TextExtractor txt = new TextExtractor();
                    // Pages are numbered from 1, so the loop runs from 1 to GetPageCount
                    // inclusive.
                    for (int i = 1; i <= doc.GetPageCount(); i++)
                    {
                        Page pg = doc.GetPage(i);
                        txt.Begin(pg); // Read the page.
                        string strText = txt.GetAsText();
                        // Both strings are upper-cased before IndexOf, so "split" matches "SPLIT"
                        // in the text. The delimiter argument must not be null.
                        if (!string.IsNullOrEmpty(strText) && strText.ToUpper().IndexOf(delimiter.ToUpper()) >= 0)
                        {
                            containsDelimiter = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is logged at ERROR level and swallowed, and the method then returns
                // false.
                ILCException.HandleException(exception, LogMessageType.ERROR);
            }
            finally
            {
                if (doc != null)
                {
                    doc.Close();
                }

                // On every call, whether it succeeded or failed, the finally block closes the
                // document and calls PDFNet.Terminate.
                pdftron.PDFNet.Terminate();

                // The temporary copy is removed only if its path differs from FilePath ignoring
                // case, and delete errors are ignored.
                if (longPathFlag && String.Compare(filePathLocal, FilePath, true) != 0)
                {
                    try
                    {
                        File.Delete(filePathLocal);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return containsDelimiter;
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <returns>null</returns>
        public override string getDisplayName()
        {
            // This object provides neither a display name nor a display status; both return null.
            return null;
        }

        /// <summary>
        /// Gets the display status.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Needs to know the type of distribution file is associated with.
        /// </summary>
        /// <param name="templateFilePath">templateFilePath</param>
        public WSBResponse UpdateTemplateFilePath(string templateFilePath, DistributionType distributionType)
        {
            WSBResponse response = new WSBResponse();
            // errorCode is cleared first, so any code present afterwards was set during this call.
            errorCode = null;

            try
            {
                // An empty or null path skips all loading and only marks the template invalid, and
                // the response is still Success.
                if (!string.IsNullOrEmpty(templateFilePath))
                {
                    //Check if the distribution is email
                    if (typeOfdistribution == DistributionType.EMAIL_DISTRIBUTION)
                    {
                        // For email distributions the value is a folder. It needs read access,
                        // becomes folderPath, and is checked by SetPostingFolderDetails instead of
                        // IsTemplateFileValid.
                        if (CommonUtilities.HasReadAccessForFolder(templateFilePath))
                        {
                            folderPath = templateFilePath;
                            SetPostingFolderDetails();
                            parent.CheckStageValidity();
                        }
                        else
                        {
                            ErrorCode = "FileSplit_TemplateFilePathReadOnly";
                            IsValid = false;
                        }
                    }
                    else if (CommonUtilities.HasReadAccess(templateFilePath))
                    {
                        // filePath is assigned before loading, so SetWordTemplateFields,
                        // SetPDFFileDetails and IsTemplateFileValid all read the new path.
                        filePath = templateFilePath;

                        // The distributionType argument picks which details are loaded; any other
                        // type loads nothing and goes straight to validation.
                        if (distributionType == DistributionType.SpreadSheet)
                        {
                            SetWordTemplateFields();
                        }
                        else if (distributionType == DistributionType.PDF || distributionType == DistributionType.BILLING_STATEMENT)
                        {
                            SetPDFFileDetails();
                        }
                        // Validation runs after loading, so it checks the page count and fields
                        // that were just read, and its result replaces any isValid value the
                        // loader set.
                        isValid = IsTemplateFileValid();
                        parent.CheckStageValidity();
                    }
                    else
                    {
                        ErrorCode = "FileSplit_TemplateFilePathReadOnly";
                        IsValid = false;
                    }
                }
                else
                {
                    IsValid = false;
                }
                // Success means the call completed; a rejected path still returns Success, with
                // IsValid false and an ErrorCode set.
                MarkDirty();
                response.MainResponse = Response.Success;
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                // On an exception the format code is set here and the parent is marked invalid and
                // dirty before Failure is returned.
                errorCode = "FileSplit_TemplateFileInvalidFileFormat";
                MarkDirty();
                this.parent.IsValid = false;
                this.parent.MarkDirty();
                response.MainResponse = Response.Failure;
            }

            return response;
        }
    
        /// <summary>
        /// Checks the files in the posting folder and records how many there are.
        /// </summary>
        private void SetPostingFolderDetails()
        {
            // Only files directly in the folder are counted; subfolders are not searched.
            FileInfo[] filesInFolder = new DirectoryInfo(folderPath).GetFiles();

            // An empty folder fails before totalFiles is assigned, so totalFiles keeps its
            // previous value.
            if(filesInFolder.Length <=0)
            {
                this.ErrorCode = "FileSplit_TemplateFolderNoFileExists";
                this.isValid = false;
                MarkDirty();
                return;
            }
            else
            {
                totalFiles = filesInFolder.Length;
            }

            // For example, a folder of three files with one at 0 bytes gives totalFiles 3 and the
            // zero-KB error; the scan stops at the first empty file.
            foreach (FileInfo file in filesInFolder)
            {
                if (file.Length == 0)
                {
                    this.ErrorCode = "FileSplit_TemplateFolderZeroKBFile";
                    this.isValid = false;
                    MarkDirty();
                    return;
                }
            }
            return;
        }

        /// <summary>
        /// Reads the page count of the PDF file and sets the default page settings.
        /// </summary>
        private void SetPDFFileDetails()
        {
            // A long path is copied to a temporary file first, and the finally block deletes that
            // copy.
            bool longPathFlag = false;
            string filePathLocal = filePath;
            try
            {
                if(CommonUtilities.IsLongPathPDF(filePath))
                {
                    filePathLocal = CommonUtilities.GetTempFileName(Path.GetExtension(filePath));
                    CommonUtilities.CopyLongFile(filePath, filePathLocal);
                    longPathFlag = true;
                }

                PDFDoc doc = new PDFDoc(filePathLocal);
                doc.InitSecurityHandler();
                // set default total/Pages so it is valid in the queue.
                totalPages = doc.GetPageCount();
                // Page settings are reset to the first page and one page per document for each new
                // file, written straight to the fields.
                firstPage = 1;
                pagesInEachDocument = 1;

                // The row count is LastRow - FirstRowToImport + 1. The division runs only when
                // that count is non-zero, the PDF has pages and the data file has a path.
                if (parent != null && parent.DataFileSource != null && (parent.DataFileSource.LastRow - parent.DataFileSource.FirstRowToImport + 1) !=0 && totalPages > 0 && parent.DataFileSource.FilePath != null)
                {
                    // Integer division truncates: with rows 1 to 10, 20 pages gives 2, 25 pages
                    // also gives 2, and 5 pages gives 0.
                    maxPagesAllowedInEachDocument = totalPages / (int)((parent.DataFileSource.LastRow - parent.DataFileSource.FirstRowToImport + 1));
                }
                else
                {
                    // Without usable row data the maximum falls back to 1.
                    maxPagesAllowedInEachDocument = 1;
                }

                // Close is reached only when no exception occurred.
                doc.Close();
            }
            catch (Exception)
            {
                // Any failure opening the PDF sets the format code and marks the template invalid.
                // UpdateTemplateFilePath runs IsTemplateFileValid afterwards, and its result
                // replaces this isValid.
                this.ErrorCode = "FileSplit_TemplateFileInvalidFileFormat";
                this.isValid = false;
                MarkDirty();
            }
            finally
            {
                if (longPathFlag && String.Compare(filePathLocal, FilePath, true) != 0)
                {
                    try
                    {
                        File.Delete(filePathLocal);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves the form fields for the input file. 
        /// </summary>
        private void SetWordTemplateFields()
        {
            // The current fields and totalPages are passed in, and the returned array replaces
            // templateFields.
            templateFields = WordHelper.SetWordTemplateFields(filePath, this, Id, this.templateFields, this.totalPages);
        }

        /// <summary>
        /// This function updates the displayedSplittedFiles and forwards
        /// this information on to the distrbution object.
        /// </summary>
        /// <param name="firstPage">integer representing a new page which the user selected where the upload should
        /// start.</param>
        public WSBResponse UpdateFirstPage(int firstPage)
        {
            WSBResponse response = new WSBResponse();
            // The response is always Success; the validation outcome is kept in isValid, and
            // CheckStageValidity runs only after isValid has been updated.
            response.MainResponse = Response.Success;
            // The value is stored without range checks; IsTemplateFileValid compares it with
            // totalPages when the splitting type is ManualSplit.
            this.firstPage = firstPage;
            this.isValid = IsTemplateFileValid();
            parent.CheckStageValidity();
            MarkDirty();

            return response;
        }

        /// <summary>
        /// Integer representing the change to number of pages in each document.
        /// This function updates the displayedSplittedFiles and forwards
        /// this information on to the distrbution object.
        /// </summary>
        /// <param name="pagesInEachDocument">integer representing the number of pages in each document</param>
        public WSBResponse UpdatePagesInEachDocument(int pagesInEachDocument)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // As with UpdateFirstPage, the count is stored unchecked and compared with totalPages
            // during validation.
            this.pagesInEachDocument = pagesInEachDocument;
            this.isValid = IsTemplateFileValid();
            parent.CheckStageValidity();
            MarkDirty();

            return response;
        }

        /// <summary>
        /// Gets/Sets the templateFields
        /// </summary>
        public ITemplateField[] TemplateFields
        {
            get
            {
                return templateFields;
            }
            set
            {
                templateFields = value;
            }
        }

        /// <summary>
        /// Matches the excel fields with Template fields.
        /// </summary>
        /// <param name="excelFields">excel field names</param>
        internal void MatchFields(string[] excelFields)
        {
            // Excel fields assigned during this call are tracked in list, so no pass gives the
            // same excel field out twice.
            List<string> list = new List<string>();
            // A null excelFields returns before the reset, so existing mappings stay as they were.
            if (excelFields == null)
                return;
            if (templateFields != null)
            {
                // Every mapping is cleared first, so the result depends only on this call.
                foreach (TemplateField templateField in templateFields)
                {
                    templateField.MappedExcelField = null;
                }

                //Do exact matches first
                foreach (TemplateField templateField in templateFields)
                {
                    // Exact pass: names are compared ignoring case, and each template field takes
                    // the first unused excel field that matches.
                    foreach (string excelField in excelFields)
                    {
                        if (!list.Contains(excelField))
                        {
                            if (templateField.Name.ToLower() == excelField.ToLower())
                            {
                                templateField.MappedExcelField = excelField;
                                list.Add(excelField);
                                templateField.MarkDirty();
                                break;
                            }
                        }
                    }
                }

                //Do 10 char matches
                foreach (TemplateField templateField in templateFields)
                {
                    // This pass does not skip template fields that already have a mapping, so an
                    // exact match can be replaced here. The excel field that is replaced stays in
                    // list and is not offered again.
                    foreach (string excelField in excelFields)
                    {
                        if (!list.Contains(excelField))
                        {
                            bool BreakOuterLoop = false;

                            // Windows start at offsets 0 to Length-11. A 12-character excel name
                            // tests offsets 0 and 1, and a name of 10 characters or fewer tests
                            // none.
                            for (int i = 0; i < excelField.Length - 10; i++)
                            {
                                if (templateField.Name.ToLower().IndexOf(excelField.ToLower().Substring(i, 10)) >= 0)
                                {
                                    templateField.MappedExcelField = excelField;
                                    list.Add(excelField);
                                    templateField.MarkDirty();
                                    BreakOuterLoop = true;
                                    break;
                                }
                            }

                            // BreakOuterLoop also ends the excel-field loop, so each template
                            // field takes at most one mapping per pass.
                            if (BreakOuterLoop)
                            {
                                break;
                            }
                        }
                    }
                }

                //Do 5 char matches
                foreach (TemplateField templateField in templateFields)
                {
                    foreach (string excelField in excelFields)
                    {
                        if (!list.Contains(excelField))
                        {
                            bool BreakOuterLoop = false;

                            //Do 5 char matches
                            for (int i = 0; i < excelField.Length - 5; i++)
                            {
                                if (templateField.Name.ToLower().IndexOf(excelField.ToLower().Substring(i, 5)) >= 0)
                                {
                                    templateField.MappedExcelField = excelField;
                                    list.Add(excelField);
                                    templateField.MarkDirty();
                                    BreakOuterLoop = true;
                                    break;
                                }
                            }

                            if (BreakOuterLoop)
                            {
                                break;
                            }
                        }
                    }
                }

                //Foreach un-mapped Template field do 3 char matches
                foreach (TemplateField templateField in templateFields)
                {
                    // From this pass on, only template fields that are still unmapped are
                    // considered.
                    if (templateField.MappedExcelField == null)
                    {
                        foreach (string excelField in excelFields)
                        {
                            if (!list.Contains(excelField))
                            {
                                bool BreakOuterLoop = false;

                                //Do 3 char matches
                                for (int i = 0; i < excelField.Length - 3; i++)
                                {
                                    // Windows are 3 characters wide here: a 6-character excel name
                                    // tests offsets 0, 1 and 2.
                                    if (templateField.Name.ToLower().IndexOf(excelField.ToLower().Substring(i, 3)) >= 0)
                                    {
                                        templateField.MappedExcelField = excelField;
                                        list.Add(excelField);
                                        templateField.MarkDirty();
                                        BreakOuterLoop = true;
                                        break;
                                    }
                                }

                                if (BreakOuterLoop)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                //For template fields that are still unmapped, just match it to the next excel field available
                foreach (TemplateField templateField in templateFields)
                {
                    // Last pass: each unmapped template field takes the next excel field that is
                    // neither in list nor already mapped to another template field.
                    if (templateField.MappedExcelField == null)
                    {
                        foreach (string excelField in excelFields)
                        {
                            if (!list.Contains(excelField))
                            {
                                bool continueBreak = false;

                                //How about we check that this excel field is not mapped to any other field?
                                foreach (TemplateField checkfield in templateFields)
                                {
                                    // This scan compares ignoring case, so it also skips names
                                    // that differ from a mapped one only in case, which the exact
                                    // test against list would let through.
                                    if (checkfield.MappedExcelField != null && checkfield.MappedExcelField.ToLower() == excelField.ToLower())
                                    {
                                        continueBreak = true;
                                        break;
                                    }
                                }

                                if (continueBreak == false)
                                {
                                    templateField.MappedExcelField = excelField;
                                    list.Add(excelField);
                                    templateField.MarkDirty();
                                    break;
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets template fields.
        /// </summary>
        /// <returns>template fields public API method</returns>
        public ITemplateField[] GetTemplateFields()
        {
            // Returns the stored array itself, not a copy.
            return TemplateFields;
        }

        #region ITemplateFile Members
        /// <summary>
        /// Code set by the path, file and folder checks; DelimiterErrorCode is kept apart and only
        /// the typed-delimiter checks write it.
        /// </summary>
        public string ErrorCode
        { 
            set { errorCode = value; }
            get { return errorCode; }
        }
        /// <summary>
        /// The setter stores any value without checks; SetPDFFileDetails writes the backing field
        /// directly.
        /// </summary>
        public int MaxPagesAllowedInEachDocument
        {
            set { maxPagesAllowedInEachDocument = value; } //  docupublish manual distribution
            get { return maxPagesAllowedInEachDocument; }
        }

        /// <summary>
        /// total files read in the folder
        /// </summary>
        public int TotalFiles
        {
            set{totalFiles = value;}
            get{return totalFiles;}
        }

        /// <summary>
        ///  delimiter - to be split
        /// </summary>
        public string Delimiter
        {
            set { delimiter = value; }
            get { return delimiter; }
        }
        public string DelimiterErrorCode
        {
            set { delimiterErrorCode = value; }
            get { return delimiterErrorCode; }
        }
        /// <summary>
        /// Setting this property does not revalidate; UpdateSplittingType does.
        /// </summary>
        public SplittingOptions SplittingType
        {
            set { splittingType = value; }
            get { return splittingType; }
        }
        #endregion

        /// <summary>
        /// This function updates the delimiter and forwards
        /// this information on to the distrbution object.
        /// </summary>
        /// <param name="delimiterStr">the new delimiter</param>
        public WSBResponse UpdateDelimiter(string delimiterStr)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // The raw string is stored as given; ValidateTypedDelimiter judges it only when
            // SplittingType is not ManualSplit.
            delimiter = delimiterStr;
            isValid = IsTemplateFileValid();
            parent.CheckStageValidity();
            MarkDirty();

            return response;
        }

        /// <summary>
        /// This function updates the typed delimiter and splitting and forwards
        /// this information on to the distrbution object.
        /// </summary>
        /// <param name="parSplittingType">param SplittingType</param>
        public WSBResponse UpdateSplittingType(SplittingOptions parSplittingType)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            // Changing the type re-runs the full validation, so switching to a delimiter split
            // checks the stored delimiter at once, and switching to manual checks page numbers.
            SplittingType = parSplittingType;
            isValid = IsTemplateFileValid();
            parent.CheckStageValidity();
            MarkDirty();

            return response;
        }

        /// <summary>
        /// This function validates the delimiter
        /// this information on to the distrbution object.
        /// </summary>
        /// <param name="newDelimiter">new Delimiter</param>
        public WSBResponse ValidateDelimiter(string newDelimiter)
        {
            // Unlike UpdateDelimiter, this runs only the typed-delimiter rules and not the file
            // checks, and it reports a failure in the response with DelimiterErrorCode as the
            // error code.
            WSBResponse response = new WSBResponse { MainResponse = Response.Success };
            Delimiter = newDelimiter;
            // IsValid now reflects the delimiter alone, replacing any result from earlier file
            // checks.
            IsValid = ValidateTypedDelimiter();
            parent.CheckStageValidity();
            MarkDirty();
            if (!IsValid)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = DelimiterErrorCode;
            }
            return response;
        }
    }
}
