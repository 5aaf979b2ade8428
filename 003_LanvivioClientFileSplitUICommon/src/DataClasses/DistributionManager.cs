/*
 * Defines two serializable bindable types. BaseDistributionUIObject holds a distribution's name,
 * workspaces text, error flag and the start dates for creation, change and processing.
 * FiltersUIObject adds the matching end dates and one flag per distribution state. Every setter
 * compares with the stored value and returns early when equal, so a notification is raised only on
 * real changes. The names passed to FirePropertyChanged are mostly the lowercase field names; only
 * CreationFrom and DistributionName pass the property name, so a listener matching on names sees
 * those two under property names and the rest under field names.
 */
using System;
using FileSplit = Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;



namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// Base for FiltersUIObject and DistributionListUIObject; each From date here pairs with a To
    /// date added by FiltersUIObject.
    /// </summary>
    [Serializable]
    public class BaseDistributionUIObject : NotifyPropertyChangedBase, IUIObject
    {
        private string distributionName;
        /// <summary>
        /// The DateTime fields stay DateTime.MinValue until assigned, since no constructor sets
        /// them.
        /// </summary>
        private DateTime creationFrom;
        private DateTime changeFrom;
        private DateTime processingFrom;
        /// <summary>
        /// False until set; it holds only what callers assign, and nothing here derives it.
        /// </summary>
        private bool isErrors;
        private string workspaces;

        public string Workspaces
        {
            get { return workspaces; }
            set 
            {
                if (workspaces == value) return;
                workspaces = value;
                FirePropertyChanged("workspaces");
            }
        }

        public bool IsErrors
        {
            get { return isErrors; }
            set 
            {
                if (isErrors == value) return;
                isErrors = value;
                FirePropertyChanged("isErrors");
            }
        }

        public DateTime ProcessingFrom
        {
            get { return processingFrom; }
            set 
            {
                // DateTime equality compares ticks only, so a value that differs only in Kind
                // counts as equal and raises nothing.
                if (processingFrom == value) return;
                processingFrom = value;
                FirePropertyChanged("processingFrom");
            }
        }

        public DateTime ChangeFrom
        {
            get { return changeFrom; }
            set 
            {
                if (changeFrom == value) return;
                changeFrom = value;
                FirePropertyChanged("changeFrom");
            }
        }

        public DateTime CreationFrom
        {
            get { return creationFrom; }
            set 
            {
                if (creationFrom == value) return;
                creationFrom = value;
                FirePropertyChanged("CreationFrom");
            }
        }

        public string DistributionName
        {
            get { return distributionName; }
            set 
            {
                if (distributionName == value) return;
                distributionName = value;
                FirePropertyChanged("DistributionName");
            }
        }
    }

    /// <summary>
    /// Adds filter end dates and one independent flag per state. Nothing links the flags, so
    /// setting IsallDraftStates leaves IsDraft and the other flags as they were.
    /// </summary>
    [Serializable]
    public class FiltersUIObject : BaseDistributionUIObject
    {
        /// <summary>
        /// Like the base dates, starts at DateTime.MinValue.
        /// </summary>
        private DateTime creationTo;
        private DateTime processingTo;
        private bool isDraft;
        private bool isallDraftStates;
        private bool isLoadFiles;
        private bool isMatchFields;
        private bool isDefaultValues;
        private bool isCorrectionandReview;
        private bool isCompleted;
        private bool isExcuted;
        private bool isExcuteFailed;
        private bool isRollBack;
        private bool isRollBackFailed;
        private DateTime changeTo;

        /// <summary>
        /// Pairs with ChangeFrom in the base class; nothing checks that it is not earlier.
        /// </summary>
        public DateTime ChangeTo
        {
            get { return changeTo; }
            set 
            { 
                if (changeTo == value) return;
                changeTo = value;
                FirePropertyChanged("changeTo");
            }
        }

        /// <summary>
        /// The state flags below all share one shape: compare the bool, store it, then notify with
        /// the field name.
        /// </summary>
        public bool IsRollBackFailed
        {
            get { return isRollBackFailed; }
            set 
            {
                if (isRollBackFailed == value) return;
                isRollBackFailed = value;
                FirePropertyChanged("isRollBackFailed");
            }
        }

        public bool IsRollBack
        {
            get { return isRollBack; }
            set 
            {
                if (isRollBack == value) return;
                isRollBack = value;
                FirePropertyChanged("isRollBack");
            }
        }

        public bool IsExcuteFailed
        {
            get { return isExcuteFailed; }
            set 
            {
                if (isExcuteFailed == value) return;
                isExcuteFailed = value;
                FirePropertyChanged("isExcuteFailed");
            }
        }

        public bool IsExcuted
        {
            get { return isExcuted; }
            set 
            {
                if (isExcuted == value) return;
                isExcuted = value;
                FirePropertyChanged("isExcuted");
            }
        }

        public bool IsCompleted
        {
            get { return isCompleted; }
            set 
            {
                if (isCompleted == value) return;
                isCompleted = value;
                FirePropertyChanged("isCompleted");
            }
        }

        public bool IsCorrectionandReview
        {
            get { return isCorrectionandReview; }
            set 
            {
                if (isCorrectionandReview == value) return;
                isCorrectionandReview = value;
                FirePropertyChanged("isCorrectionandReview");
            }
        }

        public bool IsDefaultValues
        {
            get { return isDefaultValues; }
            set 
            {
                if (isDefaultValues == value) return;
                isDefaultValues = value;
                FirePropertyChanged("isDefaultValues");
            }
        }

        public bool IsMatchFields
        {
            get { return isMatchFields; }
            set 
            {
                if (isMatchFields == value) return;
                isMatchFields = value;
                FirePropertyChanged("isMatchFields");
            }
        }

        public bool IsLoadFiles
        {
            get { return isLoadFiles; }
            set 
            {
                if (isLoadFiles == value) return;
                isLoadFiles = value;
                FirePropertyChanged("isLoadFiles");
            }
        }

        /// <summary>
        /// Stored like the other flags; inside this class its value has no effect on them.
        /// </summary>
        public bool IsallDraftStates
        {
            get { return isallDraftStates; }
            set 
            {
                if (isallDraftStates == value) return;
                isallDraftStates = value;
                FirePropertyChanged("isallDraftStates");
            }
        }

        public bool IsDraft
        {
            get { return isDraft; }
            set 
            {
                if (isDraft == value) return;
                isDraft = value;
                FirePropertyChanged("isDraft");
            }
        }

        /// <summary>
        /// Pairs with ProcessingFrom; like every To date it defaults to DateTime.MinValue, which is
        /// earlier than any assigned date.
        /// </summary>
        public DateTime ProcessingTo
        {
            get { return processingTo; }
            set 
            {
                if (processingTo == value) return;
                processingTo = value;
                FirePropertyChanged("processingTo");
            }
        }

        /// <summary>
        /// Pairs with CreationFrom; the notification carries "creationTo", while the matching start
        /// date raises "CreationFrom".
        /// </summary>
        public DateTime CreationTo
        {
            get { return creationTo; }
            set 
            {
                if (creationTo == value) return;
                creationTo = value;
                FirePropertyChanged("creationTo");
            }
        }
    }
}
