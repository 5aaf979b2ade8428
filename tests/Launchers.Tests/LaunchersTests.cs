using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Launchers.Tests
{
    /// <summary>
    /// Points the registry of this test domain at a copy of the registry folder the build writes
    /// beside the programs, so that tests can change values without touching it.
    /// </summary>
    public class RegistryCopy : IDisposable
    {
        public const string FullKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "launchers-registry-" + Guid.NewGuid().ToString("N"));

        public RegistryCopy()
        {
            string bin = Path.GetDirectoryName(new Uri(typeof(RegistryCopy).Assembly.CodeBase).LocalPath);
            CopyFolder(Path.Combine(bin, "registry"), folder);

            string previous = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", folder);
            // The store is chosen on the first access and kept for this domain.
            Registry.LocalMachine.OpenSubKey("SOFTWARE");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", previous);
        }

        /// <summary>
        /// Runs the test with the Full key changed, then puts the key back as it was.
        /// </summary>
        public void WithFullKey(Action<RegistryKey> change, Action test)
        {
            RegistryKey full = Registry.LocalMachine.OpenSubKey(FullKey);
            var saved = full.GetValueNames().Select(n => Tuple.Create(n, full.GetValue(n), full.GetValueKind(n))).ToList();
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FullKey))
                {
                    change(key);
                }
                test();
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(FullKey, false);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FullKey))
                {
                    foreach (var value in saved)
                    {
                        key.SetValue(value.Item1, value.Item2, value.Item3);
                    }
                }
            }
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                CopyFolder(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        /// <summary>
        /// The launchers keep their checks in internal classes, reached here by name.
        /// </summary>
        public static object Call(string typeName, string method, params object[] args)
        {
            Type type = Type.GetType(typeName, true);
            MethodInfo info = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            ParameterInfo[] parameters = info.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                if (parameters[i].ParameterType.IsEnum)
                    args[i] = Enum.Parse(parameters[i].ParameterType, (string)args[i]);
            }
            return info.Invoke(null, args);
        }
    }

    [CollectionDefinition("Registry")]
    public class RegistryCollection : ICollectionFixture<RegistryCopy>
    {
    }

    [Collection("Registry")]
    public class WSBClientLauncherTests
    {
        private const string Program = "Lanvivio.Client.WSBClient.Program, ILWSBClientV3";
        private readonly RegistryCopy registry;

        public WSBClientLauncherTests(RegistryCopy registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryLetsTheClientStartWithoutInstaller()
        {
            Assert.True((bool)RegistryCopy.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1"));
        }

        [Fact]
        public void ReleaseBelow461SendsTheLaunchToTheInstaller()
        {
            registry.WithFullKey(
                key => key.SetValue("Release", 394253, RegistryValueKind.DWord),
                () => Assert.False((bool)RegistryCopy.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1")));
        }
    }

    [Collection("Registry")]
    public class ConfigManagerUILauncherTests
    {
        private const string Program = "Lanvivio.ConfigManagerUI.Program, ConfigManagerUI";
        private readonly RegistryCopy registry;

        public ConfigManagerUILauncherTests(RegistryCopy registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryLetsConfigManagerStartWithoutInstaller()
        {
            Assert.True((bool)RegistryCopy.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1"));
        }

        [Fact]
        public void V4WithoutFullKeyIsNotEnough()
        {
            registry.WithFullKey(
                key => Registry.LocalMachine.DeleteSubKeyTree(RegistryCopy.FullKey),
                () => Assert.False((bool)RegistryCopy.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1")));
        }
    }

    [Collection("Registry")]
    public class UpgradeDotNetTests
    {
        private const string Program = "UpgradeDotNet.Program, UpgradeDotNet";
        private readonly RegistryCopy registry;

        public UpgradeDotNetTests(RegistryCopy registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryNeedsNoUpgrade()
        {
            Assert.True((bool)RegistryCopy.Call(Program, "IsDotNetFrameWork462OrLaterVersionInstalled"));
        }

        [Fact]
        public void Version461BuildBelow1590NeedsUpgrade()
        {
            registry.WithFullKey(
                key => key.SetValue("Version", "4.6.01055"),
                () => Assert.False((bool)RegistryCopy.Call(Program, "IsDotNetFrameWork462OrLaterVersionInstalled")));
        }
    }
}
