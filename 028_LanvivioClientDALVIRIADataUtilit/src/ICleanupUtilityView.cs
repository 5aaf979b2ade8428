namespace Lanvivio.Client.DALVIRIADataUtility
{
    using System;
    using System.Data;

    /// <summary>
    /// The cleanup utility window as its presenter sees it.
    /// </summary>
    public interface ICleanupUtilityView
    {
        event EventHandler<EventArgs> MoveNextStage;

        event EventHandler<EventArgs> RestartDALVIRIA;

        event EventHandler<EventArgs> SaveErrors;

        CleanupStage CurrentCleanupStage { get; set; }

        string[] UserProfiles { set; }

        int CleanupProgress { set; }

        DataTable ErrorDetails { set; }

        /// <summary>
        /// Path the user chose for the failure log.
        /// </summary>
        string FileLocation { get; }

        void ShowErrorMessage(string errorMessage);
    }
}
