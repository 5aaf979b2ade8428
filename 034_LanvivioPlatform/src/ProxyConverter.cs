/*
 * Turns business objects into their remoting proxies. A static map pairs each business type with a
 * proxy type; it is filled once in the static constructor and can be extended through
 * AddProxyTypeMap. getProxyType resolves a runtime type by walking up its base classes to the
 * nearest mapped one. ConvertList and ConvertSingle get proxy instances from each object's own
 * getProxy. ConvertSingle uses the map only to choose the element type of the array it builds for
 * a business-object array.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.ObjectImpl.Jobs;

namespace Lanvivio.Platform
{
    public class ProxyConverter
    {
        /// <summary>
        /// Maps a business-object type to the proxy type used for it and for any subclass that has
        /// no entry of its own. The map is static, so every caller shares it.
        /// </summary>
        private static Dictionary<Type, Type> proxyTypeMap;

        /// <summary>
        /// Runs once before ProxyConverter is first used, so every later lookup sees these entries.
        /// </summary>
        static ProxyConverter()
        {
            proxyTypeMap = new Dictionary<Type, Type>();
            proxyTypeMap[typeof(AbstractBusinessObject)] =
                typeof(AbstractProxy);
            proxyTypeMap[typeof(AbstractContent)] =
                typeof(ContentProxy);
            proxyTypeMap[typeof(AbstractFolder)] =
                typeof(FolderProxy);
            proxyTypeMap[typeof(AbstractDocument)] =
                typeof(DocumentProxy);
            proxyTypeMap[typeof(AbstractWorkspace)] =
                typeof(WorkspaceProxy);
            proxyTypeMap[typeof(AbstractUserGroup)] =
                typeof(UserGroupProxy);
            proxyTypeMap[typeof(WorkspaceUserGroup)] =
                typeof(WorkspaceUserGroupProxy);
            proxyTypeMap[typeof(AbstractWorkspaceUser)] =
                typeof(WorkspaceUserProxy);
            proxyTypeMap[typeof(User)] =
                typeof(UserProxy);
            proxyTypeMap[typeof(SyncJob)] =
                typeof(SyncJobProxy);
            proxyTypeMap[typeof(AbstractSyncCommand)] =
                typeof(SyncCommandProxy);
            proxyTypeMap[typeof(Permission)] =
                typeof(PermissionProxy);
            proxyTypeMap[typeof(DownloadJob)] =
                typeof(DownloadJobProxy);
            proxyTypeMap[typeof(PrintJob)] =
                typeof(PrintJobProxy);
            proxyTypeMap[typeof(PrintJob)] =
                typeof(PrintJobProxy);
            proxyTypeMap[typeof(BulkJobEntry)] =
                typeof(BulkJobEntryProxy);
            proxyTypeMap[typeof(BulkJobDocumentEntry)] =
                typeof(BulkJobDocumentEntryProxy);
            proxyTypeMap[typeof(DownloadQueueDirtyObject)] =
                typeof(DownloadQueueDirtyObjectProxy);

            proxyTypeMap[typeof(UserPermission)] =
            typeof(UserPermissionProxy);

            proxyTypeMap[typeof(GroupPermission)] =
                   typeof(GroupPermissionProxy);
            proxyTypeMap[typeof(AbstractFileSource)] =
                   typeof(FileSourceProxy);
            proxyTypeMap[typeof(ImportResult)] =
                   typeof(ImportResultProxy);
            proxyTypeMap[typeof(AbstractImportBaseResult)] =
                   typeof(ImportBaseResultProxy);
            proxyTypeMap[typeof(CustomFieldsImportResults)] =
                   typeof(CustomFieldsImportResultsProxy);
            proxyTypeMap[typeof(WorkspaceTemplate)] =
                           typeof(WorkspaceTemplateProxy);

            proxyTypeMap[typeof(CustomField)] =
               typeof(Common.Protocol.Remoting.Proxy.CustomFields.CustomFieldProxy);
            proxyTypeMap[typeof(CustomFieldValue)] =
              typeof(Common.Protocol.Remoting.Proxy.CustomFields.CustomFieldValueProxy);

            proxyTypeMap[typeof(ObjectImpl.WorkingSet.AbstractWorkingSet)] =
                typeof(WorkingSetProxy);

            proxyTypeMap[typeof(ObjectImpl.CustomFields.CustomFieldPermission)] =
                typeof(CustomFieldPermissionProxy);

            proxyTypeMap[typeof(ObjectImpl.CustomFields.CFValueMapping)] =
                typeof(CFValueMappingProxy);

            proxyTypeMap[typeof(WorkspaceCloningOptions)] =
                           typeof(Common.Protocol.Remoting.Proxy.WorkspaceClone.WorkspaceCloningOptionsProxy);

            proxyTypeMap[typeof(SplashData)] =
                typeof(SplashDataProxy);
            proxyTypeMap[typeof(FooterData)] =
                typeof(FooterDataProxy);
            proxyTypeMap[typeof(WorkspaceSetting)] =
                typeof(WorkspaceSettingProxy);
            proxyTypeMap[typeof(ObjectImpl.Tags.TagDefinition)] =
                typeof(Common.Protocol.Remoting.Proxy.Tags.TagProxy);

            proxyTypeMap[typeof(BusinessProcess)] =
                typeof(Common.Protocol.Remoting.Proxy.BusinessProcesses.BusinessProcessProxy);
            proxyTypeMap[typeof(AbstractJob)] =
                typeof(Common.Protocol.Remoting.Proxy.Tags.JobProxy);


            proxyTypeMap[typeof(CrmOrganization)] =
                typeof(Common.Protocol.Remoting.Proxy.CrmOrganizationProxy);

            proxyTypeMap[typeof(DealGroup)] =
                typeof(Common.Protocol.Remoting.Proxy.DealGroupProxy);

            proxyTypeMap[typeof(Deal)] =
                typeof(Common.Protocol.Remoting.Proxy.DealProxy);

            proxyTypeMap[typeof(TrancheDetail)] =
                typeof(Common.Protocol.Remoting.Proxy.TrancheDetailProxy);

            proxyTypeMap[typeof(TrancheAllocation)] =
                typeof(Common.Protocol.Remoting.Proxy.TrancheAllocationProxy);

            proxyTypeMap[typeof(Commentary)] =
                typeof(Common.Protocol.Remoting.Proxy.CommentaryProxy);

            proxyTypeMap[typeof(CrmContact)] =
                typeof(Common.Protocol.Remoting.Proxy.CrmContactProxy);
        }

        /// <summary>
        /// Only adds entries. For a type that is already mapped, including one mapped by the static
        /// constructor, the existing proxy type stays and the call does nothing.
        /// </summary>
        public static void AddProxyTypeMap(Type objectType, Type proxyType)
        {
            if (!proxyTypeMap.ContainsKey(objectType))
            {
                proxyTypeMap[objectType] = proxyType;
            }
        }

        /// <summary>
        /// Walks up the base-class chain until it finds a mapped type. For example, an unmapped
        /// class deriving directly from AbstractFolder resolves to FolderProxy. Returns null when
        /// no ancestor is mapped, and also for an unmapped interface, whose BaseType is null.
        /// </summary>
        public static Type getProxyType(Type t)
        {
            Type type = null;
            while (t != null && !proxyTypeMap.ContainsKey(t))
            {
                t = t.BaseType;
            }
            if (t != null)
            {
                type = proxyTypeMap[t];
            }
            return type;
        }

        /// <summary>
        /// A null list yields an empty proxy list, not null. The result keeps the input order, with
        /// one proxy per element.
        /// </summary>
        public static List<AbstractProxy> ConvertList(List<AbstractBusinessObject> objs)
        {
            List<AbstractProxy> proxyList = new List<AbstractProxy>();
            if( objs != null )
            { 
                // A context's list may still grow on a job's thread bound to that context
                // (Context.addDirtyObject takes the same lock), so it is read under its lock.
                lock (objs)
                {
                    foreach (AbstractBusinessObject obj in objs)
                    {
                        // The proxy comes from the object's own getProxy, not from proxyTypeMap.
                        proxyList.Add(obj.getProxy());
                    }
                }
            }
            return proxyList;
        }

        /// <summary>
        /// Business objects become their proxy; other non-array values, and arrays of value
        /// types, pass through unchanged.
        /// </summary>
        public static Object ConvertSingle(Object obj)
        {
            // A null obj matches neither branch and is returned as null.
            if (obj is AbstractBusinessObject)
            {
                obj = ((AbstractBusinessObject)obj).getProxy();
            }
            else if (obj is Object[])
            {
                // Array covariance makes any reference-type array match Object[], for example a
                // string[]. A non-empty array whose element type is not a business-object type is
                // returned unchanged.
                Object[] objs = (Object[])obj;
                if (objs.Length == 0)
                {
                    // An empty reference-type array converts to null, not to an empty array.
                    obj = null;
                }
                else if (typeof(IBusinessObject).IsAssignableFrom( objs.GetType().GetElementType()  ) )
                {
                    if (objs.Length > 0)
                    {
                        // The proxy array is typed by the element type's mapped proxy, or by the
                        // element type itself when that is an interface with no mapping, so each
                        // element's proxy must be assignable to it or SetValue throws.
                        Array proxies = Array.CreateInstance(getProxyType(objs.GetType().GetElementType()) ?? objs.GetType().GetElementType(), objs.Length);
                        // For example, an AbstractDocument[] of three elements becomes a
                        // DocumentProxy[] of three, and each slot is filled from that element's
                        // getProxy.
                        for (int i = 0; i < objs.Length; i++)
                        {
                            // Each element is cast to AbstractBusinessObject to reach getProxy, so
                            // every element must derive from it, not only implement
                            // IBusinessObject.
                            AbstractProxy prox = ((AbstractBusinessObject)objs[i]).getProxy();
                            proxies.SetValue(prox, i);
                        }
                        obj = proxies;
                    }
                }
            }
            // The result is a proxy, a proxy array, null, or the original value.
            return obj;
        }
    }

}
