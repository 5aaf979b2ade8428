/*
 * A serializable class, not an enum, that holds a role's CurrentId, SourceCurrentId and Name as
 * strings. Its properties store whatever they are given, including null and empty values.
 */
using System;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class WorkspaceRoleType
    {        
        private string currentId;
        private string sourceCurrentId;
        private string name;

        public string CurrentId
        {
            get { return currentId; }
            set { currentId = value; }
        }       
      
        public string SourceCurrentId
        {
            get { return sourceCurrentId; }
            set { sourceCurrentId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }//end of property
    }//end of class
}
