namespace Lanvivio.Common.Utilities
{
    public static class IntegratedFileStoreHelper
    {
        public static class ApplicationSetting
        {
            /// <summary>
            /// Message of the exception thrown by an operation the workspace type does not define.
            /// </summary>
            public const string UNDEFINED_EXCEPTION = "The operation is not defined for this workspace type.";
        }
    }
}
