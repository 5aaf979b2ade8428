/*
 * Defines serializable request objects for distribution and file-split steps. Each one derives
 * from AbstractAction and is built from an ObjectId that it passes to the base. They cover setting
 * lists, name validation, template fields, delimiter and Excel import settings, stage changes and
 * per-item updates. Many hold one value behind a property; fifteen hold no data, so only their
 * type and ObjectId set them apart. No class here does any work: the setters only store values,
 * and many of them return early when the new value equals the current one.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.FileSplit;
namespace Lanvivio.Common.BusinessObject.Action.FileSplit
{
    /*###################### Starting of Actions for Save As Draft,Execute Distribution and Setting List Box Operations #######################*/
    [Serializable]
    public class UserActionGetDistributionsSettingList : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public UserActionGetDistributionsSettingList(ObjectId id)
            : base(id) { }

        #region Fields
        /// <summary>
        /// The class is marked Serializable, so a field-based serializer writes these private
        /// fields, not the properties. Renaming a field therefore changes what is written and read.
        /// The enum field holds its type's zero value until DistSettingType is set.
        /// </summary>
        private DistributionSettingType distSettingType;
        /// <summary>
        /// Both flags start false, so a new request has IncludeNone and Refresh switched off unless
        /// the caller sets them.
        /// </summary>
        private bool includeNone;
        private bool refresh;
        #endregion

        #region Properties

        public DistributionSettingType DistSettingType
        {
            get { return distSettingType; }
            set { distSettingType = value; }
        }
        public bool IncludeNone
        {
            get { return includeNone; }
            set { includeNone = value; }
        }
        public bool Refresh
        {
            get { return refresh; }
            set { refresh = value; }
        }
        #endregion

    }
    /*###################### Ending Actions for Save As Draft,Execute Distribution and Setting List Box Operations #######################*/
    
   [Serializable]
   public class UserActionAlertActivation : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UserActionAlertActivation(ObjectId id)
           : base(id) { }

       
   }
   
   /*###################### Starting of Actions for Distribution Validation(Name,Saving and Executing) #########################*/
   [Serializable]
   public class UserActionValidateDistributionName : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UserActionValidateDistributionName(ObjectId id)
           : base(id) { }

       #region Fields

       /// <summary>
       /// Both names start null. One request carries the proposed name and the previous name
       /// together, and neither setter checks for empty or null text.
       /// </summary>
       private string distributionName;
       private string oldDistributionName;


       #endregion

       #region  Poperites
       public string OldDistributionName
       {
           get { return oldDistributionName; }
           set
           {
               // String == compares by value. Assigning a string equal to the stored one returns
               // early, so the field keeps its existing instance. Assigning null when the field is
               // already null also returns early.
               if (oldDistributionName == value)
               {
                   return;
               }
               oldDistributionName = value;
           }
       }
       public string DistributionName
       {
           get { return distributionName; }
           set
           {
               if (distributionName == value)
               {
                   return;
               }
               distributionName = value;
           }
       }
       #endregion

   }

   /// <summary>
   /// This request carries a new setting name, an old setting name and a setting type. The two name
   /// setters use the same early return as the distribution name validation above.
   /// </summary>
   [Serializable]
   public class UserActionValidateDistributionSettingName : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UserActionValidateDistributionSettingName(ObjectId id)
           : base(id) { }

       #region Fields

       private string newSettingName;
       private string oldSettingName;
       /// <summary>
       /// Unlike the two name fields, this field is written by a setter with no equality guard, so
       /// every assignment stores the value.
       /// </summary>
       private DistributionSettingType distributionSettingType;


       #endregion

       #region Properties

       public string NewSettingName
       {
           get { return newSettingName; }
           set
           {
               if (newSettingName == value)
               {
                   return;
               }
               newSettingName = value;
           }
       }
       public string OldSettingName
       {
           get { return oldSettingName; }
           set
           {
               if (oldSettingName == value)
               {
                   return;
               }
               oldSettingName = value;
           }
       }
       /// <summary>
       /// The property has the same name as its enum type, which C# allows. Inside the class the
       /// name binds to the type or to the property depending on how it is used.
       /// </summary>
       public DistributionSettingType DistributionSettingType
       {
           get { return distributionSettingType; }
           set { distributionSettingType = value; }
       }

       #endregion
   }
   /*###################### Ending of Actions for Distribution Validation(Name,Saving and Executing) #########################*/
   
   /*###################### Starting of Actions for Stage1 Operations #######################*/

   [Serializable]
   public class GetTemplateSourceAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetTemplateSourceAction(ObjectId id)
           : base(id) { }
   }
   /// <summary>
   /// This action carries no data of its own, like GetTemplateSourceAction above. Only its type and
   /// the ObjectId given to the base set it apart.
   /// </summary>
   [Serializable]
   public class GetDataSourceAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetDataSourceAction(ObjectId id)
           : base(id) { }
   }


   /// <summary>
   /// Carries the chosen SplittingOptions value. The field holds the enum's zero value until
   /// SplittingType is assigned.
   /// </summary>
   [Serializable]
   public class UpdateSplittingTypeAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateSplittingTypeAction(ObjectId id)
           : base(id) { }

       private SplittingOptions splittingType;

       public SplittingOptions SplittingType
       {
           get { return splittingType; }
           set { splittingType = value; }
       }
   }
   /// <summary>
   /// The folder path is kept as plain text. The setter does no checking, so null, empty or
   /// relative paths pass through unchanged.
   /// </summary>
   [Serializable]
   public class SaveDocumentsAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public SaveDocumentsAction(ObjectId id)
           : base(id) { }

       private string saveFolderPath;
       
       public string SaveFolderPath
       {
           get { return saveFolderPath; }
           set { saveFolderPath = value; }
       }
   }

   /// <summary>
   /// The property is named DocumentOrder but its type is DocumentPosition. The value is the enum's
   /// zero member until it is set.
   /// </summary>
   [Serializable]
   public class GetDocumentPathAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetDocumentPathAction(ObjectId id)
           : base(id) { }

       private DocumentPosition documentOrder;

       public DocumentPosition DocumentOrder
       {
           get { return documentOrder; }
           set { documentOrder = value; }
       }
   }

   [Serializable]
   public class GetTemplateFieldsAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetTemplateFieldsAction(ObjectId id)
           : base(id) { }
   }
   /*###################### Ending of Actions for Stage1 Operations #######################*/
   
   /*###################### Starting of Actions for Temmplate Field Operations #######################*/
   [Serializable]
   public class GetTemplateFieldAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetTemplateFieldAction(ObjectId id)
           : base(id) { }
   }

   /// <summary>
   /// This class holds a single required flag, which starts false. Setting it to false on a new
   /// instance returns early and changes nothing.
   /// </summary>
   [Serializable]
   public class UpdateTemplateFieldRequiredAction : AbstractAction
   {

       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateTemplateFieldRequiredAction(ObjectId id)
           : base(id) { }

        private bool required;
        public bool Required
        {
            get { return required; }
            set
            {
                if (required == value)
                {
                    return;
                }
                required = value;
            }
        }
   }

   /// <summary>
   /// The field value is stored as a string whatever format the template field has. No parsing or
   /// conversion happens in this class.
   /// </summary>
   [Serializable]
   public class UpdateTemplateFieldValueAction : AbstractAction
   {

       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateTemplateFieldValueAction(ObjectId id)
           : base(id) { }

       private string fieldValue;
       public string FieldValue
       {
           get { return fieldValue; }
           set
           {
               if (fieldValue == value)
               {
                   return;
               }
               fieldValue = value;
           }
       }
   }

   /// <summary>
   /// Carries the FieldType chosen for a template field. A request that never sets FieldFormat
   /// carries the enum's zero value.
   /// </summary>
   [Serializable]
   public class UpdateTemplateFieldFormatAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateTemplateFieldFormatAction(ObjectId id)
           : base(id) { }

       private FieldType fieldFormat;

       public FieldType FieldFormat
       {
           get { return fieldFormat; }
           set
           {
               if (fieldFormat == value)
               {
                   return;
               }
               fieldFormat = value;
           }
       }
   }

   [Serializable]
   public class GetTemplateFieldValuesAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetTemplateFieldValuesAction(ObjectId id)
           : base(id) { }
   }
   /*###################### Ending of Actions for Temmplate Field Operations #######################*/

   /*###################### Starting of Actions for File Split Delimiter Defination Operations #######################*/
   [Serializable]
   public class UpdateDelisolneLioction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateDelisolneLioction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The delimiter text is kept exactly as given. Null and the empty string are different
       /// values here, so switching from one to the other passes the equality guard and is stored.
       /// </summary>
       private string delimiterString;
       public string DelimiterString
       {
           get { return delimiterString; }
           set
           {
               if (delimiterString == value)
               {
                   return;
               }
               delimiterString = value;
           }
       }
   }

   [Serializable]
   public class UpdatePagesInEachDocumentAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdatePagesInEachDocumentAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// This page count is an int that is 0 until set. The setter accepts zero and negative
       /// numbers without a range check.
       /// </summary>
       private int pagesInEachDocument;
       public int PagesInEachDocument
       {
           get { return pagesInEachDocument; }
           set
           {
               if (pagesInEachDocument == value) 
               { 
                   return; 
               }
               pagesInEachDocument = value;
           }
       }
   }

   [Serializable]
   public class UpdateFirstPageAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateFirstPageAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The first page is also an int that starts at 0. As with the page count, the setter checks
       /// only for equality, never for range.
       /// </summary>
       private int firstPage;
       public int FirstPage
       {
           get { return firstPage; }
           set
           {
               if (firstPage == value)
               {
                   return;
               }
               firstPage = value;
           }
       }
   }
   /*###################### Ending of Actions for File Split Delimiter Defination Operations #######################*/

   /*###################### Starting of Actions for Excel File Split Defination Operations #######################*/
   [Serializable]
   public class UpdateFirstRowToImportAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateFirstRowToImportAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The Excel row positions in this section use long rather than int. Each defaults to 0, and
       /// its setter applies no range check.
       /// </summary>
       private long firstRowToImport;
       public long FirstRowToImport
       {
           get { return firstRowToImport; }
           set
           {
               if (firstRowToImport == value)
               {
                   return;
               }
               firstRowToImport = value;
           }
       }
   }
   [Serializable]
   public class UpdateColumnHeaderLineNoAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateColumnHeaderLineNoAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The header line number is stored independently of FirstRowToImport. Nothing in these
       /// classes checks that the two positions are consistent with each other.
       /// </summary>
       private long columnHeaderLineNo;
       public long ColumnHeaderLineNo
       {
           get { return columnHeaderLineNo; }
           set
           {
               if (columnHeaderLineNo == value)
               {
                   return;
               }
               columnHeaderLineNo = value;
           }
       }
   }

   [Serializable]
   public class UpdateImportLastLineAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateImportLastLineAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The last import line is stored independently too, so a value smaller than
       /// FirstRowToImport is accepted as given.
       /// </summary>
       private long importLastLine;
       public long ImportLastLine
       {
           get { return importLastLine; }
           set
           {
               if (importLastLine == value)
               {
                   return;
               }
               importLastLine = value;
           }
       }
   }

   [Serializable]
   public class UpdateSelectedSheetAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateSelectedSheetAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The sheet is identified by name, as a string. Matching against the workbook is
       /// case-sensitive only insofar as whoever reads the value makes it so; this setter stores
       /// the text unchanged.
       /// </summary>
       private string selectedSheet;
       public string SelectedSheet
       {
           get { return selectedSheet; }
           set
           {
               if (selectedSheet == value)
               {
                   return;
               }
               selectedSheet = value;
           }
       }
   }

   [Serializable]
   public class UpdateUniqueExcelFieldAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateUniqueExcelFieldAction(ObjectId id)
           : base(id) { }

       /// <summary>
       /// The unique Excel field, the column identifier and the mapped Excel field below are all
       /// free strings. Each setter has the same equality guard and no validation.
       /// </summary>
       private string uniqueExcelField;
       public string UniqueExcelField
       {
           get { return uniqueExcelField; }
           set
           {
               if (uniqueExcelField == value)
               {
                   return;
               }
               uniqueExcelField = value;
           }
       }
   }

   [Serializable]
   public class UpdateColumnIdentifierAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateColumnIdentifierAction(ObjectId id)
           : base(id) { }

       private string columnIdentifier;
       public string ColumnIdentifier
       {
           get { return columnIdentifier; }
           set
           {
               if (columnIdentifier == value)
               {
                   return;
               }
               columnIdentifier = value;
           }
       }
   }

   [Serializable]
   public class UpdateMappedExcelFieldAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public UpdateMappedExcelFieldAction(ObjectId id)
           : base(id) { }

       private string mappedExcelField;
       public string MappedExcelField
       {
           get { return mappedExcelField; }
           set
           {
               if (mappedExcelField == value)
               {
                   return;
               }
               mappedExcelField = value;
           }
       }
   }
   /*###################### Ending of Actions for Excel File Split Defination Operations #######################*/

   /*###################### Starting of Actions for File Split Common Defination Operations #######################*/
    [Serializable]
    public class UpdateStageAction : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public UpdateStageAction(ObjectId id)
            : base(id) { }

        /// <summary>
        /// Holds the stage to move to as a DistributionStage enum, starting at its zero value.
        /// Assigning the current stage returns early.
        /// </summary>
        private DistributionStage distributionStage;
        public DistributionStage DistributionStage
        {
            get { return distributionStage; }
            set
            {
                if (distributionStage == value)
                {
                    return;
                }
                distributionStage = value;
            }
        }
    }
    /// <summary>
    /// This action has no fields. The stage it checks is not part of the request and comes only
    /// from context tied to the ObjectId.
    /// </summary>
    [Serializable]
    public class CheckStageValidityAction : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public CheckStageValidityAction(ObjectId id)
            : base(id) { }

       
    }

    
    /*###################### Ending of Actions for File Split Common Defination Operations #######################*/

   /*###################### Starting of Action Start SplitConfirm Execution #######################*/

   [Serializable]
   public class ExecuteDistributionAction : AbstractAction
   {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public ExecuteDistributionAction(ObjectId id)
            : base(id) { }
   }
   /*##################### Ending of Action Start SplitConfirm Execution #######################*/
   
    /*###################### Starting of Actions for  Mail Merge #######################*/
   [Serializable]
   public class DoMailMergeAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public DoMailMergeAction(ObjectId id)
           : base(id) { }
   }
   /*###################### Ending of Actions for  Mail Merge #######################*/
   
   /*###################### Starting of Action for Custome List Boxese #######################*/
   [Serializable]
   public class UserActionGetSystemCodesLookups : AbstractAction
   {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public UserActionGetSystemCodesLookups(ObjectId id)
            : base(id) { }


       #region Fields
       /// <summary>
       /// This class and SystemCodesLookupAction further down each carry one SystemCodesLookupsType
       /// field. The two differ only by class, not by their data.
       /// </summary>
       private SystemCodesLookupsType sysCodesLookupsType;
       #endregion

       #region Properties
       public SystemCodesLookupsType SysCodesLookupsType
       {
           get { return sysCodesLookupsType; }
           set { sysCodesLookupsType = value; }
       }
       #endregion
   }

   /*###################### Ending of Action for Custome List Boxese #######################*/

   [Serializable]
   public class GetDistributionSettingDetailsAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public GetDistributionSettingDetailsAction(ObjectId id)
           : base(id) { }

   }
   /// <summary>
   /// Here the fields are declared before the constructor rather than in a Fields region. That
   /// order has no effect on initialization or serialization.
   /// </summary>
   [Serializable]
   public class GetDistributionsListAction : AbstractAction
   {
       /// <summary>
       /// This field stays at its type's default until SearchCriteria is assigned. The request
       /// carries it alongside the Refresh flag.
       /// </summary>
       private SearchFilterCriteria searchCriteria;
       /// <summary>
       /// With no access modifier, this field is private. The explicit false matches the default a
       /// bool field gets anyway.
       /// </summary>
       bool refresh = false;
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public GetDistributionsListAction(ObjectId id)
            : base(id) { }

        public bool Refresh
        {
            get { return refresh; }
            set { refresh =value; }
        }

        public SearchFilterCriteria SearchCriteria
        {
            get { return searchCriteria; }
            set { searchCriteria = value; }
        }
   } 

   [Serializable]
   public class SystemCodesLookupAction: AbstractAction
   {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public SystemCodesLookupAction(ObjectId id)
            : base(id) { }

        
        /// <summary>
        /// This is the same lookup-type field as in UserActionGetSystemCodesLookups. The setter
        /// stores the value with no equality guard.
        /// </summary>
        private SystemCodesLookupsType  sysCodesLookupsType;

        public SystemCodesLookupsType SysCodesLookupsType
        {
            get { return sysCodesLookupsType; }
            set { sysCodesLookupsType = value; }
        }
   }
   
   /// <summary>
   /// CreateDistributionItemsAction and GetDistributionItemsAction both carry nothing beyond the
   /// ObjectId, so their type alone tells them apart.
   /// </summary>
   [Serializable]
   public class CreateDistributionItemsAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public CreateDistributionItemsAction(ObjectId id)
           : base(id) { }

     
   } 
   [Serializable]
   public class GetDistributionItemsAction : AbstractAction
   {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public GetDistributionItemsAction(ObjectId id)
            : base(id) { }

   } 
   [Serializable]
   public class CreateNewDistributionSettingAction : AbstractAction
   {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public CreateNewDistributionSettingAction(ObjectId id)
           : base(id) { }

       #region Fields
       /// <summary>
       /// This field is private by default because it has no modifier. The DistributionSettingType
       /// property exposes it under a name that differs from the field's name.
       /// </summary>
       DistributionSettingType distSettingType;
       private string distSettingName;
       #endregion

       #region Property

       public DistributionSettingType DistributionSettingType
       {
           get { return distSettingType; }
           set { distSettingType = value; }
       }
       /// <summary>
       /// This setter, unlike the validation classes' setters, has no equality guard. Null and
       /// empty names are stored as given.
       /// </summary>
       public string DistSettingName
       {
           get { return distSettingName; }
           set { distSettingName = value; }
       }
       #endregion
   } 
    /// <summary>
    /// SaveAsNew, Rollback and DiscardCurrentStageChanges are data-free requests. Each differs only
    /// by class and ObjectId.
    /// </summary>
    [Serializable]
    public class SaveAsNewDistributionAction : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public SaveAsNewDistributionAction(ObjectId id)
            : base(id) { }

    }
    [Serializable]
    public class RollbackDistributionAction : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public RollbackDistributionAction(ObjectId id)
            : base(id) { }

    }
    [Serializable]
    public class DiscardCurrentStageChangesAction : AbstractAction
    {
       /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
       public DiscardCurrentStageChangesAction(ObjectId id)
           : base(id) { }

   }
    [Serializable]
    public class GetDefaultSettingAction : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public GetDefaultSettingAction(ObjectId id)
            : base(id) { }

        #region Fields
        /// <summary>
        /// The DistributionType field holds its enum's zero value until the caller sets it.
        /// </summary>
        private DistributionType distributionType;
        #endregion

        #region Properties

        public DistributionType DistributionType
        {
            get { return distributionType; }
            set { distributionType = value; }
        }
        #endregion

    }
    [Serializable]
    public class SaveAsDraftAction : AbstractAction
    {
        /// <summary>
       /// Ctr: 
       /// </summary>
       /// <param name="id"></param>
        public SaveAsDraftAction(ObjectId id)
            : base(id) { }

        /// <summary>
        /// This auto-property defaults to false. Its hidden backing field is what a field-based
        /// serializer writes for this class.
        /// </summary>
        public bool CanIgnorePartialSave { get; set; }

    }
    [Serializable]
    public class DistributionItemActionUpdateSubject : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateSubject(ObjectId id)
            : base(id) { }
        #region Fields
        /// <summary>
        /// This field has no modifier, so it is private. Subject and the other per-item values
        /// below are plain pass-through fields with unguarded setters.
        /// </summary>
        string subject;
        #endregion
        #region Properties
        public string Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        #endregion
    }
    [Serializable]
    public class DistributionItemActionUpdatePublicationTitle : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdatePublicationTitle(ObjectId id)
            : base(id) { }
        #region Fields
        private string publicationTitle;
        #endregion
        #region Properties
        public string PublicationTitle
        {
            get { return publicationTitle; }
            set { publicationTitle = value; }
        }
        #endregion

    }
    /// <summary>
    /// The six DistributionItemAction classes each carry one value. Together they cover subject,
    /// publication title, permissions, send-alert type, upload flag and workspace id.
    /// </summary>
    [Serializable]
    public class DistributionItemActionUpdatePermission : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdatePermission(ObjectId id)
            : base(id) { }
        #region Fields
        private FileSplitPermissions permissions;
        #endregion
        #region Properties
        public FileSplitPermissions Permissions
        {
            get { return permissions; }
            set { permissions = value; }
        }
        #endregion

    }
    /// <summary>
    /// SendAlert holds a SendAlertType enum value, not a bool, and it starts at that enum's zero
    /// value.
    /// </summary>
    [Serializable]
    public class DistributionItemActionUpdateSendAlert : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateSendAlert(ObjectId id)
            : base(id) { }
        #region Fields
        private SendAlertType sendAlert;
        #endregion
        #region Properties
        public SendAlertType SendAlert
        {
            get { return sendAlert; }
            set { sendAlert = value; }
        }
        #endregion

    }
    [Serializable]
    public class DistributionItemActionUpdateUpload : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateUpload(ObjectId id)
            : base(id) { }
        #region Fields
        /// <summary>
        /// The upload flag starts false, so a new request means no upload until it is set.
        /// </summary>
        private bool upload;
        #endregion
        #region Properties
        public bool Upload
        {
            get { return upload; }
            set { upload = value; }
        }
        #endregion

    }
    [Serializable]
    public class DistributionItemActionUpdateWorkspaceId : AbstractAction
    {
        /// <summary>
        /// Ctr: 
        /// </summary>
        /// <param name="id"></param>
        public DistributionItemActionUpdateWorkspaceId(ObjectId id)
           : base(id) { }
        #region Fields
        /// <summary>
        /// The workspace id is held as a string, not as an ObjectId. The setter performs no format
        /// check.
        /// </summary>
        private string workspaceId;
        #endregion
        #region Properties
        public string WorkspaceId
        {
            get { return workspaceId; }
            set { workspaceId = value; }
        }
        #endregion

    }
}
