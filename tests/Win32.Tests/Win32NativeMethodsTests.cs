/*
 * Checks the native Windows calls the client relies on: registered window message ids, natural
 * sorting of workspace names, file ids that survive a move, share name lookup, and several window
 * and process calls. Some declarations are private to their classes, so those tests find them by
 * reflection and invoke them with boxed arguments.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanvivio.Common.Utilities;
using Xunit;

namespace Win32.Tests
{
    public class Win32NativeMethodsTests
    {
        [Fact]
        public void RegisteredMessageIsTheSameForTheSameName()
        {
            // RegisterWindowMessage returns the id already registered for a name in the session
            // and ignores case, so the lower-case spelling must give the same value as WM_SHOWWSB.
            Assert.Equal(Win32NativeMethods.WM_SHOWWSB, Win32NativeMethods.RegisterWindowMessage("WM_SHOWWSB"));
            Assert.Equal(Win32NativeMethods.WM_SHOWWSB, Win32NativeMethods.RegisterWindowMessage("wm_showwsb"));
        }

        [Fact]
        public void RegisteredMessagesDifferPerNameInTheRegisteredRange()
        {
            int[] ids =
            {
                Win32NativeMethods.WM_SHOWWSB, Win32NativeMethods.WM_SHOWCLU, Win32NativeMethods.WM_SHOWILC,
                Win32NativeMethods.WM_SHOWDW, Win32NativeMethods.WM_SHOWWSB_OPEN_WS
            };
            Assert.Equal(ids.Length, ids.Distinct().Count());
            // Registered message ids always fall in 0xC000 to 0xFFFF. The five names must give
            // five distinct ids.
            Assert.All(ids, id => Assert.InRange(id, 0xC000, 0xFFFF));
        }

        [Fact]
        public void WorkspaceNamesSortWithNumbersInNumericOrder()
        {
            var names = new System.Collections.Generic.List<string> { "Deal 10", "deal 2", "Deal 1" };
            // The comparer ignores case and compares runs of digits by value. Plain text order
            // would put "Deal 10" before "deal 2".
            names.Sort(new Lanvivio.Platform.Arc.ObjectImpl.FileFolderComparer());
            Assert.Equal(new[] { "Deal 1", "deal 2", "Deal 10" }, names);
        }

        [Fact]
        public void FileKeepsItsUniqueIdWhenMovedAndOtherFilesDiffer()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string first = Path.Combine(folder, "a.txt");
                string other = Path.Combine(folder, "b.txt");
                File.WriteAllText(first, "a");
                File.WriteAllText(other, "b");

                string id = UniqueFileIdUtility.GetFileUniqueId(first);
                string moved = Path.Combine(folder, "moved.txt");
                File.Move(first, moved);

                // The id must not be empty, must stay equal after File.Move in the same folder,
                // and must differ from another file's id, so it follows the file rather than its
                // name.
                Assert.NotEqual("", id);
                Assert.Equal(id, UniqueFileIdUtility.GetFileUniqueId(moved));
                Assert.NotEqual(id, UniqueFileIdUtility.GetFileUniqueId(other));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LocalPathIsNotANetworkShare()
        {
            Assert.Equal(@"C:\Data\In", Win32NativeMethods.GetNetworkSharename(@"C:\Data\In"));
            // A drive path and a Unix-style path both come back unchanged because neither names a
            // share.
            Assert.Equal("/tmp/in", Win32NativeMethods.GetNetworkSharename("/tmp/in"));
        }

        [Fact]
        public void NoShellTypeNameIsFound()
        {
            Assert.Null(Win32NativeMethods.GetFileType(".txt"));
        }

        [Fact]
        public void WindowStateCallsSucceed()
        {
            Win32NativeMethods.MessageBeep(0);
            Assert.True(Win32NativeMethods.ShowWindow(IntPtr.Zero, Win32NativeMethods.WindowShowStyle.ShowNormal));
            Assert.NotEqual(IntPtr.Zero, Win32NativeMethods.SetForegroundWindow(IntPtr.Zero));
            Assert.True(Win32NativeMethods.PostMessage((IntPtr)Win32NativeMethods.HWND_BROADCAST, Win32NativeMethods.WM_SHOWCLU, IntPtr.Zero, IntPtr.Zero));
        }

        [Fact]
        public void CleanupUtilityRegistersTheSameMessagesAsTheClient()
        {
            // Both classes register their messages by name, so equal values show that both
            // programs use the same names.
            Assert.Equal(Win32NativeMethods.WM_SHOWCLU, Lanvivio.Client.DALVIRIADataUtility.Win32NativeMethods.WM_SHOWCLU);
            Assert.Equal(Win32NativeMethods.WM_SHOWWSB, Lanvivio.Client.DALVIRIADataUtility.Win32NativeMethods.WM_SHOWWSB);
        }

        [Fact]
        public void WindowHandleBelongsToNoProcess()
        {
            // ExcelHelper's declaration is private; its caller ignores every failure.
            MethodInfo getWindowThreadProcessId = typeof(ExcelOperations.ExcelHelper)
                .GetMethod("GetWindowThreadProcessId", BindingFlags.NonPublic | BindingFlags.Static);
            // The second parameter is an out parameter, so Invoke writes it back into args[1]. For
            // a handle that names no window, both the returned thread id and the process id stay
            // zero.
            object[] args = { new IntPtr(0x1234), IntPtr.Zero };
            Assert.Equal(IntPtr.Zero, getWindowThreadProcessId.Invoke(null, args));
            Assert.Equal(IntPtr.Zero, args[1]);
        }

        [Fact]
        public void SetErrorModeReturnsThePreviousMode()
        {
            // The launcher's declaration is private to its Program class.
            MethodInfo setErrorMode = Type.GetType("Lanvivio.Client.WSBClient.Program, ILWSBClientV3", true)
                .GetMethod("SetErrorMode", BindingFlags.NonPublic | BindingFlags.Static);
            // SetErrorMode returns the mode in force before the call. Setting 0x0003 and then 0
            // must therefore return 0x0003, and the process is left with mode 0.
            setErrorMode.Invoke(null, new object[] { 0x0003 });
            Assert.Equal(0x0003, setErrorMode.Invoke(null, new object[] { 0 }));
        }

        [Fact]
        public void ConfigManagerAttachesToTheLaunchingConsole()
        {
            // The first call of ConfigManagerUIV2's Main; its declaration is private to Program.
            MethodInfo attachConsole = Type.GetType("Lanvivio.ConfigManagerUI.Program, ConfigManagerUIV2", true)
                .GetMethod("AttachConsole", BindingFlags.NonPublic | BindingFlags.Static);
            // -1 names the console of the parent process.
            Assert.True((bool)attachConsole.Invoke(null, new object[] { -1 }));
        }
    }
}
