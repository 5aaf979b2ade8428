/*
 * Holds one row of distribution detail for display: the mapping column, an item status, an error
 * message and the target folder, file name, publication and group. The constructor fills the
 * fields without notifying. Every setter compares with the stored value and returns early when
 * equal, so a notification is raised only on a real change.
 */
using Lanvivio.Client.BaseUI;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Client.FileSplit.UI.Common.DataClasses
{
    /// <summary>
    /// One row of distribution detail. Each setter raises its own property name, which
    /// matches bindings on the property names.
    /// </summary>
    public class DistributionDetailsUIObject : NotifyPropertyChangedBase, IUIObject
    {
        private string mappingColumn;
        
        private DistributionItemStatus status;
        private string errorMessage;
        /// <summary>
        /// Folder, file, publication and group are plain strings stored as given; nothing here
        /// checks them.
        /// </summary>
        private string folderName;
        private string fileName;
        private string publication;
        private string group;
        
        /// <summary>
        /// Stores the arguments as given, nulls included, and raises no notification while building
        /// the row.
        /// </summary>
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
                // String comparison is by value, so assigning an equal string from another source
                // raises nothing.
                if (mappingColumn == value) return;
                mappingColumn = value; 
                // Raises the property name "MappingColumn".
                FirePropertyChanged("MappingColumn");
            }
        }

        public DistributionItemStatus Status
        {
            get { return status; }
            set 
            {
                // Enum values compare by value, so re-assigning the current status does nothing.
                if (status == value) return;
                status = value;
                // Status raises its actual property name, as the other properties do.
                FirePropertyChanged("Status");
            }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set 
            {
                // A null message and an empty message are different values here, so switching
                // between them raises a notification.
                if (errorMessage == value) return;
                errorMessage = value;
                FirePropertyChanged("ErrorMessage");
            }
        }

        public string FolderName
        {
            get { return folderName; }
            set 
            {
                if (folderName == value) return;
                folderName = value;
                FirePropertyChanged("FolderName");
            }
        }

        public string FileName
        {
            get { return fileName; }
            set 
            {
                if (fileName == value) return;
                fileName = value;
                FirePropertyChanged("FileName");
            }
        }

        public string Publication
        {
            get { return publication; }
            set 
            {
                if (publication == value) return;
                publication = value;
                FirePropertyChanged("Publication");
            }
        }

        public string Group
        {
            get { return group; }
            set 
            {
                if (group == value) return;
                group = value;
                FirePropertyChanged("Group");
            }
        }
    }


}
