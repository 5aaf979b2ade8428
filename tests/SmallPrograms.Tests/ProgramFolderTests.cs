using System;
using System.IO;
using System.Text;
using Lanvivio.AutoUpdate.AutoPatcher.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmallPrograms.Tests
{
    /// <summary>
    /// A scratch folder that is also the working folder of the test, where the programs look for
    /// Config/WSB.config and write their logs. The working folder and PATH are put back afterwards.
    /// </summary>
    public abstract class ProgramFolderTests : IDisposable
    {
        private readonly string previousDirectory;
        private readonly string previousPath;

        protected ProgramFolderTests()
        {
            Root = Path.Combine(Path.GetTempPath(), GetType().Name + "-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            previousDirectory = Environment.CurrentDirectory;
            previousPath = Environment.GetEnvironmentVariable("PATH");
            Environment.CurrentDirectory = Root;
        }

        protected string Root { get; private set; }

        public void Dispose()
        {
            Environment.CurrentDirectory = previousDirectory;
            Environment.SetEnvironmentVariable("PATH", previousPath);
            Directory.Delete(Root, true);
        }

        protected string Folder(params string[] parts)
        {
            string path = Path.Combine(Root, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path;
        }

        protected static string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Writes folder/Config/WSB.config with the given key/value pairs and stamps its CRC into
        /// folder/Template.dat, as an installed client has them.
        /// </summary>
        protected static void WriteClientConfig(string folder, params string[] keysAndValues)
        {
            StringBuilder xml = new StringBuilder("<configuration><appSettings>");
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                xml.AppendFormat("<add key=\"{0}\" value=\"{1}\" />", keysAndValues[i], keysAndValues[i + 1]);
            }
            xml.Append("</appSettings></configuration>");

            string config = Write(Path.Combine(folder, "Config", "WSB.config"), xml.ToString());
            File.WriteAllText(Path.Combine(folder, "Template.dat"), CRCAlgoritham.FileCRC(config).ToString());
        }
    }
}
