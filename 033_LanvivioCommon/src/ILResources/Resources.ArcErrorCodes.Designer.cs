namespace Lanvivio.Common.ILResources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Version of media application requested is no longer supported..
        /// </summary>
        internal static string IL_ARC_400_27_1_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upgrade to the latest version Lanvivio Connect Client..
        /// </summary>
        internal static string IL_ARC_400_27_1_15 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document File System must be configured to gain access to files..
        /// </summary>
        internal static string IL_ARC_400_27_1_16 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact your support representative to fix Document File System configuration..
        /// </summary>
        internal static string IL_ARC_400_27_1_17 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder/Document does not exist within ILWebChannelsCenter directory, or the path is misconfigured..
        /// </summary>
        internal static string IL_ARC_400_27_1_18 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client needs to update its cache of Media Application resources prior to operation..
        /// </summary>
        internal static string IL_ARC_400_27_1_19 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to sync documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_1_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If error occurs after client is upgraded Contact Support..
        /// </summary>
        internal static string IL_ARC_400_27_1_20 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Environment has failed to start due to an invalid configuration..
        /// </summary>
        internal static string IL_ARC_400_27_1_21 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Support as environment is misconfigured..
        /// </summary>
        internal static string IL_ARC_400_27_1_22 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find shared folder..
        /// </summary>
        internal static string IL_ARC_400_27_1_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure system agent is configured correctly..
        /// </summary>
        internal static string IL_ARC_400_27_1_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The channel could not be configured..
        /// </summary>
        internal static string IL_ARC_400_27_1_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check server error log for more errors and remediation..
        /// </summary>
        internal static string IL_ARC_400_27_1_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An unexpected error has occurred..
        /// </summary>
        internal static string IL_ARC_400_27_1_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check the error details..</summary>
        internal static string IL_ARC_400_27_1_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manually sync documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_1_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_1_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to configure the channel mappings..
        /// </summary>
        internal static string IL_ARC_400_27_12_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_12_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Support to ensure correct rights to be able to create ILWebChannelsCenter directory structure..
        /// </summary>
        internal static string IL_ARC_400_27_13_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_13_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kind of file selected for operation can only be located in ILWebChannelsCenter directory, which was not able to get created..
        /// </summary>
        internal static string IL_ARC_400_27_13_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_13_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ILWebChannelsCenter directory, needed to locate CMIS/Shared folders, was not created..
        /// </summary>
        internal static string IL_ARC_400_27_14_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_14_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error when priming documents..
        /// </summary>
        internal static string IL_ARC_400_27_2_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to prime some documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_2_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while priming the document..
        /// </summary>
        internal static string IL_ARC_400_27_2_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download document from system, or an unexpected error has occurred. Click on error details for more information..
        /// </summary>
        internal static string IL_ARC_400_27_2_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while priming of file..
        /// </summary>
        internal static string IL_ARC_400_27_2_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download document from system, or an unexpected error has occurred. Click on error details for more information..
        /// </summary>
        internal static string IL_ARC_400_27_2_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while priming of file for offline..
        /// </summary>
        internal static string IL_ARC_400_27_2_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_2_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing...
        /// </summary>
        internal static string IL_ARC_400_27_3_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_15 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_16 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_17 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_17", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_18 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_19 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_19", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_3_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_20 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_21 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_21", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_22 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_22", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_25 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_25", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to remove some documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_3_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing the document..
        /// </summary>
        internal static string IL_ARC_400_27_3_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to find the document in the source of application. The document or source may have been deleted..
        /// </summary>
        internal static string IL_ARC_400_27_3_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing of file..
        /// </summary>
        internal static string IL_ARC_400_27_3_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_3_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming...
        /// </summary>
        internal static string IL_ARC_400_27_5_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided..
        /// </summary>
        internal static string IL_ARC_400_27_5_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error occurred while renaming file..
        /// </summary>
        internal static string IL_ARC_400_27_5_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided..
        /// </summary>
        internal static string IL_ARC_400_27_5_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming folder..
        /// </summary>
        internal static string IL_ARC_400_27_5_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided..
        /// </summary>
        internal static string IL_ARC_400_27_5_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to rename the item in applicaiton source..
        /// </summary>
        internal static string IL_ARC_400_27_5_15 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_15", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming folder locally..
        /// </summary>
        internal static string IL_ARC_400_27_5_16 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_5_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to rename some documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_5_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming the document..
        /// </summary>
        internal static string IL_ARC_400_27_5_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to rename in some source of application. The client cannot rename document if source is no longer available..
        /// </summary>
        internal static string IL_ARC_400_27_5_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming file..
        /// </summary>
        internal static string IL_ARC_400_27_5_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to rename some documents in folder..
        /// </summary>
        internal static string IL_ARC_400_27_5_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while renaming the document..
        /// </summary>
        internal static string IL_ARC_400_27_5_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to rename in some source of application. The client cannot rename document if source is no longer available..
        /// </summary>
        internal static string IL_ARC_400_27_5_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_5_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while downloading...
        /// </summary>
        internal static string IL_ARC_400_27_6_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_6_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient space to download..
        /// </summary>
        internal static string IL_ARC_400_27_6_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_6_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while downloading...
        /// </summary>
        internal static string IL_ARC_400_27_6_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_6_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient space to download..
        /// </summary>
        internal static string IL_ARC_400_27_6_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_6_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while removing...
        /// </summary>
        internal static string IL_ARC_400_27_7_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_7_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided.....
        /// </summary>
        internal static string IL_ARC_400_27_7_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_7_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files are already uploaded.
        ///Unable to locate file information on client machine, unable to proceed with upload.....
        /// </summary>
        internal static string IL_ARC_400_27_7_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_7_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The client was unable to retrieve information for the source.
        ///If the source is no longer available then the path not be found..
        /// </summary>
        internal static string IL_ARC_400_27_8_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_8_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The client is unable to retrieve the stream of new version for upload..
        /// </summary>
        internal static string IL_ARC_400_27_8_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_8_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The client cannot get the folder in the system to upload new version to..
        /// </summary>
        internal static string IL_ARC_400_27_9_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client can not get view of folder in application to upload to..
        /// </summary>
        internal static string IL_ARC_400_27_9_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try to upload version of document to another folder..
        /// </summary>
        internal static string IL_ARC_400_27_9_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided.....
        /// </summary>
        internal static string IL_ARC_400_27_9_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Files are already uploaded..
        /// </summary>
        internal static string IL_ARC_400_27_9_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error while priming folder locally..
        /// </summary>
        internal static string IL_ARC_400_27_9_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manually try to sync items in the folder being primed..
        /// </summary>
        internal static string IL_ARC_400_27_9_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_27_9_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to get cached media application resources..
        /// </summary>
        internal static string IL_ARC_400_3_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get cached resource call failed on server..
        /// </summary>
        internal static string IL_ARC_400_3_1_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System has encountered a media application resource locator that is unknown. Client may be synchronizing with an improperly configured system..
        /// </summary>
        internal static string IL_ARC_400_3_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open file..
        /// </summary>
        internal static string IL_ARC_400_3_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rights in system restrict the client from opening this file. Whether this file is in a state the system allows for the client to open the file, and the rights of the client..
        /// </summary>
        internal static string IL_ARC_400_3_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to lock file..
        /// </summary>
        internal static string IL_ARC_400_3_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rights in system restrict the client from locking this file. Whether this file is in a state the system allows for the client to lock the file, and the rights of the client..
        /// </summary>
        internal static string IL_ARC_400_3_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_3_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Sync in progress..
        /// </summary>
        internal static string IL_ARC_400_30_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_30_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect from Server Syncing before trying to merge local border not syncing type..
        /// </summary>
        internal static string IL_ARC_400_30_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_30_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to delete the file locally..
        /// </summary>
        internal static string IL_ARC_400_31_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights on configured system source to perform follow up sync..
        /// </summary>
        internal static string IL_ARC_400_31_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to write file locally..
        /// </summary>
        internal static string IL_ARC_400_31_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Possibly insufficient rights on system to download the version of document needed..
        /// </summary>
        internal static string IL_ARC_400_31_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to move file locally..
        /// </summary>
        internal static string IL_ARC_400_31_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights on system while trying to move the document into requested parent folder..
        /// </summary>
        internal static string IL_ARC_400_31_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to create folder locally..
        /// </summary>
        internal static string IL_ARC_400_31_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights on system while trying to create folder..
        /// </summary>
        internal static string IL_ARC_400_31_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_31_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication error. Unable to communicate with server.
        ///NOTES: Communication errors are errors generated within the client..
        /// </summary>
        internal static string IL_ARC_400_4_1_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usually a result of a network hiccup either locally or remotely to the server.
        ///NOTES: Localized.HTTPImpersonatedWithNotAllowedUser value is hardcoded for Broker error codes processing, do not change english value..
        /// </summary>
        internal static string IL_ARC_400_4_1_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check network connectivity locally to the client or remotely to the server.
        ///NOTES: Localized.HTTPImpersonatedWithNotAllowedUser value is hardcoded for Broker error codes processing, do not change english value..
        /// </summary>
        internal static string IL_ARC_400_4_1_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lost connection..
        /// </summary>
        internal static string IL_ARC_400_4_1_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_1_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network configuration has changed since this session was initialized..</summary>
        internal static string IL_ARC_400_4_1_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_1_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t save the Notepad User Edits.
        ///fileName:  
        ///Exception:. 
        /// </summary>
        internal static string IL_ARC_400_4_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thumbnail Generation Process time is more than 60 seconds. So Generation process stopped for ({0}) ({1})..
        /// </summary>
        internal static string IL_ARC_400_4_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Login process stopped as response is not yet received for Broker API.....
        /// </summary>
        internal static string IL_ARC_400_4_12 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_12", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override of default parameters has been detected in android application. Client is unsupported..
        /// </summary>
        internal static string IL_ARC_400_4_13 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override of default parameters has been detected in android application. Client is unsupported..
        /// </summary>
        internal static string IL_ARC_400_4_14 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_14", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override of default parameters has been detected in iosapp application. Client is unsupported..
        /// </summary>
        internal static string IL_ARC_400_4_17_18 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_17_18", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Override of default parameters has been detected in iosapp application. Client is unsupported..
        /// </summary>
        internal static string IL_ARC_400_4_17_18_Title {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_17_18_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication has failed. Please check credentials..
        /// </summary>
        internal static string IL_ARC_400_4_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication failed..</summary>
        internal static string IL_ARC_400_4_2_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check user name and password..</summary>
        internal static string IL_ARC_400_4_2_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_2_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to authenticate with active sessions..</summary>
        internal static string IL_ARC_400_4_2_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_2_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please try logging in again.....</summary>
        internal static string IL_ARC_400_4_2_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_2_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rights of local system restrict the client from accessing this file. Whether this file is in a state the system allows for the client to access the file, and the rights of the client...
        /// </summary>
        internal static string IL_ARC_400_4_20_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_20_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to perform file operation..
        /// </summary>
        internal static string IL_ARC_400_4_20_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_20_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient rights..
        /// </summary>
        internal static string IL_ARC_400_4_3_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure user has appropriate rights to retrieve information from server..
        /// </summary>
        internal static string IL_ARC_400_4_3_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid session detected.
        ///NOTES: Session error codes are found when client data is not what the server expects. This might happen when sync type, or environment overrides are used in a way that tells the client to dial into the wrong environment..
        /// </summary>
        internal static string IL_ARC_400_4_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Usually a result of sharing tool form a different environment into a folder the client is syncing..
        /// </summary>
        internal static string IL_ARC_400_4_4_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_4_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to May be an indication of an improperly configured client, or a situation in a syncing  profile where a user was de-activated in the system..
        /// </summary>
        internal static string IL_ARC_400_4_4_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_4_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure to share things from the correct application..
        /// </summary>
        internal static string IL_ARC_400_4_4_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_4_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sharing into or out of binders can also cause this..
        /// </summary>
        internal static string IL_ARC_400_4_4_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_4_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encountered file/folder name that was invalid..
        /// </summary>
        internal static string IL_ARC_400_4_5_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Indicates an improperly configured system, where a folder has sub folders that are not allowed based on templates, or in other situations where the validation process of the system fails the client&apos;s action..
        /// </summary>
        internal static string IL_ARC_400_4_5_16 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_16", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encountered file name that was invalid.
        ///fileName: .</summary>
        internal static string IL_ARC_400_4_5_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Must change names to valid values so syncing can continue..
        /// </summary>
        internal static string IL_ARC_400_4_5_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure to keep the name length below maximums..
        /// </summary>
        internal static string IL_ARC_400_4_5_4 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ensure to use only approved characters, and that file extensions are correct..
        /// </summary>
        internal static string IL_ARC_400_4_5_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If errors are seen during rename, and the item being renamed is synced locally&apos;with  a right click you can perform a remove and prime to resync the locally to the system..
        /// </summary>
        internal static string IL_ARC_400_4_5_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Folder level/parent level templates in system can be hidden from users in browser and sharing. In this situation, sharing can sync a file from the template folder into a folder structure...
        /// </summary>
        internal static string IL_ARC_400_4_5_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid content file provided. Cannot find utility.xml in {0}..
        /// </summary>
        internal static string IL_ARC_400_4_5_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom client utility feature have failed..
        /// </summary>
        internal static string IL_ARC_400_4_5_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_5_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encountered item in the system that may be of an unsupported type by client..
        /// </summary>
        internal static string IL_ARC_400_4_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client Event Validation Failed..
        /// </summary>
        internal static string IL_ARC_400_4_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App store number and package name are not match. So Authentication failed in Broker..
        /// </summary>
        internal static string IL_ARC_400_4_7_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_7_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Certificate public key and app store number are not match. So Authentication failed in Broker..
        /// </summary>
        internal static string IL_ARC_400_4_7_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_7_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Native iOS or Android Application failed security validation.
        ///This kind of error happens based on Mobile broker validation..
        /// </summary>
        internal static string IL_ARC_400_4_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note Taking device is not configured..
        /// </summary>
        internal static string IL_ARC_400_4_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_4_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Installation was not called. So Client Consumption failed in Broker..
        /// </summary>
        internal static string IL_ARC_400_5_1_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_1_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download failed. Client activity limit exceeded on production environment..
        /// </summary>
        internal static string IL_ARC_400_5_1_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_1_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to App store number request is invalid. So Client consumption failed in Broker..
        /// </summary>
        internal static string IL_ARC_400_5_1_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sync process is not running.....
        /// </summary>
        internal static string IL_ARC_400_5_2_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Sync process is not running..
        /// </summary>
        internal static string IL_ARC_400_5_2_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start a sync process first and Retry your operation..
        /// </summary>
        internal static string IL_ARC_400_5_2_11 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_11", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please  logout out and  log back in.....
        /// </summary>
        internal static string IL_ARC_400_5_2_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Validate that client control os registered.....
        /// </summary>
        internal static string IL_ARC_400_5_2_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Client..
        /// </summary>
        internal static string IL_ARC_400_5_2_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid Client Specified. Please make sure that the client is registered correctly in the site and try again..
        /// </summary>
        internal static string IL_ARC_400_5_2_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_5_2_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation could not be started at this time..
        /// </summary>
        internal static string IL_ARC_400_6_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again..
        /// </summary>
        internal static string IL_ARC_400_6_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote service has failed..
        /// </summary>
        internal static string IL_ARC_400_6_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote service may not be in a state to process the request..
        /// </summary>
        internal static string IL_ARC_400_6_4_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_4_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again momentarily..
        /// </summary>
        internal static string IL_ARC_400_6_4_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_4_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check server error log for more errors and remediation.......
        /// </summary>
        internal static string IL_ARC_400_6_5 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generic Server or Client error has occurred. Operation failed and cannot be determined..
        /// </summary>
        internal static string IL_ARC_400_6_6 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Make sure environment is correctly configured (IIS, SVN Authentication, and System Databases), and the client. Enable trace on the server or client for further detailed analysis..
        /// </summary>
        internal static string IL_ARC_400_6_7 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account activity limit exceeded..
        /// </summary>
        internal static string IL_ARC_400_6_8 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account has exceeded the maximum number of downloads during the allowed time period..
        /// </summary>
        internal static string IL_ARC_400_6_9 {
            get {
                return ResourceManager.GetString("IL_ARC_400_6_9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot find user or password. Incorrect user and/or password entered..
        /// </summary>
        internal static string IL_ARC_400_7_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_7_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown User or incorrect password..
        /// </summary>
        internal static string IL_ARC_400_7_2 {
            get {
                return ResourceManager.GetString("IL_ARC_400_7_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please check these values and re-enter accordingly.....
        /// </summary>
        internal static string IL_ARC_400_7_3 {
            get {
                return ResourceManager.GetString("IL_ARC_400_7_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid path provided to the client..
        /// </summary>
        internal static string IL_ARC_400_8_1 {
            get {
                return ResourceManager.GetString("IL_ARC_400_8_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note's Information not available. Open Notes operations failed..
        /// </summary>
        internal static string IL_ARC_400_9_10 {
            get {
                return ResourceManager.GetString("IL_ARC_400_9_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Client unable to load channel information and cannot load channel..
        /// </summary>
        internal static string IL_ARC_401_1_1_3 {
            get {
                return ResourceManager.GetString("IL_ARC_401_1_1_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No encrypted user password or unwrapped key passed from client;
        ///
        ///NOTES: Localized.HTTPNoUserKeyPayloadInvalid value is hardcoded for Broker error codes processing, do not change english value..
        /// </summary>
        internal static string IL_ARC_403_1_1_3_1 {
            get {
                return ResourceManager.GetString("IL_ARC_403_1_1_3_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Activity and transaction services incompatability;
        ///
        ///NOTES: Localized.ActivityTransactionSocketServicesInCompatible value is hardcoded for Broker error codes processing, do not change english value..
        /// </summary>
        internal static string IL_ARC_403_1_1_3_13 {
            get {
                return ResourceManager.GetString("IL_ARC_403_1_1_3_13", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Log in using an appropriate URL corresponding to the client attempting to log in;
        ///
        ///NOTES: Localized.HTTPNoUserKeyPayloadInvalid value is hardcoded for Broker error codes processing, do not change english value..
        /// </summary>
        internal static string IL_ARC_403_1_1_3_2 {
            get {
                return ResourceManager.GetString("IL_ARC_403_1_1_3_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remote service is not responding..
        /// </summary>
        internal static string IL_ARC_500_6 {
            get {
                return ResourceManager.GetString("IL_ARC_500_6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mobile Broker is not available..
        /// </summary>
        internal static string IL_ARC_500_999 {
            get {
                return ResourceManager.GetString("IL_ARC_500_999", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown Error •• Please retry again.
        ///Click details for more user given information..
        /// </summary>
        internal static string IL_ARC_503_503 {
            get {
                return ResourceManager.GetString("IL_ARC_503_503", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error occurred..
        /// </summary>
        internal static string IL_ARC_GEN_0000 {
            get {
                return ResourceManager.GetString("IL_ARC_GEN_0000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error getting document. Please try to login again..
        /// </summary>
        internal static string IL_CGL_000 {
            get {
                return ResourceManager.GetString("IL_CGL_000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The commit with key {0} is not marked as 'readyToCheckinArtifact' to dispatch. Hence skipping folder creation..
        /// </summary>
        internal static string IL_CGL_010 {
            get {
                return ResourceManager.GetString("IL_CGL_010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error getting number of roles in folder. Please try to login again..
        /// </summary>
        internal static string IL_CGL_011 {
            get {
                return ResourceManager.GetString("IL_CGL_011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while loading view. Please try to login again..
        /// </summary>
        internal static string IL_CGL_012 {
            get {
                return ResourceManager.GetString("IL_CGL_012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while undoing featured item. Please try to login again..
        /// </summary>
        internal static string IL_CGL_013 {
            get {
                return ResourceManager.GetString("IL_CGL_013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while sharing to selected folders. Please try to login again..
        /// </summary>
        internal static string IL_CGL_014 {
            get {
                return ResourceManager.GetString("IL_CGL_014", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while fetching supported features(capability). Please try to login again..
        /// </summary>
        internal static string IL_CGL_015 {
            get {
                return ResourceManager.GetString("IL_CGL_015", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deal Details &gt; Platform &gt; Amigo &gt; client-Library &gt; Source &gt; Document &gt; tools &gt; jsForceApiUtils.js in tfs, update jsForceApiUtils.js with tool id with key ILSearchTool and create ILSearchTool under deal administrator manage systems tools. System admins can override id in next publish..
        /// </summary>
        internal static string IL_CGL_019 {
            get {
                return ResourceManager.GetString("IL_CGL_019", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while flagging/unflagging item. Please try to login again..
        /// </summary>
        internal static string IL_CGL_021 {
            get {
                return ResourceManager.GetString("IL_CGL_021", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while removing featured item. Please try to login again..
        /// </summary>
        internal static string IL_CGL_022 {
            get {
                return ResourceManager.GetString("IL_CGL_022", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while applying template. Please try to login again..
        /// </summary>
        internal static string IL_CGL_024 {
            get {
                return ResourceManager.GetString("IL_CGL_024", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while applying template. Please try to login again..
        /// </summary>
        internal static string IL_CGL_025 {
            get {
                return ResourceManager.GetString("IL_CGL_025", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while clearing tracked edits. Please try to login again..
        /// </summary>
        internal static string IL_CGL_026 {
            get {
                return ResourceManager.GetString("IL_CGL_026", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while fetching  Inline view of Pdf. Please try to login again..
        /// </summary>
        internal static string IL_CGL_027 {
            get {
                return ResourceManager.GetString("IL_CGL_027", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while copying / moving items. Please try to login again..
        /// </summary>
        internal static string IL_CGL_028 {
            get {
                return ResourceManager.GetString("IL_CGL_028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while release hold document. Please try to login again..
        /// </summary>
        internal static string IL_CGL_029 {
            get {
                return ResourceManager.GetString("IL_CGL_029", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while applying template. Please try to login again..
        /// </summary>
        internal static string IL_CGL_032 {
            get {
                return ResourceManager.GetString("IL_CGL_032", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while fecthing shared users. Please try to login again..
        /// </summary>
        internal static string IL_CGL_035 {
            get {
                return ResourceManager.GetString("IL_CGL_035", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while shaing external item. Please try to login again..
        /// </summary>
        internal static string IL_CGL_036 {
            get {
                return ResourceManager.GetString("IL_CGL_036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while undo locking document. Please try to login again..
        /// </summary>
        internal static string IL_CGL_042 {
            get {
                return ResourceManager.GetString("IL_CGL_042", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while getting edit request information. Please try to login again..
        /// </summary>
        internal static string IL_CGL_043 {
            get {
                return ResourceManager.GetString("IL_CGL_043", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while pending edit request. Please try to login again..
        /// </summary>
        internal static string IL_CGL_044 {
            get {
                return ResourceManager.GetString("IL_CGL_044", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error approving the request. Please try to login again..
        /// </summary>
        internal static string IL_CGL_045 {
            get {
                return ResourceManager.GetString("IL_CGL_045", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an expected error. Please retry by logging in again..
        /// </summary>
        internal static string IL_CGL_090 {
            get {
                return ResourceManager.GetString("IL_CGL_090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We hit an error while downloading. Please try to login again..
        /// </summary>
        internal static string IL_CGL_111 {
            get {
                return ResourceManager.GetString("IL_CGL_111", resourceCulture);
            }
        }
    }
}
