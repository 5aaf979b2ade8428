using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Xunit;

namespace Platform.Tests
{
    /// <summary>
    /// After each client action the service delegate hands the action to the user's undo/redo
    /// history: undoable actions are kept, actions marked to be ignored leave the history as it
    /// is, and any other action ends it.
    /// </summary>
    [Collection("Platform")]
    public class UndoRedoTests
    {
        private readonly User user;
        private readonly ServiceDelegate connection;
        private readonly DealGroup actingObject;

        public UndoRedoTests()
        {
            user = PlatformProgram.SignIn("ines.carvalho@northbank.example");
            connection = new ServiceDelegate();
            connection.Principal = user;
            actingObject = new DealGroup();
            actingObject.online();
            actingObject.register(ObjectRegistry.getInstance().NextRegionId);
            user.ClearUndoRedoStacks();
        }

        /// <summary>
        /// A rename the way the service delegate records it once the folder has handled it.
        /// </summary>
        private void RecordRename(string newName)
        {
            FolderActionRename rename = new FolderActionRename(actingObject.Id);
            rename.NewName = newName;
            rename.ActingObject = actingObject;
            user.SetActionsForUndo(rename);
        }

        private int UndoSteps()
        {
            return (int)connection.invoke(new UserActionGetUndoStackSizeAction(user.Id)).ReturnValue;
        }

        [Fact]
        public void IgnoredActionsKeepTheHistoryAndOtherActionsClearIt()
        {
            RecordRename("Closing Documents");
            RecordRename("Closing Documents (final)");

            // Asking for the history size is itself an ignored action.
            Assert.Equal(2, UndoSteps());
            Assert.Equal(2, UndoSteps());

            UserActionSetLanguagePreference change = new UserActionSetLanguagePreference(user.Id);
            change.LanguagePreference = "en-GB";
            connection.invoke(change);

            Assert.Equal(0, UndoSteps());
        }

        [Fact]
        public void ActionsInsideAnOpenTransactionAreNotRecordedOneByOne()
        {
            RecordRename("Due Diligence");
            connection.invoke(new UserActionStartTransactions(user.Id));

            UserActionSetLanguagePreference change = new UserActionSetLanguagePreference(user.Id);
            change.LanguagePreference = "de-DE";
            connection.invoke(change);

            Assert.Equal(1, UndoSteps());
            connection.invoke(new UserActionCancelTransactions(user.Id));
        }

        [Fact]
        public void UndoMovesTheLastStepToRedo()
        {
            RecordRename("Lender Presentations");
            RecordRename("Lender Presentations 2024");

            connection.invoke(new WorkspaceActionUndoLastAction(user.Id));

            Assert.Equal(1, user.GetUndoStackSize());
            Assert.Equal(1, user.GetRedoStackSize());
        }

        [Fact]
        public void HistoryKeepsOnlyTheConfiguredNumberOfSteps()
        {
            for (int step = 1; step <= 12; step++)
            {
                RecordRename("Draft " + step);
            }

            // UndoRedoStackSize is 10: the two oldest steps are dropped.
            Assert.Equal(10, user.GetUndoStackSize());
        }
    }
}
