/*
 * Shared content value types: where an operation places content, a permission snapshot for one
 * content id, the kind of item to create, and the subject and note of a custom alert. The structs
 * hold plain public fields, so assigning one copies its values, and a default instance has null
 * strings and false flags.
 */
using System;

using Lanvivio.Common;

namespace Lanvivio.Common.BusinessObject
{
    public enum ContentLocation
    {
        Into,
        After,
        Before,
        TARGET_IS_SOURCE,
        TARGET_IS_TARGET,
        Top,
        WORKSPACE,
        Stage,
        FromFilesystem,
        LOCAL,
        OnOrAfter,
        Children,
        Folder,
        DayLightContent,
        eExchange
    }

    public struct ContentPermission
    {
        public string ContentId;
        public bool IsSeeAllowed;
        public bool IsControlAllowed;
        public bool IsCreateAllowed;
        public ProtectionType ProtectionType;
        public bool IsFolder;
    }

    public enum CreateContentType
    {
        Folder,
        Publication,
        Placeholder,
        Not_Specified
    }

    [Serializable]
    public struct CustomAlertBody
    {
        public string AlertSubject;
        public string AlertNote;
    }
}
