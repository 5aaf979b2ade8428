// Stands in for the Windows Script Host shell object (IWshRuntimeLibrary.WshShellClass), creating shortcuts only.
namespace IWshRuntimeLibrary
{
    public class WshShellClass
    {
        /// <summary>
        /// Returns a shortcut for the given link file; nothing is written until Save.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }
}
