// Stands in for the Windows Script Host shortcut (IWshRuntimeLibrary.IWshShortcut), saved as a freedesktop .desktop entry.
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    internal class WshShortcut : IWshShortcut
    {
        private readonly string fullName;

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath { get; set; }

        public string WorkingDirectory { get; set; }

        /// <summary>
        /// Writes the link file at its path as a desktop entry that starts the target in the
        /// working directory. A path with no folder part (the Startup folder is empty where the
        /// system has none) has nowhere to go, so nothing is written.
        /// </summary>
        public void Save()
        {
            int folderEnd = fullName.LastIndexOfAny(new char[] { '\\', '/' });
            if (folderEnd <= 0)
            {
                return;
            }

            string target = ToLocalPath(TargetPath);
            StringBuilder entry = new StringBuilder();
            entry.Append("[Desktop Entry]\n");
            entry.Append("Type=Application\n");
            entry.Append("Name=").Append(Path.GetFileNameWithoutExtension(ToLocalPath(fullName))).Append('\n');
            entry.Append("Exec=");
            if (Path.DirectorySeparatorChar == '/' && target.EndsWith(".exe", System.StringComparison.OrdinalIgnoreCase))
            {
                entry.Append("mono ");
            }
            entry.Append('"').Append(target.Replace("\"", "\\\"").Replace("`", "\\`").Replace("$", "\\$")).Append("\"\n");
            if (!string.IsNullOrEmpty(WorkingDirectory))
            {
                entry.Append("Path=").Append(ToLocalPath(WorkingDirectory)).Append('\n');
            }
            File.WriteAllText(ToLocalPath(fullName), entry.ToString(), new UTF8Encoding(false));
        }

        private static string ToLocalPath(string path)
        {
            return (path ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
