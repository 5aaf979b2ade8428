/*
 * Carries a business process's data as a serializable object that implements IBusinessProcess on
 * top of AbstractProxy, which receives the ObjectId. Every member is a plain field-backed
 * property. Reads return what was last assigned, and writes only change this instance. Nothing
 * here calls into the base class, so values are present only once something sets them.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.BusinessProcess;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.BusinessProcesses
{
     /// <summary>
     /// Serializable, so all nine backing fields travel with the object when it is serialized. A
     /// field never assigned stays null, or the enum's zero value for Status.
     /// </summary>
     [Serializable]
    public class BusinessProcessProxy : AbstractProxy, IBusinessProcess
    {
         public BusinessProcessProxy(ObjectId id) : base(id) { }

         #region IBusinessProcess Members
         string processId;
         public string ProcessId
         {
             get
             {
                 return processId;
             }
             set
             {
                 processId = value;
             }
         }

         string processName;
         public string ProcessName
         {
             get
             {
                 return processName;
             }
             set
             {
                 processName = value;
             }
         }

         string description;
         public string Description
         {
             get
             {
                 return description;
             }
             set
             {
                 description = value;
             }
         }

         BusinessProcessStatusType status;
         public BusinessProcessStatusType Status
         {
             get
             {
                 return status;
             }
             set
             {
                 status = value;
             }
         }

         string workspaceId;
         public string WorkspaceId
         {
             get
             {
                 return workspaceId;
             }
             set
             {
                 workspaceId = value;
             }
         }

         string workspaceName;
         public string WorkspaceName
         {
             get
             {
                 return workspaceName;
             }
             set
             {
                 workspaceName = value;
             }
         }

         string releaseVersion;
         public string ReleaseVersion
         {
             get
             {
                 return releaseVersion;
             }
             set
             {
                 releaseVersion = value;
             }
         }

         /// <summary>
         /// The array is stored and returned by reference, so a caller that changes elements of the
         /// returned array changes what this proxy holds.
         /// </summary>
         string[] actions;
         public string[] Actions
         {
             get
             {
                 return actions;
             }
             set
             {
                 actions = value;
             }
         }

         /// <summary>
         /// ProcessNodes works the same way: it is null until set, and it is shared by reference
         /// with whoever assigned it.
         /// </summary>
         ProcessNode[] processNodes;
         public ProcessNode[] ProcessNodes
         {
             get
             {
                 return processNodes;
             }
             set
             {
                 processNodes = value;
             }
         } 
         #endregion
    }
}
