/*
 * Holds a role's CurrentId, SourceCurrentId, ParentRoleId and Name as plain strings. Every setter
 * stores whatever it is given, null included.
 */
using System;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class WorkspaceGroupMemberRole
    {        
        private string currentId;
        private string sourceCurrentId;
        /// <summary>
        /// Only stored here. Nothing in this class looks up or checks the role it names.
        /// </summary>
        private string parentRoleId;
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

        public string ParentRoleId
        {
            get { return parentRoleId; }
            set { parentRoleId = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }//end of property
    }

   
}
