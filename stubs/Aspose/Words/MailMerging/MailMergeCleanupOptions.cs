// Stands in for Aspose.Words.MailMerging.MailMergeCleanupOptions.
namespace Aspose.Words.MailMerging
{
    using System;

    /// <summary>
    /// What a mail merge removes from the result.
    /// </summary>
    [Flags]
    public enum MailMergeCleanupOptions
    {
        RemoveUnusedRegions = 4
    }
}
