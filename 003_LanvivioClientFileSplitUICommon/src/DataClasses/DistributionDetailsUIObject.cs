using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// One row of distribution detail. Several setters fire lower-case field names, which will not
    /// match bindings on the property names.
    /// </summary>
    public class DistributionDetailsUIObject : NotifyPropertyChangedBase, IUIObject
    {
        private string mappingColumn;
        
        private DistributionItemStatus status;
        private string errorMessage;
        private string folderName;
        private string fileName;
        private string publication;
        private string group;
        
        public DistributionDetailsUIObject(string mappingColumn, DistributionItemStatus status, string errorMessage,
            string folderName, string fileName, string publication, string group)
        {
            this.mappingColumn = mappingColumn;
            this.status = status;
            this.errorMessage = errorMessage;
            this.folderName = folderName;
            this.fileName = fileName;
            this.publication = publication;
            this.group = group;
        }

        public string MappingColumn
        {
            get { return mappingColumn; }
            set 
            {
                if (mappingColumn == value) return;
                mappingColumn = value; 
                // Raises the lower-case field name, not "MappingColumn".
                FirePropertyChanged("mappingColumn");
            }
        }

        public DistributionItemStatus Status
        {
            get { return status; }
            set 
            {
                if (status == value) return;
                status = value;
                // Status is the one property here that raises its actual property name.
                FirePropertyChanged("Status");
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set 
            {
                if (errorMessage == value) return;
                errorMessage = value;
                FirePropertyChanged("errorMessage");
            }
        }

        public string FolderName
        {
            get { return folderName; }
            set 
            {
                if (folderName == value) return;
                folderName = value;
                FirePropertyChanged("folderName");
            }
        }

        public string FileName
        {
            get { return fileName; }
            set 
            {
                if (fileName == value) return;
                fileName = value;
                FirePropertyChanged("fileName");
            }
        }

        public string Publication
        {
            get { return publication; }
            set 
            {
                if (publication == value) return;
                publication = value;
                FirePropertyChanged("publication");
            }
        }

        public string Group
        {
            get { return group; }
            set 
            {
                if (group == value) return;
                group = value;
                FirePropertyChanged("group");
            }
        }
    }


}
