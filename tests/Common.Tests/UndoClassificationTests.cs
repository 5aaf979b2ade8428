/*
 * Checks rules the action classes keep for the undo stack. Every concrete action is found by
 * reflection over the assembly of AbstractAction: can-do checks must be undo-ignored and never
 * reversible, and no action may be both. It also checks that releasing a reversible action clears
 * its content-changed flag, and that a can-do action keeps both of its object ids through binary
 * serialization.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Xunit;

namespace Common.Tests
{
    public class UndoClassificationTests
    {
        /// <summary>
        /// Concrete classes only, so abstract bases are skipped; a new action class is checked
        /// without editing these tests.
        /// </summary>
        private static Type[] ActionTypes()
        {
            return typeof(AbstractAction).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(AbstractAction).IsAssignableFrom(t))
                .ToArray();
        }

        [Fact]
        public void CanDoChecksAreIgnoredByTheUndoStack()
        {
            // A "can create ..." query must neither go on the undo stack nor clear it.
            Type[] canDo = ActionTypes().Where(t => Regex.IsMatch(t.Name, "^Can[A-Z]\\w*Action$")).ToArray();

            // These named classes guard the regex: if a rename made it miss them, the loop below
            // would pass over an empty set.
            Assert.Contains(typeof(CanCreateFolderAction), canDo);
            Assert.Contains(typeof(CanCreatePlaceholderAction), canDo);
            Assert.Contains(typeof(CanCreatePublicationAction), canDo);
            foreach (Type type in canDo)
            {
                Assert.True(typeof(IUndoIgnoreAction).IsAssignableFrom(type), type.Name);
                Assert.False(typeof(IReversibleAction).IsAssignableFrom(type), type.Name);
            }
        }

        [Fact]
        public void NoActionIsBothUndoIgnoredAndReversible()
        {
            string[] both = ActionTypes()
                .Where(t => typeof(IUndoIgnoreAction).IsAssignableFrom(t) && typeof(IReversibleAction).IsAssignableFrom(t))
                .Select(t => t.FullName)
                .ToArray();

            Assert.Empty(both);
        }

        [Fact]
        public void ReleasingAReversibleActionResetsContentChangedToUnknown()
        {
            FolderActionRename rename = new FolderActionRename(new ObjectId(3, 7));
            rename.WorkspaceContentChanged = true;

            rename.OnRelease();

            // Null rather than false: after release the action no longer states whether the
            // workspace changed.
            Assert.Null(rename.WorkspaceContentChanged);
        }

        [Fact]
        public void CanDoCheckSurvivesTheRemotingSerialization()
        {
            CanCreateFolderAction action = new CanCreateFolderAction(new ObjectId(12, 5));
            action.DestinationObject = new ObjectId(12, 9);

            BinaryFormatter formatter = new BinaryFormatter();
            CanCreateFolderAction copy;
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, action);
                stream.Position = 0;
                copy = (CanCreateFolderAction)formatter.Deserialize(stream);
            }

            Assert.Equal(new ObjectId(12, 5), copy.Id);
            Assert.Equal(new ObjectId(12, 9), copy.DestinationObject);
            // Both ids share their first part, so this catches a copy that mixes up Id and
            // DestinationObject.
            Assert.NotEqual(new ObjectId(12, 5), copy.DestinationObject);
        }
    }
}
